using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataSource.Extensions;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// Code behind for CellTemplate sample.
    /// </summary>
    public partial class CellTemplate : Base.SampleView
    {
        /// <summary>
        /// Initializes a new instance of the CellTemplate class.
        /// </summary>
        public CellTemplate()
        {
            InitializeComponent();
            // These run after InitializeComponent because dataGrid is only assigned there; setting
            // them afterwards also replaces any expander text style values given in the XAML.
            this.dataGrid.StackedColumnExpanderStyle.TextStyle.StrokeColor = Colors.DodgerBlue;
            this.dataGrid.StackedColumnExpanderStyle.TextStyle.FontFamily = "Roboto-Regular";
            this.dataGrid.StackedColumnExpanderStyle.TextStyle.FontSize = 10;
            // Together with the lines above, this gives the stacked column expander text a blue,
            // bold, size 10 Roboto look.
            this.dataGrid.StackedColumnExpanderStyle.TextStyle.FontAttributes = FontAttributes.Bold ;
        }

        /// <summary>
        /// Gets the template that shows the customer name caption.
        /// </summary>
        private static DataTemplate CustomerNameHeaderTemplate => new DataTemplate(() => new Label
        {
            Text = "Customer Name",
            FontFamily = "Roboto-Medium",
            FontSize = 14,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 16, 0, 15)
        });
    }
}
