/*
 * Models the splitter strip of a navigation list: it stores only a location, takes its width from
 * the owning list and a fixed height, and paints by handing itself to the owner's renderer.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	public class NavigationSplitter
	{
		public const int DEF_SPLITTER_HEIGHT = 8;

		protected NLNavigationList POwnerListBar;
		protected Rectangle PBounds; //in Client Coordinates

		public NavigationSplitter(NLNavigationList Owner)
		{
			POwnerListBar = Owner;
		}

		public NLNavigationList OwnerListBar
		{
			get { return POwnerListBar; }
			set { POwnerListBar = value; }
		}

		public Rectangle Bounds
		{
			// The size stored in PBounds is ignored; the size is always recomputed from the owner.
			get { return new Rectangle(PBounds.Location, Size); }
		}

		public Point Location
		{
			get { return PBounds.Location; }
			set { PBounds.Location = value; }
		}


		public Size Size
		{
			get
			{
              // Without an owner the size stays empty, so a splitter at (5,10) has bounds
              // (5,10,0,0); with an owner 200 wide it is (5,10,200,8).
              Size s = Size.Empty;
              if (OwnerListBar != null)
              {
                  s = new Size(OwnerListBar.Width, DEF_SPLITTER_HEIGHT);
              }

				return s;

			}
		}

		public virtual void OnPaint(Graphics graphic)
		{
			if (OwnerListBar != null)
			{
				// Any other renderer type draws nothing here.
				if (OwnerListBar.Renderer is NLNavigationBarRenderer)
              {
                  (OwnerListBar.Renderer as NLNavigationBarRenderer).DrawSplitter(graphic, this);
              }
			}
		}
	}
}
