/*
 * Holds event data for a cancellable step navigator event: the constructor stores the item in the
 * inherited PItem field and seeds a Cancel flag that handlers may change.
 */
using System.Windows.Forms;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents event data for the NLStepNavigatorCancelEvent.
	/// </summary>
	public class NLStepNavigatorCancelEventArgs: NLStepNavigatorEventArgs
	{
        protected bool PCancel;
        public NLStepNavigatorCancelEventArgs(NLStepNavigatorItem item,bool cancel):base()
        {
            PItem = item;
            PCancel=cancel;
        }
        public bool Cancel
        {
            get
            {
                return(PCancel);
            }
            set
            {
                PCancel=value;
            }
        }
    }
}
