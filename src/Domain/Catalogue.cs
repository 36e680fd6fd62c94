/*
 * Reads a catalogue XML file into three lists of cameras, lenses and application scenarios, each
 * kept in the file's order. The constructor does all the loading at once from the root's Camera,
 * Lens and Scenario child elements. The getters return the lists themselves, which
 * CameraCalculator.LoadDatabase takes as its catalogue.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// Reads the catalogue file (LensCatalogue.xml beside the program): its cameras, lenses and
    /// application scenarios, in file order.
    /// </summary>
    public class Catalogue
    {
        public const string FileName = "LensCatalogue.xml";

        private List<Camera> cameras = new List<Camera>();
        private List<Lens> lenses = new List<Lens>();
        private List<ApplicationScenario> scenarios = new List<ApplicationScenario>();

        public Catalogue(string path)
        {
            // XDocument.Load throws if the file is missing or is not well-formed XML, so the
            // constructor then yields no catalogue.
            XElement root = XDocument.Load(path).Root;

            foreach (XElement element in root.Elements("Camera"))
            {
                Camera camera = new Camera();
                // A string cast of a missing attribute gives null, so text attributes may be left
                // out, except AspectRatio, whose Camera setter calls Replace on the value.
                camera.Model = (string)element.Attribute("Model");
                camera.Family = (string)element.Attribute("Family");
                camera.ImageFile = (string)element.Attribute("ImageFile");
                camera.SensorSize = (string)element.Attribute("SensorSize");
                camera.AspectRatio = (string)element.Attribute("AspectRatio");
                // Format is set before Resolution because Camera computes the pixels only once
                // ResolutionType is set, so the format is already known by then.
                camera.Format = (string)element.Attribute("Format");
                camera.ResolutionType = (string)element.Attribute("Resolution");
                cameras.Add(camera);
            }

            foreach (XElement element in root.Elements("Lens"))
            {
                Lens lens = new Lens();
                lens.Model = (string)element.Attribute("Model");
                // A double cast throws when the attribute is missing or is not a number, so every
                // numeric attribute is required.
                lens.FocalLengthMin = (double)element.Attribute("FocalLengthMin");
                lens.FocalLengthMax = (double)element.Attribute("FocalLengthMax");
                lens.LensType = (string)element.Attribute("LensType");
                lens.IrisType = (string)element.Attribute("IrisType");
                lens.Adapter = (string)element.Attribute("Adapter");
                lens.Remarks = (string)element.Attribute("Remarks");
                lenses.Add(lens);
            }

            foreach (XElement element in root.Elements("Scenario"))
            {
                ApplicationScenario scenario = new ApplicationScenario();
                scenario.Name = (string)element.Attribute("Name");
                scenario.Description = (string)element.Attribute("Description");
                scenario.ImageFileName = (string)element.Attribute("ImageFile");
                scenario.ImageHorizontalFieldOfView = (double)element.Attribute("ImageHorizontalFieldOfView");
                // A zero here makes CameraCalculator.Recalculate derive the vertical field from
                // the horizontal one and the scenario picture's shape.
                scenario.ImageVerticalFieldOfView = (double)element.Attribute("ImageVerticalFieldOfView");
                scenario.ImageObjectDistance = (double)element.Attribute("ImageObjectDistance");
                scenarios.Add(scenario);
            }
        }

        public List<Camera> Cameras
        {
            get { return cameras; }
        }

        public List<Lens> Lenses
        {
            get { return lenses; }
        }

        public List<ApplicationScenario> Scenarios
        {
            get { return scenarios; }
        }
    }
}
