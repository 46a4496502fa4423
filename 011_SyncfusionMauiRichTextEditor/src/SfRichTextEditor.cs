using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Themes;
using Syncfusion.Maui.Toolbar;
using static Syncfusion.Maui.RichTextEditor.EmbeddedResourceHelper;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents a modern rich text editor control designed for MAUI applications, supporting advanced text formatting, paragraph styling, and comprehensive editing capabilities.
    /// </summary>
#if !__ANDROID__
    [ContentProperty(nameof(Text))]
#endif
    public class SfRichTextEditor : SfView, IDisposable, IParentThemeElement
    {
         /// <summary>
        /// Identifies the <see cref="EnableAutoSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableAutoSizeProperty =
            BindableProperty.Create(
                nameof(EnableAutoSize),
                typeof(bool),
                typeof(SfRichTextEditor),
                false,
                propertyChanged: OnEnableAutoSizeChanged);

        /// <summary>
        /// Gets or sets a value that indicates whether the editor height automatically adjusts based on its content.
        /// </summary>
        /// <value><c>true</c> if the editor height automatically resizes to fit the content; otherwise, <c>false</c>.</value>
        /// <remarks>
        /// When enabled, the editor height will automatically calculate and adjust based on the content within it,
        /// up to the maximum height specified. The editor height will respect the minimum height setting.
        /// </remarks>
        public bool EnableAutoSize
        {
            get => (bool)GetValue(EnableAutoSizeProperty);
            set => SetValue(EnableAutoSizeProperty, value);
        }

        private bool _isContentObserverAttached = false;
        private bool _isProcessingHeightChange = false;
        private double _lastContentHeight = 0;

        /// <summary>
        /// Handles content height change messages coming from the editor.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ContentChangedEventArgs"/> instance containing the event data.</param>
        private void OnContentHeightChanged(object? sender, ContentChangedEventArgs e)
        {   
        if (!EnableAutoSize || _isProcessingHeightChange)
                    return;    
        
                var message = e.Message as string;
            if (message != null)
            {
                // Parse the string message first
                var jsonDocument = JsonSerializer.Deserialize<JsonElement>(message);
                // Check if this is a contentHeightChanged message
                if (jsonDocument.TryGetProperty("type", out var typeElement) &&
                    typeElement.GetString() == "contentHeightChanged" &&
                    jsonDocument.TryGetProperty("height", out var heightElement))
                {
                    var newHeight = heightElement.GetDouble();
    
                    // Avoid unnecessary updates for tiny height changes
                    if (Math.Abs(newHeight - _lastContentHeight) < 2)
                        return;
            
                    _lastContentHeight = newHeight;
                    UpdateEditorHeight();
                }
                else
                {
                    var message1 = JsonSerializer.Deserialize<ContentHeightMessage>(message);
                    if (message1 != null && message1.Type == "contentHeightChanged")
                    {
                        if (Math.Abs(message1.Height - _lastContentHeight) < 2)
                            return;

                        _lastContentHeight = message1.Height;
                        UpdateEditorHeight();
                    }
                }
            }
            else if (e.Message is JsonElement jsonDocument)
            {
                if (jsonDocument.TryGetProperty("type", out var typeElement) &&
                typeElement.GetString() == "contentHeightChanged" &&
                jsonDocument.TryGetProperty("height", out var heightElement))
                {
                    var newHeight = heightElement.GetDouble();

                    if (Math.Abs(newHeight - _lastContentHeight) < 2)
                        return;

                    _lastContentHeight = newHeight;
                    UpdateEditorHeight();
                }
            }
        }

        /// <summary>
        /// Handles changes to the EnableAutoSize property.
        /// </summary>
        /// <param name="bindable">The bindable object that the property is attached to.</param>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        private static void OnEnableAutoSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is not SfRichTextEditor editor || !editor._isInitialized)
                return;

            editor.ApplyAutoSizeSetting();
        }

        /// <summary>
        /// Applies the auto-size setting by enabling or disabling auto-sizing functionality.
        /// </summary>
        private void ApplyAutoSizeSetting()
        {
            if (_webView == null || _manager?.JavaScriptBridge == null)
                return;

            if (EnableAutoSize)
                {
                    AttachContentHeightObserver();
                    UpdateEditorHeight();
                }
                else
                {
                    DetachContentHeightObserver();

                    if (!previousScrolling)
                    {
                        previousScrolling = true;
                        SetScrollingEnabled(true);
                    }
                    ShowScrollbar();
                }
        }

        /// <summary>
        /// Attaches the content height observer to the editor.
        /// </summary>
        private void AttachContentHeightObserver()
        {
            if (_isContentObserverAttached || _manager?.JavaScriptBridge == null)
                return;

            if (_manager != null && _manager.JavaScriptBridge != null)
            {
                _manager.JavaScriptBridge.ContentHeightChanged += OnContentHeightChanged;
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (_manager?.JavaScriptBridge != null)
                {
                    var result = await _manager.JavaScriptBridge.ExecuteScriptAsync(FormattableString.Invariant($"window.initializeAutoSize({MinimumHeightRequest})"));
                    _isContentObserverAttached = true;

                    var heightResult = await _manager.JavaScriptBridge.ExecuteScriptAsync("window.getCurrentHeight()");
                    if (double.TryParse(heightResult, out var height))
                    {
                        _lastContentHeight = height;
                        SetEditorHeight(height);
                    }
                }
            });
        }

        /// <summary>
        /// Detaches the content height observer from the editor.
        /// </summary>
        private void DetachContentHeightObserver()
        {
            if (!_isContentObserverAttached || _manager?.JavaScriptBridge == null)
                return;

            if (_manager != null && _manager.JavaScriptBridge != null)
            {
                _manager.JavaScriptBridge.ContentHeightChanged -= OnContentHeightChanged;
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (_manager?.JavaScriptBridge != null)
                {
                    await _manager.JavaScriptBridge.ExecuteScriptAsync("window.detachAutoSize ? window.detachAutoSize() : false");
                    _isContentObserverAttached = false;
                }
            });
        }

        private void OnJavaScriptMessageReceived(object? sender, JavaScriptMessageEventArgs e)
        {
            if (!EnableAutoSize || _isProcessingHeightChange || string.IsNullOrEmpty(e.Message)) return;

            var jsonElement = JsonSerializer.Deserialize<JsonElement>(e.Message);
            if (jsonElement.TryGetProperty("type", out var typeElement) &&
                typeElement.GetString() == "contentHeightChanged" &&
                jsonElement.TryGetProperty("height", out var heightElement))
            {
                _lastContentHeight = heightElement.GetDouble();
                UpdateEditorHeight();
            }
        }

        /// <summary>
        /// Updates the editor height based on the content height.
        /// </summary>
        private void UpdateEditorHeight()
        {
            if (_isProcessingHeightChange || _webView == null) return;


            _isProcessingHeightChange = true;

            if (_lastContentHeight <= 0 && _manager?.JavaScriptBridge != null)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (_manager?.JavaScriptBridge != null)
                    {
                        var heightResult = await _manager.JavaScriptBridge.ExecuteScriptAsync("window.getCurrentHeight ? window.getCurrentHeight() : 0");
                        if (double.TryParse(heightResult, out var height))
                        {
                            _lastContentHeight = height;
                            SetEditorHeight(height);
                        }
                    }
                    _isProcessingHeightChange = false;
                });
            }
            else
            {
                SetEditorHeight(_lastContentHeight);
                _isProcessingHeightChange = false;
            }
        }

        private void SetEditorHeight(double contentHeight)
        {
            if (_webView == null)
                return;

            var sfBorderThickness = BorderThickness * (ShowToolbar ? 3 : 2) + (ShowToolbar ? 48 : 0);
            double calculatedHeight = Math.Max(MinimumHeightRequest - sfBorderThickness, Math.Max(contentHeight, HeightRequest - sfBorderThickness));

            if (HeightRequest > MinimumHeightRequest && HeightRequest > 0)
            {
                calculatedHeight = Math.Min(HeightRequest - sfBorderThickness, calculatedHeight);
            }
            else if (MaximumHeightRequest >= MinimumHeightRequest)
            {
                calculatedHeight = Math.Min(MaximumHeightRequest - sfBorderThickness, calculatedHeight);
            }

            if (((EnableAutoSize && (Math.Abs(_webView.HeightRequest - calculatedHeight) >= 1)) || (_webView.HeightRequest - calculatedHeight) >= 1))
            {
                _webView.HeightRequest = calculatedHeight;
                HideScrollBar();
#if IOS || MACCATALYST
                var nativeWebView = _webView?.Handler?.PlatformView as WebKit.WKWebView;
                if (nativeWebView != null)
                {
                    nativeWebView.ScrollView.ShowsVerticalScrollIndicator = false;
                }
#endif
                
              
                bool needsScrolling = (contentHeight > MaximumHeightRequest - sfBorderThickness ||
                                       contentHeight > HeightRequest - sfBorderThickness) &&
                                       MaximumHeightRequest > MinimumHeightRequest;
                
                if (previousScrolling != needsScrolling)
                {
                    previousScrolling = needsScrolling;
                    SetScrollingEnabled(needsScrolling);
                }

                return;
            }
            if ((MinimumHeightRequest - sfBorderThickness - _webView.HeightRequest) > 0)
            {
                HideScrollBar();
            }
            else if (calculatedHeight < contentHeight)
            {
                ShowScrollbar();
            }

#if IOS || MACCATALYST
            var nativeWebView1 = _webView?.Handler?.PlatformView as WebKit.WKWebView;
            if (nativeWebView1 != null)
            {
                nativeWebView1.ScrollView.ShowsVerticalScrollIndicator = true;
            }
#endif
        }

        /// <summary>
        /// Hides the scrollbar in the WebView.
        /// </summary>
        private void HideScrollBar()
        {
            Task.Run(async () =>
                    {
                        if (_manager?.JavaScriptBridge != null)
                        {
                            await _manager.JavaScriptBridge.ExecuteScriptAsync("window.setHideScrollbars();");
                        }
                    });
        }

        /// <summary>
        /// Shows the scrollbar in the WebView.
        /// </summary>
        private void ShowScrollbar()
        {
            Task.Run(async () =>
                    {
                        if (_manager?.JavaScriptBridge != null)
                        {
                            await _manager.JavaScriptBridge.ExecuteScriptAsync($"window.setShowScrollbars();");
                        }
                    });
        }

        /// <summary>
        /// Sets whether scrolling is enabled in the editor.
        /// </summary>
        /// <param name="enabled">Whether scrolling should be enabled.</param>
        private void SetScrollingEnabled(bool enabled)
        {
            if (_manager?.JavaScriptBridge == null)
                return;

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (_manager?.JavaScriptBridge != null)
                {
                    await _manager.JavaScriptBridge.ExecuteScriptAsync($"window.setScrollingEnabled ? window.setScrollingEnabled({(enabled ? "true" : "false")}) : false");
                }
            });
        }

        /// <summary>
        /// Handles property changes that require updates.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(MinimumHeightRequest) && _isInitialized && EnableAutoSize)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (_manager?.JavaScriptBridge != null && _isContentObserverAttached)
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync(FormattableString.Invariant($"window.setMinimumHeight({MinimumHeightRequest})"));
                        UpdateEditorHeight();
                    }
                });
            }

            if (propertyName == nameof(FlowDirection))
            {
                _isRTL = false;
                if ((((IVisualElementController)this).EffectiveFlowDirection & EffectiveFlowDirection.RightToLeft) == EffectiveFlowDirection.RightToLeft)
                {
                    _isRTL = true;
                }

                if (_toolbar != null)
                {
                    _toolbar.UpdateToolBarItemFlowDirection(_isRTL);
                }

                if(_isInitialized)
                {
                    SetFlowDirectionToHtml();
                }
            }
            if (propertyName == nameof(SfRichTextEditor.AutomationId))
            {
                UpdateToolbarAutomationId();
            }
        }

        private void SetFlowDirectionToHtml()
        {
            string flowDirection = _isRTL ? "rtl" : "ltr";
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (_manager?.JavaScriptBridge != null)
                {
                    await _manager.JavaScriptBridge.ExecuteScriptAsync("document.documentElement.setAttribute('dir', '" + flowDirection + "');");
                }
            });
        }

        internal void InitializeAutoSize()
        {
            if (EnableAutoSize)
            {
                ApplyAutoSizeSetting();
            }
        }


        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(SfRichTextEditor),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: OnTextChanged);

        /// <summary>
        /// Identifies the <see cref="HtmlText"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HtmlTextProperty =
            BindableProperty.Create(
                nameof(HtmlText),
                typeof(string),
                typeof(SfRichTextEditor),
                string.Empty,
                BindingMode.TwoWay,
                propertyChanged: OnHtmlTextChanged);

        /// <summary>
        /// Identifies the <see cref="ReadOnly"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ReadOnlyProperty =
            BindableProperty.Create(
                nameof(ReadOnly),
                typeof(bool),
                typeof(SfRichTextEditor),
                false,
                BindingMode.OneWay,
                propertyChanged: OnReadOnlyChanged);

        /// <summary>
        /// Identifies the <see cref="ShowToolbar"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowToolbarProperty =
            BindableProperty.Create(
                nameof(ShowToolbar),
                typeof(bool),
                typeof(SfRichTextEditor),
                true,
                BindingMode.OneWay,
                propertyChanged: OnShowToolbarChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarPosition"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarPositionProperty =
            BindableProperty.Create(
                nameof(ToolbarPosition),
                typeof(RichTextEditorToolbarPosition),
                typeof(SfRichTextEditor),
                GetDefaultToolbarPosition(),
                BindingMode.OneWay,
                propertyChanged: OnToolbarPositionChanged);

        /// <summary>
        /// Identifies the <see cref="BorderColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(
                nameof(BorderColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                defaultValueCreator: (e) => { return Color.FromRgba("#CAC4D0"); },
                propertyChanged: OnBorderColorChanged);

        /// <summary>
        /// Identifies the <see cref="FontStyleBorder"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty FontStyleBorderProperty =
            BindableProperty.Create(
                nameof(FontStyleBorder),
                typeof(Color),
                typeof(SfRichTextEditor),
                defaultValueCreator: (e) => { return Color.FromRgba("#CAC4D0"); },
                propertyChanged: OnFontStyleBorderChanged);

        /// <summary>
        /// Identifies the <see cref="BorderThickness"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(
                nameof(BorderThickness),
                typeof(double),
                typeof(SfRichTextEditor),
                1.0,
                BindingMode.Default,
                propertyChanged: OnBorderThicknessChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarItems"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarItemsProperty =
            BindableProperty.Create(
                nameof(ToolbarItems),
                typeof(RichTextEditorToolBarItemCollection),
                typeof(SfRichTextEditor),
                defaultValue: null,
                propertyChanged: OnToolbarItemsChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarSettingsProperty =
            BindableProperty.Create(
                nameof(ToolbarSettings),
                typeof(RichTextEditorToolbarSettings),
                typeof(SfRichTextEditor),
                defaultValue: null,
                propertyChanged: OnToolbarSettingsChanged);

        /// <summary>
        /// Identifies the <see cref="Placeholder"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(
                nameof(Placeholder), 
                typeof(string),
                typeof(SfRichTextEditor), 
                "Type Here...",
                BindingMode.OneWay,
                propertyChanged: OnPlaceholderChanged);

        /// <summary>
        /// Identifies the <see cref="PlaceholderColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(
                nameof(PlaceholderColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                Colors.Gray,
                BindingMode.OneWay, 
                propertyChanged: OnPlaceholderColorChanged);

        /// <summary>
        /// Identifies the <see cref="PlaceholderFontFamily"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontFamilyProperty =
            BindableProperty.Create(
                nameof(PlaceholderFontFamily),
                typeof(string),
                typeof(SfRichTextEditor),
                null,
                BindingMode.OneWay, 
                propertyChanged: OnPlaceholderFontFamilyChanged);

        /// <summary>
        /// Identifies the <see cref="PlaceholderFontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontSizeProperty =
            BindableProperty.Create(
                nameof(PlaceholderFontSize),
                typeof(double),
                typeof(SfRichTextEditor),
                12.0,
                BindingMode.OneWay, 
                propertyChanged: OnPlaceholderFontSizeChanged);

        /// <summary>
        /// Identifies the <see cref="DefaultTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DefaultTextColorProperty =
            BindableProperty.Create(nameof(DefaultTextColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                Colors.Black,
                BindingMode.OneWay,
                 propertyChanged: OnDefaultTextColorChanged);

        /// <summary>
        /// Identifies the <see cref="EnableWordWrap"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableWordWrapProperty =
            BindableProperty.Create(
                nameof(EnableWordWrap),
                typeof(bool),
                typeof(SfRichTextEditor),
                false,
                BindingMode.OneWay,
                 propertyChanged: OnWordWrapChanged);

        /// <summary>
        /// Identifies the <see cref="IsFocused"/> bindable property.
        /// </summary>
        public static readonly BindableProperty IsFocusedProperty =
            BindableProperty.Create(
                nameof(IsFocused),
                typeof(bool),
                typeof(SfRichTextEditor),
                false, 
                BindingMode.OneWayToSource,
                propertyChanged: OnIsFocusedChanged);

        /// <summary>
        /// Identifies the <see cref="DefaultFontFamily"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DefaultFontFamilyProperty =
          BindableProperty.Create(
            nameof(DefaultFontFamily),
            typeof(string),
            typeof(SfRichTextEditor),
            "Arial",
             BindingMode.OneWay, 
             propertyChanged: OnDefaultFontFamilyChanged);

        /// <summary>
        /// Identifies the <see cref="FontFamilies"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FontFamiliesProperty =
          BindableProperty.Create(
            nameof(FontFamilies),
            typeof(IList<RichTextEditorFontStyle>),
            typeof(SfRichTextEditor),
              null,
              BindingMode.OneWay, 
              propertyChanged: OnDefaultFontFamilyListChanged,
              defaultValueCreator: (r) => { return new List<RichTextEditorFontStyle> { new RichTextEditorFontStyle("Arial", string.Empty), new RichTextEditorFontStyle("Times New Roman", "Times Regular.ttf"), new RichTextEditorFontStyle("Courier New", "Courier New.ttf"), new RichTextEditorFontStyle("Courier", "Courier.ttf"), new RichTextEditorFontStyle("Impact", "Impact.ttf") }; });

        /// <summary>
        /// Identifies the <see cref="DefaultFontSize"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DefaultFontSizeProperty =
          BindableProperty.Create(
            nameof(DefaultFontSize),
            typeof(double),
            typeof(SfRichTextEditor),
            12.0,
             BindingMode.OneWay, 
             propertyChanged: OnDefaultFontSizeChanged);

        /// <summary>
        /// Identifies the <see cref="EnterKeyBehavior"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty EnterKeyBehaviorProperty =
          BindableProperty.Create(nameof(EnterKeyBehavior), 
              typeof(RichTextEditorEnterKeyBehavior), 
              typeof(SfRichTextEditor), 
              RichTextEditorEnterKeyBehavior.P,
              BindingMode.OneWay, 
              propertyChanged: OnEnterKeyChanged);

        /// <summary>
        /// Identifies the <see cref="EditorBackgroundColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EditorBackgroundColorProperty =
            BindableProperty.Create(
                nameof(EditorBackgroundColor),
                typeof(Color),
                typeof(SfRichTextEditor),
               null,
               BindingMode.OneWay, 
               propertyChanged: OnEditorBackgroundColorChanged,
               defaultValueCreator: (e) => { return Colors.White; });

        /// <summary>
        /// Identifies the <see cref="TableCellSelectionColorProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TableCellSelectionColorProperty =
            BindableProperty.Create(
                nameof(TableCellSelectionColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                Color.FromArgb("#6750A4"),
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="TableCellColorProperty"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TableCellColorProperty =
            BindableProperty.Create(
                nameof(TableCellColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                Color.FromArgb("#CAC4D0"),
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="CanUndo"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty CanUndoProperty =
            BindableProperty.Create(
                nameof(CanUndo),
                typeof(bool),
                typeof(SfRichTextEditor),
                false, BindingMode.OneWayToSource);

        /// <summary>
        /// Identifies the <see cref="CanRedo"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty CanRedoProperty =
            BindableProperty.Create(
                nameof(CanRedo),
                typeof(bool),
                typeof(SfRichTextEditor),
                false,
                BindingMode.OneWayToSource);

        /// <summary>
        /// Identifies the <see cref="MaxHistorySize"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty MaxHistorySizeProperty =
            BindableProperty.Create(
                nameof(MaxHistorySize),
                typeof(int),
                typeof(SfRichTextEditor),
                100,
                BindingMode.OneWay,
                propertyChanged: OnMaxHistorySizeChanged);


        /// <summary>
        /// Identifies the <see cref="BatchTimeWindow"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty BatchTimeWindowProperty =
            BindableProperty.Create(
                nameof(BatchTimeWindow),
                typeof(TimeSpan),
                typeof(SfRichTextEditor),
                TimeSpan.FromMilliseconds(1000),
                BindingMode.OneWay,
                        propertyChanged: OnBatchTimeWindowChanged);

        /// <summary>
        /// Identifies the <see cref="BatchCommitTimeout"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty BatchCommitTimeoutProperty =
            BindableProperty.Create(
                nameof(BatchCommitTimeout),
                typeof(TimeSpan),
                typeof(SfRichTextEditor),
                TimeSpan.FromMilliseconds(2000),
                BindingMode.OneWay,
                propertyChanged: OnBatchCommitTimeoutChanged);

        /// <summary>
        /// Identifies the <see cref="EnableBatching"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty EnableBatchingProperty =
            BindableProperty.Create(
                nameof(EnableBatching),
                typeof(bool),
                typeof(SfRichTextEditor),
                true,
                BindingMode.OneWay,
                propertyChanged: OnEnableBatchingChanged);

        /// <summary>
        /// Identifies the <see cref="ImageInsertCommandProperty"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty ImageInsertCommandProperty =
            BindableProperty.Create(
                nameof(ImageInsertCommand),
                typeof(ICommand),
                typeof(SfRichTextEditor),
                null,
                BindingMode.Default);

        /// <summary>
        /// Identifies the <see cref="QuotationColorProperty"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty QuotationColorProperty =
            BindableProperty.Create(
                nameof(QuotationColor),
                typeof(Color),
                typeof(SfRichTextEditor),
                null,
                BindingMode.Default,propertyChanged:OnQuotationColorPropertyChanged);

        /// <summary>
        /// Gets or sets the plain text content of the editor.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Gets or sets the HTML content of the editor.
        /// </summary>
        public string HtmlText
        {
            get => (string)GetValue(HtmlTextProperty);
            set => SetValue(HtmlTextProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the editor is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get => (bool)GetValue(ReadOnlyProperty);
            set => SetValue(ReadOnlyProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the toolbar is shown.
        /// </summary>
        public bool ShowToolbar
        {
            get => (bool)GetValue(ShowToolbarProperty);
            set => SetValue(ShowToolbarProperty, value);
        }

        /// <summary>
        /// Gets or sets the position of the toolbar.
        /// </summary>
        public RichTextEditorToolbarPosition ToolbarPosition
        {
            get => (RichTextEditorToolbarPosition)GetValue(ToolbarPositionProperty);
            set => SetValue(ToolbarPositionProperty, value);
        }

        /// <summary>
        /// Gets or sets the items shown in the toolbar.
        /// </summary>
        public RichTextEditorToolBarItemCollection ToolbarItems
        {
            get => (RichTextEditorToolBarItemCollection)GetValue(ToolbarItemsProperty);
            set => SetValue(ToolbarItemsProperty, value);
        }

        /// <summary>
        /// Gets or sets the appearance settings of the toolbar.
        /// </summary>
        public RichTextEditorToolbarSettings ToolbarSettings
        {
            get => (RichTextEditorToolbarSettings)GetValue(ToolbarSettingsProperty);
            set => SetValue(ToolbarSettingsProperty, value);
        }

        /// <summary>
        /// Gets or sets the placeholder text shown when the editor is empty.
        /// </summary>
        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        /// <summary>
        /// Gets or sets the color of the placeholder text.
        /// </summary>
        public Color PlaceholderColor
        {
            get => (Color)GetValue(PlaceholderColorProperty);
            set => SetValue(PlaceholderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the font family of the placeholder text.
        /// </summary>
        public string PlaceholderFontFamily
        {
            get => (string)GetValue(PlaceholderFontFamilyProperty);
            set => SetValue(PlaceholderFontFamilyProperty, value);
        }

        /// <summary>
        /// Gets or sets the font size of the placeholder text.
        /// </summary>
        public double PlaceholderFontSize
        {
            get => (double)GetValue(PlaceholderFontSizeProperty);
            set => SetValue(PlaceholderFontSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the default text color.
        /// </summary>
        public Color DefaultTextColor
        {
            get => (Color)GetValue(DefaultTextColorProperty);
            set => SetValue(DefaultTextColorProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether long words break across lines.
        /// </summary>
        public bool EnableWordWrap
        {
            get => (bool)GetValue(EnableWordWrapProperty);
            set => SetValue(EnableWordWrapProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the editor has focus.
        /// </summary>
        public bool IsFocused
        {
            get => (bool)GetValue(IsFocusedProperty);
            set => SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// Gets or sets the default font family.
        /// </summary>
        public string DefaultFontFamily
        {
            get => (string)GetValue(DefaultFontFamilyProperty);
            set => SetValue(DefaultFontFamilyProperty, value);
        }

        /// <summary>
        /// Gets or sets the font families offered by the editor.
        /// </summary>
        public IList<RichTextEditorFontStyle> FontFamilies
        {
            get => (IList<RichTextEditorFontStyle>)GetValue(FontFamiliesProperty);
            set => SetValue(FontFamiliesProperty, value);
        }

        /// <summary>
        /// Gets or sets the default font size.
        /// </summary>
        public double DefaultFontSize
        {
            get => (double)GetValue(DefaultFontSizeProperty);
            set => SetValue(DefaultFontSizeProperty, value);
        }

        /// <summary>
        /// Gets or sets the background color of the editing area.
        /// </summary>
        public Color EditorBackgroundColor
        {
            get => (Color)GetValue(EditorBackgroundColorProperty);
            set => SetValue(EditorBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border color of the editor.
        /// </summary>
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness of the editor.
        /// </summary>
        public double BorderThickness
        {
            get { return (double)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color of selected table cells.
        /// </summary>
        public Color TableCellSelectionColor
        {
            get => (Color)GetValue(TableCellSelectionColorProperty);
            set => SetValue(TableCellSelectionColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the color of table cells.
        /// </summary>
        public Color TableCellColor
        {
            get => (Color)GetValue(TableCellColorProperty);
            set => SetValue(TableCellColorProperty, value);
        }

        internal IList<RichTextEditorParagraphFormat> ParagraphFormats { get; set; }

        internal IList<Color> HighlightColorPalettes { get; set; }

        internal IList<Color> TextColorPalettes { get; set; }

        internal int CursorPosition { get; set; }

        internal bool CanUndo
        {
            get => (bool)GetValue(CanUndoProperty);
            private set => SetValue(CanUndoProperty, value);
        }

        internal bool CanRedo
        {
            get => (bool)GetValue(CanRedoProperty);
            private set => SetValue(CanRedoProperty, value);
        }

        internal int MaxHistorySize
        {
            get => (int)GetValue(MaxHistorySizeProperty);
            set => SetValue(MaxHistorySizeProperty, value);
        }

        internal TimeSpan BatchTimeWindow
        {
            get => (TimeSpan)GetValue(BatchTimeWindowProperty);
            set => SetValue(BatchTimeWindowProperty, value);
        }

        internal TimeSpan BatchCommitTimeout
        {
            get => (TimeSpan)GetValue(BatchCommitTimeoutProperty);
            set => SetValue(BatchCommitTimeoutProperty, value);
        }

        internal bool EnableBatching
        {
            get => (bool)GetValue(EnableBatchingProperty);
            set => SetValue(EnableBatchingProperty, value);
        }

        internal RichTextEditorEnterKeyBehavior EnterKeyBehavior
        {
            get => (RichTextEditorEnterKeyBehavior)GetValue(EnterKeyBehaviorProperty);
            set => SetValue(EnterKeyBehaviorProperty, value);
        }

        internal ICommand ImageInsertCommand
        {
            get { return (ICommand)GetValue(ImageInsertCommandProperty); }
            set { SetValue(ImageInsertCommandProperty, value); }
        }

        internal Color FontStyleBorder
        {
            get { return (Color)GetValue(FontStyleBorderProperty); }
            set { SetValue(FontStyleBorderProperty, value); }
        }

        internal Color QuotationColor
        {
            get => (Color)GetValue(QuotationColorProperty);
            set => SetValue(QuotationColorProperty, value);
        }


        /// <summary>
        /// Occurs when the control gains input focus.
        /// </summary>
        public event EventHandler? Focused;

        /// <summary>
        /// Occurs when the control loses input focus.
        /// </summary>
        public event EventHandler? Unfocused;

        /// <summary>
        /// Occurs when the text content changes in the editor.
        /// </summary>
        public event EventHandler<RichTextEditorTextChangedEventArgs>? TextChanged;

        /// <summary>
        /// Occurs when a hyperlink is clicked in the editor.
        /// </summary>
        public event EventHandler<RichTextEditorHyperlinkClickedEventArgs>? HyperlinkClicked;

        /// <summary>
        /// Occurs when the format changes at the current selection.
        /// </summary>
        public event EventHandler<RichTextEditorFormatChangedEventArgs>? FormatChanged;

        /// <summary>
        /// Occurs when an image is requested to be inserted.
        /// </summary>
        public event EventHandler<RichTextEditorImageRequestedEventArgs>? ImageRequested;

        internal bool isPerformingToolbarAction = false;

        internal event EventHandler<TableChangedEventArgs>? TableChanged;

        internal event EventHandler<SelectionChangedEventArgs>? SelectionChanged;

        internal event EventHandler<EditorActionEventArgs>? UndoPerformed;

        internal event EventHandler<EditorActionEventArgs>? RedoPerformed;


        internal event EventHandler? HistoryStateChanged;

        internal event EventHandler<RichTextEditorFormatChangedEventArgs>? HyperlinkFormatChanged;

        internal event EventHandler<ListFormattingStatus>? ListFormatChanged;

        private bool _isInitialized;
        private bool _isInitialiPropertiesApplied;
        private WebView? _webView;
        private Grid? _mainGrid;
        internal RichTextEditorToolbar? _toolbar;
        private ObservableCollection<BaseToolbarItem> _toolbarItems;
        private double _lastWidth;
        private double _lastHeight;
        private bool _isTextInternallyUpdated;
        private bool _isHtmlTextInternallyUpdated;
        private bool _isRTL = false;

        private RichTextEditorManager? _manager;
        private SelectionManager? _selectionManager;
        private FormattingManager? _formattingManager;
        private FontManager? _fontManager;
        private ParagraphManager? _paragraphManager;
        private HeadingManager? _headingManager;
        private HyperlinkManager? _hyperlinkManager;
        private ListManager? _listManager;
        private BatchedUndoRedoManager? _batchedHistoryManager;
        private RichTextEditorFormatType previousFormat = null!;
        private RichTextEditorImageRequestedEventArgs imageRequestedEventArgs = new RichTextEditorImageRequestedEventArgs();
        private RichTextEditorTextChangedEventArgs textchangedEventArgs = new RichTextEditorTextChangedEventArgs(string.Empty, string.Empty);
        private bool _isDisposed;
        private bool _canClearDefaultToolbarItems = false;
        internal TableManager? _tableManager;

        private Border? _mainBorder;
        private BoxView _boxView;
        private string currentTheme ="light";
        private bool previousScrolling=false;
        private string previousHeight = "0";

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRichTextEditor"/> class.
        /// </summary>
        public SfRichTextEditor()
        {
            InitializeTheme();
            TextColorPalettes = GetPaletteColorList();
            HighlightColorPalettes = GetPaletteColorList();
            ParagraphFormats = Enum.GetValues(typeof(RichTextEditorParagraphFormat)).Cast<RichTextEditorParagraphFormat>().ToList();
            InitializeColorListAndHeadingStyles();
            InitializeControl();
        }

        private async Task GetImage()
        {
            Stream? stream = null;
            var file = await FilePicker.PickAsync(new PickOptions
            {
                PickerTitle = SfRichTextEditorResources.GetLocalizedString("SelectImage"),
                FileTypes = FilePickerFileType.Images
            });

            if (file != null)
            {
                    stream = await file.OpenReadAsync();
            }

            if (stream != null)
            {
                if(_manager != null && _manager.JavaScriptBridge != null)
                    await LoadImageToHTML(stream);
            }
        }

        private async Task<Stream?> ConvertImageSourceToStreamAsync(ImageSource imageSource)
        {
            if (imageSource is StreamImageSource streamImageSource)
            {
                return await streamImageSource.Stream(CancellationToken.None);
            }
            else if (imageSource is FileImageSource fileImageSource)
            {
                var filePath = fileImageSource.File;
                if (System.IO.File.Exists(filePath))
                {
                    return await Task.Run(() => new FileStream(
                        filePath,
                        FileMode.Open,
                        FileAccess.Read,
                        FileShare.Read,
                        4096,
                        useAsync: true));
                }
            }
            else if (imageSource is UriImageSource uriImageSource)
            {
                var httpClient = new HttpClient();
                return await httpClient.GetStreamAsync(uriImageSource.Uri);
            }

            return null;
        }

        private async Task<bool> LoadImageToHTML(Stream imageStream, bool isBase64 = false, double width = -1, double height= -1)
        {
            bool widthHasValue = width > 0;
            bool heightHasValue = height > 0;

            if (_manager?.JavaScriptBridge != null && imageStream != null)
            {
                using (var memoryStream = new MemoryStream())
                {
                    await imageStream.CopyToAsync(memoryStream);
                    string base64 = Convert.ToBase64String(memoryStream.ToArray());
                    string imageSrc = "data:image/png;base64," + base64;
                    var methodName = widthHasValue && heightHasValue ? "insertImageWithSize" : "insertImageAtCursor";
                    var sizeParams = widthHasValue && heightHasValue ? FormattableString.Invariant($"'{height}','{width}',") : string.Empty;  
                    string jsFunction = $"{methodName}('{imageSrc}',{sizeParams}'{isBase64.ToString().ToLowerInvariant()}')";
                    await _manager.JavaScriptBridge.ExecuteScriptAsync(jsFunction);
                    imageStream.Dispose();
                    return true;
                }
            }

            return false;
        }

        private async Task<bool> RestoreEditorStateAsync(string content, int cursorPosition)
        {
            if (_manager?.JavaScriptBridge == null)
                return false;

            return await _manager.JavaScriptBridge.RestoreEditorStateAsync(content, cursorPosition);
        }

        internal async Task<string> GetHtmlText()
        {
            if (_manager != null)
            {
                var htmlContent = await _manager.GetHtmlContentAsync();
                return htmlContent;
            }

            return string.Empty;
        }

        /// <summary>
        /// Moves the input focus to the editor.
        /// </summary>
        public new async void Focus()
        {
            if (!_isInitialized || _isDisposed || _webView == null)
                return;

            if (_manager?.JavaScriptBridge != null)
            {
                await _manager.JavaScriptBridge.ExecuteScriptAsync("window.focusEditor();");
            }
        }

        /// <summary>
        /// Toggles bold formatting for the current selection.
        /// </summary>
        public async void ToggleBold()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatBoldAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Toggles italic formatting for the current selection.
        /// </summary>
        public async void ToggleItalic()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatItalicAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Toggles underline formatting for the current selection.
        /// </summary>
        public async void ToggleUnderline()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatUnderlineAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Toggles strikethrough formatting for the current selection.
        /// </summary>
        public async void ToggleStrikethrough()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatStrikethroughAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Toggles subscript formatting for the current selection.
        /// </summary>
        public async void ToggleSubscript()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatSubscriptAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Toggles superscript formatting for the current selection.
        /// </summary>
        public async void ToggleSuperscript()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.FormatSuperscriptAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Applies the given text color to the current selection.
        /// </summary>
        public async void ApplyTextColor(Color color)
        {
            if (!_isInitialized || _isDisposed)
                return;

            if (color != null)
            {
                await (_formattingManager?.FormatTextColorAsync(color) ?? Task.FromResult(false));
            }
        }

        /// <summary>
        /// Applies the given highlight color to the current selection.
        /// </summary>
        public async void ApplyHighlightColor(Color color)
        {
            if (!_isInitialized || _isDisposed)
                return;

            if (color != null)
            {
                await (_formattingManager?.FormatBackgroundColorAsync(color) ?? Task.FromResult(false));
            }
        }

        internal async void ClearFormat()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_formattingManager?.RemoveFormatAsync() ?? Task.FromResult(false));
        }

        /// <summary>
        /// Reverts the last edit.
        /// </summary>
        public async void Undo()
        {
            if (_batchedHistoryManager == null || !_batchedHistoryManager.CanUndo)
                return;

            var batch = _batchedHistoryManager.Undo();
            if (batch != null)
            {
                var batchAction = batch.CreateBatchAction();
                bool success = await RestoreEditorStateAsync(batchAction.BeforeContent, batchAction.BeforeCursorPosition);
                if (success)
                {
                    OnUndoPerformed(new EditorActionEventArgs(batchAction));
                    if (_manager != null && _manager.JavaScriptBridge != null)
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("updateCurrentContentForUndoRedo();");
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the last reverted edit.
        /// </summary>
        public async void Redo()
        {
            if (_batchedHistoryManager == null || !_batchedHistoryManager.CanRedo)
                return;

            var batch = _batchedHistoryManager.Redo();
            if (batch != null)
            {
                var batchAction = batch.CreateBatchAction();
                bool success = await RestoreEditorStateAsync(batchAction.AfterContent, batchAction.AfterCursorPosition);
                if (success)
                {
                    OnRedoPerformed(new EditorActionEventArgs(batchAction));
                    if (_manager != null && _manager.JavaScriptBridge != null)
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("updateCurrentContentForUndoRedo();");
                    }
                }
            }
        }

        /// <summary>
        /// Applies the given font family to the current selection.
        /// </summary>
        public async void ApplyFontFamily(string fontFamily)
        {
            if (!_isInitialized || _isDisposed)
                return;

            if (!string.IsNullOrEmpty(fontFamily))
            {
                await (_fontManager?.SetFontFamilyAsync(fontFamily) ?? Task.FromResult(false));
            }
        }

        /// <summary>
        /// Applies the given font size to the current selection.
        /// </summary>
        public async void ApplyFontSize(double fontSize)
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_fontManager?.SetFontSizeAsync(fontSize) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Aligns the current paragraph to the left.
        /// </summary>
        public async void AlignLeft()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.AlignLeftAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Centers the current paragraph.
        /// </summary>
        public async void AlignCenter()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.AlignCenterAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Aligns the current paragraph to the right.
        /// </summary>
        public async void AlignRight()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.AlignRightAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Justifies the current paragraph.
        /// </summary>
        public async void AlignJustify()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.AlignJustifyAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Inserts an image at the cursor position.
        /// </summary>
        public async void InsertImage(RichTextEditorImageSource imageSource)
        {
            if (!_isInitialized || _isDisposed || !imageRequestedEventArgs.IsHandled)
                return;

            if (imageSource != null && imageSource.Source != null)
            {
                double width = imageSource.Width;
                double height = imageSource.Height;
                bool isBase64 = imageSource.ImageFormat == RichTextEditorImageFormat.Base64;
                var stream = await ConvertImageSourceToStreamAsync(imageSource.Source);
                if (stream != null)
                {
                    await LoadImageToHTML(stream, isBase64, width, height);
                }
            }
        }

        /// <summary>
        /// Increases the indent of the current paragraph.
        /// </summary>
        public async void IncreaseIndent()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.IncreaseIndentAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Decreases the indent of the current paragraph.
        /// </summary>
        public async void DecreaseIndent()
        {
            if (!_isInitialized || _isDisposed)
                return;

            await (_paragraphManager?.DecreaseIndentAsync().ContinueWith(t => true) ?? Task.FromResult(false));
        }

        /// <summary>
        /// Edits an existing hyperlink.
        /// </summary>
        public async void EditHyperlink(string text, string oldUrl, string newUrl)
        {
            if (!_isInitialized || _isDisposed || _hyperlinkManager == null)
                return;

            await EditHyperlinkAsync(text, newUrl, oldUrl, null);
        }

        /// <summary>
        /// Inserts a hyperlink at the cursor position.
        /// </summary>
        public async void InsertHyperlink(string displayText, string url)
        {
            if (!_isInitialized || _isDisposed || _hyperlinkManager == null)
                return;

            await _hyperlinkManager.InsertHyperlinkAsync(url, displayText, null);
        }

        /// <summary>
        /// Moves the cursor to the end of the content.
        /// </summary>
        public async void MoveCursorToEnd()
        {
            if (!_isInitialized || _isDisposed || _manager?.JavaScriptBridge == null)
                return;

            await _manager.JavaScriptBridge.ExecuteScriptAsync("window.moveCursorToEnd();");
        }

        /// <summary>
        /// Moves the cursor to the start of the content.
        /// </summary>
        public async void MoveCursorToStart()
        {
            if (!_isInitialized || _isDisposed || _manager?.JavaScriptBridge == null)
                return;

            await _manager.JavaScriptBridge.ExecuteScriptAsync("window.moveCursorToStart();");
        }

        /// <summary>
        /// Removes a hyperlink.
        /// </summary>
        public async void RemoveHyperlink(string text, string Url)
        {
            if (!_isInitialized || _isDisposed || _hyperlinkManager == null)
                return;

            await _hyperlinkManager.RemoveHyperlinkAsync(text, Url);
        }

        /// <summary>
        /// Toggles a bulleted list for the current paragraph.
        /// </summary>
        public async void ToggleBulletList()
        {
            if (!_isInitialized || _isDisposed || _listManager == null)
                return;

            await _listManager.InsertUnorderedListAsync(null);
        }

        /// <summary>
        /// Toggles a numbered list for the current paragraph.
        /// </summary>
        public async void ToggleNumberedList()
        {
            if (!_isInitialized || _isDisposed || _listManager == null)
                return;

            await _listManager.InsertOrderedListAsync(null);
        }

        /// <summary>
        /// Removes the input focus from the editor.
        /// </summary>
        public new async void Unfocus()
        {
            if (!_isInitialized || _isDisposed)
                return;

            if (_webView != null)
            {
                _webView.Unfocus();
            }
            else if (_manager?.JavaScriptBridge != null)
            {
                var script = "document.getElementById('editor').blur(); return true;";
                await _manager.JavaScriptBridge.ExecuteScriptAsync(script);
            }
        }

        /// <summary>
        /// Inserts a table with the given number of rows and columns.
        /// </summary>
        public async void InsertTable(int rowCount, int columnCount)
        {
            if (!_isInitialized || _isDisposed || _tableManager == null)
                return;

            await _tableManager.InsertTableAsync(rowCount, columnCount);
            await _tableManager.ExecuteScriptAsync("moveCursorToFirstTableCell();");
        }

        internal async Task UpdateToolbarStateAsync()
        {
            if (!_isInitialized || _isDisposed || _formattingManager == null)
                return;

            var formatStatus = await _formattingManager.GetFormattingStatusAsync();
            _toolbar?.UpdateToolbarState(formatStatus);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (_lastWidth > 0 && _lastHeight > 0 && (Math.Abs(_lastWidth - width) > 1 || Math.Abs(_lastHeight - height) > 1))
            {
                if (EnableAutoSize && _isInitialized)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await Task.Delay(150);
                        // Recalculate height after window size change
                        if (_manager?.JavaScriptBridge != null)
                        {
                            Console.WriteLine($"Window size changed: {width}x{height}, recalculating height");

                            // Get the current scroll height
                            var heightResult = await _manager.JavaScriptBridge.ExecuteScriptAsync("window.getCurrentHeight ? window.getCurrentHeight() : 0");
                            if (double.TryParse(heightResult, out var contentHeight))
                            {
                                // Force a height refresh
                                if (_lastContentHeight != contentHeight)
                                {
                                    _lastContentHeight = contentHeight;
                                    SetEditorHeight(contentHeight);
                                }    
                            }
                        }
                    });
                }
            }

            _lastWidth = width;
            _lastHeight = height;
        }

        internal async Task<string> GetRawString()
        {
            if (!_isInitialized || _isDisposed || _manager == null)
                return string.Empty;
            if (_manager != null)
            {
                return await _manager.GetRawString();
            }

            return string.Empty;
        }

        internal bool InsertHTMLText(string text)
        {
            if (!_isInitialized || _isDisposed || _manager?.JavaScriptBridge == null)
                return false;

            var script = $"document.execCommand('insertHTML', false, {JsonSerializer.Serialize(text)});";
            MainThread.BeginInvokeOnMainThread(async () =>
            {
               await _manager.JavaScriptBridge.ExecuteScriptAsync(script);
            });
            return true;
        }

        internal async Task InsertImageFromToolbarAsync()
        {
            imageRequestedEventArgs = new RichTextEditorImageRequestedEventArgs();

            if (ImageInsertCommand != null && ImageInsertCommand.CanExecute(imageRequestedEventArgs))
            {
                ImageInsertCommand.Execute(imageRequestedEventArgs);
            }

            OnImageInsert(imageRequestedEventArgs);

            if (!imageRequestedEventArgs.IsHandled)
            {
                await GetImage();
            }
        }

        internal void UpdateToolbarAppearance()
        {
            if (_toolbar?._primaryToolbar == null || _toolbar._secondaryHyperlinkToolbar == null)
                return;
            _toolbar.BackgroundColor = ToolbarSettings.BackgroundColor;
            _toolbar._primaryToolbar.ForwardButtonBackground = ToolbarSettings.ForwardIconBackground;
            _toolbar._primaryToolbar.ForwardButtonIconColor = ToolbarSettings.ForwardIconColor;
            _toolbar._primaryToolbar.BackwardButtonIconColor = ToolbarSettings.BackwardIconColor;
            _toolbar._primaryToolbar.BackwardButtonBackground = ToolbarSettings.BackwardIconBackground;

            foreach (var item in _toolbar._primaryToolbar.Items)
            {
                if (item is SfToolbarItem sfToolbarItem)
                {
                    UpdateToolbarItemAppearance(sfToolbarItem);
                }

                if (item is SeparatorToolbarItem separatorItem)
                {
                    separatorItem.Stroke = ToolbarSettings.SeparatorColor;
                    separatorItem.StrokeThickness = ToolbarSettings.SeparatorThickness;
                }
            }

            foreach (var item in _toolbar._secondaryHyperlinkToolbar.Items)
            {
                if (item is SfToolbarItem sfToolbarItem)
                {
                    UpdateToolbarItemAppearance(sfToolbarItem);
                }
            }

            _toolbar._primaryToolbar.OverflowMode = ToolbarSettings.IsScrollButtonVisible ? ToolbarItemOverflowMode.NavigationButtons : ToolbarItemOverflowMode.Scroll;
        }

        internal void UpdateToolbarAutomationId()
        {
            if (_toolbar?._primaryToolbar == null || _toolbar._secondaryHyperlinkToolbar == null)
                return;

            foreach (var item in _toolbar._primaryToolbar.Items)
            {
                if (item is SfToolbarItem sfToolbarItem)
                {
                    UpdateToolbarItemAutomationId(sfToolbarItem);
                }
            }

            foreach (var item in _toolbar._secondaryHyperlinkToolbar.Items)
            {
                if (item is SfToolbarItem sfToolbarItem)
                {
                    UpdateToolbarItemAutomationId(sfToolbarItem);
                }
            }
        }

        private void UpdateOverlayToolbarAppearance(SfToolbarItem sfToolbarItem)
        {
            var overlayToolbar = sfToolbarItem.OverlayToolbar;
            if (overlayToolbar != null && overlayToolbar.Items?.Count > 0)
            {
                overlayToolbar.BackIconColor = ToolbarSettings.BackwardIconColor;
                overlayToolbar.BackgroundColor = ToolbarSettings.BackgroundColor;
                overlayToolbar.ForwardButtonBackground = ToolbarSettings.ForwardIconBackground;
                overlayToolbar.ForwardButtonIconColor = ToolbarSettings.ForwardIconColor;
                overlayToolbar.BackwardButtonIconColor = ToolbarSettings.BackwardIconColor;
                overlayToolbar.BackwardButtonBackground = ToolbarSettings.BackwardIconBackground;

                foreach (var item in overlayToolbar.Items)
                {
                    if (item is SfToolbarItem toolbarItem)
                    {
                        UpdateToolbarItemAppearance(toolbarItem);

                        if (toolbarItem.OverlayToolbar != null)
                        {
                            UpdateOverlayToolbarAppearance(toolbarItem);
                        }
                    }
                    else if (item is SeparatorToolbarItem separatorItem)
                    {
                        separatorItem.Stroke = ToolbarSettings.SeparatorColor;
                        separatorItem.StrokeThickness = ToolbarSettings.SeparatorThickness;
                    }
                }
            }
        }

        private void UpdateToolbarItemBorder()
        {
            var parentComboBoxItems = _toolbar?._primaryToolbar?.Items?
                    .OfType<SfToolbarItem>()
                    .Where(item => item.Name.Contains("Font"))
                    .ToList();

            if (parentComboBoxItems != null)
            {
                foreach (var item in parentComboBoxItems)
                {
                    if (item.View is TouchManager touchManager && touchManager.Content is SfComboBox combo && combo.CustomView is Border border )
                    {
                         border.Stroke = BorderColor;
                    }
                }
            }
        }

        internal async Task<bool> SetSelectionAsync(int start, int end)
        {
            if (!_isInitialized || _isDisposed)
                return false;

            if (start < 0 || end < start)
                throw new ArgumentException("Invalid selection range");

            return await (_selectionManager?.SetSelectionAsync(start, end) ?? Task.FromResult(false));
        }

        internal async Task<bool> SetCursorPositionAsync(int position)
        {
            if (!_isInitialized || _isDisposed)
                return false;

            if (position < 0)
                throw new ArgumentException("Cursor position cannot be negative");

            return await (_selectionManager?.SetCursorPositionAsync(position) ?? Task.FromResult(false));
        }

        internal async Task<bool> FormatTextAsync(RichTextEditorFormatType formatStatus)
        {
            if (!_isInitialized || _isDisposed)
                return false;

            if (formatStatus == null)
                throw new ArgumentNullException(nameof(formatStatus));

            return await (_formattingManager?.FormatTextAsync(formatStatus) ?? Task.FromResult(false));
        }

        internal async Task<RichTextEditorFormatType> GetFormattingStatusAsync()
        {
            if (!_isInitialized || _isDisposed)
                return new RichTextEditorFormatType();

            return await (_formattingManager?.GetFormattingStatusAsync() ?? Task.FromResult(new RichTextEditorFormatType()));
        }

        internal async Task<bool> ToggleFormatAsync(string formatType)
        {
            if (!_isInitialized || _isDisposed)
                return false;

            if (string.IsNullOrWhiteSpace(formatType))
                throw new ArgumentException("Format type cannot be null or empty.", nameof(formatType));

            return await (_formattingManager?.ToggleFormatAsync(formatType) ?? Task.FromResult(false));
        }

        internal IReadOnlyList<RichTextEditorFontStyle> GetAvailableFonts()
        {

            return _fontManager?.AvailableFonts ?? (new List<RichTextEditorFontStyle>().AsReadOnly());
        }

        internal IReadOnlyList<double> GetCommonFontSizes()
        {
            return _fontManager?.CommonFontSizes ?? (new List<double>().AsReadOnly());
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindableObject.SetInheritedBindingContext(ToolbarSettings, BindingContext);
        }

        #region Interface

        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new SfRichTextEditorStyles();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_webView != null)
            {
                _webView.Focused -= OnWebViewFocused;
                _webView.Unfocused -= OnWebViewUnfocused;
            }
            if (_selectionManager != null)
            {
                _selectionManager.SelectionChanged -= OnSelectionChanged;
                _selectionManager.Dispose();
                _selectionManager = null;
            }

            if (_formattingManager != null)
            {
                _formattingManager.FormatChanged -= OnFormatChanged;
                _formattingManager.Dispose();
                _formattingManager = null;
            }

            if (_fontManager != null)
            {
                _fontManager.FontChanged -= OnFontChanged;
                _fontManager.Dispose();
                _fontManager = null;
            }

            if (_paragraphManager != null)
            {
                _paragraphManager.ParagraphFormatChanged -= OnParagraphFormatChanged;
                _paragraphManager.Dispose();
                _paragraphManager = null;
            }

            if (_headingManager != null)
            {
                _headingManager.BlockFormatChanged -= OnBlockFormatChanged;
                _headingManager.Dispose();
                _headingManager = null;
            }

            if (_listManager != null)
            {
                _listManager.ListFormatChanged -= OnListFormatChanged;
                _listManager.Dispose();
                _listManager = null;
            }

            if (_hyperlinkManager != null)
            {
                _hyperlinkManager.Dispose();
                _hyperlinkManager = null;
            }

            if (_manager?.JavaScriptBridge != null)
            {
                _manager.JavaScriptBridge.FormatChanged -= OnJavaScriptFormatChanged;
                _manager.JavaScriptBridge.SelectionChanged -= OnJavaScriptSelectionChanged;
                _manager.JavaScriptBridge.ContentChanged -= OnContentChanged;
                _manager.JavaScriptBridge.Dispose();
            }

            _batchedHistoryManager?.Dispose();
            _batchedHistoryManager = null;

            _headingManager?.Dispose();
            _headingManager = null;

            _manager?.Dispose();
            _manager = null;
            Microsoft.Maui.Handlers.WebViewHandler.Mapper.Add(BackgroundColorMappingKey, (handler, view) => { });
            _webView = null;
            _toolbar = null;

            _isDisposed = true;
        }

        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {

        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {

        }


        #endregion

        #region private method

        private async void ApplyInitialProperties()
        {
            if (_manager != null)
            {
                if (_manager.JavaScriptBridge != null)
                {
                    await _manager.JavaScriptBridge.SetDefaultFontSizeAsync(FormattableString.Invariant($"{DefaultFontSize}px"));
                }

                LoadFontFamilies();

                if (_manager.JavaScriptBridge != null)
                {
                    await _manager.JavaScriptBridge.SetDefaultFontFamilyAsync(DefaultFontFamily);
                }

                var newText = Text ?? string.Empty;
                if (!string.IsNullOrEmpty(newText))
                {
                    await _manager.UpdateHtmlContentAsync(newText, false, DefaultFontSize);

                }

                var newHtmlText = HtmlText ?? string.Empty;

                if (!string.IsNullOrEmpty(newHtmlText))
                {
                    for (int attempt = 1; attempt <= 3; attempt++)
                    {
                        await _manager.UpdateHtmlContentAsync(newHtmlText, true, DefaultFontSize);

                        await Task.Delay(100 * attempt);

                        var htmlText = await GetHtmlText();
                        if (!string.IsNullOrEmpty(htmlText))
                        {
                            break;
                        }
                    }
                }

                UpdateEditorContentHeight();

                if (!string.IsNullOrEmpty(Placeholder) && _manager != null)
                {
                    await _manager.UpdatePlaceholderAsync(Placeholder);
                }

                if (_manager?.JavaScriptBridge != null)
                {
                    var colorString = ColorUtilities.ToRgbaString(PlaceholderColor);
                    await _manager.JavaScriptBridge.ExecuteScriptAsync($"document.getElementById('placeholder').style.color = '" + colorString + "';");
                    

                    if (!string.IsNullOrEmpty(PlaceholderFontFamily))
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('placeholder').style.fontFamily = " + JsonSerializer.Serialize(PlaceholderFontFamily) + ";");
                    }

                    await _manager.JavaScriptBridge.ExecuteScriptAsync(FormattableString.Invariant($"document.getElementById('placeholder').style.fontSize = '{PlaceholderFontSize}px';"));
                    
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var textColorString = ColorUtilities.ToRgbaString(DefaultTextColor);

                        if (_toolbar != null && _toolbar._textColorBoxView != null)
                        {
                            _toolbar._textColorBoxView.Color = DefaultTextColor;
                            _toolbar.UpdateInitialTextColorPickerSelectionColor(DefaultTextColor);
                        }
                        if (_toolbar != null && _toolbar._highlightColorBoxView != null)
                        { 
                            _toolbar._highlightColorBoxView.Color = EditorBackgroundColor;
                            _toolbar.UpdateInitialHighlightColorPickerSelectionColor(EditorBackgroundColor);
                        }
                   
                     await _manager.JavaScriptBridge.ExecuteScriptAsync($"document.getElementById('editor').style.color = '" + textColorString + "';");

                    if (_toolbar != null && _toolbar._fontSizeComboBox != null) _toolbar._fontSizeComboBox.Text = DefaultFontSize.ToString() + " pt";

                    if (_toolbar != null && _toolbar._fontFamilyComboBox != null) _toolbar._fontFamilyComboBox.Text = DefaultFontFamily;
                 });
                    
                    await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordWrap = 'break-word';");

                    if (EnableWordWrap)
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordBreak = 'break-all';");
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.overflowWrap = 'break-word';");
                    }
                    else
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordBreak = 'normal';");
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.overflowWrap = 'normal';");
                    }
                   
                    if (string.IsNullOrEmpty(Text) && PlaceholderFontSize > 24)
                    {
                        await _manager.JavaScriptBridge.ExecuteScriptAsync("window.setHideScrollbars();");
                    }
                }

                if (ReadOnly && _manager != null)
                {
                    if (_toolbar != null) _toolbar.UpdateReadOnlyState(ReadOnly);
                    await _manager.UpdateReadOnlyStateAsync(ReadOnly);
                }

                if (_formattingManager != null)
                {
                    await _formattingManager.SetEnterKeyModeAsync(EnterKeyBehavior);
                }

                if (_isRTL)
                {
                    SetFlowDirectionToHtml();
                }

                if(_manager != null)
                {
                    _manager.JavaScriptBridge?.ExecuteScriptAsync("changeQuotationAndCodeBlockStyleTheme('" + currentTheme + "');");
                }
            }
             _isInitialiPropertiesApplied = true;
        }

        private void InitializeLayout()
        {
            _mainGrid = new Grid
            {
                RowSpacing = 0,
            };

            _boxView = new BoxView
            {
                BackgroundColor = BorderColor,
                HeightRequest = ShowToolbar ? BorderThickness : 0,
            };

            _mainBorder = new Border
            {
                Stroke = BorderColor,
                StrokeThickness = BorderThickness,
            };

            bool isToolbarAtTop = ToolbarPosition == RichTextEditorToolbarPosition.Top;

            _mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = isToolbarAtTop ? GridLength.Auto : GridLength.Star
            });

            _mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });
            _mainGrid.RowDefinitions.Add(new RowDefinition
            {
                Height = isToolbarAtTop ? GridLength.Star : GridLength.Auto
            });

            _mainGrid.Children.Add(_toolbar);
            _mainGrid.Children.Add(_boxView);
            _mainGrid.Children.Add(_webView);
            _mainBorder.Content = _mainGrid;

            if (!Children.Contains(_mainBorder))
            {
                Children.Add(_mainBorder);
            }
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            if (_mainGrid == null)
                return;

            bool isToolbarAtTop = ToolbarPosition == RichTextEditorToolbarPosition.Top;

            _mainGrid.RowDefinitions[0].Height = isToolbarAtTop ? GridLength.Auto : GridLength.Star;
            _mainGrid.RowDefinitions[2].Height = isToolbarAtTop ? GridLength.Star : GridLength.Auto;

            if (_toolbar != null)
            {
                _toolbar.IsVisible = ShowToolbar;

                if (_boxView != null) _boxView.HeightRequest = ShowToolbar ? BorderThickness : 0;
            }

            Grid.SetRow(_toolbar, isToolbarAtTop ? 0 : 2);
            Grid.SetRow(_boxView, 1);
            Grid.SetRow(_webView, isToolbarAtTop ? 2 : 0);
        }

        private async void OnContentChanged(object _, ContentChangedEventArgs e)
        {
            if (e.Message == null)
                return;

            if (_manager != null)
            {
                var plainText = await _manager.GetRawString();

                UpdateEditorContentHeight();

                if (plainText != Text)
                {
                    _isTextInternallyUpdated = true;
                    SetValue(TextProperty, plainText);
                    UpdateTextChangeArgs(Text!);
                    TextChanged?.Invoke(this, textchangedEventArgs);
                }

                var htmlString = await GetHtmlText();

                if (_isInitialiPropertiesApplied && htmlString != HtmlText)
                {
                    _isHtmlTextInternallyUpdated = true;
                    SetValue(HtmlTextProperty, htmlString);
                }
            }
        }

        private void UpdateEditorContentHeight()
        {
            if (this.EnableAutoSize)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                if (_manager != null && _manager.JavaScriptBridge != null)
                {
                    var heightResult = await _manager.JavaScriptBridge.ExecuteScriptAsync("window.getCurrentHeight ? window.getCurrentHeight() : 0");
              
                        if (previousHeight != heightResult && heightResult != null)
                        {
                            previousHeight = heightResult;
                            double.TryParse(heightResult.ToString(), out var height);
                            SetEditorHeight(height);
                        }
               }
                });
            }
        }

        private void UpdateBorderStrokeThickness()
        {
            if (_boxView != null)
            {
                _boxView.HeightRequest = ShowToolbar ? BorderThickness : 0;
            }

            if (_mainBorder != null)
            {
                if(BorderThickness < 0)
                {
                    _mainBorder.StrokeThickness = 0;
                }
                else
                {
                    _mainBorder.StrokeThickness = BorderThickness;
                }
            }
        }

        private void UpdateBorderColor()
        { 
            if (_boxView != null)
            {
                _boxView.BackgroundColor = BorderColor;
            }

            if (_mainBorder != null)
            {
                _mainBorder.Stroke = BorderColor;
                
            }        
        }
        
        /// <summary>
        /// Connects the selection manager to the JavaScript bridge and subscribes to selection change events.
        /// </summary>
        private void ConnectSelectionManager()
        {
            if (_selectionManager != null && _manager?.JavaScriptBridge != null)
            {
                _selectionManager.SetJavaScriptBridge(_manager.JavaScriptBridge);
                _selectionManager.SelectionChanged += OnSelectionChanged;
            }
        }

        private void ConnectHistoryManager()
        {
            if (_batchedHistoryManager == null || _manager?.JavaScriptBridge == null)
                return;

            _batchedHistoryManager.StateChanged += OnHistoryStateChanged;

            _manager.JavaScriptBridge.HistoryActionRequested += OnHistoryActionRequested;
            _manager.JavaScriptBridge.UndoRequested += OnUndoRequested;
            _manager.JavaScriptBridge.RedoRequested += OnRedoRequested;

            _manager.JavaScriptBridge.ListFormatChanged += OnJavaScriptListFormatChanged;
        }

        private void ConnectFormattingManager()
        {
            if (_manager?.JavaScriptBridge != null)
            {
                _formattingManager = new FormattingManager(_manager.JavaScriptBridge);
                _formattingManager.FormatChanged += OnFormatChanged;
                _manager.JavaScriptBridge.FormatChanged += OnJavaScriptFormatChanged!;
                _manager.JavaScriptBridge.SelectionChanged += OnJavaScriptSelectionChanged!;
                _manager.JavaScriptBridge.ContentChanged += OnContentChanged!;
                _manager.JavaScriptBridge.MessageReceived += OnJavaScriptFocusMessageReceived!;
                
            }
        }

        private void OnJavaScriptFocusMessageReceived(object sender, JavaScriptMessageEventArgs e)
        {
            var doc = JsonDocument.Parse(e.Message);
            try
            {
                var root = doc.RootElement;

                if (root.TryGetProperty("type", out var typeProperty) &&
                typeProperty.GetString() == "editorFocused" &&
                root.TryGetProperty("data", out var dataElement))
                {
                    var isFocused = dataElement.GetBoolean();
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        var e = new FocusEventArgs(this, isFocused);

                        if (isFocused)
                        {
                            OnWebViewFocused(this, e);
                        }
                        else
                        {
                            OnWebViewUnfocused(this, e);
                        }
                    });
                }
            }
            finally
            {
                doc?.Dispose();
            }
        }

        private void ConnectFontManager()
        {
            if (_manager?.JavaScriptBridge != null)
            {
                _fontManager = new FontManager(_manager.JavaScriptBridge);
                _fontManager.FontChanged += OnFontChanged;
            }
        }

        private void ConnectParagraphManager()
        {
            if (_manager?.JavaScriptBridge != null)
            {
                _paragraphManager = new ParagraphManager(_manager.JavaScriptBridge);
                _paragraphManager.ParagraphFormatChanged += OnParagraphFormatChanged;
            }
        }

        private void OnJavaScriptFormatChanged(object sender, RichTextEditorFormatChangedEventArgs e)
        {
            _toolbar?.UpdateToolbarState(e.NewFormat);

            e.OldFormat = previousFormat;

            if (e.NewFormat != null && !IsFormatEqual(previousFormat, e.NewFormat!))
            {
                previousFormat = e.NewFormat;
                FormatChanged?.Invoke(this, e);
            }
        }

        private void OnJavaScriptSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        private void OnHistoryActionRequested(object? sender, HistoryActionEventArgs e)
        {
            _batchedHistoryManager?.RecordAction(e.Action);
        }

        private void OnUndoRequested(object? sender, EventArgs e)
        {
            Undo();
        }

        private void OnRedoRequested(object? sender, EventArgs e)
        {
            Redo();
        }
        private void OnJavaScriptListFormatChanged(object sender, ListFormattingStatus listStatus)
        {
            _listManager?.OnListFormatChanged(listStatus);
        }

        private void OnHistoryStateChanged(object? sender, EventArgs e)
        {
            if (_batchedHistoryManager != null)
            {
                CanUndo = _batchedHistoryManager.CanUndo;
                CanRedo = _batchedHistoryManager.CanRedo;
            }

            _toolbar?.UpdateHistoryState(CanUndo, CanRedo);
            OnHistoryStateChanged();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Task.Run(async () =>
            {
                if (_formattingManager != null)
                {
                    var formatStatus = await _formattingManager.GetFormattingStatusAsync();

                    if (_headingManager != null && formatStatus.BlockFormatting == null)
                    {
                        formatStatus.BlockFormatting = await _headingManager.GetCurrentBlockFormatAsync();
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _toolbar?.UpdateToolbarState(formatStatus);
                    });
                }
            });

            SelectionChanged?.Invoke(this, e);
        }

        internal virtual void OnUndoPerformed(EditorActionEventArgs e)
        {
            UndoPerformed?.Invoke(this, e);
        }

        internal virtual void OnRedoPerformed(EditorActionEventArgs e)
        {
            RedoPerformed?.Invoke(this, e);
        }

        protected virtual void OnHistoryStateChanged()
        {
            HistoryStateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnFormatChanged(object sender, RichTextEditorFormatChangedEventArgs e)
        {
            _toolbar?.UpdateToolbarState(e.NewFormat);

            e.OldFormat = previousFormat;

            if (e.NewFormat != null && !IsFormatEqual(previousFormat, e.NewFormat!))
            {
                previousFormat = e.NewFormat;
                FormatChanged?.Invoke(this, e);
            }
        }

        private bool IsFormatEqual(RichTextEditorFormatType oldFormat, RichTextEditorFormatType newFormat)
        {
            if (oldFormat == null)
                return false;

            return oldFormat.Equals(newFormat);
        }

        private void OnFontChanged(object sender, FontChangedEventArgs e)
        {
            Task.Run(async () =>
            {
                if (_formattingManager != null)
                {
                    var formatStatus = await _formattingManager.GetFormattingStatusAsync();

                    if (_headingManager != null && formatStatus.BlockFormatting == null)
                    {
                        formatStatus.BlockFormatting = await _headingManager.GetCurrentBlockFormatAsync();
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _toolbar?.UpdateToolbarState(formatStatus);
                    });
                }
            });
        }

        private void OnParagraphFormatChanged(object? sender, ParagraphFormattingStatus e)
        {
            Task.Run(async () =>
            {
                if (_formattingManager != null)
                {
                    var formatStatus = await _formattingManager.GetFormattingStatusAsync();
                    formatStatus.ParagraphFormatting = e;

                    if (_headingManager != null)
                    {
                        formatStatus.BlockFormatting = await _headingManager.GetCurrentBlockFormatAsync();
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _toolbar?.UpdateToolbarState(formatStatus);
                    });
                }
            });
        }

        private void UpdateToolbarItems(object oldValue, object? newValue)
        {
            if (!(newValue is RichTextEditorToolBarItemCollection itemsCollection && _toolbar != null && _toolbar._primaryToolbar != null))
                return;

            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= OnToolbarItemsCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newNotifyingCollection)
            {
                newNotifyingCollection.CollectionChanged += OnToolbarItemsCollectionChanged;
            }

            _toolbar?._primaryToolbar?.Items?.Clear();

            if (itemsCollection.Count > 0)
            {
                _toolbarItems = new ObservableCollection<BaseToolbarItem>();
                int index = 0;

                foreach (var item in itemsCollection)
                {
                    BaseToolbarItem toolbarItem;

                    if (item.Type == RichTextToolbarOptions.Separator)
                    {
                        toolbarItem = _toolbar?.GetSeparatorItem()!;
                    }
                    else
                    {
                        toolbarItem = _toolbar?.CreateToolbarItem(item.Type)!;
                    }

                    if (toolbarItem != null)
                    {
                        _toolbarItems.Add(toolbarItem);
                    }

                    index++;
                }

                if (_toolbar != null && _toolbar._primaryToolbar != null) _toolbar._primaryToolbar.Items = _toolbarItems;
            }
        }

        private void OnToolbarItemsCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if(_toolbar == null)
                return;
            
            if (_canClearDefaultToolbarItems)
            {
                _toolbar?._primaryToolbar?.Items.Clear();
                _canClearDefaultToolbarItems = false;
            }

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null && _toolbar?._primaryToolbar != null)
                {
                    var existingItems = _toolbar._primaryToolbar.Items.ToList();
                    var updatedItems = new ObservableCollection<BaseToolbarItem>();

                    int currentIndex = e.NewStartingIndex;

                    foreach (var item in existingItems)
                    {
                        if (item != null)
                        {
                            updatedItems.Add(item);
                        }
                    }

                    foreach (var newItem in e.NewItems)
                    {
                        if (newItem is RichTextToolbarItem toolbarItem)
                        {
                            if (toolbarItem != null)
                            {
                                BaseToolbarItem newToolbarItem;
                                if (toolbarItem.Type == RichTextToolbarOptions.Separator)
                                {
                                    newToolbarItem = _toolbar.GetSeparatorItem();
                                }
                                else
                                {
                                    newToolbarItem = _toolbar.CreateToolbarItem(toolbarItem.Type);
                                }

                                if (newToolbarItem != null)
                                {
                                    if (currentIndex < updatedItems.Count)
                                    {
                                        updatedItems.Insert(currentIndex, newToolbarItem);
                                    }
                                    else
                                    {
                                        if (!updatedItems.Contains(newToolbarItem))
                                        {
                                            updatedItems.Add(newToolbarItem);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    _toolbar._primaryToolbar.Items.Clear();
                    _toolbar._primaryToolbar.Items = updatedItems;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                if (e.OldItems != null && _toolbar?._primaryToolbar != null)
                {
                    var indexToRemove = e.OldStartingIndex;

                    foreach (var oldItem in e.OldItems)
                    {
                        if (oldItem is RichTextToolbarItem)
                        {
                            _toolbar._primaryToolbar.Items.RemoveAt(indexToRemove);
                        }

                        indexToRemove++;
                    }

                    var existingItems = _toolbar._primaryToolbar.Items.ToList();
                    var updatedItems = new ObservableCollection<BaseToolbarItem>();

                    foreach (var item in existingItems)
                    {
                        if (item != null)
                        {
                            updatedItems.Add(item);
                        }
                    }

                    _toolbar._primaryToolbar.Items.Clear();
                    _toolbar._primaryToolbar.Items = updatedItems;

                    if (_toolbar?._primaryToolbar?.Items.Count() == 0)
                    {
                        _toolbar.PopulatePrimaryToolbar();
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _toolbar?._primaryToolbar?.Items.Clear();
            }
        }

        private void UpdateToolbarItemAppearance(SfToolbarItem sfToolbarItem)
        {

            if (sfToolbarItem.View is TouchManager RTEtouchManager)
            {
                if (RTEtouchManager.Content is Microsoft.Maui.Controls.Label label)
                {
                    label.TextColor = ToolbarSettings.TextColor;
                    label.BackgroundColor = ToolbarSettings.BackgroundColor;
                }
                else if (RTEtouchManager.Content is SfComboBox sfComboBox)
                {
                    UpdateComboBoxColor(sfComboBox);
                }
                else if (RTEtouchManager.Content is Microsoft.Maui.Controls.Grid)
                {
                    var grid = (RTEtouchManager.Content as Grid)!;

                    UpdateLabelColors(grid.Children);
                   grid.BackgroundColor = ToolbarSettings.BackgroundColor;
                }

                RTEtouchManager.SelectionBackground = ToolbarSettings.SelectionColor;
                RTEtouchManager.HighlightBackground = ToolbarSettings.SelectionColor;
                RTEtouchManager.RippleBackground = ToolbarSettings.SelectionColor;

            }
            else if (sfToolbarItem.View is Border border && border.Content is TouchManager touchManager)
            {
                if (touchManager.Content is SfComboBox sfComboBox)
                {
                    UpdateComboBoxColor(sfComboBox);
                }

                touchManager.SelectionBackground = ToolbarSettings.SelectionColor;
                touchManager.HighlightBackground = ToolbarSettings.SelectionColor;
                touchManager.RippleBackground = ToolbarSettings.SelectionColor;

            }
            else if (sfToolbarItem.View is SfColorPicker sfColorPicker)
            {
                sfColorPicker.SelectedColorButtonHovered = ToolbarSettings.SelectionColor;
                sfColorPicker.DropDownButtonHovered = ToolbarSettings.SelectionColor;
                sfColorPicker.SelectedColorButtonPressed = ToolbarSettings.SelectionColor;
                sfColorPicker.DropDownButtonPressed = ToolbarSettings.SelectionColor;
            }
        }

        private void UpdateComboBoxColor(SfComboBox combobox)
        {
            if (combobox.CustomView is HorizontalStackLayout customViewStackLayout)
            {
                UpdateLabelColors(customViewStackLayout.Children);
                UpdateLabelBackgroundColors(customViewStackLayout.Children);
                customViewStackLayout.BackgroundColor = ToolbarSettings.BackgroundColor;
            }

            var highlightBrush = ToolbarSettings.SelectionColor;
            combobox.SelectedDropDownItemBackground = highlightBrush.WithAlpha(0.15f);
            combobox.MouseHoverColor = highlightBrush.WithAlpha(0.1f);
        }

        private void UpdateToolbarItemAutomationId(SfToolbarItem sfToolbarItem)
        {

            if (sfToolbarItem.View is TouchManager RTEtouchManager)
            {
                if (RTEtouchManager.Content is Microsoft.Maui.Controls.StackLayout textLayout)
                {
                    UpdateLabelId(textLayout.Children, sfToolbarItem.Name);
                }
                else if (RTEtouchManager.Content is SfComboBox sfComboBox)
                {
                    if (sfComboBox.CustomView is Border border && border.Content is HorizontalStackLayout layout)
                    {
                        UpdateLabelId(layout.Children, sfToolbarItem.Name);
                    }
                }
                else if (RTEtouchManager.Content is Microsoft.Maui.Controls.Grid imageGrid)
                {
                    UpdateLabelId(imageGrid.Children, sfToolbarItem.Name);
                }
            }
        }

        private void UpdateLabelColors(IEnumerable<IView> children)
        {
            foreach (var child in children)
            {
                if (child is Microsoft.Maui.Controls.Label label)
                {
                    label.TextColor = ToolbarSettings.TextColor;
                }
            }
        }

        private void UpdateLabelBackgroundColors(IEnumerable<IView> children)
        {
            foreach (var child in children)
            {
                if (child is Microsoft.Maui.Controls.Label label)
                {
                    label.Background = ToolbarSettings.BackgroundColor;
                }
            }
        }

        private void UpdateLabelId(IEnumerable<IView> children, string itemName)
        {
            if (string.IsNullOrEmpty(AutomationId) == true)
            {
                // do nothing.
            }
            else
            {
                foreach (var child in children)
                {
                    if (child is Label label)
                    {
                        if (label.Text.Equals("\uE705"))
                        {
                            label.AutomationId = AutomationId + "_toolbar_" + itemName + "_dropdownbtn";
                            break;
                        }

                        label.AutomationId = AutomationId + "_toolbar_" + itemName;
                    }
                }
            }
        }

        private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                string oldText = oldValue as string ?? string.Empty;
                string newText = newValue as string ?? string.Empty;

                Task.Run(async () =>
                {
                    if (editor._manager != null && editor._isInitialized)
                    {
                        if (!editor._isTextInternallyUpdated)
                        {
                            await editor._manager.UpdateHtmlContentAsync(newText, false, editor.DefaultFontSize);
                        }
                        editor._isTextInternallyUpdated = false;
                    }
                });
            }
        }

        private static async void OnHtmlTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                string oldHtmlText = oldValue as string ?? string.Empty;
                string newHtmlText = newValue as string ?? string.Empty;

                if (newHtmlText.Length > 10000000) return;

                if (editor._manager != null && editor._isInitialized)
                {
                    if (!editor._isHtmlTextInternallyUpdated)
                    {
                        await editor._manager.UpdateHtmlContentAsync(newHtmlText, true, editor.DefaultFontSize);
                    }

                    editor._isHtmlTextInternallyUpdated = false;
                }
            }
        }

        private void UpdateTextChangeArgs(string newText)
        {
            textchangedEventArgs.OldText = textchangedEventArgs.NewText;
            textchangedEventArgs.NewText = newText;
        }

        private static void OnShowToolbarChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateLayout();
            }
        }

        private static void OnToolbarPositionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateLayout();
            }
        }

        private static void OnToolbarItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateToolbarItems(oldValue, newValue);
            }
        }

        private static void OnToolbarSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && oldValue is RichTextEditorToolbarSettings oldsettings)
            {
                BindableObject.SetInheritedBindingContext(oldsettings, null);
                oldsettings.Parent = null;
            }

            if (bindable is SfRichTextEditor editor1 && newValue is RichTextEditorToolbarSettings newsettings)
            {
                newsettings.Parent = editor1;
                BindableObject.SetInheritedBindingContext(newsettings, editor1.BindingContext);
                editor1.UpdateToolbarAppearance();
            }
        }


        private static void OnReadOnlyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                bool readOnly = (bool)newValue;
                if (editor._toolbar != null) editor._toolbar.UpdateReadOnlyState(readOnly);

                Task.Run(async () =>
                {
                    if (editor._manager != null)
                    {
                        await editor._manager.UpdateReadOnlyStateAsync(readOnly);
                    }
                });
            }
        }

        private static void OnPlaceholderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                string placeholder = newValue as string ?? string.Empty;

                Task.Run(async () =>
                {
                    if (editor._manager != null)
                    {
                        await editor._manager.UpdatePlaceholderAsync(placeholder);
                    }
                });
            }
        }

        private static void OnPlaceholderColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                var color = (Color)newValue;

                    var colorString = ColorUtilities.ToRgbaString(color);

                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync($"document.getElementById('placeholder').style.color = '" + colorString + "';");
                    }
                });
            }
        }

        private static void OnPlaceholderFontFamilyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                string? fontFamily = newValue as string;
                if (string.IsNullOrEmpty(fontFamily)) return;

                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('placeholder').style.fontFamily = " + JsonSerializer.Serialize(fontFamily) + ";");
                    }
                });
            }
        }

        private static void OnPlaceholderFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                double fontSize = (double)newValue;
                editor.SetValue(PlaceholderFontSizeProperty, fontSize);

                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync(FormattableString.Invariant($"document.getElementById('placeholder').style.fontSize = '{fontSize}px';"));
                    }
                });
            }
        }

        private static void OnDefaultTextColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                var color = (Color)newValue;

                var colorString = ColorUtilities.ToRgbaString(color);

                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync($"document.getElementById('editor').style.color = '" + colorString + "';");
                    }
                });
            }
        }

        private static void OnIsFocusedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                if (newValue is bool focused)
                {
                    if (focused)
                    {
                        editor.Focus();
                    }
                    else
                    {
                        editor.Unfocus();
                    }
                }
            }
        }

        private static void OnWordWrapChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                bool wordWrapMode = (bool)newValue;
                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordWrap = 'break-word';");

                        if (wordWrapMode)
                        {
                            await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordBreak = 'break-all';");
                            await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.overflowWrap = 'break-word';");
                        }
                        else
                        {
                            await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.wordBreak = 'normal';");
                            await editor._manager.JavaScriptBridge.ExecuteScriptAsync("document.getElementById('editor').style.overflowWrap = 'normal';");
                        }
                    }
                });
            }
        }

        private static void OnDefaultFontFamilyListChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                var fontFamilies = (IList<RichTextEditorFontStyle>)newValue;
                
                editor.LoadFontFamilies();
                editor._toolbar?.UpdateFontFamilySource(fontFamilies);
            }
        }

        private static void OnDefaultFontFamilyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                string fontFamily = newValue as string ?? "Arial";
                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.SetDefaultFontFamilyAsync(fontFamily);
                    }
                });
            }
        }

        private static void OnDefaultFontSizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                double fontSize = (double)newValue;

                Task.Run(async () =>
                {
                    if (editor._manager?.JavaScriptBridge != null)
                    {
                        await editor._manager.JavaScriptBridge.SetDefaultFontSizeAsync(FormattableString.Invariant($"{fontSize}px"));
                    }
                });
            }
        }

        private static void OnEnterKeyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._isInitialized)
            {
                var enterKeyMode = (RichTextEditorEnterKeyBehavior)newValue;

                Task.Run(async () =>
                {
                    if (editor._formattingManager != null)
                    {
                        await editor._formattingManager.SetEnterKeyModeAsync(enterKeyMode);
                    }
                });
            }
        }

        private static void OnEditorBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateEditorBackground();
            }
        }

        private void UpdateEditorBackground()
        {
            if (_webView == null)
                return;

            UpdateBackgroundColor(EditorBackgroundColor);
            UpdateWebViewBackgroundColor(_webView, EditorBackgroundColor);
        }

        /// <summary>
        /// Gets the key of this editor's entry in the shared web view mapper.
        /// </summary>
        private string BackgroundColorMappingKey => $"RichTextEditor_BgColor_{this.GetHashCode()}";

        private void UpdateBackgroundColor(object newValue)
        {
            if (_webView == null)
                return;

            // The editor's one entry is replaced on each change, and emptied when the editor is
            // disposed, so the shared mapper holds no earlier colour or disposed editor.
            Microsoft.Maui.Handlers.WebViewHandler.Mapper.Add(BackgroundColorMappingKey,
                (Microsoft.Maui.Handlers.IWebViewHandler handler, Microsoft.Maui.IWebView view) =>
                {
                    if (view == _webView)
                    {
#if IOS || MACCATALYST
                        handler.PlatformView.Opaque = false;
                        handler.PlatformView.BackgroundColor = ((Color)newValue).ToUIColor();
#endif
                    }
                });
        }

        internal void UpdateWebViewBackgroundColor(WebView webView, object newValue)
        {
#if IOS || MACCATALYST
            var nativeWebView = webView?.Handler?.PlatformView as WebKit.WKWebView;
            if (nativeWebView != null)
            {
                nativeWebView.BackgroundColor = ((Color)newValue).ToUIColor();
                nativeWebView.Opaque = false;
            }
#endif
        }

        private static void OnParagraphFormatsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor._toolbar?.InitializeHeadingStyleDropdown();
            }
        }

        private static void OnHighlightColorPalettesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor._toolbar?.UpdateColorPickerPaletteColors((List<Color>)newValue, false);
            }
        }

        private static void OnTextColorPalettesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor._toolbar?.UpdateColorPickerPaletteColors((List<Color>)newValue, true);
            }
        }

        private static void OnMaxHistorySizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._batchedHistoryManager != null)
            {
                editor._batchedHistoryManager.MaxHistorySize = (int)newValue;
            }
        }


        private static void OnBatchTimeWindowChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._batchedHistoryManager != null)
            {
                editor._batchedHistoryManager.BatchTimeWindow = (TimeSpan)newValue;
            }
        }

        private static void OnBatchCommitTimeoutChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._batchedHistoryManager != null)
            {
                editor._batchedHistoryManager.BatchCommitTimeout = (TimeSpan)newValue;
            }
        }

        private static void OnEnableBatchingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor && editor._batchedHistoryManager != null)
            {
                editor._batchedHistoryManager.EnableBatching = (bool)newValue;
            }
        }

        private static void OnBorderColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateBorderColor();
            }
        }

        private static void OnFontStyleBorderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateToolbarItemBorder();
            }
        }

        private static void OnBorderThicknessChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
                editor.UpdateBorderStrokeThickness();
            }
        }

        private static void OnQuotationColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SfRichTextEditor editor)
            {
               
               if(Microsoft.Maui.Controls.Application.Current != null)
                {
                    var mergedDictionaries = Microsoft.Maui.Controls.Application.Current.Resources.MergedDictionaries;
                    if (mergedDictionaries != null)
                    {
                        var theme = mergedDictionaries.OfType<SyncfusionThemeResourceDictionary>().FirstOrDefault();
                        if (theme != null)
                        {
                            if(theme.VisualTheme == SfVisuals.MaterialDark)
                            {
                                editor.currentTheme = "dark";
                            }
                            else
                            {
                                editor.currentTheme = "light";
                            }
                        }
                    }
                }

                if (editor._manager != null && editor._manager.JavaScriptBridge != null && !string.IsNullOrEmpty(editor.currentTheme))
                {
                    Task.Run(async () =>
                    {
                        await editor._manager.JavaScriptBridge.ExecuteScriptAsync($"changeQuotationAndCodeBlockStyleTheme('"+ editor.currentTheme +"');");
                    });
                }
            }
        }

        private async void LoadFontFamily(string name, string displayName)
        {
            var fontfamilystream = GetFontStream(name);

            if (fontfamilystream == null)
                return;
            
            using var memoryStream = new MemoryStream();
            await fontfamilystream.CopyToAsync(memoryStream);
            string base64 = Convert.ToBase64String(memoryStream.ToArray());
            string jsFunction = $"loadFontToDocument({JsonSerializer.Serialize(displayName)}, '{base64}');";
            if (fontfamilystream != null && _manager != null && _manager.JavaScriptBridge != null)
            {
                await _manager.JavaScriptBridge.ExecuteScriptAsync(jsFunction);
            }
        }

        private void LoadFontFamilies()
        {
            if (_manager == null)
                return;

            var fontFamilies = FontFamilies;
            foreach (var fontFamily in fontFamilies)
            {
                if (fontFamily != null && !string.IsNullOrEmpty(fontFamily.FontFileName) && !string.IsNullOrEmpty(fontFamily.DisplayText))
                {
                    LoadFontFamily(fontFamily.FontFileName, fontFamily.DisplayText);
                }
            }
        }

        #endregion

        #region private Method

        private static Object GetDefaultToolbarPosition()
        {
            return RichTextEditorToolbarPosition.Top;
        }

        private static List<Color> GetPaletteColorList()
        {
            return new List<Color>()
        {
            Color.FromArgb("#FF000000"),
            Color.FromArgb("#FFFF0000"),
            Color.FromArgb("#FFFF0066"),
            Color.FromArgb("#FF9933CC"),
            Color.FromArgb("#FF6666FF"),
            Color.FromArgb("#FF3399FF"),
            Color.FromArgb("#FF33CCFF"),
            Color.FromArgb("#FF00CC99"),
            Color.FromArgb("#FFFFFF00"),
            Color.FromArgb("#FFFFFF99")
        };
        }

        private void InitializeColorListAndHeadingStyles()
        {
            TextColorPalettes = GetPaletteColorList();
            HighlightColorPalettes = GetPaletteColorList();
        }

        private void InitializeTheme()
        {
            this.InitializeThemeResources("SfRichTextEditorTheme");

            this.SetDynamicResource(SfRichTextEditor.FontStyleBorderProperty, "SfRichTextEditorFontStyleBorder");
            this.SetDynamicResource(SfRichTextEditor.QuotationColorProperty, "SfRichTextEditorQuotationColor");

            Core.Localization.LocalizationResourceAccessor.InitializeDefaultResource("Syncfusion.Maui.RichTextEditor.Resources.SfRichTextEditor",typeof(SfRichTextEditor));
        }

        private void InitializeWebView()
        {
            _webView = new WebView
            {
                FlowDirection = FlowDirection.LeftToRight,
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Fill,
                MinimumHeightRequest = 56
            };

            _webView.Loaded += OnWebViewLoaded;
            _webView.Focused += OnWebViewFocused!;
            _webView.Unfocused += OnWebViewUnfocused!;

            _webView.HorizontalOptions = LayoutOptions.Fill;
            _webView.VerticalOptions = LayoutOptions.Fill;
            _webView.MinimumHeightRequest = 56;
            _webView.MinimumWidthRequest = 200;

            _manager = new RichTextEditorManager(this);
            _selectionManager = new SelectionManager();

            _batchedHistoryManager = new BatchedUndoRedoManager
            {
                MaxHistorySize = MaxHistorySize,
                BatchTimeWindow = BatchTimeWindow,
                BatchCommitTimeout = BatchCommitTimeout,
                EnableBatching = EnableBatching
            };

            _manager.Initialize(_webView);

            _tableManager = new TableManager(_manager.JavaScriptBridge);
            _tableManager.SetEditor(this);
        }

        private void InitializeToolbarItems()
        {
            _canClearDefaultToolbarItems = true;   
            if (ToolbarSettings == null)
            {
                ToolbarSettings = new RichTextEditorToolbarSettings();
            }

            ToolbarItems =  new RichTextEditorToolBarItemCollection();

            if (ToolbarItems is INotifyCollectionChanged notifyingCollection)
            {
                notifyingCollection.CollectionChanged += OnToolbarItemsCollectionChanged;
            }

            _toolbar = new RichTextEditorToolbar();
            _toolbar.SetEditor(this);
            _toolbar.HeightRequest = 48;
        }

        private void InitializeControl()
        {
            InitializeWebView();
            InitializeToolbarItems();
            InitializeLayout();
            SubscribeToKeyboardEvents();
        }

        private void SubscribeToKeyboardEvents()
        {
        }

        private void OnImageInsert(RichTextEditorImageRequestedEventArgs e)
        {
            ImageRequested?.Invoke(this, e);
        }

        internal void OnTableChanged(TableChangedEventArgs tableChangedEventArgs)
        {
            if (TableChanged != null)
                TableChanged(this, tableChangedEventArgs);
        }

        private void OnWebViewLoaded(object? sender, EventArgs e)
        {
            UpdateEditorBackground();

            if (!_isInitialized)
            {
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ConnectSelectionManager();
                        ConnectFormattingManager();
                        ConnectFontManager();
                        ConnectParagraphManager();
                        ConnectHeadingManager();
                        ConnectListManager();
                        ConnectHyperlinkManager();
                        ConnectHistoryManager();
                        _isInitialized = true;
                        ApplyInitialProperties();
                        InitializeAutoSize();
                    });
                });
            }
        }

        private void OnWebViewFocused(object sender, FocusEventArgs e)
        {
            if (!isPerformingToolbarAction)
            {
                IsFocused = true;
                Focused?.Invoke(this, EventArgs.Empty);
            }
            isPerformingToolbarAction = false;
        }

        private void OnWebViewUnfocused(object sender, FocusEventArgs e)
        {
            if (!isPerformingToolbarAction)
            {
                IsFocused = false;
                Unfocused?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnWebViewNavigated(object? sender, WebNavigatedEventArgs e)
        {
            if (e.Result == WebNavigationResult.Success && !_isInitialized)
            {
                ConnectSelectionManager();
                ConnectFormattingManager();
                ConnectFontManager();
                ConnectParagraphManager();
                ConnectHeadingManager();
                ConnectListManager();
                ConnectHyperlinkManager();
                ConnectHistoryManager();
                _isInitialized = true;
                ApplyInitialProperties();
                InitializeAutoSize();
            }
        }

        #endregion

        #region Heading

        /// <summary>
        /// Applies the given paragraph format to the current block.
        /// </summary>
        public async void ApplyParagraphFormat(RichTextEditorParagraphFormat heading)
        {
            if (_headingManager == null)
                return;

            switch (heading)
            {
                case RichTextEditorParagraphFormat.Heading1:
                    await _headingManager.FormatHeadingAsync(1);
                    break;
                case RichTextEditorParagraphFormat.Heading2:
                    await _headingManager.FormatHeadingAsync(2);
                    break;
                case RichTextEditorParagraphFormat.Heading3:
                    await _headingManager.FormatHeadingAsync(3);
                    break;
                case RichTextEditorParagraphFormat.Heading4:
                    await _headingManager.FormatHeadingAsync(4);
                    break;
                case RichTextEditorParagraphFormat.Paragraph:
                    await _headingManager.FormatParagraphAsync();
                    break;
                default:
                    await _headingManager.FormatParagraphAsync();
                    break;
            }
        }

        private void ConnectHeadingManager()
        {
            if (_manager == null || _manager.JavaScriptBridge == null)
                return;

            _headingManager?.Dispose();
            _headingManager = new HeadingManager(_manager.JavaScriptBridge);
            _headingManager.BlockFormatChanged += OnBlockFormatChanged;
        }

        private void OnBlockFormatChanged(object? sender, BlockFormattingStatus e)
        {
            Task.Run(async () =>
            {
                if (_formattingManager != null)
                {
                    var formatStatus = await _formattingManager.GetFormattingStatusAsync();
                    formatStatus.BlockFormatting = e;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _toolbar?.UpdateToolbarState(formatStatus);
                    });
                }
            });
        }

        #endregion

        #region Hyperlink

        /// <summary>
        /// Gets the currently selected text.
        /// </summary>
        public async Task<string> GetSelectedText()
        {
            if (_manager?.JavaScriptBridge == null)
                return string.Empty;

            var script = "window.getEditorSelection().text || '';";
            var result = await _manager.JavaScriptBridge.ExecuteScriptAsync(script);
            return result ?? string.Empty;
        }

        /// <summary>
        /// Inserts a hyperlink, using the selected text or the url when no text is given.
        /// </summary>
        public async Task<bool> InsertHyperlinkAsync(string url, string text, string? title = null)
        {
            if (_hyperlinkManager == null)
                return false;

            if (string.IsNullOrEmpty(text))
            {
                text = await GetSelectedText();
            }

            if (string.IsNullOrEmpty(text))
            {
                text = url;
            }

            return await _hyperlinkManager.InsertHyperlinkAsync(url, text, title);
        }

        internal async Task<bool> EditHyperlinkAsync(string text, string newUrl, string? oldUrl = null, string? title = null)
        {
            if (_hyperlinkManager == null)
                return false;

            return await _hyperlinkManager.EditHyperlinkAsync(text, newUrl, oldUrl, title);
        }

        internal async Task<bool> RemoveHyperlinkAsync()
        {
            if (_hyperlinkManager == null)
                return false;

            return await _hyperlinkManager.RemoveHyperlinkAsync(null, null);
        }

        internal async Task<HyperlinkInfo?> GetHyperlinkInfoAsync()
        {
            if (_hyperlinkManager == null)
                return null;

            return await _hyperlinkManager.GetHyperlinkInfoAsync();
        }

        private void ConnectHyperlinkManager()
        {
            if (_manager == null || _manager.JavaScriptBridge == null)
                return;

            _hyperlinkManager = new HyperlinkManager(_manager.JavaScriptBridge);
            _hyperlinkManager.HyperlinkFormatChanged += OnHyperlinkFormatChanged;
            _manager.JavaScriptBridge.HyperlinkFormatChanged += OnJavaScriptHyperlinkFormatChanged;
            _manager.JavaScriptBridge.HyperlinkClicked += OnJavaScriptHyperlinkSelected;
        }

        private void OnJavaScriptHyperlinkSelected(object? sender, RichTextEditorHyperlinkClickedEventArgs e)
        {
            HyperlinkClicked?.Invoke(this, e);
        }

        private void OnHyperlinkFormatChanged(object? sender, RichTextEditorFormatChangedEventArgs e)
        {
            HyperlinkFormatChanged?.Invoke(this, e);

            Task.Run(async () =>
            {
                await UpdateToolbarStateAsync();
            });
        }

        private void OnJavaScriptHyperlinkFormatChanged(object? sender, string hyperlinkData)
        {
            _hyperlinkManager?.OnHyperlinkFormatChanged(hyperlinkData);
        }

        #endregion

        #region List

        internal async Task<bool> InsertOrderedListAsync(string? listStyle = null)
        {
            if (_listManager == null)
                return false;

            bool result = await _listManager.InsertOrderedListAsync(listStyle);
            if (result)
            {
                await UpdateToolbarStateAsync();
            }

            return result;
        }

        internal async Task<bool> InsertUnorderedListAsync(string? listStyle = null)
        {
            if (_listManager == null)
                return false;

            bool result = await _listManager.InsertUnorderedListAsync(listStyle);
            if (result)
            {
                await UpdateToolbarStateAsync();
            }

            return result;
        }

        private void ConnectListManager()
        {
            if (_manager == null || _manager.JavaScriptBridge == null)
                return;

            _listManager = new ListManager(_manager.JavaScriptBridge);
            _listManager.ListFormatChanged += OnListFormatChanged;
        }

        private void OnListFormatChanged(object? sender, ListFormattingStatus listStatus)
        {
            ListFormatChanged?.Invoke(this, listStatus);
        }

        #endregion

        private sealed class ContentHeightMessage
        {
            internal double Height { get; set; }

            internal string Type { get; set; } = string.Empty;
        }
    }
}
