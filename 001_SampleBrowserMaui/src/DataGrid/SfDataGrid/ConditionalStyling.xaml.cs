using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    #region Class

    /// <summary>
    /// This sample explains conditional styling of DataGrid cells using XAML.
    /// </summary>
    /// <seealso cref="SampleBrowser.Maui.Base.SampleView" />
    public partial class ConditionalStyling : SampleView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionalStyling" /> class.
        /// </summary>
        public ConditionalStyling()
        {
            // Must run first: it loads the XAML, which sets the view model as binding context and
            // builds the converter resource the four QS columns use.
            InitializeComponent();
        }
        #endregion
    }
    #endregion
}
