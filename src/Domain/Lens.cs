/*
 * Holds one catalogue lens as plain data: model, focal range, lens and iris type, adapter and
 * remarks, each a private field behind a get/set property that stores any value unchecked, so a
 * minimum above the maximum is kept as given.
 */
namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// One catalogue lens. A fixed lens has the same minimum and maximum focal length (mm).
    /// </summary>
    public class Lens
    {
        private string model;
        private double focalLengthMin;
        private double focalLengthMax;
        private string lensType;
        private string irisType;
        private string adapter;
        private string remarks;

        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        public double FocalLengthMin
        {
            get { return focalLengthMin; }
            set { focalLengthMin = value; }
        }

        public double FocalLengthMax
        {
            get { return focalLengthMax; }
            set { focalLengthMax = value; }
        }

        public string LensType
        {
            get { return lensType; }
            set { lensType = value; }
        }

        public string IrisType
        {
            get { return irisType; }
            set { irisType = value; }
        }

        public string Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }

        public string Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        /// <summary>
        /// Returns the model field as is, null included, so a list bound to lenses without a
        /// display member shows model names.
        /// </summary>
        public override string ToString()
        {
            return model;
        }
    }
}
