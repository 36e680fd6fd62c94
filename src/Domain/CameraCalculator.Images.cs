using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// The calculator's members that need WPF types: the pictures the window shows and the
    /// clipping rectangle. The tests compile CameraCalculator.cs without this file.
    /// </summary>
    public partial class CameraCalculator
    {
        private BitmapImage currentScenarioImage;
        private BitmapImage currentCameraModelImage;

        public BitmapImage CurrentScenarioImage
        {
            get { return currentScenarioImage; }
            set
            {
                currentScenarioImage = value;
                OnPropertyChanged("CurrentScenarioImage");
            }
        }

        public BitmapImage CurrentCameraModelImage
        {
            get { return currentCameraModelImage; }
            set
            {
                currentCameraModelImage = value;
                OnPropertyChanged("CurrentCameraModelImage");
            }
        }

        /// <summary>
        /// ClippingArea as the geometry that clips imgFieldOfView and crops the monitor view.
        /// </summary>
        public RectangleGeometry ClippingRect
        {
            get { return new RectangleGeometry(new Rect(clippingArea.X, clippingArea.Y, clippingArea.Width, clippingArea.Height)); }
        }
    }
}
