/*
 * Code-behind for a XAML user control that adds no logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace App.Controls {

    /// <summary>
    /// LoadingIndicatorView
    /// </summary>
    public sealed partial class LoadingIndicatorView : UserControl {

        public LoadingIndicatorView()
        {
            // Builds the visual tree declared in the XAML; without this call the control stays
            // empty.
            InitializeComponent();
        }
    }
}
