/*
 * Maps sensor-size text to a zero-based index and back for WPF binding, using eight fixed entries
 * from "4/3" at 0 to "1/4" at 7. Convert walks an if-else chain and ConvertBack a switch, and the
 * two hold the same pairs. Adding or reordering an entry therefore means editing both, or a round
 * trip such as "1/2" → 3 → "1/2" stops matching.
 */
using System;
using System.Globalization;

namespace CameraLensCalculator
{
    public class SensorSizeToIndexConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int returnValue = -1;
            // Values are compared as exact text and never parsed, so "1/2.5" matches index 4. The
            // same number written another way, a null, or a non-string value leaves the result at
            // -1.
            String valueConverted = value as String;
            if (valueConverted == "4/3")
            {
                returnValue = 0;
            }
            else if (valueConverted == "1")
            {
                returnValue = 1;
            }
            else if (valueConverted == "2/3")
            {
                returnValue = 2;
            }
            else if (valueConverted == "1/2")
            {
                returnValue = 3;
            }
            else if (valueConverted == "1/2.5")
            {
                returnValue = 4;
            }
            else if (valueConverted == "1/2.7")
            {
                returnValue = 5;
            }
            else if (valueConverted == "1/3")
            {
                returnValue = 6;
            }
            else if (valueConverted == "1/4")
            {
                returnValue = 7;
            }
            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws when value is null or not a boxed int. Ints outside 0–7, such as the
            // -1 that Convert returns for unmatched text, give an empty string.
            int valueConverted = (int)value;
            string returnValue = "";
            switch (valueConverted)
            {
                case 0:
                    {
                        returnValue = "4/3";
                        break;
                    }
                case 1:
                    {
                        returnValue = "1";
                        break;
                    }
                case 2:
                    {
                        returnValue = "2/3";
                        break;
                    }
                case 3:
                    {
                        returnValue = "1/2";
                        break;
                    }
                case 4:
                    {
                        returnValue = "1/2.5";
                        break;
                    }
                case 5:
                    {
                        returnValue = "1/2.7";
                        break;
                    }
                case 6:
                    {
                        returnValue = "1/3";
                        break;
                    }
                case 7:
                    {
                        returnValue = "1/4";
                        break;
                    }
            }
            return returnValue;
        }

        #endregion
    }
}
