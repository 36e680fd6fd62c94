/*
 * A framework element that hosts visuals added in code. AddVisual appends to a VisualCollection
 * owned by this element, and the two overrides expose that collection so WPF's visual tree sees
 * the children.
 */
using System.Windows;
using System.Windows.Media;

namespace CameraLensCalculator
{
    public class VisualContainer : FrameworkElement
    {
        readonly VisualCollection children;

        public VisualContainer()
        {
            // Passing this as the parent makes the collection attach each added visual as a visual
            // child of this element.
            children = new VisualCollection(this);
        }

        public void AddVisual(Visual v)
        {
            children.Add(v);
        }

        protected override Visual GetVisualChild(int index)
        {
            return children[index];
        }
        protected override int VisualChildrenCount
        {
            get { return children.Count; }
        }
    }
}
