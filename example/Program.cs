/*
 * Builds three sample gauges: a plain map, one with a second gauge and an event map with a two-day
 * limit. It damages the event map, then prints each gauge's name, gauge text and limit status in
 * list sort-key order.
 */
using System;

namespace Gauge.Example
{
    using System.Linq;
    using KancolleSniffer.Model;

    public static class Program
    {
        public static void Main()
        {
            var now = DateTime.Now;
            var maps = new[]
            {
                new GaugeStatus { Id = 15, RequiredDefeatCount = 4 },
                new GaugeStatus { Id = 72, GaugeNum = 2, RequiredDefeatCount = 2 },
                new GaugeStatus
                {
                    Id = 453, GaugeNum = 2, GaugeType = 2, EventmapSelectedRank = 4,
                    EventmapNowMaphp = 1200, EventmapMaxMaphp = 1200, LimitTime = now.AddDays(2)
                }
            };
            // Index 2 is the event map, so its HP of 1200 takes the 900 damage before printing.
            maps[2].Damage(900, false);
            foreach (var map in maps.OrderBy(m => m.ListWindowSortKey))
                Console.WriteLine($"{map.MapName} {map.GaugeText} {map.ShowStatus(now, false)}");
        }
    }
}
