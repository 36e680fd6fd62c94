/*
 * Turns a CameraCalculator into WPF path markup for a small arc. The horizontal offset of
 * FieldOfViewX1 from a fixed centre, over a fixed height, gives an angle, and that angle sets the
 * arc's half-width at distance 17. ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace CameraLensCalculator
{
    public class LinePointsToPathAngleArcConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //定数定義
            const double OriginCenterWidth = 433.5;
            const double CenterLineTop = 405;
            const double dy = 196;

            CameraLensCalculator.Domain.CameraCalculator cameraCalculator = value as CameraLensCalculator.Domain.CameraCalculator;

            double dxBE = OriginCenterWidth - cameraCalculator.FieldOfViewX1;
            double thaBE = Math.Atan(dxBE / dy); //ラジアン単位

            double lengthA = 17.0;
            // Tan undoes Atan, so this equals dxBE*17/196; e.g. FieldOfViewX1 237.5 gives dxBE 196
            // and dxAE 17, endpoints 418.5 and 448.5, radius 30.
            double dxAE = Math.Tan(thaBE) * lengthA;

            double beginPointX = OriginCenterWidth - dxAE + 2.0;
            double endPointX = OriginCenterWidth + dxAE - 2.0;
            int radius = (int)(endPointX - beginPointX);

            // Invariant culture keeps decimal points in the path data whatever the UI locale.
            return String.Format(CultureInfo.InvariantCulture, "M {0},{1} A {2},{2} 45 0 1 {3},{1}", beginPointX, CenterLineTop, radius, endPointX);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
