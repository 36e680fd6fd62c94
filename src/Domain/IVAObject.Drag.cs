using System.Windows;

namespace CameraLensCalculator.Domain
{
    /// <summary>
    /// The drags as MainWindow calls them: draggerPt is where the handle was grabbed within it, and
    /// parentRelativePt the mouse in the handle's canvas, so the handle's new top-left is
    /// parentRelativePt - draggerPt.
    /// </summary>
    public partial class IVAObject
    {
        public void DragCameraVertically(Point draggerPt, Point parentRelativePt)
        {
            DragCameraVertically(parentRelativePt.Y - draggerPt.Y);
        }

        public void DragFirstManHorizontally(Point draggerPt, Point parentRelativePt)
        {
            DragFirstManHorizontally(parentRelativePt.X - draggerPt.X);
        }

        public void DragSecondManHorizontally(Point draggerPt, Point parentRelativePt)
        {
            DragSecondManHorizontally(parentRelativePt.X - draggerPt.X);
        }

        public void DragSecondManVertically(Point draggerPt, Point parentRelativePt)
        {
            DragSecondManVertically(parentRelativePt.Y - draggerPt.Y);
        }

        public void DragInterceptVertically(Point draggerPt, Point parentRelativePt)
        {
            DragInterceptVertically(parentRelativePt.Y - draggerPt.Y);
        }

        public void DragTVMiddleHFOVHorizontally(Point draggerPt, Point parentRelativePt)
        {
            DragTVMiddleHFOVHorizontally(parentRelativePt.X - draggerPt.X);
        }
    }
}
