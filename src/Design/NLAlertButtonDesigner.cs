/*
 * Returns the stored XML for a named alert-button style, for the base editor-button designer to
 * use. GetItemStyleXML switches over twelve fixed style names and returns the matching resource
 * string for each one. Any other name falls through to the empty result, so the caller gets no XML
 * rather than an exception.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    using System.Drawing.Design;
    using Draterio.Windows.Forms.v1.Common;
    using Draterio.Windows.Forms.v1.Common.Design;
    using Draterio.Windows.Forms.v1.NavigationLib.Properties;

    public class NLAlertButtonDesigner : BaseEditorButtonDesigner
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "coolblue" finds nothing while "CoolBlue"
        /// returns its resource.
        /// </summary>
        protected override string GetItemStyleXML(string ItemName)
        {
            // Starts empty so an unknown name, or a null name, which matches no case, returns
            // string.Empty.
            string MyXML = string.Empty;
            switch (ItemName)
            {
                case "Office2007ModernBlue":
                    MyXML = Resources.NLAlertButton_Office2007ModernBlue;
                    break;
                case "Office2007ClassicBlue":
                    MyXML = Resources.NLAlertButton_Office2007ClassicBlue;
                    break;
                case "Office2007ModernSilver":
                    MyXML = Resources.NLAlertButton_Office2007ModernSilver;
                    break;
                case "Office2007ClassicSilver":
                    MyXML = Resources.NLAlertButton_Office2007ClassicSilver;
                    break;
                case "Office2007ModernBlack":
                    MyXML = Resources.NLAlertButton_Office2007ModernBlack;
                    break;
                case "Office2007ClassicBlack":
                    MyXML = Resources.NLAlertButton_Office2007ClassicBlack;
                    break;
                case "Office2003":
                    MyXML = Resources.NLAlertButton_Office2003;
                    break;
                case "CoolBlue":
                    MyXML = Resources.NLAlertButton_CoolBlue;
                    break;
                case "SoftXP":
                    MyXML = Resources.NLAlertButton_SoftXP;
                    break;
                case "BurningRed":
                    MyXML = Resources.NLAlertButton_BurningRed;
                    break;
                case "IceBlue":
                    MyXML = Resources.NLAlertButton_IceBlue;
                    break;
                case "LiveGreen":
                    MyXML = Resources.NLAlertButton_LiveGreen;
                    break;
            }

            // Only one case can match, so at most one resource is read per call.
            return MyXML;
        }
    }
}
