/*
 * Properties.Resources: typed access to Properties/Resources.resx, written by hand in the form the
 * resource designer generates (dotnet build does not generate it). The strings are the preset style
 * documents the designers apply; the images are PNG bytes turned into a new Bitmap on each call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Draterio.Windows.Forms.v1.NavigationLib.Properties
{
	/// <summary>
	/// A strongly typed resource class for looking up the library's presets and images.
	/// </summary>
	internal class Resources
	{
		#region Resource manager

		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		/// <summary>
		/// The cached ResourceManager of this class; the resources are embedded under the name
		/// "Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.resources".
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager temp = new ResourceManager("Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture for all lookups through this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// A Bitmap made from the PNG bytes of an image resource, or null when there is none.
		/// </summary>
		private static Bitmap GetBitmap(string name)
		{
			byte[] data = (byte[])ResourceManager.GetObject(name, resourceCulture);
			if (data == null)
			{
				return null;
			}
			using (MemoryStream stream = new MemoryStream(data))
			using (Image image = Image.FromStream(stream))
			{
				// A copy, so the bitmap does not depend on the stream staying open.
				return new Bitmap(image);
			}
		}

		#endregion

		#region Images

		internal static Bitmap Add
		{
			get { return GetBitmap("Add"); }
		}

		internal static Bitmap Add16
		{
			get { return GetBitmap("Add16"); }
		}

		internal static Bitmap AddChild
		{
			get { return GetBitmap("AddChild"); }
		}

		internal static Bitmap BottomArrow
		{
			get { return GetBitmap("BottomArrow"); }
		}

		internal static Bitmap Edit128
		{
			get { return GetBitmap("Edit128"); }
		}

		internal static Bitmap Edit16
		{
			get { return GetBitmap("Edit16"); }
		}

		internal static Bitmap LeftArrow
		{
			get { return GetBitmap("LeftArrow"); }
		}

		internal static Bitmap Remove16
		{
			get { return GetBitmap("Remove16"); }
		}

		internal static Bitmap RightArrow
		{
			get { return GetBitmap("RightArrow"); }
		}

		internal static Bitmap SingleStyle16
		{
			get { return GetBitmap("SingleStyle16"); }
		}

		internal static Bitmap Style16
		{
			get { return GetBitmap("Style16"); }
		}

		internal static Bitmap TopArrow
		{
			get { return GetBitmap("TopArrow"); }
		}

		#endregion

		#region Preset styles

		internal static string NLAlertButton_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLAlertButton_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLAlertButton_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLAlertButton_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLAlertButton_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLAlertButton_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLAlertButton_Office2003
		{
			get { return ResourceManager.GetString("NLAlertButton_Office2003", resourceCulture); }
		}

		internal static string NLAlertButton_CoolBlue
		{
			get { return ResourceManager.GetString("NLAlertButton_CoolBlue", resourceCulture); }
		}

		internal static string NLAlertButton_SoftXP
		{
			get { return ResourceManager.GetString("NLAlertButton_SoftXP", resourceCulture); }
		}

		internal static string NLAlertButton_BurningRed
		{
			get { return ResourceManager.GetString("NLAlertButton_BurningRed", resourceCulture); }
		}

		internal static string NLAlertButton_IceBlue
		{
			get { return ResourceManager.GetString("NLAlertButton_IceBlue", resourceCulture); }
		}

		internal static string NLAlertButton_LiveGreen
		{
			get { return ResourceManager.GetString("NLAlertButton_LiveGreen", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLBreadCrumb_Office2003
		{
			get { return ResourceManager.GetString("NLBreadCrumb_Office2003", resourceCulture); }
		}

		internal static string NLBreadCrumb_CoolBlue
		{
			get { return ResourceManager.GetString("NLBreadCrumb_CoolBlue", resourceCulture); }
		}

		internal static string NLBreadCrumb_SoftXP
		{
			get { return ResourceManager.GetString("NLBreadCrumb_SoftXP", resourceCulture); }
		}

		internal static string NLBreadCrumb_BurningRed
		{
			get { return ResourceManager.GetString("NLBreadCrumb_BurningRed", resourceCulture); }
		}

		internal static string NLBreadCrumb_IceBlue
		{
			get { return ResourceManager.GetString("NLBreadCrumb_IceBlue", resourceCulture); }
		}

		internal static string NLBreadCrumb_LiveGreen
		{
			get { return ResourceManager.GetString("NLBreadCrumb_LiveGreen", resourceCulture); }
		}

		internal static string NLBreadCrumb_System
		{
			get { return ResourceManager.GetString("NLBreadCrumb_System", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLGeoContainer_Office2003
		{
			get { return ResourceManager.GetString("NLGeoContainer_Office2003", resourceCulture); }
		}

		internal static string NLGeoContainer_CoolBlue
		{
			get { return ResourceManager.GetString("NLGeoContainer_CoolBlue", resourceCulture); }
		}

		internal static string NLGeoContainer_SoftXP
		{
			get { return ResourceManager.GetString("NLGeoContainer_SoftXP", resourceCulture); }
		}

		internal static string NLGeoContainer_BurningRed
		{
			get { return ResourceManager.GetString("NLGeoContainer_BurningRed", resourceCulture); }
		}

		internal static string NLGeoContainer_IceBlue
		{
			get { return ResourceManager.GetString("NLGeoContainer_IceBlue", resourceCulture); }
		}

		internal static string NLGeoContainer_LiveGreen
		{
			get { return ResourceManager.GetString("NLGeoContainer_LiveGreen", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLMessageBar_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLMessageBar_Office2003
		{
			get { return ResourceManager.GetString("NLMessageBar_Office2003", resourceCulture); }
		}

		internal static string NLMessageBar_CoolBlue
		{
			get { return ResourceManager.GetString("NLMessageBar_CoolBlue", resourceCulture); }
		}

		internal static string NLMessageBar_SoftXP
		{
			get { return ResourceManager.GetString("NLMessageBar_SoftXP", resourceCulture); }
		}

		internal static string NLMessageBar_BurningRed
		{
			get { return ResourceManager.GetString("NLMessageBar_BurningRed", resourceCulture); }
		}

		internal static string NLMessageBar_IceBlue
		{
			get { return ResourceManager.GetString("NLMessageBar_IceBlue", resourceCulture); }
		}

		internal static string NLMessageBar_LiveGreen
		{
			get { return ResourceManager.GetString("NLMessageBar_LiveGreen", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLStepNavigator_Office2003
		{
			get { return ResourceManager.GetString("NLStepNavigator_Office2003", resourceCulture); }
		}

		internal static string NLStepNavigator_CoolBlue
		{
			get { return ResourceManager.GetString("NLStepNavigator_CoolBlue", resourceCulture); }
		}

		internal static string NLStepNavigator_SoftXP
		{
			get { return ResourceManager.GetString("NLStepNavigator_SoftXP", resourceCulture); }
		}

		internal static string NLStepNavigator_BurningRed
		{
			get { return ResourceManager.GetString("NLStepNavigator_BurningRed", resourceCulture); }
		}

		internal static string NLStepNavigator_IceBlue
		{
			get { return ResourceManager.GetString("NLStepNavigator_IceBlue", resourceCulture); }
		}

		internal static string NLStepNavigator_LiveGreen
		{
			get { return ResourceManager.GetString("NLStepNavigator_LiveGreen", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLTreeView_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLTreeView_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLTreeView_Office2003
		{
			get { return ResourceManager.GetString("NLTreeView_Office2003", resourceCulture); }
		}

		internal static string NLTreeView_CoolBlue
		{
			get { return ResourceManager.GetString("NLTreeView_CoolBlue", resourceCulture); }
		}

		internal static string NLTreeView_SoftXP
		{
			get { return ResourceManager.GetString("NLTreeView_SoftXP", resourceCulture); }
		}

		internal static string NLTreeView_BurningRed
		{
			get { return ResourceManager.GetString("NLTreeView_BurningRed", resourceCulture); }
		}

		internal static string NLTreeView_IceBlue
		{
			get { return ResourceManager.GetString("NLTreeView_IceBlue", resourceCulture); }
		}

		internal static string NLTreeView_LiveGreen
		{
			get { return ResourceManager.GetString("NLTreeView_LiveGreen", resourceCulture); }
		}

		internal static string NLWizard_Office2007ModernBlue
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ModernBlue", resourceCulture); }
		}

		internal static string NLWizard_Office2007ClassicBlue
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ClassicBlue", resourceCulture); }
		}

		internal static string NLWizard_Office2007ModernSilver
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ModernSilver", resourceCulture); }
		}

		internal static string NLWizard_Office2007ClassicSilver
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ClassicSilver", resourceCulture); }
		}

		internal static string NLWizard_Office2007ModernBlack
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ModernBlack", resourceCulture); }
		}

		internal static string NLWizard_Office2007ClassicBlack
		{
			get { return ResourceManager.GetString("NLWizard_Office2007ClassicBlack", resourceCulture); }
		}

		internal static string NLWizard_Office2003
		{
			get { return ResourceManager.GetString("NLWizard_Office2003", resourceCulture); }
		}

		internal static string NLWizard_CoolBlue
		{
			get { return ResourceManager.GetString("NLWizard_CoolBlue", resourceCulture); }
		}

		internal static string NLWizard_SoftXP
		{
			get { return ResourceManager.GetString("NLWizard_SoftXP", resourceCulture); }
		}

		internal static string NLWizard_BurningRed
		{
			get { return ResourceManager.GetString("NLWizard_BurningRed", resourceCulture); }
		}

		internal static string NLWizard_IceBlue
		{
			get { return ResourceManager.GetString("NLWizard_IceBlue", resourceCulture); }
		}

		internal static string NLWizard_LiveGreen
		{
			get { return ResourceManager.GetString("NLWizard_LiveGreen", resourceCulture); }
		}

		#endregion
	}
}
