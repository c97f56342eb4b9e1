namespace KancolleSniffer.Util
{
    using System.Collections.Generic;

    public static class Const
    {
        // Regular maps with several gauges: map Id to its number of gauges.
        public static readonly Dictionary<int, int> MultiGaugeMaps = new Dictionary<int, int>
        {
            { 72, 2 },
            { 73, 2 },
            { 75, 3 }
        };
    }
}
