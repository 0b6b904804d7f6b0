/*
 * The property editors named by the library's [Editor] attributes (namespace Common):
 * - GradientAngleUITypeEditor: the angle of a linear gradient (a float, -1 meaning "the style's
 *   own default"), chosen on a dial in a drop-down or typed in beside it.
 * - ObjectTypeUITypeEditor: the value of an object property such as Tag, which the grid cannot
 *   type in: a drop-down where the user picks a type (text, number, date, colour...) and enters
 *   the value as text, converted with the type's TypeConverter; "(none)" gives null.
 * - ImageIndexUITypeEditor / ImageKeyUITypeEditor: an image of the ImageList that goes with the
 *   property, by index or by key, picked from a drop-down list of the images. The list is the
 *   instance's property named after the edited one (SignImageIndex -> SignImageList), else its
 *   ImageList, else the same properties of its TreeView.
 * All of them edit through the IWindowsFormsEditorService of the context, and return the value
 * unchanged when there is none or the user cancels (Escape).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Draterio.Windows.Forms.v1.Common
{
	#region GradientAngleUITypeEditor

	/// <summary>
	/// Edits the angle of a gradient on a dial.
	/// </summary>
	public class GradientAngleUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService MyService = (provider != null) ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			if (MyService == null)
			{
				return value;
			}

			float MyAngle = ToAngle(value);
			using (GradientAngleSelector MySelector = new GradientAngleSelector(MyService, MyAngle))
			{
				MyService.DropDownControl(MySelector);
				if (!MySelector.Accepted || MySelector.Angle == MyAngle)
				{
					return value;
				}
				Type MyType = (value != null) ? value.GetType() : (context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.PropertyType : typeof(float));
				return Convert.ChangeType(MySelector.Angle, MyType, CultureInfo.InvariantCulture);
			}
		}

		internal static float ToAngle(object value)
		{
			if (value == null)
			{
				return -1f;
			}
			try
			{
				return Convert.ToSingle(value, CultureInfo.InvariantCulture);
			}
			catch (InvalidCastException)
			{
				return -1f;
			}
			catch (FormatException)
			{
				return -1f;
			}
		}
	}

	/// <summary>
	/// The drop-down of GradientAngleUITypeEditor: a dial (click or drag to point it, 0 degrees to
	/// the right, clockwise like GDI+ gradients), a number box, and a Default button that gives -1.
	/// </summary>
	internal class GradientAngleSelector : UserControl
	{
		private const int DialSize = 96;

		private IWindowsFormsEditorService PService;
		private float PAngle;
		private bool PAccepted;
		private NumericUpDown PNumber;
		private Button PDefaultButton;
		private bool PUpdating;

		public GradientAngleSelector(IWindowsFormsEditorService service, float angle)
		{
			this.PService = service;
			this.PAngle = angle;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.BackColor = SystemColors.Window;
			this.Size = new Size(DialSize + 8, DialSize + 38);

			this.PNumber = new NumericUpDown();
			this.PNumber.Minimum = -1;
			this.PNumber.Maximum = 360;
			this.PNumber.DecimalPlaces = 0;
			this.PNumber.Location = new Point(4, DialSize + 10);
			this.PNumber.Width = 48;
			this.PNumber.Value = (decimal)Math.Max(-1f, Math.Min(360f, (float)Math.Round(angle)));
			this.PNumber.ValueChanged += delegate(object sender, EventArgs e)
			{
				if (!this.PUpdating)
				{
					this.PAngle = (float)this.PNumber.Value;
					this.PAccepted = true;
					this.Invalidate();
				}
			};
			this.PNumber.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					this.PAngle = (float)this.PNumber.Value;
					this.Accept();
				}
			};
			this.Controls.Add(this.PNumber);

			this.PDefaultButton = new Button();
			this.PDefaultButton.Text = "Default";
			this.PDefaultButton.Location = new Point(56, DialSize + 9);
			this.PDefaultButton.Size = new Size(DialSize - 48, 23);
			this.PDefaultButton.Click += delegate(object sender, EventArgs e)
			{
				this.PAngle = -1f;
				this.Accept();
			};
			this.Controls.Add(this.PDefaultButton);
		}

		/// <summary>The chosen angle; -1 for the default.</summary>
		public float Angle
		{
			get { return this.PAngle; }
		}

		/// <summary>True when the user chose an angle (not cancelled).</summary>
		public bool Accepted
		{
			get { return this.PAccepted; }
		}

		private Rectangle DialRectangle
		{
			get { return new Rectangle(4, 4, DialSize, DialSize); }
		}

		private void Accept()
		{
			this.PAccepted = true;
			this.PService.CloseDropDown();
		}

		private void SetAngleFromPoint(Point point)
		{
			Rectangle MyDial = this.DialRectangle;
			float MyDx = point.X - (MyDial.X + MyDial.Width / 2f);
			float MyDy = point.Y - (MyDial.Y + MyDial.Height / 2f);
			if (MyDx == 0f && MyDy == 0f)
			{
				return;
			}
			// Screen y grows downwards, so this angle turns clockwise like a GDI+ gradient angle.
			double MyDegrees = Math.Atan2(MyDy, MyDx) * 180.0 / Math.PI;
			if (MyDegrees < 0)
			{
				MyDegrees += 360.0;
			}
			// Snap to whole degrees, and to multiples of 15 degrees within 3 degrees of them.
			double MySnapped = Math.Round(MyDegrees / 15.0) * 15.0;
			MyDegrees = (Math.Abs(MySnapped - MyDegrees) <= 3.0) ? MySnapped : Math.Round(MyDegrees);
			this.PAngle = (float)(MyDegrees % 360.0);
			this.PAccepted = true;
			this.PUpdating = true;
			this.PNumber.Value = (decimal)this.PAngle;
			this.PUpdating = false;
			this.Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && this.DialRectangle.Contains(e.Location))
			{
				this.SetAngleFromPoint(e.Location);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
			{
				this.SetAngleFromPoint(e.Location);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && this.DialRectangle.Contains(e.Location))
			{
				this.Accept();
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				this.PAccepted = false;
				this.PService.CloseDropDown();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics MyGraphics = e.Graphics;
			MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle MyDial = this.DialRectangle;

			// The gradient the angle gives, inside the dial.
			using (GraphicsPath MyCircle = new GraphicsPath())
			{
				MyCircle.AddEllipse(MyDial);
				if (this.PAngle >= 0f)
				{
					using (LinearGradientBrush MyBrush = new LinearGradientBrush(MyDial, SystemColors.ControlDark, SystemColors.Window, this.PAngle))
					{
						MyGraphics.FillPath(MyBrush, MyCircle);
					}
				}
				else
				{
					MyGraphics.FillPath(SystemBrushes.Control, MyCircle);
				}
				MyGraphics.DrawPath(SystemPens.ControlDarkDark, MyCircle);
			}

			// Ticks every 45 degrees.
			float MyCx = MyDial.X + MyDial.Width / 2f;
			float MyCy = MyDial.Y + MyDial.Height / 2f;
			float MyRadius = MyDial.Width / 2f;
			for (int i = 0; i < 360; i += 45)
			{
				double MyRad = i * Math.PI / 180.0;
				MyGraphics.DrawLine(SystemPens.ControlDarkDark,
					MyCx + (float)Math.Cos(MyRad) * (MyRadius - 5f), MyCy + (float)Math.Sin(MyRad) * (MyRadius - 5f),
					MyCx + (float)Math.Cos(MyRad) * MyRadius, MyCy + (float)Math.Sin(MyRad) * MyRadius);
			}

			// The hand.
			if (this.PAngle >= 0f)
			{
				double MyRad = this.PAngle * Math.PI / 180.0;
				using (Pen MyPen = new Pen(SystemColors.Highlight, 2f))
				{
					MyPen.EndCap = LineCap.ArrowAnchor;
					MyGraphics.DrawLine(MyPen, MyCx, MyCy, MyCx + (float)Math.Cos(MyRad) * (MyRadius - 6f), MyCy + (float)Math.Sin(MyRad) * (MyRadius - 6f));
				}
			}
			MyGraphics.FillEllipse(SystemBrushes.ControlDarkDark, MyCx - 2.5f, MyCy - 2.5f, 5f, 5f);
		}
	}

	#endregion

	#region ObjectTypeUITypeEditor

	/// <summary>
	/// Edits an object property (Tag, Key) as a value of a chosen simple type.
	/// </summary>
	public class ObjectTypeUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService MyService = (provider != null) ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			if (MyService == null)
			{
				return value;
			}
			using (ObjectValueSelector MySelector = new ObjectValueSelector(MyService, value))
			{
				MyService.DropDownControl(MySelector);
				return MySelector.Accepted ? MySelector.Value : value;
			}
		}
	}

	/// <summary>
	/// The drop-down of ObjectTypeUITypeEditor: the type, the value as text, and OK.
	/// </summary>
	internal class ObjectValueSelector : UserControl
	{
		/// <summary>The types offered; null stands for "(none)", the null value.</summary>
		private static readonly Type[] ValueTypes = new Type[]
		{
			null, typeof(string), typeof(int), typeof(long), typeof(double), typeof(decimal),
			typeof(bool), typeof(char), typeof(DateTime), typeof(Color), typeof(Point), typeof(Size)
		};

		private IWindowsFormsEditorService PService;
		private ComboBox PTypeBox;
		private TextBox PValueBox;
		private Button POkButton;
		private Label PErrorLabel;
		private object PValue;
		private bool PAccepted;

		public ObjectValueSelector(IWindowsFormsEditorService service, object value)
		{
			this.PService = service;
			this.PValue = value;
			this.BackColor = SystemColors.Control;
			this.Size = new Size(220, 84);

			this.PTypeBox = new ComboBox();
			this.PTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.PTypeBox.Location = new Point(4, 4);
			this.PTypeBox.Width = 212;
			foreach (Type MyType in ValueTypes)
			{
				this.PTypeBox.Items.Add(MyType == null ? "(none)" : MyType.FullName);
			}
			Type MyValueType = (value != null) ? value.GetType() : null;
			int MyIndex = Array.IndexOf(ValueTypes, MyValueType);
			if (MyIndex < 0)
			{
				// A value of another type: offered as it is, so that OK keeps it when its text is unchanged.
				this.PTypeBox.Items.Add(MyValueType.FullName);
				MyIndex = this.PTypeBox.Items.Count - 1;
			}
			this.PTypeBox.SelectedIndex = MyIndex;
			this.PTypeBox.SelectedIndexChanged += delegate(object sender, EventArgs e)
			{
				this.PValueBox.Enabled = this.SelectedType != null;
				this.PErrorLabel.Text = string.Empty;
			};
			this.Controls.Add(this.PTypeBox);

			this.PValueBox = new TextBox();
			this.PValueBox.Location = new Point(4, 31);
			this.PValueBox.Width = 156;
			this.PValueBox.Text = ToText(value);
			this.PValueBox.Enabled = value != null;
			this.PValueBox.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					this.Accept();
					e.Handled = true;
				}
			};
			this.Controls.Add(this.PValueBox);

			this.POkButton = new Button();
			this.POkButton.Text = "OK";
			this.POkButton.Location = new Point(164, 30);
			this.POkButton.Size = new Size(52, 23);
			this.POkButton.Click += delegate(object sender, EventArgs e)
			{
				this.Accept();
			};
			this.Controls.Add(this.POkButton);

			this.PErrorLabel = new Label();
			this.PErrorLabel.Location = new Point(4, 58);
			this.PErrorLabel.Size = new Size(212, 22);
			this.PErrorLabel.ForeColor = Color.Firebrick;
			this.Controls.Add(this.PErrorLabel);
		}

		/// <summary>The value entered.</summary>
		public object Value
		{
			get { return this.PValue; }
		}

		/// <summary>True when the user confirmed a valid value.</summary>
		public bool Accepted
		{
			get { return this.PAccepted; }
		}

		private Type SelectedType
		{
			get
			{
				int MyIndex = this.PTypeBox.SelectedIndex;
				if (MyIndex >= 0 && MyIndex < ValueTypes.Length)
				{
					return ValueTypes[MyIndex];
				}
				// The extra entry: the type of the current value.
				return (this.PValue != null) ? this.PValue.GetType() : null;
			}
		}

		private static string ToText(object value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			TypeConverter MyConverter = TypeDescriptor.GetConverter(value);
			if (MyConverter != null && MyConverter.CanConvertTo(typeof(string)))
			{
				return MyConverter.ConvertToInvariantString(value);
			}
			return value.ToString();
		}

		private void Accept()
		{
			Type MyType = this.SelectedType;
			if (MyType == null)
			{
				this.PValue = null;
			}
			else if (MyType == typeof(string))
			{
				this.PValue = this.PValueBox.Text;
			}
			else
			{
				TypeConverter MyConverter = TypeDescriptor.GetConverter(MyType);
				if (MyConverter == null || !MyConverter.CanConvertFrom(typeof(string)))
				{
					if (this.PValue == null || this.PValue.GetType() != MyType || ToText(this.PValue) != this.PValueBox.Text)
					{
						this.PErrorLabel.Text = "A " + MyType.Name + " cannot be entered as text.";
						return;
					}
				}
				else
				{
					try
					{
						this.PValue = MyConverter.ConvertFromInvariantString(this.PValueBox.Text);
					}
					catch (Exception ex)
					{
						this.PErrorLabel.Text = (ex.InnerException != null ? ex.InnerException.Message : ex.Message);
						return;
					}
				}
			}
			this.PAccepted = true;
			this.PService.CloseDropDown();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Escape)
			{
				this.PAccepted = false;
				this.PService.CloseDropDown();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}

	#endregion

	#region ImageIndexUITypeEditor / ImageKeyUITypeEditor

	/// <summary>
	/// Picks an image of the ImageList that goes with the property, by index (-1 for none).
	/// </summary>
	public class ImageIndexUITypeEditor : ImageListItemUITypeEditor
	{
		public ImageIndexUITypeEditor() : base(false)
		{
		}
	}

	/// <summary>
	/// Picks an image of the ImageList that goes with the property, by key ("" for none).
	/// </summary>
	public class ImageKeyUITypeEditor : ImageListItemUITypeEditor
	{
		public ImageKeyUITypeEditor() : base(true)
		{
		}
	}

	/// <summary>
	/// The common part of the image index and image key editors.
	/// </summary>
	public abstract class ImageListItemUITypeEditor : UITypeEditor
	{
		private const int MaxOwnerDepth = 4;

		private bool PUseKeys;

		protected ImageListItemUITypeEditor(bool useKeys)
		{
			this.PUseKeys = useKeys;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService MyService = (provider != null) ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			ImageList MyImageList = FindImageList(context);
			if (MyService == null || MyImageList == null)
			{
				return value;
			}

			using (ImageListSelector MySelector = new ImageListSelector(MyService, MyImageList, this.PUseKeys, value))
			{
				MyService.DropDownControl(MySelector);
				return MySelector.Accepted ? MySelector.Value : value;
			}
		}

		/// <summary>
		/// The image list of the edited property: on the instance (or the first of several), the
		/// one named after the property (SignImageIndex -> SignImageList) or ImageList; failing that,
		/// the same on its TreeView.
		/// </summary>
		internal static ImageList FindImageList(ITypeDescriptorContext context)
		{
			if (context == null || context.Instance == null)
			{
				return null;
			}
			object MyInstance = context.Instance;
			object[] MyInstances = MyInstance as object[];
			if (MyInstances != null)
			{
				MyInstance = (MyInstances.Length > 0) ? MyInstances[0] : null;
			}

			List<string> MyNames = new List<string>();
			if (context.PropertyDescriptor != null)
			{
				string MyName = context.PropertyDescriptor.Name;
				foreach (string MySuffix in new string[] { "ImageIndex", "ImageKey" })
				{
					if (MyName.EndsWith(MySuffix, StringComparison.Ordinal) && MyName.Length > MySuffix.Length)
					{
						MyNames.Add(MyName.Substring(0, MyName.Length - MySuffix.Length) + "ImageList");
					}
				}
			}
			MyNames.Add("ImageList");

			for (int MyDepth = 0; MyInstance != null && MyDepth <= MaxOwnerDepth; MyDepth++)
			{
				foreach (string MyListName in MyNames)
				{
					ImageList MyList = GetProperty(MyInstance, MyListName) as ImageList;
					if (MyList != null)
					{
						return MyList;
					}
				}
				MyInstance = GetProperty(MyInstance, "TreeView");
			}
			return null;
		}

		private static object GetProperty(object instance, string name)
		{
			PropertyInfo MyProperty = instance.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (MyProperty == null || MyProperty.GetIndexParameters().Length > 0 || !MyProperty.CanRead)
			{
				return null;
			}
			try
			{
				return MyProperty.GetValue(instance, null);
			}
			catch (TargetInvocationException)
			{
				return null;
			}
		}
	}

	/// <summary>
	/// The drop-down of the image editors: "(none)" and the images of the list with their index
	/// and key. A click or Enter chooses, Escape cancels.
	/// </summary>
	internal class ImageListSelector : ListBox
	{
		private const int ItemPadding = 2;

		private IWindowsFormsEditorService PService;
		private ImageList PImageList;
		private bool PUseKeys;
		private object PValue;
		private bool PAccepted;

		public ImageListSelector(IWindowsFormsEditorService service, ImageList imageList, bool useKeys, object value)
		{
			this.PService = service;
			this.PImageList = imageList;
			this.PUseKeys = useKeys;
			this.PValue = value;

			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.IntegralHeight = false;
			this.ItemHeight = Math.Max(imageList.ImageSize.Height, this.Font.Height) + 2 * ItemPadding;

			this.Items.Add("(none)");
			for (int i = 0; i < imageList.Images.Count; i++)
			{
				this.Items.Add(i);
			}
			this.SelectedIndex = IndexOf(imageList, useKeys, value) + 1;
			int MyVisible = Math.Min(this.Items.Count, 10);
			this.Size = new Size(Math.Max(160, imageList.ImageSize.Width + 120), MyVisible * this.ItemHeight + 2);
		}

		/// <summary>The chosen value: an index (-1 for none) or a key ("" for none).</summary>
		public object Value
		{
			get { return this.PValue; }
		}

		/// <summary>True when the user chose an item (not cancelled).</summary>
		public bool Accepted
		{
			get { return this.PAccepted; }
		}

		/// <summary>
		/// The position in the list of the image an index or key names; -1 when none.
		/// </summary>
		internal static int IndexOf(ImageList imageList, bool useKeys, object value)
		{
			if (imageList == null || value == null)
			{
				return -1;
			}
			if (useKeys)
			{
				string MyKey = value as string;
				return string.IsNullOrEmpty(MyKey) ? -1 : imageList.Images.IndexOfKey(MyKey);
			}
			int MyIndex;
			try
			{
				MyIndex = Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
			catch (InvalidCastException)
			{
				return -1;
			}
			return (MyIndex >= 0 && MyIndex < imageList.Images.Count) ? MyIndex : -1;
		}

		private void Choose()
		{
			int MyItem = this.SelectedIndex;
			if (MyItem < 0)
			{
				return;
			}
			int MyImage = MyItem - 1;
			if (this.PUseKeys)
			{
				this.PValue = (MyImage >= 0) ? this.PImageList.Images.Keys[MyImage] : string.Empty;
			}
			else
			{
				this.PValue = MyImage;
			}
			this.PAccepted = true;
			this.PService.CloseDropDown();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Left && this.IndexFromPoint(e.Location) >= 0)
			{
				this.Choose();
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter)
			{
				this.Choose();
				return true;
			}
			if (keyData == Keys.Escape)
			{
				this.PAccepted = false;
				this.PService.CloseDropDown();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0)
			{
				return;
			}
			Rectangle MyBounds = e.Bounds;
			int MyTextLeft = MyBounds.Left + ItemPadding;
			string MyText;
			if (e.Index == 0)
			{
				MyText = "(none)";
			}
			else
			{
				int MyImage = e.Index - 1;
				Size MyImageSize = this.PImageList.ImageSize;
				Rectangle MyImageRectangle = new Rectangle(MyBounds.Left + ItemPadding, MyBounds.Top + (MyBounds.Height - MyImageSize.Height) / 2, MyImageSize.Width, MyImageSize.Height);
				this.PImageList.Draw(e.Graphics, MyImageRectangle.Location, MyImage);
				MyTextLeft = MyImageRectangle.Right + 2 * ItemPadding;
				string MyKey = this.PImageList.Images.Keys[MyImage];
				MyText = string.IsNullOrEmpty(MyKey) ? MyImage.ToString(CultureInfo.CurrentCulture) : MyImage.ToString(CultureInfo.CurrentCulture) + "  " + MyKey;
			}
			Rectangle MyTextRectangle = new Rectangle(MyTextLeft, MyBounds.Top, Math.Max(0, MyBounds.Right - MyTextLeft), MyBounds.Height);
			TextRenderer.DrawText(e.Graphics, MyText, e.Font, MyTextRectangle, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			e.DrawFocusRectangle();
		}
	}

	#endregion
}
