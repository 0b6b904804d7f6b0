/*
 * Checks the Common design-time layer on a DesignSurface. Drop sites an NLGeoContainer on the
 * surface's form, then logs host transactions and component-change events in the order they
 * arrive. Each fact can then check that choosing a preset, or editing a collection, runs as one
 * committed transaction with changing reported before changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using Xunit;
using static Draterio.Windows.Forms.v1.NavigationLib.Tests.TestSupport;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>The Common design-time layer on a DesignSurface: the quick-access menu's presets and EditorServiceContext.</summary>
	public class DesignTests
	{
		/// <summary>Sites a geo container on the surface's form as a toolbox drop does, and logs transactions and changes.</summary>
		private static NLGeoContainer Drop(IDesignerHost host, List<string> log)
		{
			NLGeoContainer geo = TestSupport.Drop(host, new NLGeoContainer(), host.RootComponent);
			// The handlers are attached after the drop, so the log holds only the actions of the
			// fact itself.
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
				ToolStripMenuItem style = (ToolStripMenuItem)QuickAccessMenu(host, geo, true).Items["MnStyle"];
				Assert.Equal("MnStyle", style.Name);
				ToolStripMenuItem office2007 = (ToolStripMenuItem)style.DropDownItems["MnOffice2007Style"];
				Assert.NotNull(office2007.DropDownItems["MnOffice2007ModernBlackStyle"]);

				style.DropDownItems["MnIceBlueStyle"].PerformClick();
				Assert.Equal(ControlVisualStyles.Default, geo.VisualStyle);
				// IceBlue leaves the visual style at Default. The whole preset shows up as one
				// transaction with a single changing/changed pair inside it.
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
				// EditValue receives the container's designer, the container itself and the
				// property name. AddOneInTheEditor drives the editor that opens, and afterwards
				// the collection holds one item.
				AddOneInTheEditor(() => EditorServiceContext.EditValue((ComponentDesigner)host.GetDesigner(geo), geo, "GeoItems"));
				Assert.Equal(1, geo.GeoItems.Count);
				Assert.Contains("changed", log);
				Assert.True(log.IndexOf("changing") < log.IndexOf("changed"));
			}
		}
	}
}
