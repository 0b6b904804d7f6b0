/*
 * The colour tables of the Office looks. Office2003Colors holds the fixed Office 2003 border
 * colours (MenuBorder is read by the renderers) and, per Office2003Schemes value and ControlStates
 * value, the two colours of an Office 2003 background gradient. Office2007Colors holds, per
 * Office2007Schemes value, Office2007BackgroundItem kind and ControlStates value, the four colours
 * of an Office 2007 "glass" background (upper half, lower half) and the border colour.
 * The colours are plain hand-picked tints: blue, silver, black-grey, teal.
 */
using System;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Colours of the Office 2003 look.
	/// </summary>
	public sealed class Office2003Colors
	{
		private Office2003Colors()
		{
		}

		#region Fixed colours

		/// <summary>The dark frame of menus and of hovered or pressed items; also used for divider lines.</summary>
		public static Color MenuBorder
		{
			get { return Color.FromArgb(10, 40, 120); }
		}

		/// <summary>The frame of a control (Office2003BorderColors.Default).</summary>
		internal static Color ControlBorder
		{
			get { return Color.FromArgb(60, 95, 155); }
		}

		/// <summary>The lighter frame of captions, items and splitters (Office2003BorderColors.Normal).</summary>
		internal static Color ItemBorder
		{
			get { return Color.FromArgb(110, 140, 195); }
		}

		/// <summary>The light inner line of the two-line borders.</summary>
		internal static Color Highlight
		{
			get { return Color.FromArgb(250, 252, 255); }
		}

		/// <summary>The border colour for an Office2003BorderColors value.</summary>
		internal static Color GetBorderColor(Office2003BorderColors colors)
		{
			switch (colors)
			{
				case Office2003BorderColors.Normal:
					return ItemBorder;
				case Office2003BorderColors.Office:
					return MenuBorder;
				default:
					return ControlBorder;
			}
		}

		#endregion

		#region Background gradients

		/// <summary>
		/// The start (top) and end (bottom) colours of an Office 2003 background for a scheme and
		/// a state.
		/// </summary>
		internal static void GetBackgroundColors(Office2003Schemes scheme, ControlStates state, out Color start, out Color end)
		{
			switch (state)
			{
				case ControlStates.Hover:
				case ControlStates.Hot:
					start = Color.FromArgb(255, 248, 215);
					end = Color.FromArgb(255, 212, 150);
					return;
				case ControlStates.Pressed:
					start = Color.FromArgb(248, 180, 110);
					end = Color.FromArgb(253, 222, 160);
					return;
				case ControlStates.Selected:
					start = Color.FromArgb(255, 215, 145);
					end = Color.FromArgb(250, 175, 85);
					return;
				case ControlStates.Highlight:
					start = Color.FromArgb(255, 252, 235);
					end = Color.FromArgb(255, 235, 185);
					return;
			}

			GetSchemeColors(scheme, out start, out end);

			if (state == ControlStates.Disabled)
			{
				start = Office2007Colors.Grey(start, 0.5f);
				end = Office2007Colors.Grey(end, 0.5f);
			}
		}

		private static void GetSchemeColors(Office2003Schemes scheme, out Color start, out Color end)
		{
			switch (scheme)
			{
				case Office2003Schemes.Silver:
					start = Color.FromArgb(244, 245, 250);
					end = Color.FromArgb(160, 158, 186);
					break;
				case Office2003Schemes.ShadowedSilver:
					start = Color.FromArgb(232, 232, 238);
					end = Color.FromArgb(128, 128, 144);
					break;
				case Office2003Schemes.OfficeXP:
					start = Color.FromArgb(252, 252, 250);
					end = Color.FromArgb(222, 218, 204);
					break;
				case Office2003Schemes.RoyalReal:
					start = Color.FromArgb(218, 228, 250);
					end = Color.FromArgb(96, 126, 205);
					break;
				case Office2003Schemes.Squirtle:
					start = Color.FromArgb(226, 242, 246);
					end = Color.FromArgb(108, 164, 190);
					break;
				default:
					// Blue, NormalColor and Office2003 are the blue look.
					start = Color.FromArgb(222, 236, 254);
					end = Color.FromArgb(132, 170, 226);
					break;
			}
		}

		#endregion
	}

	/// <summary>
	/// Colours of the Office 2007 look.
	/// </summary>
	internal sealed class Office2007Colors
	{
		private Office2007Colors()
		{
		}

		/// <summary>The base tints of a scheme, from lightest to darkest, and its border.</summary>
		private struct Palette
		{
			public Color Light;
			public Color Mid;
			public Color Dark;
			public Color Deep;
			public Color Border;

			public Palette(Color light, Color mid, Color dark, Color deep, Color border)
			{
				Light = light;
				Mid = mid;
				Dark = dark;
				Deep = deep;
				Border = border;
			}
		}

		private static Palette GetPalette(Office2007Schemes scheme)
		{
			switch (scheme)
			{
				case Office2007Schemes.Black:
					return new Palette(Color.FromArgb(238, 238, 240), Color.FromArgb(210, 212, 216),
						Color.FromArgb(176, 180, 186), Color.FromArgb(96, 98, 102), Color.FromArgb(72, 72, 76));
				case Office2007Schemes.BlueShades:
					return new Palette(Color.FromArgb(216, 231, 252), Color.FromArgb(184, 208, 244),
						Color.FromArgb(148, 184, 234), Color.FromArgb(104, 146, 212), Color.FromArgb(86, 122, 186));
				case Office2007Schemes.Common:
					return new Palette(Color.FromArgb(246, 247, 249), Color.FromArgb(226, 229, 234),
						Color.FromArgb(202, 207, 216), Color.FromArgb(166, 172, 186), Color.FromArgb(138, 144, 158));
				case Office2007Schemes.ModernBlue:
					return new Palette(Color.FromArgb(234, 244, 254), Color.FromArgb(206, 227, 251),
						Color.FromArgb(178, 208, 246), Color.FromArgb(118, 168, 230), Color.FromArgb(100, 146, 206));
				default:
					// Blue
					return new Palette(Color.FromArgb(227, 239, 255), Color.FromArgb(199, 221, 248),
						Color.FromArgb(174, 203, 242), Color.FromArgb(136, 176, 228), Color.FromArgb(110, 150, 200));
			}
		}

		/// <summary>
		/// The border colour for a scheme and a state.
		/// </summary>
		internal static Color GetBorderColor(Office2007Schemes scheme, ControlStates state)
		{
			switch (state)
			{
				case ControlStates.Hover:
				case ControlStates.Hot:
					return Color.FromArgb(220, 196, 124);
				case ControlStates.Pressed:
					return Color.FromArgb(176, 112, 46);
				case ControlStates.Selected:
					return Color.FromArgb(196, 146, 72);
				case ControlStates.Highlight:
					return Color.FromArgb(236, 208, 140);
				case ControlStates.Disabled:
					return Grey(GetPalette(scheme).Border, 0.5f);
				default:
					return GetPalette(scheme).Border;
			}
		}

		/// <summary>
		/// The light colour used for the inner line of two-line borders.
		/// </summary>
		internal static Color GetHighlightColor(Office2007Schemes scheme)
		{
			return Mix(GetPalette(scheme).Light, Color.White, 0.6f);
		}

		/// <summary>
		/// The four colours of a glass background: the upper part runs from c1 to c2, the lower
		/// part from c3 to c4; split is where the lower part starts (0..1 of the height).
		/// </summary>
		internal static void GetBackgroundColors(Office2007Schemes scheme, Office2007BackgroundItem item, ControlStates state,
			out Color c1, out Color c2, out Color c3, out Color c4, out float split)
		{
			split = 0.45f;
			switch (state)
			{
				case ControlStates.Hover:
				case ControlStates.Hot:
					c1 = Color.FromArgb(255, 253, 236); c2 = Color.FromArgb(255, 236, 176);
					c3 = Color.FromArgb(255, 218, 112); c4 = Color.FromArgb(255, 238, 170);
					return;
				case ControlStates.Pressed:
					c1 = Color.FromArgb(250, 206, 150); c2 = Color.FromArgb(248, 180, 108);
					c3 = Color.FromArgb(242, 148, 60); c4 = Color.FromArgb(250, 196, 120);
					return;
				case ControlStates.Selected:
					c1 = Color.FromArgb(255, 230, 170); c2 = Color.FromArgb(255, 208, 120);
					c3 = Color.FromArgb(255, 188, 72); c4 = Color.FromArgb(255, 222, 140);
					return;
				case ControlStates.Highlight:
					c1 = Color.FromArgb(255, 254, 246); c2 = Color.FromArgb(255, 246, 214);
					c3 = Color.FromArgb(255, 236, 176); c4 = Color.FromArgb(255, 248, 222);
					return;
			}

			Palette P = GetPalette(scheme);
			switch (item)
			{
				case Office2007BackgroundItem.Window:
					// An almost flat, light surface.
					c1 = Mix(P.Light, Color.White, 0.7f); c2 = Mix(P.Light, Color.White, 0.5f);
					c3 = c2; c4 = P.Light;
					split = 0.5f;
					break;
				case Office2007BackgroundItem.Form:
				case Office2007BackgroundItem.Normal:
					// A soft vertical panel gradient without a visible step.
					c1 = P.Light; c2 = Mix(P.Light, P.Mid, 0.5f);
					c3 = c2; c4 = P.Mid;
					split = 0.5f;
					break;
				case Office2007BackgroundItem.Element:
				case Office2007BackgroundItem.ItemCheck:
					c1 = Mix(P.Light, Color.White, 0.5f); c2 = P.Light;
					c3 = P.Mid; c4 = Mix(P.Mid, P.Light, 0.5f);
					split = 0.5f;
					break;
				case Office2007BackgroundItem.Item:
					c1 = Mix(P.Light, Color.White, 0.6f); c2 = Mix(P.Light, Color.White, 0.2f);
					c3 = Mix(P.Light, P.Mid, 0.6f); c4 = P.Light;
					break;
				case Office2007BackgroundItem.Button:
					c1 = Mix(P.Light, Color.White, 0.4f); c2 = P.Light;
					c3 = P.Mid; c4 = Mix(P.Mid, P.Light, 0.6f);
					break;
				case Office2007BackgroundItem.StatusBar:
					c1 = P.Mid; c2 = Mix(P.Mid, P.Dark, 0.3f);
					c3 = P.Dark; c4 = Mix(P.Dark, P.Mid, 0.5f);
					split = 0.4f;
					break;
				default:
					// CaptionArea, MenuGroupCaption, NormalHeaderTab: a stronger glass header.
					c1 = P.Light; c2 = P.Mid;
					c3 = P.Dark; c4 = Mix(P.Dark, P.Deep, 0.25f);
					split = 0.5f;
					break;
			}

			if (state == ControlStates.Disabled)
			{
				c1 = Grey(c1, 0.6f); c2 = Grey(c2, 0.6f); c3 = Grey(c3, 0.6f); c4 = Grey(c4, 0.6f);
			}
		}

		#region Colour helpers

		/// <summary>Mixes a with b: amount 0 gives a, 1 gives b.</summary>
		internal static Color Mix(Color a, Color b, float amount)
		{
			if (amount < 0f) amount = 0f;
			if (amount > 1f) amount = 1f;
			return Color.FromArgb(
				(int)(a.A + (b.A - a.A) * amount),
				(int)(a.R + (b.R - a.R) * amount),
				(int)(a.G + (b.G - a.G) * amount),
				(int)(a.B + (b.B - a.B) * amount));
		}

		/// <summary>A washed-out grey version of a colour: its grey level, lightened by amount towards white.</summary>
		internal static Color Grey(Color c, float amount)
		{
			int Level = (int)(c.R * 0.3f + c.G * 0.59f + c.B * 0.11f);
			return Mix(Color.FromArgb(c.A, Level, Level, Level), Color.White, amount);
		}

		#endregion
	}
}
