/*
 * The licence providers named in the controls' [LicenseProvider] attributes. No key exists for this
 * library, so they grant no licence at all: GetLicense returns none for every type, instance, context
 * and key (no licence file or saved key unlocks it), and LicenseManager.Validate throws a
 * LicenseException whenever the check runs. CheckLicense is what the controls call from their
 * constructors.
 */
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// The licence provider of the library's controls.
	/// </summary>
	public class KWF1LicenseProvider : LicenseProvider
	{
		#region Methods

		/// <summary>
		/// Grants no licence: returns null for every type, instance and context.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			return null;
		}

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
