using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZENVAREL;
using ZENVAREL.Content;
using ZENVAREL.CoreInterface;
using ZENVAREL.Persistence;
using ZENVAREL.Project;
using ZENVAREL.Protocols;
using ZENVAREL.SerialEngine;
using ZENVAREL.Services;
using ZENVAREL.Visualizers.Factory;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvbeRex.Tests
{
    public class StartTests
    {
        [Fact]
        public void ApplicationObjectBuildsTheMainFormWithItsServices()
        {
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            var main = (frmMain)ZENVAREL.GardeRa.Application.Context.MainForm;
            ISite site = main.Site;

            Assert.NotNull(site.GetService(typeof(SerialSourceManager)));
            Assert.NotNull(site.GetService(typeof(ProtocolManager)));
            Assert.NotNull(site.GetService(typeof(IProjectManager)));
            var visualizers = (IVisualizerFactoryManager)site.GetService(typeof(IVisualizerFactoryManager));
            Assert.Contains(visualizers.Factories, f => f.Description.CreationId.Id == "Startup");
        }

        [Fact]
        public void TrialCountsDaysLeftFromTheFirstStart()
        {
            const string Id = "EvbeRex.Tests.Trial";
            using (RegistryKey rkApp = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false))
                rkApp.DeleteSubKeyTree(Id, false);

            Assert.Equal(14, new OnDemandContentManager(Id, 14).GetResourceLifetimeService().Lifetime);

            using (RegistryKey rkApp = ZENVAREL.Persistence.Storage.UserAppDataRegistry(false))
            using (RegistryKey rkTrial = rkApp.CreateSubKey(Id))
                rkTrial.SetValue("Start", DateTimeOffset.UtcNow.AddDays(-3).AddHours(-1).UtcTicks, RegistryValueKind.QWord);

            Assert.Equal(11, new OnDemandContentManager(Id, 14).GetResourceLifetimeService().Lifetime);
        }
    }
}
