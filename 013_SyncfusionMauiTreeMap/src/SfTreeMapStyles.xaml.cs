/*
 * Code-behind for a XAML resource dictionary holding the default tree map style, whose constructor
 * loads the compiled markup into the dictionary.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the default style of <see cref="SfTreeMap"/>.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SfTreeMapStyles : ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfTreeMapStyles"/> class
        /// </summary>
        public SfTreeMapStyles()
        {
            // Loads the compiled XAML, so the dictionary's styles exist as soon as construction
            // returns.
            InitializeComponent();
        }
    }
}
