using System;
using System.Globalization;

// WPF cannot load here. This declares, for the tests alone, the one WPF interface and the
// namespace that LinePointsToPathAngleArcConverter.cs names, so that its arithmetic compiles.
namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Controls
{
}
