/*
 * Formats a TimeSpan as a countdown, adding a day prefix only when asked and at least one whole
 * day remains.
 */
namespace KancolleSniffer.Util
{
    using System;

    public static class TimeSpanExtension
    {
        public static string ToS(this TimeSpan span, bool withDays)
        {
            if (withDays && span.Days > 0)
                return $"{span.Days}日 {span.Hours:D2}:{span.Minutes:D2}:{span.Seconds:D2}";
            // Without the prefix, whole hours are truncated, so 27 hours shows as 27:00:00.
            return $"{(int)span.TotalHours:D2}:{span.Minutes:D2}:{span.Seconds:D2}";
        }
    }
}
