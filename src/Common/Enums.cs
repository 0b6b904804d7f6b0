/*
 * The enumerations of the Common layer, with the values the library's files use.
 */
using System;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>Colour schemes of the Office 2007 look.</summary>
	public enum Office2007Schemes { Blue, Black, BlueShades, Common, ModernBlue }

	/// <summary>Colour schemes of the Office 2003 look.</summary>
	public enum Office2003Schemes { Blue, NormalColor, Office2003, OfficeXP, RoyalReal, ShadowedSilver, Silver, Squirtle }

	/// <summary>How a control paints itself: by its own styles or by an Office look.</summary>
	public enum ControlVisualStyles { Default, Blue, Classic, Office2003, Office2007, Omni, Standard }

	/// <summary>The kind of border a BorderStyle draws.</summary>
	public enum BorderTypes { None, BottomHeavyTube, Etched, FixedSingle, Flat, Line, Raised, RaisedInner, Rectangle, Rectangular, Single, Solid, Sunken, SunkenOuter, TopHeavyTube, Tube }

	/// <summary>How a PaintStyle fills. Solid, SolidColor and OneColor are one fill under the names the files use.</summary>
	public enum PaintTypes { OneColor, Solid = OneColor, SolidColor = OneColor, LinearGradient, BitmapInverted, Image, Empty, Transparent }

	/// <summary>How a BorderStyle's line is painted.</summary>
	public enum BorderPaintTypes { OneColor, Solid = OneColor, SolidColor = OneColor, LinearGradient }

	/// <summary>The state a control or item is drawn in.</summary>
	public enum ControlStates { Normal, None, Hover, Hot, Pressed, Selected, Highlight, Disabled }

	/// <summary>Smoothing of shapes.</summary>
	public enum SmoothingModes { AntiAlias, HighQuality }

	/// <summary>The shadow of a drop-down.</summary>
	public enum DropDownShadowTypes { None, Normal, Rounded, System }

	/// <summary>The shape of one corner of a border.</summary>
	public enum BorderShapes { Rounded, None, Normal, Rectangle, Square }

	/// <summary>How an editor button is drawn.</summary>
	public enum EditorButtonVisualStyles { Standard, System, Office2003, Office2007 }

	/// <summary>The kind of Office 2007 surface to paint.</summary>
	public enum Office2007BackgroundItem { Normal, Button, CaptionArea, Element, Form, Item, ItemCheck, MenuGroupCaption, NormalHeaderTab, StatusBar, Window }

	/// <summary>Which colour an Office 2003 border takes.</summary>
	public enum Office2003BorderColors { Default, Normal, Office }

	/// <summary>An effect applied to a background image.</summary>
	public enum ImageEffect { None, TopRight }

	/// <summary>How BitmapRegion decides which pixels are transparent.</summary>
	public enum TransparencyMode { ExactColor }

	/// <summary>Vertical placement of a part inside its row.</summary>
	public enum VerticalAlignment { Top, Middle, Bottom }

	/// <summary>Which scroll bar changed.</summary>
	public enum ScrollOrientation { Horizontal, Vertical }
}
