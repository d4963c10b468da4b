// The part of App that its XAML would give.
namespace Calnovex
{
    public partial class App
    {
        private void InitializeComponent()
        {
        }
    }
}
