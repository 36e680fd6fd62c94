/*
 * xUnit tests for the shipped catalogue and the Camera and Sensor types it fills: what
 * LoadDatabase lists and selects, that each picture it names exists beside the test binaries, how
 * a family or camera change flows into the calculator, and how sensor and resolution labels become
 * millimetres and pixels, with the exceptions for unknown labels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CameraLensCalculator.Domain;
using Xunit;

namespace CameraLensCalculator.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void LoadDatabaseReadsTheShippedCatalogueOnceAndSelectsTheFirstOfEach()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            // A second LoadDatabase on a loaded calculator must not duplicate entries, and it
            // selects the first family, camera, lens and scenario again.
            calculator.LoadDatabase();

            Assert.Equal(new[] { "Dome Cameras", "Box Cameras" }, calculator.CameraFamilies);
            Assert.Equal(new[] { "Dome 480", "Dome 540" }, calculator.CameraModels.Select(c => c.Model));
            Assert.Equal(3, calculator.Lenses.Count);
            Assert.Equal(new[] { "Parking Lot", "Entrance" }, calculator.ApplicationScenariosDict.Keys);
            Assert.Equal("Dome Cameras", calculator.SelectedCameraFamily);
            Assert.Same(calculator.CameraModels[0], calculator.SelectedCamera);
            Assert.Same(calculator.Lenses[0], calculator.SelectedLens);
            Assert.Equal("Parking Lot", calculator.SelectedApplicationScenario);
            Assert.Equal(2.8, calculator.FocalLength);
        }

        [Fact]
        public void EveryCataloguePictureIsShippedUnderTheNameTheWindowLooksUp()
        {
            // The catalogue is read from the output folder; camera pictures are looked up under
            // Images/Cameras with a lowercased file name, scenario pictures directly under Images,
            // and a failing assertion names the missing file.
            Catalogue catalogue = new Catalogue(Path.Combine(AppContext.BaseDirectory, Catalogue.FileName));
            string images = Path.Combine(AppContext.BaseDirectory, "Images");

            foreach (Camera camera in catalogue.Cameras)
                Assert.True(File.Exists(Path.Combine(images, "Cameras", camera.ImageFile.ToLower())), camera.ImageFile);
            foreach (ApplicationScenario scenario in catalogue.Scenarios)
                Assert.True(File.Exists(Path.Combine(images, scenario.ImageFileName)), scenario.ImageFileName);
        }

        [Fact]
        public void ChoosingAFamilyListsItsModelsAndAPickerChangeRecomputes()
        {
            CameraCalculator calculator = TestImage.LoadedCalculator();
            List<string> changed = new List<string>();
            // Collects every PropertyChanged name, so the test can see an edit to the selected
            // camera re-raised as SelectedCamera.
            calculator.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            calculator.SelectedCameraFamily = "Box Cameras";
            Assert.Equal(new[] { "Box 720", "Box 1080" }, calculator.CameraModels.Select(c => c.Model));
            Assert.Equal("Box 720", calculator.SelectedCamera.Model);
            double resolution = calculator.ImageResolution;

            changed.Clear();
            // Going from 1280 to 1920 pixels across at the same field multiplies pixels per metre
            // by 1920 / 1280 = 1.5.
            calculator.SelectedCamera.ResolutionType = "1080p";
            Assert.Contains("SelectedCamera", changed);
            Assert.Equal(Math.Round(resolution * 1920 / 1280, 2), calculator.ImageResolution, 1);
        }

        [Fact]
        public void ASensorSizeLabelAndTheAspectPickersRatioGiveTheSensorSides()
        {
            Camera camera = new Camera();
            camera.SensorSize = "1/3";
            camera.AspectRatio = "4:3";

            // A 1/3 label gives a 6 mm diagonal; 4:3 splits it as a 3-4-5 triangle, 6 x 4 / 5 =
            // 4.8 mm and 6 x 3 / 5 = 3.6 mm.
            Assert.Equal(6, camera.Sensor.DiagonalSize);
            Assert.Equal(4.8, camera.Sensor.HorizontalSize, 10);
            Assert.Equal(3.6, camera.Sensor.VerticalSize, 10);
            Assert.Equal("4:3", camera.AspectRatio);
        }

        [Fact]
        public void AResolutionLabelGivesThePixelsOfItsFormat()
        {
            Camera camera = new Camera();
            // The same 480 TVLs label gives 720 x 576 under PAL and 720 x 480 under NTSC, so
            // changing only the format changes the vertical pixels.
            camera.Format = "PAL";
            camera.ResolutionType = "480 TVLs";
            Assert.Equal(720, camera.Resolution.HorizontalPixels);
            Assert.Equal(576, camera.Resolution.VerticalPixels);

            camera.Format = "NTSC";
            Assert.Equal(720, camera.Resolution.HorizontalPixels);
            Assert.Equal(480, camera.Resolution.VerticalPixels);
        }

        [Fact]
        public void ASensorRefusesSidesBeforeItsSizeAndUnknownLabels()
        {
            Sensor sensor = new Sensor();
            // Only the aspect ratio is set, so reading a side throws InvalidOperationException; a
            // size or resolution label missing from the lookup throws KeyNotFoundException.
            sensor.AspectRatio = "4x3";

            Assert.Throws<InvalidOperationException>(() => sensor.HorizontalSize);
            Assert.Throws<KeyNotFoundException>(() => sensor.Size = "1/5");
            Assert.Throws<KeyNotFoundException>(() => sensor.SetPixels("4K", "PAL"));
        }
    }
}
