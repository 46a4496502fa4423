using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat;
using System.ComponentModel;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.AIAssistView.Internals;

/// <summary>
/// Represents the AssistResponseTemplate that contains the response view, avatar, author, content, and suggestion views.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AssistResponseTemplate : SfGrid
{
    #region Fields

    #region Private fields

    private Microsoft.Maui.Controls.Shadow shadow;
    private ContentView actualMessageView;

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AssistResponseTemplate"/> class.
    /// </summary>
    public AssistResponseTemplate()
    {
        InitializeComponent();
        shadow = new Microsoft.Maui.Controls.Shadow();
        // A small downward offset with a faint translucent black brush gives suggestion chips a
        // light drop shadow.
        shadow.Offset = new Microsoft.Maui.Graphics.Point(0.5, 1.5);
        shadow.Radius = 1.5f;
        shadow.Brush = new SolidColorBrush(Color.FromArgb("#4d000000"));
        chipLayout.Shadow = shadow;
        this.suggestionChipGroup.ChipClicked += OnSuggestionViewItemTapped;
        this.PropertyChanged += OnRequestTemplatePropertyChanged;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the content view of the Response template.
    /// </summary>
    public ContentView ActualMessageView
    {
        get
        {
            return actualMessageView;
        }

        set
        {
            actualMessageView = value;
            // The view is placed into the response content host before the change is raised, so
            // listeners see it already shown.
            this.responseContentView.Content = value;
            OnPropertyChanged(nameof(ActualMessageView));
        }
    }

    #endregion

    #region Methods

    #region Protected methods

    /// <summary>
    /// Applies style for the ResponseTemplate parts.
    /// </summary>
    protected virtual void SetStyle()
    {
        // SetStyle runs on every AssistView change; until the host's chat view exists there is
        // nothing to read styles from, so the parts keep their current look.
        if (AssistView.AssistViewChat == null)
        {
            return;
        }

        // The suggestion template and style are set up against the chip group and chip layout
        // created in XAML, so those names must stay in step with the markup.
        suggestionView.DefineSuggestionTemplateAndSetStyle(AssistView, suggestionChipGroup, chipLayout);
        responseAuthorView.SetStyle(AssistView, responseAuthorNameLabel);
        responseActionIconView.SetStyle(AssistView);
        errorMessageView.SetStyle(AssistView);
    }

    #endregion

    /// <summary>
    /// When the AssistView property of this <see cref="AssistResponseTemplate"/> changes, applies the style for its parts.
    /// </summary>
    /// <param name="sender">Sender argument.</param>
    /// <param name="e">e argument.</param>
    private void OnRequestTemplatePropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Styling depends on the host view, so it is applied when AssistView is assigned rather
        // than in the constructor.
        if (e.PropertyName == nameof(AssistView))
        {
            SetStyle();
        }
    }

    /// <summary>
    /// After tap on suggestion view item, RaiseSuggestionItemSelected is called in AssistView.
    /// </summary>
    /// <param name="sender">Sender argument.</param>
    /// <param name="e">e argument.</param>
    private void OnSuggestionViewItemTapped(object? sender, EventArgs e)
    {
        if (this.AssistView is not null)
        {
            var chip = sender as SfChip;
            // Only the chip's first child is read; its BindingContext is the suggestion item
            // reported as selected, alongside this reply's AssistItem (null if the context is not
            // one).
            if (chip is not null && chip.Children[0] is View view)
            {
                this.AssistView?.RaiseSuggestionItemSelected(view.BindingContext, this.BindingContext as AssistItem);
            }
        }
    }

    #endregion
}
