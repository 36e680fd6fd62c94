/*
 * A WPF binding converter that picks a stroke colour name for one band boundary. It returns
 * "Black" when the bound number lies in the range tied to the colour name passed as the converter
 * parameter, and "SkyBlue" otherwise. The five ranges are below 10, 10 to 25, 25 to 50, 50 to 80,
 * and 80 and up. They meet end to end, so for any value only one parameter name yields Black.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
namespace CameraLensCalculator
{
    [ValueConversion(typeof(double), typeof(string))]
    public class PODValueToStrokeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double pod = System.Convert.ToDouble(value);
            // The parameter must be set, because ToString is called on it. A null value converts
            // to 0 and so falls in the lowest band.
            string podBandBoundaryColorName = parameter.ToString();

            string returnValue = "SkyBlue";
            
            if (pod < 10 && podBandBoundaryColorName == "Red")
            {
                returnValue = "Black";
            }

            // For example, 30 with "Yellow" gives Black, but 30 with "Orange" stays SkyBlue.
            if (pod >= 10 && pod < 25 && podBandBoundaryColorName == "Orange")
            {
                returnValue = "Black";
            }

            if (pod >= 25 && pod < 50 && podBandBoundaryColorName == "Yellow")
            {
                returnValue = "Black";
            }

            if (pod >= 50 && pod < 80 && podBandBoundaryColorName == "LightGreen")
            {
                returnValue = "Black";
            }

            if (pod >= 80 && podBandBoundaryColorName == "Green")
            {
                returnValue = "Black";
            }

            return returnValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion       
    }
}
