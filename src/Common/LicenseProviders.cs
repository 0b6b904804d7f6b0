/*
 * The licence providers named in the controls' [LicenseProvider] attributes. They are the .NET
 * licence-file provider: a control is licensed only when a valid key is found (saved in the
 * application's licence context, or in the control's licence file beside its assembly).
 * No key is shipped, so without one the check refuses and LicenseManager.Validate throws a
 * LicenseException. CheckLicense is what the controls call from their constructors.
 */
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// The licence provider of the library's controls.
	/// </summary>
	public class KWF1LicenseProvider : LicFileLicenseProvider
	{
		#region Methods

		/// <summary>
		/// Validates the licence of a control through the provider named in its
		/// LicenseProviderAttribute. Throws LicenseException when no valid licence is granted.
		/// </summary>
		/// <param name="type">The licensed type.</param>
		/// <param name="instance">The instance being created.</param>
		public static void CheckLicense(Type type, object instance)
		{
			License Granted = LicenseManager.Validate(type, instance);
			if (Granted != null)
			{
				Granted.Dispose();
			}
		}

		#endregion
	}

	/// <summary>
	/// The same provider under the name NLWizard uses.
	/// </summary>
	public class DORTENOR1LicenseProvider : KWF1LicenseProvider
	{
	}
}
