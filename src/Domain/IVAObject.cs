using System;
using System.ComponentModel;
using System.Globalization;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// The Intelligent Video Analysis scene: a camera at a height on a pole, tilted down so that its
    /// optical axis meets the second man's vertical line at the intersection height, and two men of
    /// one height at distances d1 &lt; d2. It gives the side, top and camera views their places
    /// (pixels) and values (the current unit system). The drags that take a WPF Point are in
    /// IVAObject.Drag.cs.
    /// </summary>
    public partial class IVAObject : INotifyPropertyChanged
    {
        #region Layout

        // Side view (canSideViewIVA, 840 x 500): the Y axis at AxisX, the pole at PoleX, the ground at
        // GroundY, Scale pixels a metre; MainWindow.xaml draws the axes with these numbers.
        public const double SideViewWidth = 840;
        public const double Scale = 30;
        public const double AxisX = 40;
        public const double PoleX = 70;
        public const double GroundY = 420;
        public const double MaxDistance = 25;
        public const double MaxHeight = 12;
        public const double CameraImageHeight = 25;

        // Top view (canTopViewIVA, 500 x 350): the camera at (TopViewX, TopViewAxisY).
        public const double TopViewX = 30;
        public const double TopViewAxisY = 175;
        public const double TopViewHeight = 350;
        public const double TopViewScale = 18;
        public const double TopViewManWidth = 12;

        // Camera view (canCameraViewIVA, 500 x 400): the picture FrameWidth wide at (FrameLeft, FrameTop).
        public const double CameraViewHeight = 400;
        public const double FrameLeft = 50;
        public const double FrameTop = 20;
        public const double FrameWidth = 400;

        // A drag handle is HandleLength along its arrows and HandleThickness across; a man is
        // ManAspect times as wide as he is high; the men stay MinimumGap metres apart.
        public const double HandleLength = 30;
        public const double HandleThickness = 16;
        public const double ManAspect = 0.35;
        public const double MinimumGap = 0.5;

        #endregion

        private CameraCalculator calculator;
        private double cameraHeight = 4;
        private double firstManDistance = 6;
        private double secondManDistance = 12;
        private double manHeight = CameraCalculator.PersonHeight;
        private double interceptHeight = 1;
        private double middleDistance = 9;
        private double verticalAngleOfView;
        private double horizontalAngleOfView;

        public event PropertyChangedEventHandler PropertyChanged;

        public IVAObject(CameraCalculator calculator)
        {
            this.calculator = calculator;
        }

        /// <summary>
        /// Takes the angles of view of the calculator's camera and focal length.
        /// </summary>
        public void Recalculate()
        {
            Sensor sensor = calculator.SelectedCamera.Sensor;
            verticalAngleOfView = CameraCalculator.AngleOfViewFor(sensor.VerticalSize, calculator.FocalLength);
            horizontalAngleOfView = CameraCalculator.AngleOfViewFor(sensor.HorizontalSize, calculator.FocalLength);
            OnPropertyChanged(string.Empty);
        }

        #region Drags

        // Each takes the handle's new left or top in its canvas, clamped to the canvas, d1 < d2.

        public void DragCameraVertically(double top)
        {
            cameraHeight = Math.Clamp(HeightAt(top + HandleLength / 2), 0, MaxHeight);
            OnPropertyChanged(string.Empty);
        }

        public void DragFirstManHorizontally(double left)
        {
            firstManDistance = Math.Clamp(DistanceAt(left + HandleLength / 2), 0, secondManDistance - MinimumGap);
            OnPropertyChanged(string.Empty);
        }

        public void DragSecondManHorizontally(double left)
        {
            secondManDistance = Math.Clamp(DistanceAt(left + HandleLength / 2), firstManDistance + MinimumGap, MaxDistance);
            OnPropertyChanged(string.Empty);
        }

        public void DragSecondManVertically(double top)
        {
            manHeight = Math.Clamp(HeightAt(top + HandleLength / 2), 0, MaxHeight);
            OnPropertyChanged(string.Empty);
        }

        public void DragInterceptVertically(double top)
        {
            interceptHeight = Math.Clamp(HeightAt(top + HandleLength / 2), 0, MaxHeight);
            OnPropertyChanged(string.Empty);
        }

        public void DragTVMiddleHFOVHorizontally(double left)
        {
            middleDistance = Math.Clamp((left + HandleLength / 2 - TopViewX) / TopViewScale, 0, MaxDistance);
            OnPropertyChanged(string.Empty);
        }

        private double DistanceAt(double x)
        {
            return (x - PoleX) / Scale;
        }

        private double HeightAt(double y)
        {
            return (GroundY - y) / Scale;
        }

        #endregion

        #region Values

        /// <summary>
        /// The camera's tilt below the horizontal in degrees, from the intersection height.
        /// </summary>
        public double Tilt
        {
            get { return Math.Round(TiltDegrees, 2); }
        }

        private double TiltDegrees
        {
            get { return Degrees(Math.Atan2(cameraHeight - interceptHeight, secondManDistance)); }
        }

        // The lower and upper rays' angles below the horizontal, in degrees.

        private double LowerRayAngle
        {
            get { return TiltDegrees + verticalAngleOfView / 2; }
        }

        private double UpperRayAngle
        {
            get { return TiltDegrees - verticalAngleOfView / 2; }
        }

        public double VerticalAngleOfView
        {
            get { return Math.Round(verticalAngleOfView, 2); }
        }

        public double HorizontalAngleOfView
        {
            get { return Math.Round(horizontalAngleOfView, 2); }
        }

        public double CameraHeight
        {
            get { return calculator.ToDistanceUnits(cameraHeight); }
        }

        public double FirstManDistance
        {
            get { return calculator.ToDistanceUnits(firstManDistance); }
        }

        public double MenGap
        {
            get { return calculator.ToDistanceUnits(secondManDistance - firstManDistance); }
        }

        public double ManHeight
        {
            get { return calculator.ToDistanceUnits(manHeight); }
        }

        public double InterceptHeight
        {
            get { return calculator.ToDistanceUnits(interceptHeight); }
        }

        public double MiddleDistance
        {
            get { return calculator.ToDistanceUnits(middleDistance); }
        }

        public double XAxisMaximum
        {
            get { return calculator.ToDistanceUnits(MaxDistance); }
        }

        public double YAxisMaximum
        {
            get { return calculator.ToDistanceUnits(MaxHeight); }
        }

        /// <summary>
        /// Where the lower ray meets the ground; empty when it never does.
        /// </summary>
        public string LowerRayGroundDistance
        {
            get { return GroundDistanceText(LowerRayAngle, 0); }
        }

        /// <summary>
        /// From the second man to where the upper ray meets the ground; empty when it never does.
        /// </summary>
        public string AfterSecondManDistance
        {
            get { return GroundDistanceText(UpperRayAngle, secondManDistance); }
        }

        public double FirstManWidthOfView
        {
            get { return calculator.ToDistanceUnits(WidthOfViewAt(firstManDistance)); }
        }

        public double MiddleWidthOfView
        {
            get { return calculator.ToDistanceUnits(WidthOfViewAt(middleDistance)); }
        }

        public double SecondManWidthOfView
        {
            get { return calculator.ToDistanceUnits(WidthOfViewAt(secondManDistance)); }
        }

        /// <summary>
        /// The second man's share of the picture height in percent.
        /// </summary>
        public double POD
        {
            get { return Math.Round(ManInPicture(secondManDistance).Height / FrameHeight * 100, 2); }
        }

        public string PODIndicator
        {
            get { return CameraCalculator.BandName(POD); }
        }

        /// <summary>
        /// The width in metres that the horizontal angle of view covers at a distance.
        /// </summary>
        public double WidthOfViewAt(double distance)
        {
            return 2 * distance * Math.Tan(Radians(horizontalAngleOfView / 2));
        }

        /// <summary>
        /// The distance in metres at which a ray from the camera this many degrees below the
        /// horizontal meets the ground; infinite when it points at or above the horizon.
        /// </summary>
        private double GroundDistance(double angleDown)
        {
            return angleDown <= 0 ? double.PositiveInfinity : cameraHeight / Math.Tan(Radians(angleDown));
        }

        /// <summary>
        /// GroundDistance less from, in the current units; empty when the ray never meets the ground.
        /// </summary>
        private string GroundDistanceText(double angleDown, double from)
        {
            double distance = GroundDistance(angleDown);
            return double.IsInfinity(distance) ? string.Empty : calculator.ToDistanceUnits(distance - from).ToString();
        }

        #endregion

        #region Side view

        public double CameraY
        {
            get { return GroundY - cameraHeight * Scale; }
        }

        public double CameraTop
        {
            get { return CameraY - CameraImageHeight / 2; }
        }

        public double CameraHandleTop
        {
            get { return CameraY - HandleLength / 2; }
        }

        public double CameraLabelTop
        {
            get { return CameraY + CameraImageHeight / 2; }
        }

        public double FirstManX
        {
            get { return PoleX + firstManDistance * Scale; }
        }

        public double SecondManX
        {
            get { return PoleX + secondManDistance * Scale; }
        }

        public double ManTop
        {
            get { return GroundY - manHeight * Scale; }
        }

        public double ManHeightPixels
        {
            get { return manHeight * Scale; }
        }

        public double ManWidthPixels
        {
            get { return ManHeightPixels * ManAspect; }
        }

        public double FirstManLeft
        {
            get { return FirstManX - ManWidthPixels / 2; }
        }

        public double SecondManLeft
        {
            get { return SecondManX - ManWidthPixels / 2; }
        }

        public double FirstManHandleLeft
        {
            get { return FirstManX - HandleLength / 2; }
        }

        public double SecondManHandleLeft
        {
            get { return SecondManX - HandleLength / 2; }
        }

        public double VerticalHandleLeft
        {
            get { return SecondManX - HandleThickness / 2; }
        }

        public double ManHandleTop
        {
            get { return ManTop - HandleLength / 2; }
        }

        public double InterceptY
        {
            get { return GroundY - interceptHeight * Scale; }
        }

        public double InterceptHandleTop
        {
            get { return InterceptY - HandleLength / 2; }
        }

        public double SecondManLabelLeft
        {
            get { return SecondManX + HandleThickness; }
        }

        public double FirstManDistanceLabelLeft
        {
            get { return (PoleX + FirstManX) / 2 - 25; }
        }

        public double MenGapLabelLeft
        {
            get { return (FirstManX + SecondManX) / 2 - 25; }
        }

        /// <summary>
        /// Where the lower ray meets the ground, or the X axis' end.
        /// </summary>
        public double LowerRayGroundX
        {
            get { return PoleX + Math.Clamp(GroundDistance(LowerRayAngle), 0, MaxDistance) * Scale; }
        }

        public double LowerRayGroundLabelLeft
        {
            get { return LowerRayGroundX - 25; }
        }

        /// <summary>
        /// The camera's view wedge: the camera and its lower and upper rays' ends.
        /// </summary>
        public string FirstRayPoints
        {
            get { return Points(PoleX, CameraY) + " " + RayEnd(LowerRayAngle) + " " + RayEnd(UpperRayAngle); }
        }

        /// <summary>
        /// The wedge from the camera to the second man, head to feet.
        /// </summary>
        public string SecondRayPoints
        {
            get { return Points(PoleX, CameraY) + " " + Points(SecondManX, ManTop) + " " + Points(SecondManX, GroundY); }
        }

        /// <summary>
        /// Where a ray from the camera this many degrees below the horizontal meets the ground or
        /// leaves the canvas.
        /// </summary>
        private string RayEnd(double angleDown)
        {
            double cos = Math.Cos(Radians(angleDown));
            double sin = Math.Sin(Radians(angleDown));
            double length = double.MaxValue;
            if (cos > 0)
                length = (SideViewWidth - PoleX) / cos;
            else if (cos < 0)
                length = -PoleX / cos;
            if (sin > 0)
                length = Math.Min(length, (GroundY - CameraY) / sin);
            else if (sin < 0)
                length = Math.Min(length, -CameraY / sin);
            return Points(PoleX + length * cos, CameraY + length * sin);
        }

        #endregion

        #region Top view

        public double TopViewFirstManX
        {
            get { return TopViewX + firstManDistance * TopViewScale; }
        }

        public double TopViewSecondManX
        {
            get { return TopViewX + secondManDistance * TopViewScale; }
        }

        public double TopViewMiddleX
        {
            get { return TopViewX + middleDistance * TopViewScale; }
        }

        public double TopViewFirstManLeft
        {
            get { return TopViewFirstManX - TopViewManWidth / 2; }
        }

        public double TopViewSecondManLeft
        {
            get { return TopViewSecondManX - TopViewManWidth / 2; }
        }

        public double TopViewMiddleHandleLeft
        {
            get { return TopViewMiddleX - HandleLength / 2; }
        }

        public double TopViewFirstManLabelLeft
        {
            get { return TopViewFirstManX - 25; }
        }

        public double TopViewSecondManLabelLeft
        {
            get { return TopViewSecondManX - 25; }
        }

        public double TopViewMiddleLabelLeft
        {
            get { return TopViewMiddleX - 25; }
        }

        // The dotted lines at the second man and the middle span the wedge, within the canvas.

        public double SecondManWedgeTop
        {
            get { return WedgeEdge(secondManDistance, -1); }
        }

        public double SecondManWedgeBottom
        {
            get { return WedgeEdge(secondManDistance, 1); }
        }

        public double MiddleWedgeTop
        {
            get { return WedgeEdge(middleDistance, -1); }
        }

        public double MiddleWedgeBottom
        {
            get { return WedgeEdge(middleDistance, 1); }
        }

        private double WedgeEdge(double distance, int side)
        {
            return Math.Clamp(TopViewAxisY + side * WidthOfViewAt(distance) / 2 * TopViewScale, 0, TopViewHeight);
        }

        #endregion

        #region Camera view

        /// <summary>
        /// The picture's height; its shape is the sensor's.
        /// </summary>
        public double FrameHeight
        {
            get { return FrameWidth * Math.Tan(Radians(verticalAngleOfView / 2)) / Math.Tan(Radians(horizontalAngleOfView / 2)); }
        }

        /// <summary>
        /// The horizon in the picture, within the canvas.
        /// </summary>
        public double HorizonY
        {
            get { return Math.Clamp(PictureY(0), 0, CameraViewHeight); }
        }

        /// <summary>
        /// The part of the picture below the horizon.
        /// </summary>
        public double GroundPartTop
        {
            get { return Math.Clamp(PictureY(0), FrameTop, FrameTop + FrameHeight); }
        }

        public double GroundPartHeight
        {
            get { return FrameTop + FrameHeight - GroundPartTop; }
        }

        public double TopManTop
        {
            get { return ManInPicture(secondManDistance).Top; }
        }

        public double TopManHeight
        {
            get { return ManInPicture(secondManDistance).Height; }
        }

        public double TopManWidth
        {
            get { return TopManHeight * ManAspect; }
        }

        public double TopManLeft
        {
            get { return FrameLeft + (FrameWidth - TopManWidth) / 2; }
        }

        public double BottomManTop
        {
            get { return ManInPicture(firstManDistance).Top; }
        }

        public double BottomManHeight
        {
            get { return ManInPicture(firstManDistance).Height; }
        }

        public double BottomManWidth
        {
            get { return BottomManHeight * ManAspect; }
        }

        public double BottomManLeft
        {
            get { return FrameLeft + (FrameWidth - BottomManWidth) / 2; }
        }

        /// <summary>
        /// Where a man at a distance stands in the picture: his head's y and his height.
        /// </summary>
        private (double Top, double Height) ManInPicture(double distance)
        {
            double head = PictureY(Degrees(Math.Atan2(cameraHeight - manHeight, distance)));
            double feet = PictureY(Degrees(Math.Atan2(cameraHeight, distance)));
            return (head, feet - head);
        }

        /// <summary>
        /// The y in the camera view of a point seen this many degrees below the horizontal.
        /// </summary>
        private double PictureY(double angleDown)
        {
            double offset = Math.Tan(Radians(angleDown - TiltDegrees)) / (2 * Math.Tan(Radians(verticalAngleOfView / 2)));
            return FrameTop + FrameHeight * (0.5 + offset);
        }

        #endregion

        private static double Radians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        private static double Degrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        private static string Points(double x, double y)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", x, y);
        }

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
