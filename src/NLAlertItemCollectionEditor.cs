/*
 * Builds the standard collection editing dialog, then turns on the help pane and command links of
 * its property grid.
 */
using System;

using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel;
using System.Windows.Forms.VisualStyles;


namespace Draterio.Windows.Forms.v1.NavigationLib {
    public class NLAlertItemCollectionEditor : CollectionEditor {
        public NLAlertItemCollectionEditor(Type type) : base(type) {
        }

        protected override CollectionForm CreateCollectionForm() {
            CollectionForm cform = base.CreateCollectionForm();

            TableLayoutPanel tp = cform.Controls[0] as TableLayoutPanel;
            // Changes the grid only when the form's first control is a TableLayoutPanel whose
            // sixth child is a PropertyGrid; otherwise the form is returned as built.
            if (tp != null && tp.Controls[5] is PropertyGrid) {
                PropertyGrid pg = tp.Controls[5] as PropertyGrid;
                pg.HelpVisible = true;
                pg.CommandsVisibleIfAvailable = true;
            }

            return cform;
        }
    }

}
