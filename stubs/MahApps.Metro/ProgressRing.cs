// Stand-in for MahApps.Metro, which NuGet does not serve here: only the ProgressRing control that
// 003_AppControls places, as a plain Control with no look of its own, mapped to MahApps.Metro's xmlns.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public class ProgressRing : Control
    {
    }
}
