/*
 * XmlSerializer: saves the style of a control, component or style object to an XML document and
 * applies such a document back, by reflection. The document has the shape
 *
 *   <KWFControlStyle>
 *     <Class Type="Full.Type.Name">
 *       <VisualStyle>Office2007</VisualStyle>                  a value, as an invariant string
 *       <BackgroundStyle>                                      a nested style object
 *         <PaintType>LinearGradient</PaintType>
 *         <GradientBlend>                                      a collection, cleared then refilled
 *           <Item><Factor>0.5</Factor><Position>0.5</Position></Item>
 *         </GradientBlend>
 *       </BackgroundStyle>
 *       <BackgroundImage IsNull="true" />                      a null value
 *     </Class>
 *   </KWFControlStyle>
 *
 * (a root named Style is read too). A document may hold one Class per type.
 *
 * The properties written and read are the public read/write properties declared by the library's
 * own classes (not those inherited from System types such as Control.Location or Component.Site)
 * that are browsable, not hidden from designer serialization, not in the "Data" category (the
 * content collections: items, pages, nodes) and not the object's Name. Every such property is
 * written, default or not, so that loading a saved style restores all of it. Values whose
 * TypeConverter converts to and from a string (Color, enums, numbers, bool, string, Size, Point,
 * Font, Cursor...) are written with the invariant culture; images are written as Base64 PNG.
 * Properties whose value is an object of a library class (PaintStyle, BorderStyle, TextStyle...)
 * are written as nested elements, read or not, and are read back into the instance the owner
 * already holds. IList collections (GradientBlendCollection...) are cleared and refilled.
 * References to components (controls, menus, the style manager) are never written.
 *
 * Reading is tolerant: elements that match no property, values that do not convert and setters
 * that refuse a value are skipped, and the rest of the document is still applied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Saves the style properties of an object to XML and applies them back.
	/// </summary>
	public static class XmlSerializer
	{
		#region Names

		/// <summary>The root element of a style document.</summary>
		public const string RootElementName = "KWFControlStyle";
		/// <summary>The other root element name that is accepted when reading.</summary>
		public const string AlternateRootElementName = "Style";
		/// <summary>The element that holds the properties of one object.</summary>
		public const string ClassElementName = "Class";
		/// <summary>The attribute of a Class element (or collection Item) that names the type.</summary>
		public const string TypeAttributeName = "Type";
		/// <summary>The attribute that marks a property whose value is null.</summary>
		public const string NullAttributeName = "IsNull";
		/// <summary>The element of one entry of a collection.</summary>
		public const string ItemElementName = "Item";

		/// <summary>How deep nested objects are followed, against self-referencing styles.</summary>
		private const int MaxDepth = 16;

		#endregion

		#region Property kinds

		private enum PropertyKinds
		{
			None,
			Value,
			Image,
			Nested,
			Collection
		}

		private class StyleProperty
		{
			public PropertyInfo Property;
			public PropertyKinds Kind;
			public TypeConverter Converter;
			public Type ElementType;
			public bool CanWrite;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Writes the style properties of an object into a document as a Class element whose Type
		/// attribute is the object's full type name.
		/// </summary>
		/// <param name="value">The object whose properties are written.</param>
		/// <param name="document">The document that receives the Class element.</param>
		/// <param name="newDocument">True, as every caller passes: the document's content is replaced
		/// by an XML declaration and a KWFControlStyle root holding the Class element.</param>
		public static void SerializeObjectToXml(object value, XmlDocument document, bool newDocument)
		{
			document.RemoveAll();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement Root = document.CreateElement(RootElementName);
			document.AppendChild(Root);

			XmlElement ClassElement = document.CreateElement(ClassElementName);
			ClassElement.SetAttribute(TypeAttributeName, value.GetType().FullName);
			Root.AppendChild(ClassElement);

			WriteProperties(value, ClassElement, 0, new List<object>());
		}

		private static void WriteProperties(object value, XmlElement parent, int depth, List<object> path)
		{
			if (depth > MaxDepth || ContainsReference(path, value))
			{
				return;
			}
			path.Add(value);

			foreach (StyleProperty Item in GetStyleProperties(value.GetType()))
			{
				object PropertyValue;
				try
				{
					PropertyValue = Item.Property.GetValue(value, null);
				}
				catch
				{
					continue;
				}

				XmlElement Element = parent.OwnerDocument.CreateElement(Item.Property.Name);
				if (PropertyValue == null)
				{
					if (!Item.CanWrite)
					{
						continue;
					}
					Element.SetAttribute(NullAttributeName, "true");
					parent.AppendChild(Element);
					continue;
				}

				switch (Item.Kind)
				{
					case PropertyKinds.Value:
						string Text;
						if (!TryConvertToString(Item.Converter, PropertyValue, out Text))
						{
							continue;
						}
						SetElementText(Element, Text);
						break;
					case PropertyKinds.Image:
						string Encoded = ImageToString((Image)PropertyValue);
						if (Encoded == null)
						{
							continue;
						}
						Element.InnerText = Encoded;
						break;
					case PropertyKinds.Nested:
						WriteProperties(PropertyValue, Element, depth + 1, path);
						break;
					case PropertyKinds.Collection:
						WriteCollection((IList)PropertyValue, Item.ElementType, Element, depth + 1, path);
						break;
				}
				parent.AppendChild(Element);
			}

			path.RemoveAt(path.Count - 1);
		}

		private static void WriteCollection(IList list, Type elementType, XmlElement parent, int depth, List<object> path)
		{
			TypeConverter Converter = GetValueConverter(elementType);
			foreach (object Entry in list)
			{
				if (Entry == null)
				{
					continue;
				}
				XmlElement ItemElement = parent.OwnerDocument.CreateElement(ItemElementName);
				if (Entry.GetType() != elementType)
				{
					ItemElement.SetAttribute(TypeAttributeName, Entry.GetType().FullName);
				}
				string Text;
				if (Converter != null && TryConvertToString(Converter, Entry, out Text))
				{
					SetElementText(ItemElement, Text);
				}
				else
				{
					WriteProperties(Entry, ItemElement, depth, path);
				}
				parent.AppendChild(ItemElement);
			}
		}

		private static void SetElementText(XmlElement element, string text)
		{
			// Leading or trailing blanks would be dropped by a document loaded without
			// PreserveWhitespace; xml:space keeps them.
			if (text.Length > 0 && (char.IsWhiteSpace(text[0]) || char.IsWhiteSpace(text[text.Length - 1])))
			{
				element.SetAttribute("xml:space", "preserve");
			}
			element.InnerText = text;
		}

		#endregion

		#region Deserialization

		/// <summary>
		/// Applies a style document to an object: the Class element whose Type is the object's full
		/// type name (or, failing that, the name of one of its base types) under the root
		/// KWFControlStyle or Style. A document without such a Class changes nothing.
		/// </summary>
		public static void DeSerializeObjectFromXML(object value, XmlDocument document)
		{
			XmlElement Root = document.DocumentElement;
			if (Root == null)
			{
				return;
			}
			XmlElement ClassElement = FindClassElement(Root, value.GetType());
			if (ClassElement != null)
			{
				ReadProperties(value, ClassElement, 0);
			}
		}

		/// <summary>
		/// Applies the properties held by a Class element to an object. A root element may be
		/// passed too; its Class for the object's type is used then.
		/// </summary>
		public static void DeSerializeObjectFromXML(object value, XmlElement element)
		{
			if (element.Name == RootElementName || element.Name == AlternateRootElementName)
			{
				XmlElement ClassElement = FindClassElement(element, value.GetType());
				if (ClassElement != null)
				{
					ReadProperties(value, ClassElement, 0);
				}
				return;
			}
			ReadProperties(value, element, 0);
		}

		private static XmlElement FindClassElement(XmlElement root, Type type)
		{
			if (root.Name != RootElementName && root.Name != AlternateRootElementName)
			{
				return null;
			}
			for (Type Current = type; Current != null && Current != typeof(object); Current = Current.BaseType)
			{
				foreach (XmlNode Node in root.ChildNodes)
				{
					XmlElement Element = Node as XmlElement;
					if (Element != null && Element.Name == ClassElementName && Element.GetAttribute(TypeAttributeName) == Current.FullName)
					{
						return Element;
					}
				}
			}
			return null;
		}

		private static void ReadProperties(object value, XmlElement parent, int depth)
		{
			if (depth > MaxDepth)
			{
				return;
			}

			Dictionary<string, StyleProperty> Properties = new Dictionary<string, StyleProperty>();
			foreach (StyleProperty Item in GetStyleProperties(value.GetType()))
			{
				Properties[Item.Property.Name] = Item;
			}

			foreach (XmlNode Node in parent.ChildNodes)
			{
				XmlElement Element = Node as XmlElement;
				StyleProperty Item;
				if (Element == null || !Properties.TryGetValue(Element.Name, out Item))
				{
					continue;
				}
				try
				{
					ReadProperty(value, Item, Element, depth);
				}
				catch
				{
					// A value the property refuses is skipped; the rest still applies.
				}
			}
		}

		private static void ReadProperty(object value, StyleProperty item, XmlElement element, int depth)
		{
			if (element.GetAttribute(NullAttributeName) == "true")
			{
				if (item.CanWrite)
				{
					item.Property.SetValue(value, null, null);
				}
				return;
			}

			switch (item.Kind)
			{
				case PropertyKinds.Value:
					if (item.CanWrite)
					{
						item.Property.SetValue(value, item.Converter.ConvertFromInvariantString(element.InnerText), null);
					}
					break;
				case PropertyKinds.Image:
					if (item.CanWrite)
					{
						Image Picture = StringToImage(element.InnerText);
						if (Picture != null)
						{
							item.Property.SetValue(value, Picture, null);
						}
					}
					break;
				case PropertyKinds.Nested:
					object Target = item.Property.GetValue(value, null);
					if (Target == null)
					{
						if (!item.CanWrite || item.Property.PropertyType.GetConstructor(Type.EmptyTypes) == null)
						{
							return;
						}
						Target = Activator.CreateInstance(item.Property.PropertyType);
						ReadProperties(Target, element, depth + 1);
						item.Property.SetValue(value, Target, null);
					}
					else
					{
						ReadProperties(Target, element, depth + 1);
					}
					break;
				case PropertyKinds.Collection:
					IList List = (IList)item.Property.GetValue(value, null);
					if (List != null && !List.IsReadOnly && !List.IsFixedSize)
					{
						ReadCollection(List, item.ElementType, element, depth + 1);
					}
					break;
			}
		}

		private static void ReadCollection(IList list, Type elementType, XmlElement parent, int depth)
		{
			list.Clear();
			foreach (XmlNode Node in parent.ChildNodes)
			{
				XmlElement ItemElement = Node as XmlElement;
				if (ItemElement == null || ItemElement.Name != ItemElementName)
				{
					continue;
				}
				try
				{
					Type EntryType = elementType;
					string TypeName = ItemElement.GetAttribute(TypeAttributeName);
					if (TypeName.Length > 0)
					{
						Type Named = elementType.Assembly.GetType(TypeName, false) ?? Type.GetType(TypeName, false);
						if (Named == null || !elementType.IsAssignableFrom(Named))
						{
							continue;
						}
						EntryType = Named;
					}

					TypeConverter Converter = GetValueConverter(EntryType);
					if (Converter != null)
					{
						list.Add(Converter.ConvertFromInvariantString(ItemElement.InnerText));
					}
					else if (EntryType.GetConstructor(Type.EmptyTypes) != null)
					{
						object Entry = Activator.CreateInstance(EntryType);
						ReadProperties(Entry, ItemElement, depth);
						list.Add(Entry);
					}
				}
				catch
				{
					// An entry that cannot be built is skipped.
				}
			}
		}

		#endregion

		#region Property discovery

		private static readonly Dictionary<Type, List<StyleProperty>> PropertyCache = new Dictionary<Type, List<StyleProperty>>();

		/// <summary>
		/// The style properties of a type, the most derived declaration of each name, in the order
		/// reflection gives them (base classes' properties last).
		/// </summary>
		private static List<StyleProperty> GetStyleProperties(Type type)
		{
			lock (PropertyCache)
			{
				List<StyleProperty> Cached;
				if (PropertyCache.TryGetValue(type, out Cached))
				{
					return Cached;
				}
			}

			List<StyleProperty> Result = new List<StyleProperty>();
			List<string> Seen = new List<string>();
			for (Type Current = type; Current != null && Current != typeof(object); Current = Current.BaseType)
			{
				PropertyInfo[] Declared = Current.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				foreach (PropertyInfo Property in Declared)
				{
					if (Seen.Contains(Property.Name))
					{
						continue;
					}
					Seen.Add(Property.Name);

					StyleProperty Item = Describe(Property);
					if (Item != null)
					{
						Result.Add(Item);
					}
				}
			}

			lock (PropertyCache)
			{
				PropertyCache[type] = Result;
			}
			return Result;
		}

		/// <summary>The property's first attribute of a type, inherited ones included (an override may carry several).</summary>
		private static T FirstAttribute<T>(PropertyInfo property) where T : Attribute
		{
			Attribute[] Found = Attribute.GetCustomAttributes(property, typeof(T), true);
			return (Found.Length > 0) ? (T)Found[0] : null;
		}

		private static StyleProperty Describe(PropertyInfo property)
		{
			if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null)
			{
				return null;
			}
			if (IsSystemType(property.DeclaringType) || property.Name == "Name")
			{
				return null;
			}

			BrowsableAttribute Browsable = FirstAttribute<BrowsableAttribute>(property);
			if (Browsable != null && !Browsable.Browsable)
			{
				return null;
			}
			DesignerSerializationVisibilityAttribute Visibility = FirstAttribute<DesignerSerializationVisibilityAttribute>(property);
			if (Visibility != null && Visibility.Visibility == DesignerSerializationVisibility.Hidden)
			{
				return null;
			}
			CategoryAttribute Category = FirstAttribute<CategoryAttribute>(property);
			if (Category != null && (Category.Equals(CategoryAttribute.Data) || Category.Category == "Data"))
			{
				return null;
			}

			Type PropertyType = property.PropertyType;
			if (PropertyType == typeof(object) || PropertyType.IsInterface || PropertyType.IsPointer
				|| typeof(IComponent).IsAssignableFrom(PropertyType) || typeof(Delegate).IsAssignableFrom(PropertyType)
				|| typeof(Type).IsAssignableFrom(PropertyType))
			{
				return null;
			}

			StyleProperty Item = new StyleProperty();
			Item.Property = property;
			Item.CanWrite = property.GetSetMethod() != null;

			TypeConverter Converter = GetPropertyConverter(property);
			if (typeof(Image).IsAssignableFrom(PropertyType))
			{
				Item.Kind = Item.CanWrite ? PropertyKinds.Image : PropertyKinds.None;
			}
			else if (Converter != null && Item.CanWrite)
			{
				Item.Kind = PropertyKinds.Value;
				Item.Converter = Converter;
			}
			else if (typeof(IList).IsAssignableFrom(PropertyType) && !PropertyType.IsArray)
			{
				Item.ElementType = GetElementType(PropertyType);
				Item.Kind = (Item.ElementType != null) ? PropertyKinds.Collection : PropertyKinds.None;
			}
			else if (PropertyType.IsClass && !PropertyType.IsArray && !IsSystemType(PropertyType))
			{
				// A library object, read-only or not, is filled in place.
				Item.Kind = PropertyKinds.Nested;
			}

			if (Item.Kind == PropertyKinds.None)
			{
				return null;
			}
			return Item;
		}

		/// <summary>
		/// The element type of a collection: the type of its int indexer, when that type is one a
		/// style can hold.
		/// </summary>
		private static Type GetElementType(Type collectionType)
		{
			foreach (PropertyInfo Property in collectionType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] Parameters = Property.GetIndexParameters();
				if (Parameters.Length == 1 && Parameters[0].ParameterType == typeof(int))
				{
					Type Element = Property.PropertyType;
					if (Element == typeof(object) || Element.IsInterface || typeof(IComponent).IsAssignableFrom(Element))
					{
						return null;
					}
					if (GetValueConverter(Element) != null || (Element.IsClass && Element.GetConstructor(Type.EmptyTypes) != null))
					{
						return Element;
					}
					return null;
				}
			}
			return null;
		}

		/// <summary>The converter named on the property, else the type's one, if it round-trips strings.</summary>
		private static TypeConverter GetPropertyConverter(PropertyInfo property)
		{
			TypeConverterAttribute Attribute = FirstAttribute<TypeConverterAttribute>(property);
			if (Attribute != null && Attribute.ConverterTypeName.Length > 0)
			{
				Type ConverterType = Type.GetType(Attribute.ConverterTypeName, false);
				if (ConverterType != null && typeof(TypeConverter).IsAssignableFrom(ConverterType))
				{
					try
					{
						TypeConverter Converter = (TypeConverter)Activator.CreateInstance(ConverterType);
						if (Converter.CanConvertFrom(typeof(string)) && Converter.CanConvertTo(typeof(string)))
						{
							return Converter;
						}
						return null;
					}
					catch
					{
					}
				}
			}
			return GetValueConverter(property.PropertyType);
		}

		/// <summary>The converter of a type if it converts to and from strings, else null.</summary>
		private static TypeConverter GetValueConverter(Type type)
		{
			TypeConverter Converter = TypeDescriptor.GetConverter(type);
			if (Converter != null && Converter.CanConvertFrom(typeof(string)) && Converter.CanConvertTo(typeof(string)))
			{
				return Converter;
			}
			return null;
		}

		private static bool IsSystemType(Type type)
		{
			string Namespace = type.Namespace;
			return Namespace != null && (Namespace == "System" || Namespace.StartsWith("System.") || Namespace.StartsWith("Microsoft."));
		}

		private static bool ContainsReference(List<object> path, object value)
		{
			foreach (object Item in path)
			{
				if (ReferenceEquals(Item, value))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Conversions

		private static bool TryConvertToString(TypeConverter converter, object value, out string text)
		{
			try
			{
				text = converter.ConvertToInvariantString(value);
				return text != null;
			}
			catch
			{
				text = null;
				return false;
			}
		}

		private static string ImageToString(Image image)
		{
			try
			{
				using (MemoryStream Stream = new MemoryStream())
				{
					image.Save(Stream, ImageFormat.Png);
					return Convert.ToBase64String(Stream.ToArray());
				}
			}
			catch
			{
				return null;
			}
		}

		private static Image StringToImage(string text)
		{
			byte[] Data = Convert.FromBase64String(text.Trim());
			using (MemoryStream Stream = new MemoryStream(Data))
			using (Image Loaded = Image.FromStream(Stream))
			{
				// A copy, so the image does not depend on the stream staying open.
				return new Bitmap(Loaded);
			}
		}

		#endregion
	}
}
