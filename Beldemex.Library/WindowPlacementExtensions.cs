using System;
using System.Globalization;
using System.Windows;

namespace Beldemex.Library
{
    /// <summary>
    /// Keeps a window's bounds and state in one string, "left,top,width,height,state" in the
    /// invariant culture, for the programs' settings.
    /// </summary>
    public static class WindowPlacementExtensions
    {
        /// <summary>
        /// An empty or malformed placement leaves the window as it is.
        /// </summary>
        public static void SetPlacement(this Window window, string placement)
        {
            string[] parts = (placement ?? string.Empty).Split(',');
            double[] bounds = new double[4];
            if (parts.Length != 5 || !Enum.TryParse(parts[4], out WindowState state))
                return;
            for (int i = 0; i < bounds.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out bounds[i]))
                    return;
            }

            window.Left = bounds[0];
            window.Top = bounds[1];
            window.Width = bounds[2];
            window.Height = bounds[3];
            window.WindowState = state;
        }

        public static string GetPlacement(this Window window)
        {
            Rect bounds = window.RestoreBounds;
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                bounds.Left, bounds.Top, bounds.Width, bounds.Height, window.WindowState);
        }
    }
}
