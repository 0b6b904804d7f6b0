/*
 * Loads the built library by file path and checks that creating its step navigator by reflection
 * from this test assembly fails with a licence exception. It checks this both with a licence file
 * beside the library and with a licence context that returns a saved key. The previous context and
 * the written file are restored afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Xunit;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	public class LicenceTests
	{
		/// <summary>
		/// The compiler fills path with this source file's path at build time, so the library is
		/// found relative to the source tree, not the working directory.
		/// </summary>
		private static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = "")
		{
			return path;
		}

		private class SavedKeyContext : LicenseContext
		{
			public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
			{
				return type.FullName + " is a licensed component.";
			}
		}

		[Fact]
		public void BuiltLibraryRefusesAControlCreatedFromAnotherAssemblyWhateverLicenceFileOrKey()
		{
			string dll = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()),
				"..", "src", "bin", "Release", "net48", "Draterio.Windows.Forms.v1.NavigationLib.dll"));
			Assembly library = Assembly.LoadFrom(dll);
			Assert.NotSame(typeof(LicenceTests).Assembly, library);
			Type step = library.GetType("Draterio.Windows.Forms.v1.NavigationLib.NLStepNavigator", true);
			// The licence file that the framework's licence-file provider would accept.
			string lic = Path.Combine(Path.GetDirectoryName(dll), step.FullName + ".lic");
			File.WriteAllText(lic, step.FullName + " is a licensed component.");
			LicenseContext context = LicenseManager.CurrentContext;
			try
			{
				// Activator wraps an exception thrown by the constructor in
				// TargetInvocationException, so the licence failure is checked as its inner
				// exception.
				var e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(step));
				Assert.IsType<LicenseException>(e.InnerException);
				LicenseManager.CurrentContext = new SavedKeyContext();
				e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(step));
				Assert.IsType<LicenseException>(e.InnerException);
			}
			finally
			{
				LicenseManager.CurrentContext = context;
				File.Delete(lic);
			}
		}
	}
}
