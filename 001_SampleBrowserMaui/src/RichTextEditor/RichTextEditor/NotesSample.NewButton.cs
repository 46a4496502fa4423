using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;

#if !IS_WINDOW_APP_SDK
using RichTextEditorView = Syncfusion.Maui.RichTextEditor.RichTextEditor;
#endif

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    public partial class NotesSample : SampleView
    {
        public NotesSample()
        {
            //The InitializeComponent() is directed to the NotesSample.xaml file, where the notes page UI and its supporting view models are defined.
            this.InitializeComponent();
            this.InitializeNewBtn();
        }

        private void InitializeNewBtn()
        {
            //This setup configures the "New" button to open the notes layout in full-screen edit mode.
            this.newbutton.Clicked += (sender, args) =>
            {
                this.notesLayout.OpenPane();
                this.QuillEditor.IsScreenFullEditState = true;
                this.toolbar.IsEnabled = true;
            };
        }

        private static DataTemplate CreateRatingTemplate()
        {
            //Shows the star value of the selected note as a single read-only star.
            return new DataTemplate(() =>
            {
                var rating = new SfRating
                {
                    InputTransparent = true,
                    Precision = Precision.Standard,
                    ItemCount = 1,
                    ItemSize = 20d,
                };
                rating.SetBinding(SfRating.ValueProperty, "SelectedNote.StarValue");

                var ratingSettings = new RatingSettings
                {
                    UnratedStrokeThickness = 1d,
                    UnratedFill = Brush.Transparent,
                };

                Brush lightBrush = new SolidColorBrush(Color.FromArgb("#FFA500"));
                Brush darkBrush = new SolidColorBrush(Color.FromArgb("#FFD700"));
                ratingSettings.SetAppTheme<Brush>(RatingSettings.RatedFillProperty, lightBrush, darkBrush);
                ratingSettings.SetAppTheme<Brush>(RatingSettings.RatedStrokeProperty, lightBrush, darkBrush);
                ratingSettings.SetAppTheme<Brush>(RatingSettings.UnratedStrokeProperty, lightBrush, darkBrush);

                rating.RatingSettings = ratingSettings;
                return rating;
            });
        }
    }
}
