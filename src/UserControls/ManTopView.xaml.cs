/*
 * A WPF user control whose code-behind only loads its XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace LensCalc.UserControls
{
    public partial class ManTopView : UserControl
    {
        public ManTopView()
        {
            InitializeComponent();
        }
    }
}
