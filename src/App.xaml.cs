using System.Windows;

namespace CameraLensCalculator
{
    /// <summary>
    /// Starts MainWindow (App.xaml's StartupUri) and holds the converters the bindings use.
    /// </summary>
    public partial class App : Application
    {
    }
}
