namespace CameraLensCalculator
{
    /// <summary>
    /// The pixel size of the scenario picture that the window shows. The calculator needs it for a
    /// scenario whose vertical field of view is unset.
    /// </summary>
    public interface IImage
    {
        double HorizontalPixels { get; }
        double VerticalPixels { get; }
    }
}
