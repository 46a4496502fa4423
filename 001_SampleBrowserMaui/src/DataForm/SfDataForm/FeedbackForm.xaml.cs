/*
 * Backs a sample page whose constructor only builds the controls declared in its XAML markup.
 */
using Syncfusion.Maui.DataForm;
using System.ComponentModel.Design;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.PlatformConfiguration;
using SampleBrowser.Maui.Base;



namespace SampleBrowser.Maui.DataForm.SfDataForm;

public partial class FeedbackForm : SampleView
{
        public FeedbackForm()
        {
            // Any added setup must follow this call, since named elements are unset before it.
            InitializeComponent();


        }


}
