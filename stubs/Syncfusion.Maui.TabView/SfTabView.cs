// Stand-in for Syncfusion.Maui.TabView: a tab view. It shows a header for each tab in a row (of
// equal widths, or each as wide as its text when the tabs size to their content) and the selected
// tab's content below; a tap that the host or a test delivers to a header selects its tab. Nothing
// is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.TabView
{
    /// <summary>
    /// How wide a tab view's headers are.
    /// </summary>
    public enum TabWidthMode
    {
        /// <summary>The headers share the width equally.</summary>
        Default,

        /// <summary>Each header is as wide as its text.</summary>
        SizeToContent,
    }

    /// <summary>
    /// Tabs, of which one shows its content.
    /// </summary>
    [ContentProperty(nameof(Items))]
    public class SfTabView : ContentView
    {
        /// <summary>Identifies the <see cref="SelectedIndex"/> bindable property.</summary>
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay, propertyChanged: OnSelectedIndexChanged);

        /// <summary>Identifies the <see cref="TabWidthMode"/> bindable property.</summary>
        public static readonly BindableProperty TabWidthModeProperty =
            BindableProperty.Create(nameof(TabWidthMode), typeof(TabWidthMode), typeof(SfTabView), TabWidthMode.Default, propertyChanged: (bindable, oldValue, newValue) => ((SfTabView)bindable).ShowHeaders());

        private readonly Grid headers = new Grid();
        private readonly ContentView content = new ContentView();

        /// <summary>
        /// Initializes a new instance of the <see cref="SfTabView"/> class.
        /// </summary>
        public SfTabView()
        {
            this.Items.CollectionChanged += this.OnItemsChanged;
            this.Content = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) }, Children = { this.headers } };
            ((Grid)this.Content).Add(this.content, 0, 1);
        }

        /// <summary>Gets the tabs, in order.</summary>
        public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();

        /// <summary>Gets or sets the index of the selected tab.</summary>
        public int SelectedIndex
        {
            get => (int)this.GetValue(SelectedIndexProperty);
            set => this.SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Gets or sets how wide the headers are.</summary>
        public TabWidthMode TabWidthMode
        {
            get => (TabWidthMode)this.GetValue(TabWidthModeProperty);
            set => this.SetValue(TabWidthModeProperty, value);
        }

        private static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfTabView)bindable).ShowSelected();
        }

        private void OnItemsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.ShowHeaders();
            this.ShowSelected();
        }

        private void ShowHeaders()
        {
            this.headers.Clear();
            this.headers.ColumnDefinitions.Clear();
            foreach (var item in this.Items)
            {
                var header = new Label { Text = item.Header };
                header.AddGestureListener(new HeaderTapListener(this, item));
                this.headers.ColumnDefinitions.Add(new ColumnDefinition(this.TabWidthMode == TabWidthMode.SizeToContent ? GridLength.Auto : GridLength.Star));
                this.headers.Add(header, this.headers.ColumnDefinitions.Count - 1, 0);
            }
        }

        private void ShowSelected()
        {
            this.content.Content = this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count ? this.Items[this.SelectedIndex].Content : null;
        }

        private sealed record HeaderTapListener(SfTabView TabView, SfTabItem Item) : ITapGestureListener
        {
            public void OnTap(TapEventArgs e)
            {
                var index = this.TabView.Items.IndexOf(this.Item);
                if (index >= 0)
                {
                    this.TabView.SelectedIndex = index;
                }
            }
        }
    }
}
