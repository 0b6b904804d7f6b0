/*
 * The interfaces that join the library's styles, controls and style persistence.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>An owner that repaints when one of its parts changes.</summary>
	public interface IRefreshable
	{
		void DoRefresh();
		void DoRefresh(Rectangle rectangle);
	}

	/// <summary>A style that can tell whether it still holds its default values.</summary>
	public interface IDefault
	{
		bool IsDefault { get; }
	}

	/// <summary>A class whose style a KStyleManager manages.</summary>
	public interface IStyleManager
	{
		KStyleManager StyleManager { get; set; }
	}

	/// <summary>A class whose style is saved to and loaded from XML.</summary>
	public interface IXMLSerializable
	{
		void LoadStyle(string fileName);
		void LoadStyle(XmlReader reader);
		void LoadStyle(TextReader reader);
		void LoadStyle(Stream stream);
		void SaveStyle(string fileName);
		void SaveStyle(XmlWriter writer);
		void SaveStyle(TextWriter writer);
		void SaveStyle(Stream stream);
	}

	/// <summary>A control that gives the shape of its region as a path.</summary>
	public interface IRegionPath
	{
		GraphicsPath RegionPath { get; }
	}
}
