// The part of MainPage that its XAML would give.
using System.Windows.Controls;

namespace Calnovex
{
    public partial class MainPage
    {
        internal Canvas LayoutRoot;

        private void InitializeComponent()
        {
            Width = 800;
            LayoutRoot = new Canvas();
            LayoutRoot.MouseLeftButtonDown += LayoutRoot_MouseLeftButtonDown;
            Content = LayoutRoot;
        }
    }
}
