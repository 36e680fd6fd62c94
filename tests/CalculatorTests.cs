/*
 * xUnit tests that drive a CameraCalculator built from the loaded catalogue by setting one input
 * and checking what it recomputes: fields of view, pixels per metre, DCRI level, angle of view,
 * focal length, units and the clipping area. Most expected numbers follow from the ratio field =
 * distance x sensor side / focal length, with the 4.8 x 3.6 mm sensor and 720 pixels across.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CameraLensCalculator.Domain;
using Xunit;

namespace CameraLensCalculator.Tests
{
    /// <summary>
    /// The first catalogue camera is 1/3" 4:3 (4.8 x 3.6 mm) with 720 x 576 pixels, and the first
    /// lens starts at 2.8 mm.
    /// </summary>
    public class CalculatorTests
    {
        [Fact]
        public void AnObjectDistanceGivesTheFieldsOfViewResolutionAndLevels()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();

            calculator.ObjectDistance = 10;

            // Worked: 10 x 4.8 / 2.8 = 17.14 m across and 10 x 3.6 / 2.8 = 12.86 m high; 720 /
            // 17.14 = 42 px/m, inside the Detection band from 25 to 62.5; the angle is 2 x
            // atan(4.8 / 5.6) = 81.2 degrees.
            Assert.Equal(17.14, calculator.HorizontalFieldOfView);
            Assert.Equal(12.86, calculator.VerticalFieldOfView);
            Assert.Equal(42, calculator.ImageResolution);
            Assert.Equal(CameraCalculator.MeasuredDCRI.Detection, calculator.DCRIValue);
            Assert.Equal(14, calculator.VSH);
            Assert.Equal("Poor", calculator.VSHIndicator);
            Assert.Equal(81.2, calculator.AngleOfView);
        }

        [Fact]
        public void WithACatalogueLensTheFocalLengthStaysAndTheObjectDistanceFollows()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();

            // With a catalogue lens the focal length is held and the distance solves the ratio
            // instead: 12 x 2.8 / 4.8 = 7 m.
            calculator.HorizontalFieldOfView = 12;
            Assert.Equal(7, calculator.ObjectDistance);
            Assert.Equal(2.8, calculator.FocalLength);

            // A resolution first gives the field, 720 / 72 = 10 m, then the distance, 10 x 2.8 /
            // 4.8 = 5.83 m.
            calculator.ImageResolution = 72;
            Assert.Equal(10, calculator.HorizontalFieldOfView);
            Assert.Equal(5.83, calculator.ObjectDistance);
        }

        [Fact]
        public void ALensAndANewFocalLengthRecomputeAndAreAnnounced()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            List<double> announced = new List<double>();
            // Records each FocalLengthChanged payload, so the assertion below shows one event for
            // the lens choice and one for the direct set, in that order.
            calculator.FocalLengthChanged += (sender, e) => announced.Add(e.FocalLength);

            calculator.SelectedLens = calculator.Lenses.Single(l => l.Model == "Fixed 4 mm");
            Assert.Equal(4, calculator.FocalLength);
            // 2 x atan(4.8 / 8) = 61.93 degrees.
            Assert.Equal(61.93, calculator.AngleOfView);
            double field = calculator.HorizontalFieldOfView;

            calculator.FocalLength = 8;
            // The distance stays, so doubling the focal length halves the field; the expected
            // value is rounded like the calculator's outputs.
            Assert.Equal(Math.Round(field / 2, 2), calculator.HorizontalFieldOfView, 2);
            Assert.Equal(new[] { 4.0, 8.0 }, announced);
        }

        [Fact]
        public void ManualModeGivesTheFocalLengthFromEachPair()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            calculator.ObjectDistance = 10;
            // Setting IsLensInfoAvailable to true switches to manual mode here; each
            // FocalLengthFrom flag then picks which input solves for the focal length while the
            // distance is kept.
            calculator.IsLensInfoAvailable = true;

            calculator.FocalLengthFromImageResolution = true;
            // 100 px/m gives 720 / 100 = 7.2 m across, so the focal length is 4.8 x 10 / 7.2 =
            // 6.67 mm.
            calculator.ImageResolution = 100;
            Assert.Equal(6.67, calculator.FocalLength);
            Assert.Equal(10, calculator.ObjectDistance);

            calculator.FocalLengthFromHorizontalFieldOfView = true;
            // 8 m across at 10 m gives 4.8 x 10 / 8 = 6 mm and an angle of 2 x atan(4.8 / 12) =
            // 43.6 degrees.
            calculator.HorizontalFieldOfView = 8;
            Assert.Equal(6, calculator.FocalLength);
            Assert.Equal(10, calculator.ObjectDistance);
            Assert.Equal(43.6, calculator.AngleOfView);

            // In this mode a direct focal length set is ignored; it stays derived from the chosen
            // pair.
            calculator.FocalLength = 20;
            Assert.Equal(6, calculator.FocalLength);

            // "Camera information available" reloads the catalogue: its lens, out of manual mode.
            calculator.LoadDatabase();
            Assert.False(calculator.IsLensInfoAvailable);
            Assert.Equal(2.8, calculator.FocalLength);
        }

        /// <summary>
        /// Each level's lower bound is inclusive (250, 125, 62.5 and 25 px/m) and just below each
        /// the next lower level applies; the set resolution must read back unchanged.
        /// </summary>
        [Theory]
        [InlineData(250, CameraCalculator.MeasuredDCRI.Identification)]
        [InlineData(249.99, CameraCalculator.MeasuredDCRI.Recognition)]
        [InlineData(125, CameraCalculator.MeasuredDCRI.Recognition)]
        [InlineData(124.99, CameraCalculator.MeasuredDCRI.Classification)]
        [InlineData(62.5, CameraCalculator.MeasuredDCRI.Classification)]
        [InlineData(62.49, CameraCalculator.MeasuredDCRI.Detection)]
        [InlineData(25, CameraCalculator.MeasuredDCRI.Detection)]
        [InlineData(24.99, CameraCalculator.MeasuredDCRI.None)]
        public void TheDCRILevelStartsAtItsBound(double pixelsPerMetre, CameraCalculator.MeasuredDCRI level)
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();

            calculator.ImageResolution = pixelsPerMetre;

            Assert.Equal(pixelsPerMetre, calculator.ImageResolution);
            Assert.Equal(level, calculator.DCRIValue);
        }

        [Fact]
        public void TheImperialSystemConvertsEveryDistanceAndResolution()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            calculator.ObjectDistance = 10;

            // Switching units converts every stored length at 0.3048 m per foot: 10 m = 32.81 ft,
            // 17.14 m = 56.24 ft, 12.86 m = 42.18 ft, and 42 px/m x 0.3048 = 12.8 px/ft; the DCRI
            // level stays, since the density is the same.
            calculator.UnitSystem = "Imperial";
            Assert.Equal(32.81, calculator.ObjectDistance);
            Assert.Equal(56.24, calculator.HorizontalFieldOfView);
            Assert.Equal(42.18, calculator.VerticalFieldOfView);
            Assert.Equal(12.8, calculator.ImageResolution);
            Assert.Equal(CameraCalculator.MeasuredDCRI.Detection, calculator.DCRIValue);

            // A value set in feet converts back on the switch: 50 x 0.3048 = 15.24 m.
            calculator.ObjectDistance = 50;
            calculator.UnitSystem = "Metrics";
            Assert.Equal(15.24, calculator.ObjectDistance);
        }

        [Fact]
        public void TheClippingAreaIsTheCappedFieldCentredInTheScene()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            List<string> scenarios = new List<string>();
            calculator.ApplicationScenarioChanged += (sender, e) => scenarios.Add(e.ScenarioName);
            // At its 5 mm start this lens sees 20 x 4.8 / 5 = 19.2 m by 20 x 3.6 / 5 = 14.4 m; the
            // scene's 30 m map to 300 px (10 px/m), so 192 x 144 px centred at (300 - 192) / 2 =
            // 54 and (200 - 144) / 2 = 28.
            calculator.SelectedLens = calculator.Lenses.Single(l => l.Model == "Varifocal 5-50 mm");

            // Parking Lot: 30 x 20 m at 20 m; the camera sees 19.2 x 14.4 m there.
            Assert.Equal((54.0, 28.0, 192.0, 144.0), Rounded(calculator.ClippingArea));

            // The first lens sees 34.3 m, capped at 32.
            calculator.SelectedLens = calculator.Lenses[0];
            // The capped 32 m give 320 px, centred at (300 - 320) / 2 = -10, so the area may start
            // left of the scene.
            Assert.Equal(320, calculator.ClippingArea.Width, 10);
            Assert.Equal(-10, calculator.ClippingArea.X, 10);

            // Its rays meet the overview's line at 265.5; the angle arc's path data keeps a point
            // for decimals where the culture writes a comma.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // InvariantCulture is read-only, so a clone is needed before its decimal separator can
            // become a comma; the saved culture is put back after Convert.
            CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
            string arc = (string)new LinePointsToPathAngleArcConverter().Convert(calculator, typeof(object), null, CultureInfo.CurrentCulture);
            CultureInfo.CurrentCulture = culture;
            // A comma inside a number would clash with the commas that separate x and y in the
            // path data, so points are required.
            Assert.Matches(@"^M 420\.928\d*,405 A 25,25 45 0 1 446\.071\d*,405$", arc);

            // Entrance: 6 m wide at 8 m, its height unset: 4 m from the 600 x 400 picture.
            calculator.SelectedLens = calculator.Lenses.Single(l => l.Model == "Varifocal 5-50 mm");
            // Only this scenario change reaches the event list, as the next assertion shows.
            calculator.SelectedApplicationScenario = "Entrance";
            Assert.Equal(new[] { "Entrance" }, scenarios);
            // 6 m over 300 px is 50 px/m; at 8 m the lens sees 7.68 x 5.76 m = 384 x 288 px,
            // centred at (300 - 384) / 2 = -42 and (200 - 288) / 2 = -44.
            Assert.Equal((-42.0, -44.0, 384.0, 288.0), Rounded(calculator.ClippingArea));
        }

        /// <summary>
        /// Rounds each part to six decimals so exact tuple equality does not fail on floating-point
        /// noise such as 53.99999999.
        /// </summary>
        private static (double, double, double, double) Rounded((double X, double Y, double Width, double Height) area)
        {
            return (Math.Round(area.X, 6), Math.Round(area.Y, 6), Math.Round(area.Width, 6), Math.Round(area.Height, 6));
        }
    }
}
