using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.TreeMap
{
    /// <summary>
    /// Represents the base of the settings that color the items of the <see cref="SfTreeMap"/>.
    /// </summary>
    public class TreeMapBrushSettings : BindableObject
    {
        /// <summary>
        /// Gets the brush of an item from its color value.
        /// </summary>
        /// <param name="value">The item's color value.</param>
        /// <param name="minimum">The least color value of the items.</param>
        /// <param name="maximum">The greatest color value of the items.</param>
        /// <returns>The brush, or null when the settings give the item none.</returns>
        internal virtual Brush? GetBrush(double value, double minimum, double maximum)
        {
            // Desaturation settings fade their brush from the opacity From at the greatest value
            // to the opacity To at the least; other settings color no item here.
            if (this is TreeMapDesaturationBrushSettings desaturation)
            {
                var share = maximum > minimum ? (value - minimum) / (maximum - minimum) : 1;
                var opacity = desaturation.To + ((desaturation.From - desaturation.To) * share);
                return new SolidColorBrush(TreeMapViewHelper.BrushToColorConverter(desaturation.Brush).WithAlpha((float)opacity));
            }

            return null;
        }

        /// <summary>
        /// Gets the legend's items for the settings' mappings.
        /// </summary>
        /// <param name="legendSettings">The legend's settings, which give the icon and text style.</param>
        /// <returns>The items; none for the base.</returns>
        internal virtual IList<ILegendItem> GetLegendItems(TreeMapLegendSettings legendSettings)
        {
            return new List<ILegendItem>();
        }
    }

    /// <summary>
    /// Represents the settings that color the group items of the <see cref="SfTreeMap"/>.
    /// </summary>
    public class TreeMapPaletteBrushSettings : TreeMapBrushSettings
    {
    }

    /// <summary>
    /// Represents a range of color values and the brush of the items whose value is in it.
    /// </summary>
    public class TreeMapRangeBrush : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="LegendLabel"/> dependency property.
        /// </summary>
        public static readonly BindableProperty LegendLabelProperty =
            BindableProperty.Create(nameof(LegendLabel), typeof(string), typeof(TreeMapRangeBrush), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return string.Empty; });

        /// <summary>
        /// Identifies the <see cref="From"/> dependency property.
        /// </summary>
        public static readonly BindableProperty FromProperty =
            BindableProperty.Create(nameof(From), typeof(double), typeof(TreeMapRangeBrush), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 0d; });

        /// <summary>
        /// Identifies the <see cref="To"/> dependency property.
        /// </summary>
        public static readonly BindableProperty ToProperty =
            BindableProperty.Create(nameof(To), typeof(double), typeof(TreeMapRangeBrush), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return 0d; });

        /// <summary>
        /// Identifies the <see cref="Brush"/> dependency property.
        /// </summary>
        public static readonly BindableProperty BrushProperty =
            BindableProperty.Create(nameof(Brush), typeof(Brush), typeof(TreeMapRangeBrush), null, BindingMode.TwoWay, null, null, null, null, (bindable) => { return Brush.Transparent; });

        /// <summary>
        /// Gets or sets the text that the legend shows for the range.
        /// </summary>
        public string LegendLabel
        {
            get { return (string)GetValue(LegendLabelProperty); }
            set { SetValue(LegendLabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the least value of the range.
        /// </summary>
        public double From
        {
            get { return (double)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// Gets or sets the greatest value of the range.
        /// </summary>
        public double To
        {
            get { return (double)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush of the items whose value is in the range.
        /// </summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }
    }

    /// <summary>
    /// Represents the settings that color each item by the range its color value falls in.
    /// </summary>
    public class TreeMapRangeBrushSettings : TreeMapBrushSettings
    {
        /// <summary>
        /// Identifies the <see cref="RangeBrushes"/> dependency property.
        /// </summary>
        public static readonly BindableProperty RangeBrushesProperty =
            BindableProperty.Create(nameof(RangeBrushes), typeof(ObservableCollection<TreeMapRangeBrush>), typeof(TreeMapRangeBrushSettings), null, BindingMode.TwoWay, null, OnRangeBrushesChanged, null, null, (bindable) => { return new ObservableCollection<TreeMapRangeBrush>(); });

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMapRangeBrushSettings"/> class.
        /// </summary>
        public TreeMapRangeBrushSettings()
        {
            this.RangeBrushes.CollectionChanged += this.OnRangeBrushesCollectionChanged;
        }

        /// <summary>
        /// Gets or sets the ranges and their brushes; the first range that holds an item's value
        /// colors it.
        /// </summary>
        public ObservableCollection<TreeMapRangeBrush> RangeBrushes
        {
            get { return (ObservableCollection<TreeMapRangeBrush>)GetValue(RangeBrushesProperty); }
            set { SetValue(RangeBrushesProperty, value); }
        }

        /// <inheritdoc/>
        internal override Brush? GetBrush(double value, double minimum, double maximum)
        {
            return this.RangeBrushes.FirstOrDefault(range => value >= range.From && value <= range.To)?.Brush;
        }

        /// <inheritdoc/>
        internal override IList<ILegendItem> GetLegendItems(TreeMapLegendSettings legendSettings)
        {
            return this.RangeBrushes.Select((range, index) => (ILegendItem)new LegendItem
            {
                Text = range.LegendLabel,
                IconBrush = range.Brush,
                IconType = TreeMapViewHelper.GetShapeType(legendSettings.IconType),
                IconWidth = legendSettings.IconSize.Width,
                IconHeight = legendSettings.IconSize.Height,
                TextColor = legendSettings.TextStyle.TextColor,
                FontSize = (float)legendSettings.TextStyle.FontSize,
                FontFamily = legendSettings.TextStyle.FontFamily,
                Index = index,
                Item = range,
            }).ToList();
        }

        private static void OnRangeBrushesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var settings = (TreeMapRangeBrushSettings)bindable;
            if (oldValue is ObservableCollection<TreeMapRangeBrush> oldBrushes)
            {
                oldBrushes.CollectionChanged -= settings.OnRangeBrushesCollectionChanged;
            }

            if (newValue is ObservableCollection<TreeMapRangeBrush> newBrushes)
            {
                newBrushes.CollectionChanged += settings.OnRangeBrushesCollectionChanged;
                foreach (var range in newBrushes)
                {
                    range.PropertyChanged += settings.OnRangeBrushPropertyChanged;
                }
            }
        }

        // A range that is added or edited changes the colors, so the settings tell the tree map as
        // a change of RangeBrushes.
        private void OnRangeBrushesCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (TreeMapRangeBrush range in e.OldItems ?? Array.Empty<TreeMapRangeBrush>())
            {
                range.PropertyChanged -= this.OnRangeBrushPropertyChanged;
            }

            foreach (TreeMapRangeBrush range in e.NewItems ?? Array.Empty<TreeMapRangeBrush>())
            {
                range.PropertyChanged += this.OnRangeBrushPropertyChanged;
            }

            this.OnPropertyChanged(nameof(this.RangeBrushes));
        }

        private void OnRangeBrushPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(nameof(this.RangeBrushes));
        }
    }
}
