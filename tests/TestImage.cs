using CameraLensCalculator;
using CameraLensCalculator.Domain;

namespace CameraLensCalculator.Tests
{
    /// <summary>
    /// A 600 x 400 scenario picture, as the window's IImage gives it, and a calculator that has
    /// loaded the shipped catalogue as Window_Loaded does.
    /// </summary>
    public class TestImage : IImage
    {
        public double HorizontalPixels
        {
            get { return 600; }
        }

        public double VerticalPixels
        {
            get { return 400; }
        }

        public static CameraCalculator LoadedCalculator()
        {
            CameraCalculator calculator = new CameraCalculator(new TestImage());
            calculator.MaxHorizontalFieldOfView = 32;
            calculator.MaxVerticalFieldOfView = 32;
            calculator.LoadDatabase();
            return calculator;
        }
    }
}
