/*
 * Connects visual properties of a digital gauge and of other bindable objects to view-model
 * properties through MAUI data bindings. The paths are property names, so each binding resolves
 * against whatever BindingContext the target holds when it is evaluated.
 */
#nullable disable

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Gauges;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using System.ComponentModel.DataAnnotations;
using SampleBrowser.Maui.Base;


namespace SampleBrowser.Maui.Gauges.SfDigitalGauge

{
	public partial class GettingStartedMobileUI : SampleView
	{
        #region Bindings

        private static void BindDigitalGauge(Syncfusion.Maui.Gauges.SfDigitalGauge gauge)
        {
            // Paths come from nameof on ViewModel, so renaming a view-model property updates the
            // path instead of leaving it silently unresolved.
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.TextProperty, nameof(ViewModel.TimeText));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.DisabledSegmentAlphaProperty, nameof(ViewModel.DisabledSegmentAlpha));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.CharacterStrokeProperty, nameof(ViewModel.CharacterStroke));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.DisabledSegmentStrokeProperty, nameof(ViewModel.DisabledSegmentStroke));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.CharacterHeightProperty, nameof(ViewModel.CharacterHeight));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.CharacterWidthProperty, nameof(ViewModel.CharacterWidth));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.StrokeWidthProperty, nameof(ViewModel.StrokeWidth));
            gauge.SetBinding(Syncfusion.Maui.Gauges.SfDigitalGauge.CharacterSpacingProperty, nameof(ViewModel.CharacterSpacing));
        }

        /// <summary>
        /// Each target is bound by its position in the argument list. With three targets, they bind
        /// to StrokeColors[0], [1] and [2]. An empty list creates no bindings.
        /// </summary>
        private static void BindStrokeColors(BindableProperty property, params BindableObject[] targets)
        {
            for (int index = 0; index < targets.Length; index++)
            {
                targets[index].SetBinding(property, $"{nameof(ViewModel.StrokeColors)}[{index}]");
            }
        }

        #endregion
    }
}
