/*
 * Maps a unit-system name to a distance-unit suffix for display. "Imperial" gives " ft" and
 * "Metrics" gives " m". Anything else, including null or a value that is not a string, gives an
 * empty string. ConvertBack reverses those two pairs exactly and returns an empty string for any
 * other input.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
namespace CameraLensCalculator
{
    [ValueConversion(typeof(string), typeof(string))]
    public class UnitSystemToDistanceUnitConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string distanceUnit = string.Empty;
            string unitSystem = value as string;
            if (unitSystem != null)
            {
                if (unitSystem == "Imperial")
                {
                    distanceUnit = " ft";
                }
                else if (unitSystem == "Metrics")
                {
                    distanceUnit = " m";
                }
            }
            return distanceUnit;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string distanceUnit = value as string;
            string unitSystem = string.Empty;
            // Matching is exact and case-sensitive, leading space included, so "ft" alone maps
            // back to an empty string.
            if (distanceUnit == " ft")
            {
                unitSystem = "Imperial";
            }
            else if (distanceUnit == " m")
            {
                unitSystem = "Metrics";
            }

            return unitSystem;
        }

        #endregion
    }
}
