/*
 * A message-bar button that is drawn as a standard, drop-down or close button, carries drop-down
 * settings, and reads and writes its property values as XML. DrawButton picks a drawing path from
 * ButtonType, and each path picks either a themed or classic system rendering or a "standard"
 * rendering from the visual style. The standard paths clone the stored styles, overlay the style
 * for the current control state, draw the background, add a glyph, and store the border outline in
 * MyGraphicsPath. Every LoadStyle overload parses a document and hands it to DeSerializeClass.
 * Every SaveStyle overload serializes the button into a fresh document. The StyleManager setter
 * keeps the button registered with at most the one manager it holds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.IO;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Message-bar button built on EditorButtonBase: its state fields below feed IsDefault and the
    /// drawing code, and its visual style, borders and state styles come from the base class.
    /// </summary>
    [TypeConverter(typeof(NLMessageBarButtonConverter))]
    [Designer(typeof(Draterio.Windows.Forms.v1.NavigationLib.Design.NLMessageBarButtonDesigner))]
    [Serializable()]
    public class NLMessageBarButton : EditorButtonBase, IStyleManager, IXMLSerializable
    {

        #region DropDown MEMBERS

        //.............................. DROPDOWN
        //Internal variables for public properties
        protected NLMessageBarButtonTypes PButtonType;
        /// <summary>
        /// Drop-down control; IsDefault stays true only while this is null.
        /// </summary>
        protected Control PDropDownControl;
        /// <summary>
        /// Context menu for the drop-down; IsDefault stays true only while this is null.
        /// </summary>
        protected ContextMenuStrip PDropDownContextMenuStrip;
        protected DropDownShadowTypes PDropDownShadowType;
        /// <summary>
        /// Backing field for StyleManager; it changes only through that setter so that manager
        /// registration stays in step with it.
        /// </summary>
        private KStyleManager PStyleManager = null;

        #endregion

        #region Constructor MEMBERS

        //Internal variables for public properties
        protected Color PForeColor = SystemColors.ControlText;
        /// <summary>
        /// Mirrors the Enabled property; the Enabled setter also moves MyControlState into or out
        /// of Disabled to match.
        /// </summary>
        protected bool PEnabled = true;
        /// <summary>
        /// Starts as Right, matching both the DefaultValue attribute and the IsDefault check.
        /// </summary>
        protected LeftRightAlignment PDropDownAlignment = LeftRightAlignment.Right;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the NLMessageBarButton class.
        /// </summary>
        public NLMessageBarButton()
        {

        }

        #endregion

        #region PUBLIC PROPERTIES INHERITED FROM INTERFACE : Style Manager

        /// <summary>
        /// Style Manager
        /// </summary>
        [DefaultValue(null)]
        [Category("Style Manager")]
        [Description("Indicates the KStyleManager who manages the style of this control/component.")]
        public KStyleManager StyleManager
        {
            get
            {
                return PStyleManager;
            }
            // The old manager is detached before the new one is stored, so the button is never
            // left registered with a manager it no longer references. Assigning null only
            // detaches, and assigning the same manager again excludes and then re-includes it.
            set
            {
                if (PStyleManager != null)
                    PStyleManager.ExcludeClass(this);

                PStyleManager = value;
                if (PStyleManager != null)
                    PStyleManager.IncludeClass(this);
            }
        }

        #endregion

        #region PUBLIC PROPERTIES INHERITED FROM INTERFACE : IXMLSerializable

        /// <summary>
        /// Hidden from the property grid; callers use it to tell whether anything differs from the
        /// initial values.
        /// </summary>
        [Browsable(false)]
        public override bool IsDefault
        {
            get
            {
                // True only when the base state is default and every field here still holds its
                // initial value. ForeColor is compared with Color.Equals, so a colour with the
                // same ARGB as ControlText but not created as that system colour counts as
                // changed.
                return base.IsDefault &&
                    PButtonType == NLMessageBarButtonTypes.Standard &&
                    PForeColor.Equals(SystemColors.ControlText) &&
                    PEnabled &&
                    PDropDownControl == null &&
                    PDropDownContextMenuStrip == null &&
                    PDropDownShadowType == DropDownShadowTypes.None &&
                    PDropDownAlignment == LeftRightAlignment.Right;
            }
        }

        /// <summary>
        /// Loads the object properties from a XML file.
        /// </summary>
        /// <param name="fileName">A string representing the path to the file.</param>
        public void LoadStyle(string fileName)
        {
            // Any failure, such as a missing file, malformed XML or an error while applying
            // values, is swallowed. The caller gets no signal, and the button keeps whatever
            // values were applied before the failure.
            try
            {
                XmlDocument MyXmlDoc = new XmlDocument();
                // With no resolver, external entities and DTD references in the file are not
                // fetched while the document loads.
                MyXmlDoc.XmlResolver = null;
                MyXmlDoc.Load(fileName);
                DeSerializeClass(MyXmlDoc);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Loads the object properties from a XML Reader.
        /// </summary>
        /// <param name="xmlReader">A XmlReader from where the properties can be loaded.</param>
        public void LoadStyle(XmlReader xmlReader)
        {
            try
            {
                XmlDocument MyXmlDoc = new XmlDocument();
                // No XmlResolver is set on this document; how external references are handled
                // depends on the settings of the reader passed in.
                MyXmlDoc.Load(xmlReader);
                DeSerializeClass(MyXmlDoc);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Loads the object properties from a TextReader.
        /// </summary>
        /// <param name="textReader">A TextReader object from where the properties can be loaded.</param>
        public void LoadStyle(TextReader textReader)
        {
            try
            {
                XmlDocument MyXmlDoc = new XmlDocument();
                // As in the file overload, external references are not resolved and every
                // exception is swallowed.
                MyXmlDoc.XmlResolver = null;
                MyXmlDoc.Load(textReader);
                DeSerializeClass(MyXmlDoc);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Loads the object properties from a Stream.
        /// </summary>
        /// <param name="stream">A Stream object from where the properties can be loaded.</param>
        public void LoadStyle(Stream stream)
        {
            try
            {
                XmlDocument MyXmlDoc = new XmlDocument();
                // Reads from the stream's current position; resolution is off and exceptions are
                // swallowed as in the other overloads.
                MyXmlDoc.XmlResolver = null;
                MyXmlDoc.Load(stream);
                DeSerializeClass(MyXmlDoc);
            }
            catch
            {
                return;
            }

        }

        /// <summary>
        /// Saves the object properties in a XML file.
        /// </summary>
        /// <param name="fileName">A string representing the path to the file.</param>
        public void SaveStyle(string fileName)
        {
            // Unlike LoadStyle, the save overloads catch nothing, so serialization or I/O errors
            // reach the caller. The existing file is overwritten by the saved document.
            XmlDocument MyXmlDoc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, MyXmlDoc, true);
            MyXmlDoc.Save(fileName);
        }

        /// <summary>
        /// Saves the object properties in a XML Writer.
        /// </summary>
        /// <param name="xmlWriter">A XmlWriter to where the properties can be saved.</param>
        public void SaveStyle(XmlWriter xmlWriter)
        {
            // Same serialization as the file overload, written to the supplied writer.
            XmlDocument MyXmlDoc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, MyXmlDoc, true);
            MyXmlDoc.Save(xmlWriter);
        }

        /// <summary>
        /// Saves the object properties in a TextWriter.
        /// </summary>
        /// <param name="textWriter">A TextWriter to where the properties can be saved.</param>
        public void SaveStyle(TextWriter textWriter)
        {
            // Same serialization, written to the text writer supplied by the caller.
            XmlDocument MyXmlDoc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, MyXmlDoc, true);
            MyXmlDoc.Save(textWriter);

        }

        /// <summary>
        /// Saves the object properties in a Stream.
        /// </summary>
        /// <param name="stream">A Stream object to where the properties can be saved.</param>
        public void SaveStyle(Stream stream)
        {
            // Same serialization, written to the supplied stream.
            XmlDocument MyXmlDoc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, MyXmlDoc, true);
            MyXmlDoc.Save(stream);
        }
        #endregion

        #region INTERNAL SERIALIZER METHOD

        /// <summary>
        /// Applies the first Class element whose Type equals this instance's runtime full type
        /// name. So a subclass instance ignores entries written for NLMessageBarButton, and the
        /// reverse also holds.
        /// </summary>
        internal void DeSerializeClass(XmlDocument MyXmlDocument)
        {
            XmlNodeList nodeList;
            XmlElement element;

            // The KWFControlStyle root is tried first and the Style root only when it yields
            // nothing. The type name is placed inside single quotes in the XPath.
            nodeList = MyXmlDocument.SelectNodes("/KWFControlStyle/Class[@Type='" + this.GetType().FullName + "']");
            if (nodeList.Count == 0)
                nodeList = MyXmlDocument.SelectNodes("/Style/Class[@Type='" + this.GetType().FullName + "']");

            // With no matching element, nothing is changed and no error is raised.
            if (nodeList.Count > 0)
            {
                element = (XmlElement)(nodeList[0]);
                // Property assignment is bracketed by BeginInit and EndInit, so the values are
                // applied while the base class is in its initialization mode.
                BeginInit();
                XmlSerializer.DeSerializeObjectFromXML(this, element);
                EndInit();
            }
        }

        /// <summary>
        /// Chooses the drawing branch in DrawButton; values outside the three handled cases draw
        /// nothing.
        /// </summary>
        [DefaultValue(NLMessageBarButtonTypes.Standard)]
        [Description("Indicates the type of the Header Button.")]
        [Category("Appearance")]
        public NLMessageBarButtonTypes ButtonType
        {
            get
            {
                return PButtonType;
            }
            set
            {
                PButtonType = value;
                // Only the button's own rectangle is refreshed after the type changes.
                DoRefresh(MyButtonRectangle);
            }
        }

        /// <summary>
        /// Colour of the pen that draws both the drop-down arrow and the close mark. There is no
        /// DefaultValue attribute, so the designer relies on ShouldSerializeForeColor and
        /// ResetForeColor below.
        /// </summary>
        [Description("Indicates the Color of the foreground items such as Arrow for DropDown and ExpandCollapse Button types to be drawn.")]
        [Category("Appearance")]
        public Color ForeColor
        {
            get
            {
                return PForeColor;
            }
            set
            {
                PForeColor = value;
                DoRefresh(MyButtonRectangle);
            }
        }

        /// <summary>
        /// Designer convention: the colour is persisted only when it differs from ControlText,
        /// compared the same way as in IsDefault.
        /// </summary>
        public bool ShouldSerializeForeColor()
        {
            return (!PForeColor.Equals(SystemColors.ControlText));
        }

        /// <summary>
        /// Resets through the property rather than the field, so the button is refreshed as well.
        /// </summary>
        public void ResetForeColor()
        {
            ForeColor = SystemColors.ControlText;
        }


        [Description("Indicates whether button is enabled.")]
        [DefaultValue(true)]
        [Category("Behavior")]
        public bool Enabled
        {
            get
            {
                return PEnabled;
            }
            // Keeps MyControlState consistent with the flag. Enabling moves only Disabled to
            // Normal, and disabling moves any other state to Disabled. For example, setting true
            // while Hover leaves the state as it is and skips the refresh.
            set
            {
                PEnabled = value;
                if (PEnabled && MyControlState == ControlStates.Disabled)
                {
                    MyControlState = ControlStates.Normal;
                    DoRefresh();
                }
                else if (!PEnabled && MyControlState != ControlStates.Disabled)
                {
                    MyControlState = ControlStates.Disabled;
                    DoRefresh();
                }
            }
        }

        /// <summary>
        /// Read-only view of MyButtonRectangle; hidden from the designer so it is never serialized.
        /// </summary>
        [Description("Gets the actual position of the NLAlertButton in control.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle Bounds
        {
            get
            {
                return MyButtonRectangle;
            }
        }

        //.............................. DROPDOWN
        [DefaultValue(null)]
        [Category("DropDown")]
        [Description("Indicates the DropDown control to be shown when the button type is DropDown.")]
        public Control DropDownControl
        {
            get
            {
                return PDropDownControl;
            }
            // The drop-down setters below only store their value; none of them requests a redraw.
            set
            {
                PDropDownControl = value;
            }
        }

        [Description("Indicates the DropDown ContextMenuStrip to be shown when the button type is DropDown.")]
        [Category("DropDown")]
        [DefaultValue(null)]
        public ContextMenuStrip DropDownContextMenuStrip
        {
            get
            {
                return PDropDownContextMenuStrip;
            }
            set
            {
                PDropDownContextMenuStrip = value;
            }
        }

        [DefaultValue(DropDownShadowTypes.None)]
        [Description("Indicates the ShadowType for the DropDown part.")]
        [Category("DropDown")]
        public DropDownShadowTypes DropDownShadowType
        {
            get
            {
                return PDropDownShadowType;
            }
            set
            {
                PDropDownShadowType = value;
            }
        }

        [Category("DropDown")]
        [Description("Indicates the Alignment for the DropDown part.")]
        [DefaultValue(LeftRightAlignment.Right)]
        public LeftRightAlignment DropDownAlignment
        {
            get
            {
                return PDropDownAlignment;
            }
            set
            {
                PDropDownAlignment = value;
            }
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// MyRightToLeft is passed only to the standard branch; the drop-down and close branches
        /// draw the same regardless of reading direction.
        /// </summary>
        internal void DrawButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
        {
            switch (PButtonType)
            {
                case NLMessageBarButtonTypes.Standard:
                    DrawStandardButton(MyGraphics, MyRightToLeft);
                    break;
                case NLMessageBarButtonTypes.DropDown:
                    DrawDropDownButton(MyGraphics);
                    break;
                case NLMessageBarButtonTypes.Close:
                    DrawCloseButton(MyGraphics);
                    break;
                default:
                    break;
            }
        }

        //.............................. DROPDOWN
        private void DrawDropDownButton(Graphics MyGraphics)
        {
            // Any visual style other than the four listed draws nothing for a drop-down button.
            switch (PVisualStyle)
            {
                case EditorButtonVisualStyles.System:
                    DrawSystemDropDownButton(MyGraphics);
                    break;
                case EditorButtonVisualStyles.Standard:
                case EditorButtonVisualStyles.Office2003:
                case EditorButtonVisualStyles.Office2007:
                    DrawStandardDropDownButton(MyGraphics);
                    break;
                default:
                    break;
            }
        }

        private void DrawSystemDropDownButton(Graphics MyGraphics)
        {
            // The themed renderer is used only when themes are enabled on the button and
            // ButtonRenderer.RenderMatchingApplicationState is true; otherwise the classic
            // ControlPaint look is used.
            if (PEnableThemes && ButtonRenderer.RenderMatchingApplicationState)
            {
                // Normal is the fallback for any control state not matched below.
                System.Windows.Forms.VisualStyles.PushButtonState MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                switch (MyControlState)
                {
                    case ControlStates.Disabled:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Disabled;
                        break;
                    case ControlStates.Hover:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Hot;
                        break;
                    case ControlStates.Pressed:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
                        break;
                }
                ButtonRenderer.DrawButton(MyGraphics, MyButtonRectangle, MyButtonState);
                // Only the themed branch needs an explicit arrow; ControlPaint.DrawComboButton in
                // the classic branch paints its own drop-down arrow.
                DrawDownArrow(MyGraphics, MyButtonRectangle);
            }
            else
            {
                ButtonState MyButtonState = ButtonState.Normal;
                switch (MyControlState)
                {
                    case ControlStates.Disabled:
                        MyButtonState = ButtonState.Inactive;
                        break;
                    case ControlStates.Hover:
                        // Classic ButtonState has no hot value, so hovering looks the same as
                        // Normal in this branch.
                        MyButtonState = ButtonState.Normal;
                        break;
                    case ControlStates.Pressed:
                        MyButtonState = ButtonState.Pushed;
                        break;
                }
                ControlPaint.DrawComboButton(MyGraphics, MyButtonRectangle, MyButtonState);
            }


        }


        private void DrawStandardDropDownButton(Graphics MyGraphics)
        {
            #region BASED ON BORDER AND CONTROL STATE UPDATE PAINT, TEXT AND BORDER STYLES

            // Clones are made so that the state overlays below change only this paint pass and not
            // the stored base styles. The border is forced to a solid PBorderColor with
            // PBorderType before any state style is applied.
            PaintStyle BackgroundStyle = (PaintStyle)PBackgroundStyle.Clone();
            BorderStyle MyBorderStyleX = (BorderStyle)MyBorderStyle.Clone();
            MyBorderStyleX.SolidColor = PBorderColor;
            MyBorderStyleX.PaintType = BorderPaintTypes.SolidColor;
            MyBorderStyleX.BorderType = PBorderType;

            TextStyle MyTextStyle = (TextStyle)PTextStyle.Clone();
            ForegroundImageStyle MyForegroundImageStyle = (ForegroundImageStyle)PForegroundImageStyle.Clone();

            // Only Disabled, Hover and Pressed have overlays; every other state paints with the
            // unmodified clones.
            switch (MyControlState)
            {
                case ControlStates.Disabled:
                    PStateStyles.DisabledStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle, true);
                    PStateStyles.DisabledStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
                    break;
                case ControlStates.Hover:
                    PStateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                    PStateStyles.HoverStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
                    break;
                case ControlStates.Pressed:
                    PStateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                    PStateStyles.PressedStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
                    break;
                default:
                    break;
            }
            #endregion

            // The background and border are painted first so that the arrow drawn next sits on top
            // of them.
            DrawStandardStandardButtonBackground(MyGraphics, MyButtonRectangle, MyInnerRectangle, MyBorderStyleX,
                BackgroundStyle, MyControlState);

            // The arrow is centred in the area inside the border rather than in the full button
            // rectangle.
            DrawDownArrow(MyGraphics, MyBorderStyleX.GetInnerRectangle(MyButtonRectangle, MyInnerRectangle));

            // The outline of the last standard paint is kept in MyGraphicsPath; the system branch
            // leaves this field untouched.
            MyGraphicsPath = MyBorderStyleX.GetGraphicsPath(MyButtonRectangle);

        }

        /// <summary>
        /// Draws a 5-pixel-wide downward triangle in three rows, roughly centred in MyRectangle.
        /// For a 16x16 rectangle at (0,0): midx=(16-4)/2=6 and midy=(16-3)/2=6, so the rows span x
        /// 6–10 at y 6 and x 7–9 at y 7, and the tip runs from (8,7) to (8,8).
        /// </summary>
        private void DrawDownArrow(Graphics MyGraphics, Rectangle MyRectangle)
        {
            int midx = 0;
            int midy = 0;
            // A new pen is made on each call from the current ForeColor and disposed at the end.
            Pen pn = new Pen(this.PForeColor, 1.0F);

            midx = (MyRectangle.Width - 4) / 2 + MyRectangle.Left;
            midy = (MyRectangle.Height - 3) / 2 + MyRectangle.Top;

            MyGraphics.DrawLine(pn, midx, midy, midx + 4, midy);
            MyGraphics.DrawLine(pn, midx + 1, midy + 1, midx + 3, midy + 1);
            MyGraphics.DrawLine(pn, midx + 2, midy + 1, midx + 2, midy + 2);
            pn.Dispose();

        }

        //.............................. CLOSE BUTTON
        private void DrawCloseButton(Graphics MyGraphics)
        {
            // Same visual-style dispatch as DrawDownButton; unlisted styles draw nothing.
            switch (PVisualStyle)
            {
                case EditorButtonVisualStyles.System:
                    DrawSystemCloseButton(MyGraphics);
                    break;
                case EditorButtonVisualStyles.Standard:
                case EditorButtonVisualStyles.Office2003:
                case EditorButtonVisualStyles.Office2007:
                    DrawStandardCloseButton(MyGraphics);
                    break;
                default:
                    break;
            }
        }

        private void DrawSystemCloseButton(Graphics MyGraphics)
        {
            // Same themed-or-classic choice and state mapping as the system drop-down path, using
            // push-button rendering instead of the combo button.
            if (PEnableThemes && ButtonRenderer.RenderMatchingApplicationState)
            {
                System.Windows.Forms.VisualStyles.PushButtonState MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
                switch (MyControlState)
                {
                    case ControlStates.Disabled:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Disabled;
                        break;
                    case ControlStates.Hover:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Hot;
                        break;
                    case ControlStates.Pressed:
                        MyButtonState = System.Windows.Forms.VisualStyles.PushButtonState.Pressed;
                        break;
                }
                ButtonRenderer.DrawButton(MyGraphics, MyButtonRectangle, MyButtonState);
            }
            else
            {
                ButtonState MyButtonState = ButtonState.Normal;
                switch (MyControlState)
                {
                    case ControlStates.Disabled:
                        MyButtonState = ButtonState.Inactive;
                        break;
                    case ControlStates.Hover:
                        // As in the drop-down path, the classic renderer has no hover state, so
                        // Hover draws as Normal.
                        MyButtonState = ButtonState.Normal;
                        break;
                    case ControlStates.Pressed:
                        MyButtonState = ButtonState.Pushed;
                        break;
                }
                ControlPaint.DrawButton(MyGraphics, MyButtonRectangle, MyButtonState);
            }

            // The close mark is drawn for both branches and is centred on the full button
            // rectangle, unlike the standard path, which uses the inner rectangle.
            DrawCloseMark(MyGraphics, MyButtonRectangle);
        }

        private void DrawStandardCloseButton(Graphics MyGraphics)
        {
            #region BASED ON BORDER AND CONTROL STATE UPDATE PAINT, TEXT AND BORDER STYLES

            // Same clone-and-overlay preparation as DrawStandardDropDownButton, so the stored
            // styles are never modified by painting.
            PaintStyle BackgroundStyle = (PaintStyle)PBackgroundStyle.Clone();
            BorderStyle MyBorderStyleX = (BorderStyle)MyBorderStyle.Clone();
            MyBorderStyleX.SolidColor = PBorderColor;
            MyBorderStyleX.PaintType = BorderPaintTypes.SolidColor;
            MyBorderStyleX.BorderType = PBorderType;

            TextStyle MyTextStyle = (TextStyle)PTextStyle.Clone();
            ForegroundImageStyle MyForegroundImageStyle = (ForegroundImageStyle)PForegroundImageStyle.Clone();

            switch (MyControlState)
            {
                case ControlStates.Disabled:
                    PStateStyles.DisabledStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle, true);
                    PStateStyles.DisabledStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
                    break;
                case ControlStates.Hover:
                    PStateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                    PStateStyles.HoverStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
                    break;
                case ControlStates.Pressed:
                    PStateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyleX);
                    PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
                    PStateStyles.PressedStyle.UpdatePaintStyle(BackgroundStyle);
                    PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
                    break;
                default:
                    break;
            }
            #endregion

            DrawStandardStandardButtonBackground(MyGraphics, MyButtonRectangle, MyInnerRectangle, MyBorderStyleX,
                BackgroundStyle, MyControlState);

            // The mark is placed inside the border's inner rectangle, so a thicker border shifts
            // the centre of the cross.
            DrawCloseMark(MyGraphics, MyBorderStyleX.GetInnerRectangle(MyButtonRectangle, MyInnerRectangle));

            // Stores the current outline, as the drop-down standard path does.
            MyGraphicsPath = MyBorderStyleX.GetGraphicsPath(MyButtonRectangle);

        }

        /// <summary>
        /// Draws an X from two diagonals spanning 6 pixels each way around the centre. For a 16x16
        /// rectangle at (0,0) the centre is (8,8), and the lines run from (5,5) to (11,11) and from
        /// (11,5) to (5,11).
        /// </summary>
        private void DrawCloseMark(Graphics MyGraphics, Rectangle MyRectangle)
        {
            int midx = 0;
            int midy = 0;
            Pen pn = new Pen(this.PForeColor, 1.0F);

            midx = MyRectangle.Width / 2 + MyRectangle.Left;
            midy = MyRectangle.Height / 2 + MyRectangle.Top;

            // The caller's smoothing mode is saved here and restored after the two lines, so
            // anti-aliasing affects only the X and not later drawing on the same Graphics.
            System.Drawing.Drawing2D.SmoothingMode MySmoothingMode = MyGraphics.SmoothingMode;
            MyGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Point MyStartPoint = new Point(midx - 3, midy - 3);
            Point MyEndPoint = new Point(midx + 3, midy + 3);
            MyGraphics.DrawLine(pn, MyStartPoint, MyEndPoint);

            MyStartPoint = new Point(midx + 3, midy - 3);
            MyEndPoint = new Point(midx - 3, midy + 3);
            MyGraphics.DrawLine(pn, MyStartPoint, MyEndPoint);

            MyGraphics.SmoothingMode = MySmoothingMode;

            pn.Dispose();

        }

        #endregion

    }
}
