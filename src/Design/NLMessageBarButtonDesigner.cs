/*
 * NLMessageBarButtonDesigner: the designer of NLMessageBar's buttons. Its quick-access menu (a verb
 * of BaseEditorButtonDesigner) loads and saves the button's style; there are no presets written for
 * NLMessageBarButton.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	using Draterio.Windows.Forms.v1.Common.Design;

	/// <summary>
	/// The designer of NLMessageBarButton.
	/// </summary>
	public class NLMessageBarButtonDesigner : BaseEditorButtonDesigner
	{
	}
}
