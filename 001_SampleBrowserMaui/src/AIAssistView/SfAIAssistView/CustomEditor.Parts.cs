using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView
{
    /// <summary>
    /// The custom editor sample: an assist view whose editor is the sample's own, with an
    /// attachment menu and a send button. Its view is built in code by InitializeComponent.
    /// </summary>
    public partial class CustomEditor : SampleView
    {
        private CustomEditor sampleView;

        private GettingStartedViewModel viewModel;

        private Border border;

        private Border NewChatView;

        private Grid newchatGrid;

        private Label NewChatIcon;

        private Label chat;

        private global::Syncfusion.Maui.AIAssistView.SfAIAssistView sfAIAssistView;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomEditor"/> class.
        /// </summary>
        public CustomEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the chips of the topics shown while the conversation is empty.
        /// </summary>
        private sealed class HeaderItemTemplateLoader
        {
            internal CustomEditor root = null!;

            internal object LoadDataTemplate() => this.root.LoadDataTemplate();
        }

        /// <summary>
        /// Makes the sample's editor: the text box, the attachment button with its menu, and the
        /// send button, enabled while the text is not blank.
        /// </summary>
        private sealed class EditorViewTemplateLoader
        {
            internal CustomEditor root = null!;

            internal object LoadDataTemplate()
            {
                var editor = new CustomStyleEditor { AutoSize = EditorAutoSizeOption.TextChanges, MaximumHeightRequest = 88, Placeholder = "Type Message..." };
                // The template's binding context is the assist view's, the view model, whose input
                // text the editor shows.
                editor.SetBinding(Editor.TextProperty, nameof(GettingStartedViewModel.InputText));
                editor.Behaviors.Add(new EditorTextChangedBehavior());

                var popup = new SfPopup { AutoSizeMode = PopupAutoSizeMode.Both, RelativePosition = PopupRelativePosition.AlignTop, ShowHeader = false, ContentTemplate = new DataTemplate(this.root.LoadUploadFromComputerTemplate) };
                popup.PopupStyle.CornerRadius = 10;
                popup.PopupStyle.HasShadow = true;
                popup.PopupStyle.OverlayColor = Colors.Transparent;
                popup.SetBinding(SfPopup.IsOpenProperty, "IsAttachmentPopupOpen");
                Grid.SetColumn(popup, 1);

                var attachmentButton = CreateButton("\uE771", "AttachmentButtonCommand", out _);
                popup.RelativeView = attachmentButton;
                var sendButton = CreateButton("\uE76F", "SendButtonCommand", out var sendIcon);
                sendButton.SetBinding(VisualElement.IsEnabledProperty, "EnableSendIcon");
                sendIcon.SetBinding(Label.TextColorProperty, new Binding("EnableSendIcon", converter: new SendIconColorConverter()));
                var buttons = new Grid { VerticalOptions = LayoutOptions.End, Padding = new Thickness(8), ColumnDefinitions = { new ColumnDefinition(42), new ColumnDefinition(42) } };
                buttons.Add(attachmentButton, 0, 0);
                buttons.Add(sendButton, 1, 0);
                Grid.SetColumn(buttons, 1);

                var content = new Grid { Padding = new Thickness(8, 6, 0, 0), ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) }, Children = { editor, popup, buttons } };
                var box = new Border { StrokeThickness = 1, HeightRequest = 88, StrokeShape = new RoundRectangle { CornerRadius = 16 }, Content = content };
                return new Grid { Margin = new Thickness(16, 0, 16, 24), RowDefinitions = { new RowDefinition(98) }, Children = { box } };
            }

            private static Border CreateButton(string glyph, string command, out Label icon)
            {
                icon = new Label { Text = glyph, FontFamily = "MauiSampleFontIcon", FontSize = 20, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
                var effects = new SfEffectsViewAdv { Content = new Grid { Children = { icon } } };
                effects.GestureRecognizers.Add(tap);
                return new Border { HeightRequest = 42, WidthRequest = 42, Stroke = Colors.Transparent, StrokeShape = new RoundRectangle { CornerRadius = 21 }, Content = effects };
            }
        }

        /// <summary>
        /// Colours the send icon as enabled or not.
        /// </summary>
        private sealed class SendIconColorConverter : IValueConverter
        {
            public object? Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                return value is true ? Color.FromArgb("#6750A4") : Color.FromArgb("#611C1B1F");
            }

            public object? ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The custom editor's text box. On a device it draws without the platform's own border and
    /// underline; there is no platform here, so it is a plain editor.
    /// </summary>
    public class CustomStyleEditor : Editor
    {
    }

    /// <summary>
    /// Sends the custom editor's text, without the line break, when Enter ends it.
    /// </summary>
    public class EditorTextChangedBehavior : Behavior<CustomStyleEditor>
    {
        /// <summary>
        /// Follows the editor's text when the behavior is attached.
        /// </summary>
        /// <param name="bindable">The editor.</param>
        protected override void OnAttachedTo(CustomStyleEditor bindable)
        {
            bindable.TextChanged += this.OnTextChanged;
            base.OnAttachedTo(bindable);
        }

        /// <summary>
        /// Stops following the editor's text when the behavior is detached.
        /// </summary>
        /// <param name="bindable">The editor.</param>
        protected override void OnDetachingFrom(CustomStyleEditor bindable)
        {
            bindable.TextChanged -= this.OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (sender is CustomStyleEditor editor && e.NewTextValue?.EndsWith('\n') == true && editor.BindingContext is GettingStartedViewModel viewModel)
            {
                // The text is sent once this change of it is done.
                var text = e.NewTextValue.TrimEnd('\r', '\n');
                editor.Dispatcher.DispatchDelayed(TimeSpan.Zero, () => viewModel.ChipCommand.Execute(text));
            }
        }
    }

    /// <summary>
    /// The effects view of the samples' buttons: it shows the highlight and ripple of a touch,
    /// and its tap gesture runs the button's command.
    /// </summary>
    public class SfEffectsViewAdv : SfEffectsView
    {
    }
}
