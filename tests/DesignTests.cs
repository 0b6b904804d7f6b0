using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using Xunit;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>The Common design-time layer on a DesignSurface: the quick-access menu's presets and EditorServiceContext.</summary>
	public class DesignTests
	{
		/// <summary>Sites a geo container on the surface's form as a toolbox drop does, and logs transactions and changes.</summary>
		private static NLGeoContainer Drop(IDesignerHost host, List<string> log)
		{
			NLGeoContainer geo = new NLGeoContainer();
			host.Container.Add(geo);
			((IComponentInitializer)host.GetDesigner(geo)).InitializeNewComponent(new Hashtable { { "Parent", host.RootComponent } });
			host.TransactionOpened += delegate { log.Add("open"); };
			host.TransactionClosed += delegate(object sender, DesignerTransactionCloseEventArgs e) { log.Add(e.TransactionCommitted ? "commit" : "cancel"); };
			IComponentChangeService changes = (IComponentChangeService)host.GetService(typeof(IComponentChangeService));
			changes.ComponentChanging += delegate { log.Add("changing"); };
			changes.ComponentChanged += delegate { log.Add("changed"); };
			return geo;
		}

		[Fact]
		public void ChoosingAPresetInTheQuickAccessMenuAppliesItInOneTransaction()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				List<string> log = new List<string>();
				NLGeoContainer geo = Drop(host, log);
				object designer = host.GetDesigner(geo);
				QuickAccessMenuButton button = (QuickAccessMenuButton)designer.GetType().GetProperty("MyQAMButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(designer, null);
				ToolStripMenuItem style = (ToolStripMenuItem)button.MyQAMMenu.Items["MnStyle"];
				Assert.Equal("MnStyle", style.Name);
				ToolStripMenuItem office2007 = (ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"];
				Assert.NotNull(office2007.DropDownItems["MnOffice2007ModernBlackStyle"]);

				style.DropDownItems["MnIceBlueStyle"].PerformClick();
				Assert.Equal(ControlVisualStyles.Default, geo.VisualStyle);
				Assert.Equal(new[] { "open", "changing", "changed", "commit" }, log.ToArray());

				log.Clear();
				office2007.DropDownItems["MnOffice2007ModernBlackStyle"].PerformClick();
				Assert.Equal(ControlVisualStyles.Office2007, geo.VisualStyle);
				Assert.Equal(Office2007Schemes.Black, geo.Office2007Scheme);
				Assert.Equal("open", log[0]);
				Assert.Equal("commit", log[log.Count - 1]);
			}
		}

		[Fact]
		public void EditValueOpensTheCollectionEditorAndReportsTheChangeAfterOk()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				List<string> log = new List<string>();
				NLGeoContainer geo = Drop(host, log);
				EventHandler idle = null;
				idle = delegate
				{
					foreach (Form form in Application.OpenForms)
					{
						if (form.Modal)
						{
							Application.Idle -= idle;
							Click(form, "Add");
							Click(form, "OK");
							return;
						}
					}
				};
				Application.Idle += idle;
				EditorServiceContext.EditValue((ComponentDesigner)host.GetDesigner(geo), geo, "GeoItems");
				Assert.Equal(1, geo.GeoItems.Count);
				Assert.Contains("changed", log);
				Assert.True(log.IndexOf("changing") < log.IndexOf("changed"));
			}
		}

		private static bool Click(Control parent, string text)
		{
			foreach (Control child in parent.Controls)
			{
				if (child is Button && child.Text.Replace("&", "") == text)
				{
					((Button)child).PerformClick();
					return true;
				}
				if (Click(child, text))
					return true;
			}
			return false;
		}
	}
}
