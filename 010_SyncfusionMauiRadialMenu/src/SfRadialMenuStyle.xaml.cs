using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// Represents the class which contains the resource dictionary for SfRadialMenu.
    /// </summary>
    [Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public sealed partial class SfRadialMenuStyle : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadialMenuStyle"/> class.
        /// </summary>
        public SfRadialMenuStyle()
        {
            // This loads the compiled XAML styles. Without it the dictionary stays empty, and the
            // menu and its items get no theme colours.
            InitializeComponent();
        }
    }
}
