/*
 * Maps a video standard name to a list index and back. "PAL" is index 0, and every other value,
 * including null, maps to 1. In reverse, 0 gives "PAL" and any other integer gives "NTSC".
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
namespace CameraLensCalculator
{
    [ValueConversion(typeof(string), typeof(Int32))]
    public class VideoStandardToIndexConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string videoStandard = value as string;

            if (videoStandard == "PAL")
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not a boxed int.
            int index = (int)value;

            if (index == 0)
            {
                return "PAL";
            }
            else
            {
                return "NTSC";
            }
        }

        #endregion
    }
}
