/*
 * Holds the descriptive data for one scenario: a name, a description, an image file name, and
 * three doubles for horizontal field of view, vertical field of view and object distance. Each
 * property is a plain get/set over its own private field. There is no validation and no change
 * notification, so strings start as null and doubles as zero until a caller assigns them.
 */
namespace CameraLensCalculator.Domain
{
    public class ApplicationScenario
    {
        private string _Name;
        private string _description;
        private string _ImageFileName;
        private double _ImageHorizontalFieldOfView;
        private double _ImageVerticalFieldOfView;
        private double _ImageObjectDistance;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }

        }      

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string ImageFileName
        {
            get { return _ImageFileName; }
            set { _ImageFileName = value; }
        }

        public double ImageHorizontalFieldOfView
        {
            get { return _ImageHorizontalFieldOfView; }
            set { _ImageHorizontalFieldOfView = value; }
        }

        public double ImageVerticalFieldOfView
        {
            get { return _ImageVerticalFieldOfView; }
            set { _ImageVerticalFieldOfView = value; }
        }

        public double ImageObjectDistance
        {
            get { return _ImageObjectDistance; }
            set { _ImageObjectDistance = value; }
        }
    }
}
