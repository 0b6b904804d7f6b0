/*
 * Carries the message bar button that was clicked to click event handlers, set once in the
 * constructor and exposed read-only. The handler type of NLMessageBar.ButtonClick is here too.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	using System;

	public delegate void NLMessageBarButtonClickEventHandler(object sender, NLMessageBarButtonClickEventArgs e);

	public class NLMessageBarButtonClickEventArgs : EventArgs
	{
		#region Fields

		protected NLMessageBarButton PNLMessageBarButton;

		#endregion

		#region Constructor

		public NLMessageBarButtonClickEventArgs(NLMessageBarButton nLMessageBarButton)
		{ PNLMessageBarButton = nLMessageBarButton; }

		#endregion

		#region Properties

		public NLMessageBarButton NLMessageBarButton
		{ get { return PNLMessageBarButton; } }

		#endregion
	}
}
