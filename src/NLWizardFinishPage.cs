/*
 * A concrete finish page that adds no members, taking its banner and page images and all page
 * behaviour from the special page base.
 */
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    public class NLWizardFinishPage : NLWizardSpecialPage
    {

        #region Constructor - Destructor






        public NLWizardFinishPage()
            : base()
        {
        }


        #endregion

    }
}
