using System.Linq;
using System.Windows;
using System.Windows.Media;
using TaskOrganizer.DataClasses;

namespace TaskOrganizer.ServiceClasses
{
    public static class AreaService
    {
        /// <summary>The goal's area in the current project, or null.</summary>
        public static Area GetGoalArea(Goal goal)
        {
            return ((App)Application.Current).Data.Areas.FirstOrDefault(a => a.areaId == goal.areaId);
        }

        /// <summary>The colour moved toward white by amount: 0 leaves it, 1 gives white.</summary>
        public static Color Lighten(Color color, float amount)
        {
            return Color.FromArgb(color.A,
                (byte)(color.R + (255 - color.R) * amount),
                (byte)(color.G + (255 - color.G) * amount),
                (byte)(color.B + (255 - color.B) * amount));
        }
    }
}
