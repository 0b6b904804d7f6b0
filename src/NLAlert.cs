using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using Draterio.Windows.Forms.v1.NavigationLib;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using Draterio.Windows.Forms.v1.Common;
using System.Xml;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a set of Alerts that can be displayed.
    /// </summary>
    [ToolboxItem(true)]
    [Designer(typeof(NLAlertDesigner))]
    [DesignTimeVisible(true)]
    [LicenseProvider(typeof(KWF1LicenseProvider))]
    [ToolboxBitmap(typeof(NLAlert), "NLAlert.ico")]
    public class NLAlert : Component, ISupportInitialize, IStyleManager, IXMLSerializable, IRefreshable
    {
        #region "Events"

        /// <summary>
        /// Occurs when an NLAlertItem opened.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when an NLAlertItem opened.")]
        public event NLAlertEventHandler Opened;
        /// <summary>
        /// Occurs when an NLAlertItem is about to open.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when an NLAlertItem is about to open.")]
        public event NLAlertCancelEventHandler Opening;
        /// <summary>
        /// Occurs when an NLAlertItem is closed.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when an NLAlertItem is closed.")]
        public event NLAlertEventHandler Closed;
        /// <summary>
        /// Occurs when users clicks onto the Content area of an NLAlertItem.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when users clicks onto the Content area of an NLAlertItem.")]
        public event NLAlertEventHandler ContentClick;

        /// <summary>
        /// Occurs when users clicks onto a button in title area of an NLAlertItem.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when users clicks onto a button in title area of an NLAlertItem.")]
        public event NLAlertButtonEventHandler TitleButtonClick;

        #endregion
        #region "Constructors"

        /// <summary>
        /// Constructor of class NLAlert
        /// </summary>
        public NLAlert()
        {
            if (Assembly.GetCallingAssembly() != typeof(NLAlert).Assembly)
            {
                KWF1LicenseProvider.CheckLicense(typeof(NLAlert), this);
            }

            PItems = new NLAlertItemCollection(this);
            PDisplayedAlerts = new List<NLAlertItem>();
            PCells = new List<NLAlertScreenCell>();

            // The style reports its changes here (DoRefresh, and Size through CalculateCells).
            PAlertStyle.Parent = this;
        }

        #endregion

        #region "Fields"

        protected NLAlertItemCollection PItems;
        protected NLAlertStyle PAlertStyle = new NLAlertStyle();

        protected List<NLAlertItem> PDisplayedAlerts;
        private List<NLAlertScreenCell> PCells;

        protected NLAlertItem PActiveItem = null;
        KStyleManager PStyleManager;

        #region "IStyleManager members implementation"

        /// <summary>
        /// Indicates the KStyleManager who manages the style of this control/component.
        /// </summary>
        [Description("Indicates the KStyleManager who manages the style of this control/component.")]
        [Category("Style Manager")]
        [DefaultValue(null)]
        public KStyleManager StyleManager
        {
            get
            {
                return PStyleManager;
            }
            set
            {
                if (PStyleManager != null)
                {
                    PStyleManager.ExcludeClass(this);
                }
                PStyleManager = value;
                if (PStyleManager != null)
                {
                    PStyleManager.IncludeClass(this);
                }
            }
        }

        public void LoadStyle(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                DeSerializeClass(doc);
            }
            catch
            {
            }
        }

        public void LoadStyle(XmlReader xmlReader)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(xmlReader);
                DeSerializeClass(doc);
            }
            catch
            {
            }
        }

        public void LoadStyle(TextReader textReader)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(textReader);
                DeSerializeClass(doc);
            }
            catch
            {
            }
        }

        public void LoadStyle(Stream stream)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(stream);
                DeSerializeClass(doc);
            }
            catch
            {
            }
        }

        public void SaveStyle(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, doc, true);
            doc.Save(fileName);
        }

        public void SaveStyle(XmlWriter xmlWriter)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, doc, true);
            doc.Save(xmlWriter);
        }

        public void SaveStyle(TextWriter textWriter)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, doc, true);
            doc.Save(textWriter);
        }

        public void SaveStyle(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            XmlSerializer.SerializeObjectToXml(this, doc, true);
            doc.Save(stream);
        }

        #endregion

        #endregion

        #region "IXMLSerializable members"

        internal void DeSerializeClass(XmlDocument MyXmlDocument)
        {
            XmlNodeList objNodes = MyXmlDocument.SelectNodes("/KWFControlStyle/Class[@Type='" + GetType().FullName + "']");
            if (objNodes.Count == 0)
            {
                objNodes = MyXmlDocument.SelectNodes("/Style/Class[@Type='" + GetType().FullName + "']");
            }
            if (objNodes.Count > 0)
            {
                BeginInit();
                XmlSerializer.DeSerializeObjectFromXML(this, ((XmlElement)objNodes[0]));
                EndInit();
            }
        }

        #endregion

        #region "Initialization"

        protected bool Initializing = false;

        /// <summary>
        /// Called when initialization begins.
        /// </summary>
        public void BeginInit()
        {
            Initializing = true;
        }
        /// <summary>
        /// Called when initialization ends.
        /// </summary>
        public void EndInit()
        {
            OnFinishingInitialization();

            Initializing = false;
        }
        /// <summary>
        /// Called when finishing initialization.
        /// </summary>
        protected virtual void OnFinishingInitialization()
        {
            CalculateCells();
        }

        #endregion

        #region "Attributes"

        internal bool DesignMode
        {
            get
            {
                return base.DesignMode;
            }
        }

        internal List<NLAlertScreenCell> ScreenCells
        {
            get
            {
                return PCells;
            }
        }

        /// <summary>
        /// Indicates the NLAlertItems displayed
        /// </summary>
        [Browsable(false)]
        public List<NLAlertItem> DisplayedAlerts
        {
            get
            {
                return PDisplayedAlerts;
            }
        }

        /// <summary>
        /// Indicates the NLAlertItems.
        /// </summary>
        [Category("Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor(typeof(NLAlertItemCollectionEditor), typeof(UITypeEditor))]
        public NLAlertItemCollection Items
        {
            get
            {
                return PItems;
            }
        }
        /// <summary>
        /// Indicates if the Items Collection should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeItems()
        {
            return !(PItems.Count == 0);
        }

        /// <summary>
        /// Indicates the Style of the Alerts.
        /// </summary>
        [Category("Appearance")]
        [Description("Indicates the Style of the Alerts.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NLAlertStyle AlertStyle
        {
            get
            {
                return PAlertStyle;
            }
            set
            {
                PAlertStyle = value;
                PAlertStyle.Parent = this;
                // The Size setter gives the items the new size and recomputes the cells.
                PAlertStyle.Size = PAlertStyle.Size;
                DoRefresh();
            }
        }
        /// <summary>
        /// Indicates if AlertStyle should be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeAlertStyle()
        {
            return !(PAlertStyle.IsDefault);
        }

        /// <summary>
        /// The active NLAlertItem
        /// </summary>
        [Browsable(false)]
        public NLAlertItem ActiveItem
        {
            get
            {
                return PActiveItem;
            }
        }

        #endregion

        #region "Miscellaneous"

        internal object GetService(Type service)
        {
            return base.GetService(service);
        }

        /// <summary>
        /// Closes the displayed alerts and frees the controls of the items.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (NLAlertItem MyItem in PItems)
                {
                    MyItem.CloseNow();
                    if (MyItem.DropDownContainer != null)
                        MyItem.DropDownContainer.Dispose();
                    MyItem.AlertHostControl.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Displays an NLAlertItem
        /// </summary>
        /// <param name="item"></param>
        /// <param name="location"></param>
        public void Show(NLAlertItem item, Point location)
        {
            if (PDisplayedAlerts.Contains(item) || IsOpeningCancelled(item)) return;

            item.Size = PAlertStyle.Size;

            PDisplayedAlerts.Add(item);
            item.Show(location, false);

            PActiveItem = item;

            OnOpened(item);
        }
        /// <summary>
        /// Displays an NLAlertItem
        /// </summary>
        /// <param name="item"></param>
        public void Show(NLAlertItem item)
        {
            if (PDisplayedAlerts.Contains(item) || IsOpeningCancelled(item)) return;

            item.Size = PAlertStyle.Size;

            NLAlertScreenCell objCell = GetAvailableCell();

            if (objCell != null)
            {
                item.ScreenLocation = objCell.Location;

                objCell.Alerts.Add(item);
                item.ParentCell = objCell;

                PDisplayedAlerts.Add(item);

                item.Show(objCell.Location, false);

                PActiveItem = item;

                OnOpened(item);
            }
        }
        /// <summary>
        /// Closes an NLAlertItem.
        /// </summary>
        /// <param name="item"></param>
        public void Close(NLAlertItem item)
        {
            if (!PDisplayedAlerts.Contains(item)) return;

            item.Close();
        }
        /// <summary>
        /// Indicates the next NLAlertScreenCell where an NLAlertItem can be put.
        /// </summary>
        /// <returns></returns>
        private NLAlertScreenCell GetAvailableCell()
        {
            NLAlertScreenCell objCell = null;

            NLAlertScreenCellComparer objCellComparer = new NLAlertScreenCellComparer();

            // An NLAlert made in code without BeginInit/EndInit has no cells yet.
            if (PCells.Count == 0)
            {
                CalculateCells();
            }

            if (PCells.Count > 0)
            {
                PCells.Sort(objCellComparer);
                objCell = PCells[PCells.Count - 1];
            }
            return objCell;
        }
        /// <summary>
        /// Calculates available cells using AlertStyle
        /// </summary>
        internal void CalculateCells()
        {
            PCells.Clear();
            Size objItemSize = PAlertStyle.Size;

            if (objItemSize.Width > 0 && objItemSize.Height > 0)
            {
                Rectangle objWorkingArea = Screen.GetWorkingArea(Point.Empty);

                int intYCount = objWorkingArea.Height / objItemSize.Height;
                int intXCount = objWorkingArea.Width / objItemSize.Width;
                Point objRightBottomPoint = new Point(objWorkingArea.Right, objWorkingArea.Bottom);

                Point objItemTopLeftLocation = Point.Empty;
                for (int intY = 0; intY < intYCount; intY++)
                {
                    for (int intX = 0; intX < intXCount; intX++)
                    {
                        objItemTopLeftLocation = new Point(objRightBottomPoint.X - (intX + 1) * objItemSize.Width, objRightBottomPoint.Y - (intY + 1) * objItemSize.Height);
                        PCells.Add(new NLAlertScreenCell(objItemTopLeftLocation));
                    }
                }
            }
        }
        /// <summary>
        /// Raises Opening; true when a handler cancels the showing of the item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool IsOpeningCancelled(NLAlertItem MyItem)
        {
            NLAlertCancelEventArgs objArgs = new NLAlertCancelEventArgs(MyItem, false);
            if (Opening != null)
            {
                Opening(this, objArgs);
            }
            return objArgs.Cancel;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Occurs when an NLAlertItem opened.
        /// </summary>
        /// <param name="MyItem"></param>
        protected virtual void OnOpened(NLAlertItem MyItem)
        {
            NLAlertEventArgs objArgs = new NLAlertEventArgs(MyItem);
            if (Opened != null)
            {
                Opened(this, objArgs);
            }
        }
        /// <summary>
        /// Occurs when An NLAlertItem is closed.
        /// </summary>
        /// <param name="MyItem"></param>
        protected virtual void OnClosed(NLAlertItem MyItem)
        {
            NLAlertEventArgs objArgs = new NLAlertEventArgs(MyItem);
            if (Closed != null)
            {
                Closed(this, objArgs);
            }
        }
        /// <summary>
        /// Raises the Closed event
        /// </summary>
        /// <param name="MyItem"></param>
        internal void RaiseClosed(NLAlertItem MyItem)
        {
            OnClosed(MyItem);
        }
        /// <summary>
        /// Raises the ContentClick event.
        /// </summary>
        /// <param name="MyItem"></param>
        internal void RaiseContentClick(NLAlertItem MyItem)
        {
            if (ContentClick != null)
            {
                NLAlertEventArgs objArgs = new NLAlertEventArgs(MyItem);
                ContentClick(this, objArgs);
            }
        }
        /// <summary>
        /// Raise the TitleButtonClick event.
        /// </summary>
        /// <param name="MyItem"></param>
        /// <param name="MyButton"></param>
        internal void RaiseTitleButtonClick(NLAlertItem MyItem, NLAlertButton MyButton)
        {
            if (TitleButtonClick != null)
            {
                NLAlertButtonClickEventArgs objArgs = new NLAlertButtonClickEventArgs(MyButton, MyItem);
                TitleButtonClick(this, objArgs);
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Sets ActiveItem
        /// </summary>
        /// <param name="MyItem"></param>
        internal void SetActiveItem(NLAlertItem MyItem)
        {
            PActiveItem = MyItem;
        }

        #endregion

        #region "IRefreshable members"

        /// <summary>
        /// Repaints the displayed alerts after a change of AlertStyle.
        /// </summary>
        public void DoRefresh()
        {
            foreach (NLAlertItem MyItem in PDisplayedAlerts)
            {
                MyItem.AlertHostControl.Invalidate();
            }
        }

        /// <summary>
        /// Repaints an area (in alert coordinates, e.g. a title button) of the displayed alerts.
        /// </summary>
        /// <param name="RefreshRectangle"></param>
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            foreach (NLAlertItem MyItem in PDisplayedAlerts)
            {
                MyItem.AlertHostControl.Invalidate(RefreshRectangle);
            }
        }

        #endregion

    }
}
