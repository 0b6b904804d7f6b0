using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Xunit;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	public class LicenceTests
	{
		private static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = "")
		{
			return path;
		}

		[Fact]
		public void BuiltLibraryRefusesAControlCreatedFromAnotherAssembly()
		{
			string dll = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()),
				"..", "src", "bin", "Release", "net48", "Draterio.Windows.Forms.v1.NavigationLib.dll"));
			Assembly library = Assembly.LoadFrom(dll);
			Assert.NotSame(typeof(LicenceTests).Assembly, library);
			Type geo = library.GetType("Draterio.Windows.Forms.v1.NavigationLib.NLGeoContainer", true);
			var e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(geo));
			Assert.IsType<LicenseException>(e.InnerException);
		}
	}
}
