/*
 * Tracks one map gauge's progress under two schemes: Ids above 200 use the event HP fields, and
 * other Ids use a required-versus-done defeat count. NowMaphp and MaxMaphp hide that split, so
 * Damage, AllowDefeat and the text properties treat both kinds alike.
 */
using System;

namespace KancolleSniffer.Model
{
    using System.Globalization;
    using KancolleSniffer.Util;

    public class GaugeStatus
    {
        public int Id { get; set; }
        public bool Cleared { get; set; }
        public int DefeatCount { get; set; }
        public int RequiredDefeatCount { get; set; }
        public int GaugeType { get; set; }
        public int GaugeNum { get; set; }
        public int EventmapNowMaphp { get; set; }
        public int EventmapMaxMaphp { get; set; }
        public int EventmapSelectedRank { get; set; }
        public bool IsEO { get; set; }
        /// <summary>
        /// For regular maps, Id packs area and map as Id/10 and Id%10.
        /// </summary>
        public bool IsEvent { get { return Id > 200; } }
        public bool IsOnce { get { return GaugeType > 0 && !Cleared && !IsEO; } }
        public bool NotStarted
        {
            get
            {
                // A negative RequiredDefeatCount marks a regular map as not started.
                return IsEvent ? EventmapSelectedRank == 0 : RequiredDefeatCount < 0;
            }
        }
        public DateTime LimitTime { get; set; }
        public int ListWindowSortKey
        {
            // For example, regular Id 15 gives 15000, which sorts above an event Id such as 371.
            get { return IsEvent ? Id : Id * 1000; }
        }
        public int NowMaphp
        {
            get
            {
                // For example, 4 required with 1 done leaves 3.
                return IsEvent ? EventmapNowMaphp : RequiredDefeatCount - DefeatCount;
            }
        }
        public int MaxMaphp { get { return IsEvent ? EventmapMaxMaphp : RequiredDefeatCount; } }
        public static readonly string[] RankChar = { "", "丁", "丙", "乙", "甲" };
        public bool AllowDefeat(int gaugePhase)
        {
            // A defeat only counts when GaugeNum matches the given phase of a multi-gauge map.
            return !Cleared && NowMaphp > 0 && GaugeNum == gaugePhase;
        }
        public bool AllowLimit(DateTime now)
        {
            return LimitTime == DateTime.MinValue || LimitTime > now;
        }
        public string MapName
        {
            get
            {
                if (!IsEvent)
                {
                    // For example, Id 15 on gauge 2 of a multi-gauge map gives "1-5-2". Cleared or
                    // single-gauge maps drop the suffix.
                    return string.Format("{0}-{1}{2}",
                        Id / 10,
                        Id % 10,
                        Cleared || !Const.MultiGaugeMaps.ContainsKey(Id)
                            ? ""
                            : $"-{GaugeNum}");
                }

                return NotStarted
                    ? $"E{Id % 10}"
                    : $"E{Id % 10}-{GaugeNum}{RankChar[EventmapSelectedRank]}";
            }
        }
        public string TypeLabel
        {
            get
            {
                switch (GaugeType)
                {
                    case 2:
                        return "HP";
                    case 3:
                        return "TP";
                    default:
                        return "残り";
                }
            }
        }
        public string GaugeText
        {
            get
            {
                return Cleared ? "" : NotStarted ? "未出撃" : $"{TypeLabel} {NowMaphp}/{MaxMaphp}";
            }
        }
        public void Damage(int damage, bool sunkBoss)
        {
            // Without a boss sink the cap leaves at least 1 HP: 100 damage on 60 HP takes 59.
            // Regular maps count a defeat only on a sink, capped at the requirement.
            if (IsEvent)
                EventmapNowMaphp -= Math.Min(damage, sunkBoss ? EventmapNowMaphp : EventmapNowMaphp - 1);
            else if (sunkBoss)
                DefeatCount += Math.Min(damage, RequiredDefeatCount - DefeatCount);
        }
        public string ShowStatus(DateTime now, bool showLimit)
        {
            // The checks run in order: having no limit shows nothing even when cleared, and
            // cleared takes precedence over expired.
            if (LimitTime == DateTime.MinValue)
                return "";
            if (Cleared)
                return "達成済";
            var diff = LimitTime - now;
            if (diff < TimeSpan.Zero)
                return "時間切れ";
            return showLimit
                ? LimitTime.ToString("MM/dd HH:mm", CultureInfo.InvariantCulture)
                : diff.ToS(true);
        }
        public GaugeStatus Clone()
        {
            // Every property is a value type, so the copy shares no state.
            return (GaugeStatus)MemberwiseClone();
        }
    }
}
