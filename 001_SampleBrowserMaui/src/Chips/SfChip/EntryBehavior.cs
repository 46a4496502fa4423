using System.Collections;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.Chips.SfChip
{
    /// <summary>
    /// Makes what is typed in an input chip group's entry a new chip of the group when the entry
    /// is completed, and empties the entry; blank text adds nothing.
    /// </summary>
    public class EntryBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Identifies the <see cref="InputChipGroup"/> bindable property.
        /// </summary>
        public static readonly BindableProperty InputChipGroupProperty =
            BindableProperty.Create(nameof(InputChipGroup), typeof(SfChipGroup), typeof(EntryBehavior), null);

        /// <summary>
        /// Gets or sets the chip group whose items the entry adds to.
        /// </summary>
        public SfChipGroup InputChipGroup
        {
            get => (SfChipGroup)GetValue(InputChipGroupProperty);
            set => SetValue(InputChipGroupProperty, value);
        }

        /// <inheritdoc/>
        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Completed += OnCompleted;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.Completed -= OnCompleted;
            base.OnDetachingFrom(bindable);
        }

        private void OnCompleted(object? sender, EventArgs e)
        {
            var entry = (Entry)sender!;
            if (!string.IsNullOrWhiteSpace(entry.Text) && InputChipGroup?.ItemsSource is IList items)
            {
                items.Add(entry.Text.Trim());
                entry.Text = string.Empty;
            }
        }
    }
}
