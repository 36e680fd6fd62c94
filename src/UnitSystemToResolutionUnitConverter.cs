/*
 * Maps a unit-system name to a resolution-unit label. "Imperial" gives "pixs/ft" and "Metrics"
 * gives "pixs/m". Any other input, including null or a value that is not a string, gives an empty
 * string. ConvertBack turns exactly those two labels back into their system names and anything
 * else into an empty string.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
namespace CameraLensCalculator
{
    [ValueConversion(typeof(string), typeof(string))]
    public class UnitSystemToResolutionUnitConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resolutionUnit = string.Empty;
            string unitSystem = value as string;
            if (unitSystem != null)
            {
                if (unitSystem == "Imperial")
                {
                    resolutionUnit = "pixs/ft";
                }
                else if (unitSystem == "Metrics")
                {
                    resolutionUnit = "pixs/m";
                }
            }
            return resolutionUnit;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string resolutionUnit = value as string;
            string unitSystem = string.Empty;
            // Comparison is ordinal and case-sensitive, so "Pixs/ft" would not match and would
            // yield an empty string.
            if (resolutionUnit == "pixs/ft")
            {
                unitSystem = "Imperial";
            }
            else if (resolutionUnit == "pixs/m")
            {
                unitSystem = "Metrics";
            }

            return unitSystem;
        }

        #endregion
    }
}
