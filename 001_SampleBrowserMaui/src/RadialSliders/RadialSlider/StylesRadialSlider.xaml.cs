/*
 * Code-behind for a radial slider styles sample. It sets itself as binding context, so bindings
 * resolve against GaugeWidth and GaugeHeight, which OnSizeAllocated recomputes from the page size.
 * One ValueChanging handler shared by the pointers rejects large jumps and writes the rounded
 * value into the annotation label chosen by the sender's semantic hint. OnDisappearing disconnects
 * the handlers of the gauges' views.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Gauges;

namespace SampleBrowser.Maui.RadialSliders.RadialSlider;

public partial class StylesRadialSlider : SampleView, INotifyPropertyChanged
{
    private double gaugeHeight;
    private double gaugeWidth;

    public StylesRadialSlider()
    {
        InitializeComponent();

        this.BindingContext = this;
    }

    public double GaugeHeight 
    {
        get => this.gaugeHeight; 
        set 
        {
            this.gaugeHeight = value;
            this.NotifyPropertyChanged();
        }
    }

    public double GaugeWidth
    {
        get => this.gaugeWidth;
        set
        {
            this.gaugeWidth = value;
            this.NotifyPropertyChanged();
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        // Until the named layouts exist, only the base layout pass runs.
        if (this.rootStackLayout is null || this.stackLayout1 is null || this.stackLayout2 is null)
        {
            base.OnSizeAllocated(width, height);
            return;
        }

        // Landscape stacks the two rows vertically, with three gauges per row. For 900x600 the
        // gauge size is 300x300; portrait 600x900 also gives 300x300.
        if (width > height)
        {
            this.rootStackLayout.Orientation = StackOrientation.Vertical;
            this.stackLayout1.Orientation = StackOrientation.Horizontal;
            this.stackLayout2.Orientation = StackOrientation.Horizontal;
            GaugeWidth = width / 3d;
            GaugeHeight = height / 2d;
        }
        else
        {
            this.rootStackLayout.Orientation = StackOrientation.Horizontal;
            this.stackLayout1.Orientation = StackOrientation.Vertical;
            this.stackLayout2.Orientation = StackOrientation.Vertical;
            GaugeWidth = width / 2d;
            GaugeHeight = height / 3d;
        }
        base.OnSizeAllocated(width, height);
    }

	private void styleMarker_ValueChanging(object? sender, ValueChangingEventArgs e)
	{
        // Cancelling a change of more than 20 in one step leaves the pointer where it was.
        if(Math.Abs(e.NewValue - e.OldValue) > 20)
        {
            e.Cancel = true;
            return;
        }
        string hint = string.Empty;
        // The hint comes from whichever pointer type raised the event; any other sender leaves it
        // empty, so no label matches.
        var markerPointer = sender as MarkerPointer;
        if (markerPointer != null)
        {
            hint = SemanticProperties.GetHint(markerPointer);
        }
        var needlePointer = sender as NeedlePointer;
        if (needlePointer!=null)
        {
            hint = SemanticProperties.GetHint(needlePointer);
        }

        // Values above 50 round up and the rest round down: 50.7 gives 51, 49.3 gives 49.
        double value = (e.NewValue > 50 ? Math.Ceiling(e.NewValue) : Math.Floor(e.NewValue));
        
        if(hint== "styleAnnotationLabel1")
        {
            this.styleAnnotationLabel1.Text = value.ToString()+"%";
        }
		else if (hint == "styleAnnotationLabel2")
		{
			this.styleAnnotationLabel2.Text = value.ToString() + "%";
		}
		else if (hint == "styleAnnotationLabel3")
		{
			this.styleAnnotationLabel3.Text = value.ToString() + "%";
		}
		else if (hint == "styleAnnotationLabel4")
		{
			this.styleAnnotationLabel4.Text = value.ToString() + "%";
		}
		else if (hint == "styleAnnotationLabel5")
		{
			this.styleAnnotationLabel5.Text = value.ToString() + "%";
		}
		else if (hint == "styleAnnotationLabel6")
		{
            this.styleAnnotationLabel6.Text = value.ToString();
            // The range pointer follows the raw value, except that 100 stays 100 and 0 becomes
            // 0.1.
            this.styleRangePointer6.Value = (value == 100) ? 100 : (value == 0) ? 0.1 : e.NewValue;
		}
	}
    public override void OnDisappearing()
    {
        base.OnDisappearing();
        // Children without a handler are skipped by the null-conditional call.
        foreach (var item in stackLayout1.Children)
        {
            item.Handler?.DisconnectHandler();
        }
		foreach (var item in stackLayout2.Children)
		{
            item.Handler?.DisconnectHandler();
		}
	}

    /// <summary>
    /// Hides the inherited event, so NotifyPropertyChanged raises only this one.
    /// </summary>
    public new event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling property's name, such as "GaugeWidth".
    /// </summary>
    private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
