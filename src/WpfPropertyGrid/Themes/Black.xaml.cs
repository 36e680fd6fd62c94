using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace WpfPropertyGrid.Themes
{
    [GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class Black : System.Windows.ResourceDictionary, System.Windows.Markup.IComponentConnector
    {
        private bool _contentLoaded;

        [DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/CameraLensCalculator;component/styles/black.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [DebuggerNonUserCodeAttribute()]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            this._contentLoaded = true;
        }
    }
}
