/*
 * Models a camera sensor's size and pixel count. The diagonal comes from an optical format label
 * through Size, or is set directly through DiagonalSize. The aspect ratio comes from a string such
 * as "16x9". Together they give width and height in HorizontalSize and VerticalSize. Pixel counts
 * come from a resolution label and video format through SetPixels, or are set directly. Zero in
 * the aspect or diagonal fields means unset, and the dependent getters throw
 * InvalidOperationException until both are given.
 */
using System;
using System.Collections.Generic;


namespace CameraLensCalculator.Domain
{
    public class Sensor
    {
        private string aspectRatio;        
        private int horizontalAspect;
        private int verticalAspect;    
        private string model;        
        private double diagonalSize;               
        private int horizontalPixels;
        private int verticalPixels;
        private string sensorCCDSize;



        /// <summary>
        /// The table is private to each instance, so Size accepts only these eight labels.
        /// </summary>
        private Dictionary<string, double> CCDSizeToDiagonal = new Dictionary<string, double>();

        
        /// <summary>
        /// The table is public and mutable, and SetPixels reads it, so entries added from outside
        /// become usable resolution labels.
        /// </summary>
        public Dictionary<string, int[,]> Resolutions = new Dictionary<string, int[,]>();



        public Sensor()
        { 
            // Optical format label to diagonal in mm.
            CCDSizeToDiagonal.Add("4/3", 21.6);
            CCDSizeToDiagonal.Add("1", 16);
            CCDSizeToDiagonal.Add("2/3", 11);
            CCDSizeToDiagonal.Add("1/2", 8);
            CCDSizeToDiagonal.Add("1/2.5", 7.18);
            CCDSizeToDiagonal.Add("1/2.7", 6.72);
            CCDSizeToDiagonal.Add("1/3", 6);
            CCDSizeToDiagonal.Add("1/4", 4.5);

            // Rows PAL then NTSC, as VideoStandardToIndexConverter numbers them; columns width, height.
            Resolutions.Add("480 TVLs", new int[,] { { 720, 576 }, { 720, 480 } });
            Resolutions.Add("540 TVLs", new int[,] { { 752, 582 }, { 768, 494 } });
            Resolutions.Add("720p", new int[,] { { 1280, 720 }, { 1280, 720 } });
            Resolutions.Add("1080p", new int[,] { { 1920, 1080 }, { 1920, 1080 } });
        }       

        /// <summary>
        /// Sets the pixels of a resolution label in a format; any format but "PAL" takes the NTSC row,
        /// as VideoStandardToIndexConverter does. An unknown label throws KeyNotFoundException.
        /// </summary>
        public void SetPixels(string resolution, string format)
        {
            int row = (format == "PAL") ? 0 : 1;
            horizontalPixels = Resolutions[resolution][row, 0];
            verticalPixels = Resolutions[resolution][row, 1];
        }

        public string Model
        {
            get {
                return model;
            }

            set {
                model = value;
            }
        }

        public string AspectRatio
        {
            get 
            {
                return aspectRatio;
            }
            set 
            {
                aspectRatio = value;
                // Exactly two parts are parsed, the first as horizontal and the second as
                // vertical. Any other count, such as no 'x' at all, keeps the previous aspect
                // numbers even though aspectRatio already holds the new text. A null value throws
                // NullReferenceException here.
                string[] ratioSplit = aspectRatio.Split('x');

                if (ratioSplit != null && ratioSplit.Length == 2)
                {
                    // A failed TryParse still writes 0 to its out field before the throw. The
                    // aspect is then unset, and the getters below throw.
                    if (!int.TryParse(ratioSplit[0], out horizontalAspect))
                        throw new ArgumentException("Invalid aspect ratio specified. Aspect ratio should be in HxW format");
                    if (!int.TryParse(ratioSplit[1], out verticalAspect))
                        throw new ArgumentException("Invalid aspect ratio specified. Aspect ratio should be in HxW format");
                }
            }
        }

        public int HorizontalAspect
        {
            get {
                // Zero is the unset marker because the field defaults to 0, so a parsed "0" part
                // also counts as unset.
                if (horizontalAspect == 0)
                    throw new InvalidOperationException("Trying to use sensor object before initializing aspect ratio.");
                else
                    return horizontalAspect; 
            }        
        }
        
        public int VerticalAspect
        {
            get
            {
                if (verticalAspect == 0)
                    throw new InvalidOperationException("Trying to use sensor object before initializing aspect ratio.");
                else
                    return verticalAspect; 
            }        
        }

        public string Size
        {
            get {
                return sensorCCDSize;
            }

            set {
                sensorCCDSize = value;
                // An unknown label throws KeyNotFoundException and keeps the previous diagonal.
                diagonalSize = CCDSizeToDiagonal[value];
            }
        }

        public double DiagonalSize
        {
            get 
            {
                // 0.0 marks an unset diagonal. A value assigned through the setter bypasses the
                // label table, so Size keeps its old label.
                if (diagonalSize == 0.0)
                    throw new InvalidOperationException("Trying to use sensor object before initializing diagonal size.");
                else
                    return diagonalSize; 
            }
            set
            {
                diagonalSize = value; 
            }   
        }
        
        public double HorizontalSize
        {
            // This gives the width in mm. For "16x9" on a "1/3" sensor, HValue is 16 / √(16² + 9²)
            // ≈ 16 / 18.36 ≈ 0.871, and times 6 that is about 5.23.
            get { return HValue * DiagonalSize; }        
        }

        public double VerticalSize
        {
            // The same case gives 9 / 18.36 ≈ 0.490, about 2.94 mm, so width² + height² equals
            // diagonal².
            get { return VValue*DiagonalSize; }        
        }

        public double HValue
        {
            get
            {
                if (horizontalAspect == 0 || verticalAspect == 0)
                    throw new InvalidOperationException("Trying to use sensor object before initializing aspect ratio.");
                else
                {
                    // This is the share of the diagonal that lies along the width, taken from a
                    // right triangle whose legs are the two aspect numbers.
                    return HorizontalAspect / (Math.Sqrt(Math.Pow(HorizontalAspect, 2) + Math.Pow(VerticalAspect, 2)));
                }
            }
        }

        public double VValue
        {
            get
            {
                if (horizontalAspect == 0 || verticalAspect == 0)
                    throw new InvalidOperationException("Trying to use sensor object before initializing aspect ratio.");
                else
                    return VerticalAspect / (Math.Sqrt(Math.Pow(HorizontalAspect, 2) + Math.Pow(VerticalAspect, 2)));
            }
        }

        public string Resolution
        {
            get 
            {
                // The pixel product is scaled to millions and rounded to one decimal. For example,
                // 1920 × 1080 = 2,073,600 gives "2.1 MPix", and before any pixels are set the
                // result is "0 MPix".
                double pixelCount = Math.Round((horizontalPixels * verticalPixels) / (Math.Pow(10, 6)), 1);
                return pixelCount + " MPix";
            }            
        }

        public int HorizontalPixels
        {
            get {
                return horizontalPixels;
            }
            set {
                horizontalPixels = value;
            }
        }

        public int VerticalPixels
        {
            get {
                return verticalPixels;
            }
            set {
                verticalPixels = value;
            }
        }

        public override string ToString()
        {
            // This returns null until Model is set.
            return model;
        }
    }
}
