/*
 * Checks GaugeStatus with xUnit facts against a fixed clock, covering names, gauge text, limit
 * status, damage, defeat checks, list order and cloning. Facts change the two fixture maps freely.
 * This relies on xUnit building a fresh class instance for each fact, so no changes carry over
 * between tests.
 */
using System;

namespace Gauge.Tests
{
    using System.Linq;
    using KancolleSniffer.Model;
    using Xunit;

    public class GaugeStatusTest
    {
        /// <summary>
        /// A fixed instant keeps the limit expectations independent of the real clock.
        /// </summary>
        private static readonly DateTime Now = new DateTime(2026, 12, 15, 9, 0, 0);
        private readonly GaugeStatus regularMap = new GaugeStatus
        {
            Id = 15, GaugeType = 1, GaugeNum = 1, RequiredDefeatCount = 4, DefeatCount = 1
        };
        private readonly GaugeStatus eventMap = new GaugeStatus
        {
            Id = 453, GaugeNum = 2, GaugeType = 2, EventmapSelectedRank = 4,
            EventmapNowMaphp = 300, EventmapMaxMaphp = 1200
        };

        [Fact]
        public void MapName()
        {
            Assert.Equal("1-5", regularMap.MapName);
            Assert.Equal("7-2-2", new GaugeStatus { Id = 72, GaugeNum = 2 }.MapName);
            Assert.Equal("7-2", new GaugeStatus { Id = 72, GaugeNum = 2, Cleared = true }.MapName);
            Assert.Equal("E3-2甲", eventMap.MapName);
            eventMap.EventmapSelectedRank = 0;
            Assert.Equal("E3", eventMap.MapName);
        }

        [Fact]
        public void GaugeText()
        {
            Assert.Equal("残り 3/4", regularMap.GaugeText);
            Assert.Equal("HP 300/1200", eventMap.GaugeText);
            eventMap.GaugeType = 3;
            Assert.Equal("TP 300/1200", eventMap.GaugeText);
            // A required count of -1 is expected to show a fixed label instead of a remainder.
            Assert.Equal("未出撃", new GaugeStatus { RequiredDefeatCount = -1 }.GaugeText);
            regularMap.Cleared = true;
            Assert.Equal("", regularMap.GaugeText);
        }

        [Fact]
        public void ShowStatus()
        {
            var map = new GaugeStatus { Cleared = true };
            Assert.Equal("", map.ShowStatus(Now, false));
            Assert.True(map.AllowLimit(Now));
            map.LimitTime = Now.AddMinutes(-1);
            Assert.Equal("達成済", map.ShowStatus(Now, false));
            map.Cleared = false;
            Assert.Equal("時間切れ", map.ShowStatus(Now, false));
            Assert.False(map.AllowLimit(Now));
            map.LimitTime = Now.Add(new TimeSpan(2, 3, 4, 5));
            Assert.Equal("2日 03:04:05", map.ShowStatus(Now, false));
            // With the flag set, the limit shows as month/day and clock time: 09:00 plus 2 days
            // 3:04:05 gives 12:04, with seconds dropped.
            Assert.Equal("12/17 12:04", map.ShowStatus(Now, true));
            Assert.True(map.AllowLimit(Now));
            map.LimitTime = Now.Add(new TimeSpan(3, 4, 5));
            // A limit under one day is expected without any day part.
            Assert.Equal("03:04:05", map.ShowStatus(Now, false));
        }

        [Fact]
        public void Damage()
        {
            eventMap.Damage(100, false);
            Assert.Equal(200, eventMap.NowMaphp);
            eventMap.Damage(500, false);
            // Damage with false is expected to stop at 1 HP rather than reach zero. Only the later
            // call with true takes HP to 0.
            Assert.Equal(1, eventMap.NowMaphp);
            eventMap.Damage(500, true);
            Assert.Equal(0, eventMap.NowMaphp);
            regularMap.Damage(1, false);
            Assert.Equal(1, regularMap.DefeatCount);
            regularMap.Damage(5, true);
            // Starting from 1 defeat, the call with false leaves the count unchanged. The call
            // with true raises it only to the required 4, not to 6.
            Assert.Equal(4, regularMap.DefeatCount);
        }

        [Fact]
        public void Checks()
        {
            Assert.True(regularMap.AllowDefeat(1));
            Assert.False(regularMap.AllowDefeat(2));
            Assert.True(regularMap.IsOnce);
            regularMap.Cleared = true;
            Assert.False(regularMap.AllowDefeat(1));
            Assert.False(regularMap.IsOnce);
        }

        [Fact]
        public void ListWindowSortKey()
        {
            var maps = new[] { 15, 452, 11, 451 }.Select(id => new GaugeStatus { Id = id });
            // Ids 451 and 452 are expected ahead of 11 and 15, ascending within each pair.
            Assert.Equal(new[] { 451, 452, 11, 15 }, maps.OrderBy(m => m.ListWindowSortKey).Select(m => m.Id));
        }

        [Fact]
        public void Clone()
        {
            var copy = eventMap.Clone();
            eventMap.Damage(100, false);
            // Damaging the original after cloning must leave the copy's HP at 300.
            Assert.Equal(300, copy.NowMaphp);
        }
    }
}
