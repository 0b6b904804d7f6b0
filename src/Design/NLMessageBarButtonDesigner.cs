/*
 * NLMessageBarButtonDesigner: the designer of NLMessageBar's buttons. Its quick-access menu (a verb
 * of BaseEditorButtonDesigner) loads and saves the button's style and offers the twelve style
 * presets. There are no presets written for NLMessageBarButton: they are those of NLAlertButton,
 * the other button drawn by EditorButtonBase, narrowed to the look the two buttons share. Each
 * preset's NLAlertButton class is copied as an NLMessageBarButton class holding only the properties
 * that EditorButtonBase declares (background, border, text, image, visual style and state styles),
 * so that nothing specific to alert buttons, such as their ButtonType, reaches the message bar button.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	using System;
	using System.Reflection;
	using System.Xml;
	using Draterio.Windows.Forms.v1.Common;
	using Draterio.Windows.Forms.v1.Common.Design;

	/// <summary>
	/// The designer of NLMessageBarButton.
	/// </summary>
	public class NLMessageBarButtonDesigner : BaseEditorButtonDesigner
	{
		/// <summary>
		/// Gives access to the presets of NLAlertButtonDesigner.
		/// </summary>
		private sealed class AlertButtonPresets : NLAlertButtonDesigner
		{
			public string GetPreset(string itemName)
			{
				return GetItemStyleXML(itemName);
			}
		}

		private static readonly AlertButtonPresets Presets = new AlertButtonPresets();

		protected override string GetItemStyleXML(string ItemName)
		{
			string alertXml = Presets.GetPreset(ItemName);
			if (string.IsNullOrEmpty(alertXml))
			{
				return string.Empty;
			}
			return ToMessageBarButtonStyle(alertXml);
		}

		/// <summary>
		/// Copies the NLAlertButton class of a style document as an NLMessageBarButton class with
		/// only the properties declared by EditorButtonBase and its bases; empty when the document
		/// has no NLAlertButton class.
		/// </summary>
		private static string ToMessageBarButtonStyle(string alertXml)
		{
			XmlDocument source = new XmlDocument();
			source.XmlResolver = null;
			source.LoadXml(alertXml);
			if (source.DocumentElement == null)
			{
				return string.Empty;
			}
			XmlElement alertClass = null;
			foreach (XmlNode node in source.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == XmlSerializer.ClassElementName
					&& element.GetAttribute(XmlSerializer.TypeAttributeName) == typeof(NLAlertButton).FullName)
				{
					alertClass = element;
					break;
				}
			}
			if (alertClass == null)
			{
				return string.Empty;
			}

			XmlDocument target = new XmlDocument();
			target.AppendChild(target.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = target.CreateElement(XmlSerializer.RootElementName);
			target.AppendChild(root);
			XmlElement buttonClass = target.CreateElement(XmlSerializer.ClassElementName);
			buttonClass.SetAttribute(XmlSerializer.TypeAttributeName, typeof(NLMessageBarButton).FullName);
			root.AppendChild(buttonClass);

			foreach (XmlNode node in alertClass.ChildNodes)
			{
				if (node is XmlElement && typeof(EditorButtonBase).GetProperty(node.Name, BindingFlags.Public | BindingFlags.Instance) != null)
				{
					buttonClass.AppendChild(target.ImportNode(node, true));
				}
			}
			return target.OuterXml;
		}
	}
}
