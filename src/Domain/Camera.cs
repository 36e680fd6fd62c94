using System.ComponentModel;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// One catalogue camera. Its sensor holds the size and the pixels, which the picker labels set;
    /// a change raises PropertyChanged so the calculator recomputes.
    /// </summary>
    public class Camera : INotifyPropertyChanged
    {
        private string model;
        private string family;
        private string imageFile;
        private string resolutionType;
        private string format;
        private Sensor sensor = new Sensor();

        public event PropertyChangedEventHandler PropertyChanged;

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public string Family
        {
            get { return family; }
            set { family = value; }
        }

        public string ImageFile
        {
            get { return imageFile; }
            set { imageFile = value; }
        }

        public Sensor Sensor
        {
            get { return sensor; }
        }

        /// <summary>
        /// The window reads the pixels as Resolution.HorizontalPixels and Resolution.VerticalPixels.
        /// </summary>
        public Sensor Resolution
        {
            get { return sensor; }
        }

        /// <summary>
        /// "480 TVLs", "540 TVLs", "720p" or "1080p".
        /// </summary>
        public string ResolutionType
        {
            get { return resolutionType; }
            set
            {
                resolutionType = value;
                UpdatePixels();
                OnPropertyChanged("ResolutionType");
            }
        }

        /// <summary>
        /// "PAL" or "NTSC".
        /// </summary>
        public string Format
        {
            get { return format; }
            set
            {
                format = value;
                UpdatePixels();
                OnPropertyChanged("Format");
            }
        }

        public string SensorSize
        {
            get { return sensor.Size; }
            set
            {
                sensor.Size = value;
                OnPropertyChanged("SensorSize");
            }
        }

        /// <summary>
        /// The picker speaks "4:3" and "16:9"; the sensor parses "4x3".
        /// </summary>
        public string AspectRatio
        {
            get { return sensor.AspectRatio == null ? null : sensor.AspectRatio.Replace('x', ':'); }
            set
            {
                sensor.AspectRatio = value.Replace(':', 'x');
                OnPropertyChanged("AspectRatio");
            }
        }

        public int HorizontalAspect
        {
            get { return sensor.HorizontalAspect; }
        }

        public int VerticalAspect
        {
            get { return sensor.VerticalAspect; }
        }

        private void UpdatePixels()
        {
            // The catalogue sets the format first; the pixels follow once the resolution is known.
            if (resolutionType != null)
                sensor.SetPixels(resolutionType, format);
        }

        private void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public override string ToString()
        {
            return model;
        }
    }
}
