/*
 * Turns a MeasuredDCRI level and a colour-name binding parameter into a stroke colour string:
 * "Black" when the parameter is the colour paired with that level, otherwise "SkyBlue". The
 * binding can only run one way, since ConvertBack throws.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using static CameraLensCalculator.Domain.CameraCalculator;

namespace CameraLensCalculator
{
    public class DCRIValueToStorkeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // A value that is not a MeasuredDCRI throws InvalidCastException, and a null parameter
            // throws NullReferenceException on the next line.
            Domain.CameraCalculator.MeasuredDCRI val = (Domain.CameraCalculator.MeasuredDCRI)value;
            string param = parameter.ToString();
            string returnVal = "SkyBlue";

            // The pairs are None with Red, Detection with Orange, Classification with Yellow,
            // Recognition with LightGreen and Identification with Green. For example, Recognition
            // with "Green" matches no branch and stays SkyBlue.
            if (val == MeasuredDCRI.None && param == "Red")
                returnVal = "Black";
            else if (val == MeasuredDCRI.Detection && param == "Orange")
                returnVal = "Black";
            else if (val == MeasuredDCRI.Classification && param == "Yellow")
                returnVal = "Black";
            else if (val == MeasuredDCRI.Recognition && param == "LightGreen")
                returnVal = "Black";
            else if (val == MeasuredDCRI.Identification && param == "Green")
                returnVal = "Black";

            return returnVal;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
