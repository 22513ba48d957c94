using System;
using System.IO;
using System.Threading;
using Sage.Central.AutoUpdateManager;
using Xunit;

namespace Tests.SageCentralAutoUpdateManagerService
{
    public class SageCentralAutoUpdateManagerServiceTests : IClassFixture<LiveUpdateService>
    {
        readonly LiveUpdateService service;

        public SageCentralAutoUpdateManagerServiceTests(LiveUpdateService service) { this.service = service; }

        [Fact]
        public void StartedServicePublishesTheUpdateClientObjectOnItsPort()
        {
            Assert.Equal(0, Programs.Run(service.Helper, "-GET_VERSION"));
            Assert.Contains("Start Autoupdate Manager Service", File.ReadAllText(Path.Combine(service.Folder, "AutoUpdateManagerES.log")));
        }

        [Fact]
        public void StartedServiceChecksTheEntitiesWhoseCheckIsAutomaticAtTheirHour()
        {
            var scheduled = new Entity { ProductId = LiveUpdateService.ScheduledProduct, KeyFile = Path.Combine(service.Root, "scheduled.key") };
            string stored = null;
            service.InData(() => stored = AutoUpdateClientSettings.GetStoredDataPath(scheduled));
            for (int i = 0; i < 60 && !File.Exists(stored); i++)
                Thread.Sleep(500);

            Assert.Contains(service.Requests, r => r.Contains("productId=" + LiveUpdateService.ScheduledProduct) && r.Contains("automatic=true"));
            service.InData(() => Assert.Equal(SoftwareUpdateTicketState.Created, TicketManager.LoadSavedTickets(scheduled)[LiveUpdateService.UpdateId].State));
        }
    }
}
