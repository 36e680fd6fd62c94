/*
 * Maps between four resolution labels and their list positions 0 to 3, so a selector's index can
 * bind to a string property; Convert goes from label to index and ConvertBack from index to label.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;


namespace CameraLensCalculator
{
    public class TotalResolutionToIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other string, or a non-string value, leaves -1, meaning no match.
            int rtn = -1;

            string resolutionType = value as String;
            // These label-to-index pairs must stay identical to the cases in ConvertBack.
            if (resolutionType == "480 TVLs")
            {
                rtn = 0;
            }
            else if (resolutionType == "540 TVLs")
            {
                rtn = 1;

            }
            else if (resolutionType == "720p")
            {
                rtn = 2;
            }
            else if (resolutionType == "1080p")
            {
                rtn = 3;
            }

            return rtn;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; an index outside 0 to 3, such as -1, returns an empty
            // string.
            int valueInt = (int)value;
            string rtn = "";

            switch (valueInt)
            {
                case 0:
                    rtn = "480 TVLs";
                    break;
                case 1:
                    rtn = "540 TVLs";
                    break;
                case 2:
                    rtn = "720p";
                    break;
                case 3:
                    rtn = "1080p";
                    break;

            }

            return rtn;
        }

    }
}
