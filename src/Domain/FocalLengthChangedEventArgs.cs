/*
 * Carries a single focal length as event data; it is set once in the constructor and cannot be
 * changed afterwards.
 */
using System;

namespace CameraLensCalculator.Domain
{
    public class FocalLengthChangedEventArgs : EventArgs
    {
        private double focalLength;

        public FocalLengthChangedEventArgs(double fl)
        {
            focalLength = fl;
        }

        public double FocalLength
        {
            get { return focalLength; }
        }
    }
}
