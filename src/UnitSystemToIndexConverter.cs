/*
 * Maps unit-system names to an index and back for WPF binding, with "Metrics" at 0 and "Imperial"
 * at 1. The cases list Imperial first, but the assigned values, not the case order, decide the
 * mapping.
 */
using System;
using System.Globalization;

namespace CameraLensCalculator
{
    public class UnitSystemToIndexConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int returnValue = -1;
            // Matching is exact and case-sensitive, so "metrics", null or a non-string value
            // returns -1.
            switch (value as string)
            {
                case "Imperial":
                    {
                        returnValue = 1;
                        break;
                    }
                case "Metrics":
                    {
                        returnValue = 0;
                        break;
                    }
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws for null or a non-int value; any int other than 0 or 1 gives
            // string.Empty.
            int valueConverted = (int)value;
            string returnValue = string.Empty;
            switch (valueConverted)
            {
                case 1:
                    {
                        returnValue = "Imperial";
                        break;
                    }
                case 0:
                    {
                        returnValue = "Metrics";
                        break;
                    }
            }
            return returnValue;
        }

        #endregion
    }
}
