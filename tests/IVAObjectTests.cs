using System;
using CameraLensCalculator.Domain;
using Xunit;

namespace CameraLensCalculator.Tests
{
    /// <summary>
    /// The scene starts with the camera at 4 m, the men (1.8 m) at 6 and 12 m and the intersection
    /// at 1 m; the camera is 4.8 x 3.6 mm behind 2.8 mm. A handle's top or left is where its middle
    /// lies less half its length (15 px); the side view has 30 px a metre from x 70 and ground y 420.
    /// </summary>
    public class IVAObjectTests
    {
        private static double TopAt(double height)
        {
            return IVAObject.GroundY - height * IVAObject.Scale - IVAObject.HandleLength / 2;
        }

        private static double LeftAt(double distance)
        {
            return IVAObject.PoleX + distance * IVAObject.Scale - IVAObject.HandleLength / 2;
        }

        [Fact]
        public void TheInterceptHeightGivesTheTiltAndTheRaysWhereTheyMeetTheGround()
        {
            IVAObject iva = TestImage.LoadedCalculator().IVAObject;
            Assert.Equal(14.04, iva.Tilt);

            iva.DragInterceptVertically(TopAt(2.5));
            double tilt = Math.Atan2(1.5, 12) * 180 / Math.PI;
            double halfAngle = Math.Atan(3.6 / 5.6) * 180 / Math.PI;
            Assert.Equal(Math.Round(tilt, 2), iva.Tilt);
            Assert.Equal(Math.Round(2 * halfAngle, 2), iva.VerticalAngleOfView);
            Assert.Equal(Math.Round(4 / Math.Tan((tilt + halfAngle) * Math.PI / 180), 2).ToString(), iva.LowerRayGroundDistance);

            // The upper ray points above the horizon, so it never meets the ground.
            Assert.Equal(string.Empty, iva.AfterSecondManDistance);

            iva.DragCameraVertically(TopAt(12));
            double upper = Math.Atan2(12 - 2.5, 12) * 180 / Math.PI - halfAngle;
            Assert.Equal(Math.Round(12 / Math.Tan(upper * Math.PI / 180) - 12, 2).ToString(), iva.AfterSecondManDistance);
        }

        [Fact]
        public void TheTopViewWedgeWidensWithTheDistance()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            IVAObject iva = calculator.IVAObject;

            Assert.Equal(10 * 4.8 / 2.8, iva.WidthOfViewAt(10), 10);
            Assert.Equal(Math.Round(12 * 4.8 / 2.8, 2), iva.SecondManWidthOfView);

            iva.DragTVMiddleHFOVHorizontally(IVAObject.TopViewX + 5 * IVAObject.TopViewScale - IVAObject.HandleLength / 2);
            Assert.Equal(5, iva.MiddleDistance);
            Assert.Equal(Math.Round(5 * 4.8 / 2.8, 2), iva.MiddleWidthOfView);

            calculator.UnitSystem = "Imperial";
            Assert.Equal(Math.Round(5 * 4.8 / 2.8 / 0.3048, 2), iva.MiddleWidthOfView);
        }

        [Fact]
        public void PODIsTheSecondMansShareOfThePictureHeight()
        {
            IVAObject iva = TestImage.LoadedCalculator().IVAObject;

            // Camera and intersection at the men's middle: a level view, the man 1.8 m of the
            // 12 x 3.6 / 2.8 m seen at 12 m.
            iva.DragCameraVertically(TopAt(0.9));
            iva.DragInterceptVertically(TopAt(0.9));

            Assert.Equal(0, iva.Tilt);
            Assert.Equal(Math.Round(1.8 / (12 * 3.6 / 2.8) * 100, 2), iva.POD);
            Assert.Equal("Poor", iva.PODIndicator);
            Assert.Equal(300, iva.FrameHeight, 10);
            Assert.Equal(iva.TopManHeight * 12, iva.BottomManHeight * 6, 10);
        }

        [Fact]
        public void DragsAreClampedToTheCanvasAndKeepTheFirstManNearer()
        {
            IVAObject iva = TestImage.LoadedCalculator().IVAObject;

            iva.DragFirstManHorizontally(LeftAt(20));
            Assert.Equal(11.5, iva.FirstManDistance);

            iva.DragSecondManHorizontally(LeftAt(3));
            Assert.Equal(12, iva.FirstManDistance + iva.MenGap);

            iva.DragSecondManHorizontally(LeftAt(40));
            Assert.Equal(IVAObject.MaxDistance - 11.5, iva.MenGap);

            iva.DragFirstManHorizontally(LeftAt(-3));
            Assert.Equal(0, iva.FirstManDistance);

            iva.DragCameraVertically(TopAt(-1));
            Assert.Equal(0, iva.CameraHeight);

            iva.DragSecondManVertically(TopAt(30));
            Assert.Equal(IVAObject.MaxHeight, iva.ManHeight);
        }
    }
}
