using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// The window's DataContext: the chosen camera, lens and scenario, the unit system, and every
    /// result computed from them. Distances are kept in metres and resolutions in pixels a metre, and
    /// shown in the current unit system rounded to two decimals, since calculateBtnClicked compares
    /// the typed text with them exactly. The pictures and the clipping geometry, which need WPF, are
    /// in CameraCalculator.Images.cs.
    /// </summary>
    public partial class CameraCalculator : INotifyPropertyChanged
    {
        public enum MeasuredDCRI
        {
            None,
            Detection,
            Classification,
            Recognition,
            Identification
        }

        /// <summary>
        /// A foot in metres.
        /// </summary>
        public const double FootInMetres = 0.3048;

        /// <summary>
        /// The person whose share of the vertical field of view VSH gives, and the IVA men's starting
        /// height, in metres.
        /// </summary>
        public const double PersonHeight = 1.8;

        /// <summary>
        /// The FOV overview as LinePointsToPathAngleArcConverter draws it: the camera apex, and the
        /// line that the rays reach this far above it.
        /// </summary>
        public const double OverviewApexX = 433.5;
        public const double OverviewRayHeight = 196;

        /// <summary>
        /// The scenario picture's size in the window, the units of the clipping rectangle.
        /// </summary>
        public const int SceneWidth = 300;
        public const int SceneHeight = 200;

        private IImage image;
        private IVAObject ivaObject;
        private double maxHorizontalFieldOfView;
        private double maxVerticalFieldOfView;

        private List<Camera> cameras = new List<Camera>();
        private List<string> cameraFamilies = new List<string>();
        private List<Camera> cameraModels = new List<Camera>();
        private List<Lens> lenses = new List<Lens>();
        private Dictionary<string, ApplicationScenario> applicationScenariosDict = new Dictionary<string, ApplicationScenario>();

        private string selectedCameraFamily;
        private Camera selectedCamera;
        private Lens selectedLens;
        private string selectedApplicationScenario;
        private string unitSystem = "Metrics";
        private bool isLensInfoAvailable;
        private bool focalLengthFromImageResolution = true;

        private double focalLength;
        private double objectDistance = 10;
        private double horizontalFieldOfView;
        private double verticalFieldOfView;
        private double imageResolution;
        private (double X, double Y, double Width, double Height) clippingArea;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<FocalLengthChangedEventArgs> FocalLengthChanged;
        public event EventHandler<ApplicationScenarioChangedEventArgs> ApplicationScenarioChanged;

        public CameraCalculator(IImage image)
        {
            this.image = image;
            this.ivaObject = new IVAObject(this);
        }

        #region Catalogue

        /// <summary>
        /// Reads the catalogue file beside the program, replacing what an earlier call read, leaves
        /// manual mode, and selects the first family, camera, lens and scenario, so that the focal
        /// length is the first lens's again.
        /// </summary>
        public void LoadDatabase()
        {
            isLensInfoAvailable = false;
            Catalogue catalogue = new Catalogue(Path.Combine(AppContext.BaseDirectory, Catalogue.FileName));
            cameras = catalogue.Cameras;
            cameraFamilies = cameras.Select(c => c.Family).Distinct().ToList();
            lenses = catalogue.Lenses;
            applicationScenariosDict = catalogue.Scenarios.ToDictionary(s => s.Name);
            OnPropertyChanged("CameraFamilies");
            OnPropertyChanged("Lenses");
            OnPropertyChanged("ApplicationScenariosDict");

            SelectedLens = lenses[0];
            SelectedApplicationScenario = applicationScenariosDict.Keys.First();
            SelectedCameraFamily = cameraFamilies[0];
        }

        public List<string> CameraFamilies
        {
            get { return cameraFamilies; }
        }

        /// <summary>
        /// The cameras of the selected family.
        /// </summary>
        public List<Camera> CameraModels
        {
            get { return cameraModels; }
        }

        public List<Lens> Lenses
        {
            get { return lenses; }
        }

        public Dictionary<string, ApplicationScenario> ApplicationScenariosDict
        {
            get { return applicationScenariosDict; }
        }

        // A picker whose list is being replaced sends null; the selection then stays as it is.

        public string SelectedCameraFamily
        {
            get { return selectedCameraFamily; }
            set
            {
                if (value == null)
                    return;
                selectedCameraFamily = value;
                cameraModels = cameras.Where(c => c.Family == value).ToList();
                OnPropertyChanged("SelectedCameraFamily");
                OnPropertyChanged("CameraModels");
                SelectedCamera = cameraModels[0];
            }
        }

        public Camera SelectedCamera
        {
            get { return selectedCamera; }
            set
            {
                if (value == null)
                    return;
                if (selectedCamera != null)
                    selectedCamera.PropertyChanged -= SelectedCamera_PropertyChanged;
                selectedCamera = value;
                selectedCamera.PropertyChanged += SelectedCamera_PropertyChanged;
                OnPropertyChanged("SelectedCamera");
                Recalculate();
            }
        }

        private void SelectedCamera_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("SelectedCamera");
            Recalculate();
        }

        public Lens SelectedLens
        {
            get { return selectedLens; }
            set
            {
                if (value == null)
                    return;
                selectedLens = value;
                OnPropertyChanged("SelectedLens");
                SetFocalLength(value.FocalLengthMin);
                Recalculate();
            }
        }

        /// <summary>
        /// A key of ApplicationScenariosDict.
        /// </summary>
        public string SelectedApplicationScenario
        {
            get { return selectedApplicationScenario; }
            set
            {
                if (value == null)
                    return;
                selectedApplicationScenario = value;
                if (ApplicationScenarioChanged != null)
                    ApplicationScenarioChanged(this, new ApplicationScenarioChangedEventArgs(value));
                Recalculate();
            }
        }

        #endregion

        #region Inputs

        public double MaxHorizontalFieldOfView
        {
            get { return maxHorizontalFieldOfView; }
            set { maxHorizontalFieldOfView = value; }
        }

        public double MaxVerticalFieldOfView
        {
            get { return maxVerticalFieldOfView; }
            set { maxVerticalFieldOfView = value; }
        }

        /// <summary>
        /// "Metrics" or "Imperial".
        /// </summary>
        public string UnitSystem
        {
            get { return unitSystem; }
            set
            {
                unitSystem = value;
                Recalculate();
            }
        }

        /// <summary>
        /// Manual mode: the focal length follows from the object distance and the image resolution
        /// or the horizontal field of view, whichever pair the radio option picks.
        /// </summary>
        public bool IsLensInfoAvailable
        {
            get { return isLensInfoAvailable; }
            set
            {
                isLensInfoAvailable = value;
                Recalculate();
            }
        }

        public bool FocalLengthFromImageResolution
        {
            get { return focalLengthFromImageResolution; }
            set
            {
                focalLengthFromImageResolution = value;
                Recalculate();
            }
        }

        public bool FocalLengthFromHorizontalFieldOfView
        {
            get { return !focalLengthFromImageResolution; }
            set { FocalLengthFromImageResolution = !value; }
        }

        /// <summary>
        /// In mm. In manual mode the focal length follows from the chosen pair, so a value set here
        /// (the slider's echo among them) is ignored.
        /// </summary>
        public double FocalLength
        {
            get { return Math.Round(focalLength, 2); }
            set
            {
                if (isLensInfoAvailable)
                    return;
                SetFocalLength(value);
                Recalculate();
            }
        }

        private void SetFocalLength(double value)
        {
            focalLength = value;
            if (FocalLengthChanged != null)
                FocalLengthChanged(this, new FocalLengthChangedEventArgs(value));
        }

        public double ObjectDistance
        {
            get { return ToDistanceUnits(objectDistance); }
            set
            {
                objectDistance = value * UnitLength;
                Recalculate();
            }
        }

        /// <summary>
        /// Pixels a metre or a foot. Unless it gives the focal length, the object distance follows.
        /// </summary>
        public double ImageResolution
        {
            get { return Math.Round(imageResolution * UnitLength, 2); }
            set
            {
                imageResolution = value / UnitLength;
                if (!(isLensInfoAvailable && focalLengthFromImageResolution))
                    objectDistance = ObjectDistanceFor(selectedCamera.Sensor.HorizontalPixels / imageResolution);
                Recalculate();
            }
        }

        /// <summary>
        /// Unless it gives the focal length, the object distance follows.
        /// </summary>
        public double HorizontalFieldOfView
        {
            get { return ToDistanceUnits(horizontalFieldOfView); }
            set
            {
                horizontalFieldOfView = value * UnitLength;
                if (!(isLensInfoAvailable && !focalLengthFromImageResolution))
                    objectDistance = ObjectDistanceFor(horizontalFieldOfView);
                Recalculate();
            }
        }

        private double ObjectDistanceFor(double fieldOfView)
        {
            return fieldOfView * focalLength / selectedCamera.Sensor.HorizontalSize;
        }

        #endregion

        #region Results

        public double VerticalFieldOfView
        {
            get { return ToDistanceUnits(verticalFieldOfView); }
        }

        /// <summary>
        /// The horizontal angle of view in degrees.
        /// </summary>
        public double AngleOfView
        {
            get { return Math.Round(AngleOfViewFor(selectedCamera.Sensor.HorizontalSize, focalLength), 2); }
        }

        /// <summary>
        /// The level the image resolution, as shown in pixels a metre, reaches.
        /// </summary>
        public MeasuredDCRI DCRIValue
        {
            get
            {
                double pixelsPerMetre = Math.Round(imageResolution, 2);
                if (pixelsPerMetre >= 250)
                    return MeasuredDCRI.Identification;
                if (pixelsPerMetre >= 125)
                    return MeasuredDCRI.Recognition;
                if (pixelsPerMetre >= 62.5)
                    return MeasuredDCRI.Classification;
                if (pixelsPerMetre >= 25)
                    return MeasuredDCRI.Detection;
                return MeasuredDCRI.None;
            }
        }

        /// <summary>
        /// A person's height as a percentage of the vertical field of view.
        /// </summary>
        public double VSH
        {
            get { return Math.Round(PersonHeight / verticalFieldOfView * 100, 2); }
        }

        public string VSHIndicator
        {
            get { return BandName(VSH); }
        }

        /// <summary>
        /// Where the left and right rays of the FOV overview meet the line above the apex.
        /// </summary>
        public double FieldOfViewX1
        {
            get { return OverviewApexX - OverviewRayHeight * selectedCamera.Sensor.HorizontalSize / (2 * focalLength); }
        }

        public double FieldOfViewX2
        {
            get { return OverviewApexX + OverviewRayHeight * selectedCamera.Sensor.HorizontalSize / (2 * focalLength); }
        }

        /// <summary>
        /// The FOV overview's angle arc binds here, as LinePointsToPathAngleArcConverter takes the
        /// calculator, so that it is redrawn with every result.
        /// </summary>
        public CameraCalculator Overview
        {
            get { return this; }
        }

        /// <summary>
        /// The camera's field at the scenario's object distance, capped at the maximum fields of
        /// view, against the scenario picture, centred in its 300 x 200 units. A field wider than the
        /// scene gives a negative X.
        /// </summary>
        public (double X, double Y, double Width, double Height) ClippingArea
        {
            get { return clippingArea; }
        }

        public IVAObject IVAObject
        {
            get { return ivaObject; }
        }

        #endregion

        /// <summary>
        /// Computes every result from the inputs; in manual mode the focal length first.
        /// </summary>
        public void Recalculate()
        {
            if (selectedCamera == null || selectedLens == null || selectedApplicationScenario == null)
                return;

            Sensor sensor = selectedCamera.Sensor;
            if (isLensInfoAvailable)
            {
                if (focalLengthFromImageResolution)
                    SetFocalLength(objectDistance * sensor.HorizontalSize * imageResolution / sensor.HorizontalPixels);
                else
                    SetFocalLength(objectDistance * sensor.HorizontalSize / horizontalFieldOfView);
            }

            horizontalFieldOfView = objectDistance * sensor.HorizontalSize / focalLength;
            verticalFieldOfView = objectDistance * sensor.VerticalSize / focalLength;
            imageResolution = sensor.HorizontalPixels / horizontalFieldOfView;

            ApplicationScenario scenario = applicationScenariosDict[selectedApplicationScenario];
            double sceneVerticalFieldOfView = scenario.ImageVerticalFieldOfView;
            if (sceneVerticalFieldOfView == 0)
                sceneVerticalFieldOfView = scenario.ImageHorizontalFieldOfView * image.VerticalPixels / image.HorizontalPixels;
            double fieldWidth = Math.Min(scenario.ImageObjectDistance * sensor.HorizontalSize / focalLength, maxHorizontalFieldOfView);
            double fieldHeight = Math.Min(scenario.ImageObjectDistance * sensor.VerticalSize / focalLength, maxVerticalFieldOfView);
            double width = SceneWidth * fieldWidth / scenario.ImageHorizontalFieldOfView;
            double height = SceneHeight * fieldHeight / sceneVerticalFieldOfView;
            clippingArea = ((SceneWidth - width) / 2, (SceneHeight - height) / 2, width, height);

            ivaObject.Recalculate();
            OnPropertyChanged(string.Empty);
            OnPropertyChanged("ClippingRect");
        }

        #region Helpers

        /// <summary>
        /// Metres in a unit of the current system.
        /// </summary>
        private double UnitLength
        {
            get { return unitSystem == "Imperial" ? FootInMetres : 1; }
        }

        /// <summary>
        /// Metres in the current unit system, rounded to two decimals.
        /// </summary>
        public double ToDistanceUnits(double metres)
        {
            return Math.Round(metres / UnitLength, 2);
        }

        /// <summary>
        /// The angle of view in degrees of a sensor side (mm) behind a focal length (mm).
        /// </summary>
        public static double AngleOfViewFor(double sensorSize, double focalLength)
        {
            return 2 * Math.Atan(sensorSize / (2 * focalLength)) * 180 / Math.PI;
        }

        /// <summary>
        /// The word for a percentage in PODValueToStrokeConverter's bands.
        /// </summary>
        public static string BandName(double percent)
        {
            if (percent >= 80)
                return "Very good";
            if (percent >= 50)
                return "Good";
            if (percent >= 25)
                return "Fair";
            if (percent >= 10)
                return "Poor";
            return "Insufficient";
        }

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        #endregion
    }
}
