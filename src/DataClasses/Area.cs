using System.Collections.Generic;
using System.Windows.Media;

namespace TaskOrganizer.DataClasses
{
    /// <summary>
    /// An area of life: one sector of the chart. Score (0..9) is the area's own value; Progress is
    /// the whole percent of its done goals in the current collection.
    /// </summary>
    public class Area
    {
        public int areaId;
        public string name { get; set; }
        /// <summary>The stored colour, as "#AARRGGBB".</summary>
        public string color;
        public List<Goal> goals = new List<Goal>();
        public double? Score { get; set; }
        public int Progress { get; set; }

        public Color Color => (Color)ColorConverter.ConvertFromString(color);

        public SolidColorBrush ColorBrush => new SolidColorBrush(Color);
    }
}
