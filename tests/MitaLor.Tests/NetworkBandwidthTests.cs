using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities.Monitors;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Network bandwidth per computer from stored samples (sel_NetworkBandwidthData).
    /// </summary>
    public class NetworkBandwidthTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 2, 10, 0, 0);

        private static void Sample(int computerId, int minute, double rate)
        {
            TestDb.Sql("INSERT INTO dbo.bandwidthsample (computerid, timestamp, interval, rate) VALUES (@ComputerId, @At, 60, @Rate)",
                "@ComputerId", computerId, "@At", Start.AddMinutes(minute), "@Rate", rate);
        }

        [Fact]
        public void BandwidthIsGroupedPerComputerAveragedPerIntervalAndScaled()
        {
            int accountId = TestDb.NewAccount();
            int busy = TestDb.NewComputer(accountId, 3, "Busy", 1), idle = TestDb.NewComputer(accountId, 4, "Idle", 1);
            Sample(busy, 0, 1000);
            Sample(busy, 1, 3000);
            Sample(busy, 5, 500);
            Sample(busy, 60, 9000);
            Sample(idle, 0, 0);

            List<ComputerBandwidth> computers = MitaLor.Monitors.NetworkBandwidth.GetComputerBandwidths(accountId, null, null, Start, Start.AddMinutes(60), 300, BandwidthUnit.Kilobyte);
            Assert.Equal(new[] { "Busy", "Idle" }, computers.Select(c => c.ComputerName));
            Assert.Equal(new[] { "10:00 2 300 -3", "10:05 0.5 300 -3" },
                computers[0].BandwidthSeries.Select(b => b.Timestamp.ToString("HH:mm") + " " + b.Rate + " " + b.Interval + " " + b.Factor));
            Assert.False(computers[0].Omissible);
            Assert.True(computers[1].Omissible);
        }

        [Fact]
        public void WithoutIntervalOrUnitEachSampleIsReturnedInBytesForTheChosenComputerOrGroup()
        {
            int accountId = TestDb.NewAccount();
            int first = TestDb.NewComputer(accountId, 3, "First", 1), second = TestDb.NewComputer(accountId, 4, "Second", 1);
            Sample(first, 0, 1000);
            Sample(first, 1, 3000);
            Sample(second, 0, 700);

            ComputerBandwidth one = MitaLor.Monitors.NetworkBandwidth.GetComputerBandwidths(accountId, first, null, Start, Start.AddHours(1), null, null).Single();
            Assert.Equal(new[] { "1000 60 0", "3000 60 0" }, one.BandwidthSeries.Select(b => b.Rate + " " + b.Interval + " " + b.Factor));
            Assert.Equal("Second", MitaLor.Monitors.NetworkBandwidth.GetComputerBandwidths(accountId, null, 4, Start, Start.AddHours(1), null, null).Single().ComputerName);
            Assert.Empty(MitaLor.Monitors.NetworkBandwidth.GetComputerBandwidths(TestDb.NewAccount(), null, null, Start, Start.AddHours(1), null, null));
        }
    }
}
