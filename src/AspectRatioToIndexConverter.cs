/*
 * Translates between aspect-ratio text and a zero-based index for WPF data binding. Convert maps
 * "4:3" to 0 and "16:9" to 1, and ConvertBack maps those indexes back, so the two tables must keep
 * the same pairs.
 */
using System;
using System.Globalization;

namespace CameraLensCalculator
{
    public class AspectRatioToIndexConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int returnValue = -1;
            // A null or non-string value becomes null here and, like any unlisted text, leaves the
            // result at -1; matching is exact and case-sensitive.
            switch (value as string)
            {
                case "4:3":
                    {
                        returnValue = 0;
                        break;
                    }
                case "16:9":
                    {
                        returnValue = 1;
                        break;
                    }
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if value is null or not a boxed int; any other int,
            // including -1, yields an empty string.
            int valueConverted = (int)value;
            string returnValue = "";
            switch (valueConverted)
            {
                case 0:
                    {
                        returnValue = "4:3";
                        break;
                    }
                case 1:
                    {
                        returnValue = "16:9";
                        break;
                    }
            }
            return returnValue;
        }

        #endregion
    }
}
