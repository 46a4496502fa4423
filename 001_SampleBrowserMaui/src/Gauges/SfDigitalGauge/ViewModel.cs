using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Gauges.SfDigitalGauge;

/// <summary>
/// The digital gauge sample's state: the time that every gauge shows, which moves on each second,
/// and the look that the option sliders and colour swatches set.
/// </summary>
public class ViewModel : INotifyPropertyChanged
{
    private readonly IDispatcherTimer? timer;
    private string timeText = CurrentTime();
    private double disabledSegmentAlpha = 0.3;
    private Color characterStroke;
    private Color disabledSegmentStroke;
    private double characterHeight = 50;
    private double characterWidth = 25;
    private double strokeWidth = 2;
    private double characterSpacing = 4;

    /// <summary>
    /// Initializes a new instance of the <see cref="ViewModel"/> class: the first swatch of each
    /// row is the colour in use, and the clock starts.
    /// </summary>
    public ViewModel()
    {
        this.characterStroke = this.StrokeColors[0];
        this.disabledSegmentStroke = this.DisabledStrokeColors[0];

        // The clock ticks through the dispatcher of the thread that builds the sample.
        this.timer = Dispatcher.GetForCurrentThread()?.CreateTimer();
        if (this.timer != null)
        {
            this.timer.Interval = TimeSpan.FromSeconds(1);
            this.timer.Tick += (sender, e) => this.TimeText = CurrentTime();
            this.timer.Start();
        }
    }

    /// <inheritdoc/>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Gets the colours offered for the lit segments, one a swatch.
    /// </summary>
    public List<Color> StrokeColors { get; } = new List<Color>
    {
        Color.FromArgb("#146DF4"), Color.FromArgb("#00A653"), Color.FromArgb("#F4890B"),
        Color.FromArgb("#E5304E"), Color.FromArgb("#8C3CCB"), Color.FromArgb("#1FA5A9"),
    };

    /// <summary>
    /// Gets the colours offered for the unlit segments, one a swatch.
    /// </summary>
    public List<Color> DisabledStrokeColors { get; } = new List<Color>
    {
        Color.FromArgb("#C9DCFB"), Color.FromArgb("#BFE8D3"), Color.FromArgb("#FCE1C2"),
        Color.FromArgb("#F8CBD3"), Color.FromArgb("#E2CEF2"), Color.FromArgb("#C7E8E9"),
    };

    /// <summary>
    /// Gets the time shown, as hours, minutes and seconds.
    /// </summary>
    public string TimeText
    {
        get => this.timeText;
        private set => this.Set(ref this.timeText, value);
    }

    /// <summary>
    /// Gets or sets the opacity of the unlit segments.
    /// </summary>
    public double DisabledSegmentAlpha
    {
        get => this.disabledSegmentAlpha;
        set => this.Set(ref this.disabledSegmentAlpha, value);
    }

    /// <summary>
    /// Gets or sets the colour of the lit segments.
    /// </summary>
    public Color CharacterStroke
    {
        get => this.characterStroke;
        set => this.Set(ref this.characterStroke, value);
    }

    /// <summary>
    /// Gets or sets the colour of the unlit segments.
    /// </summary>
    public Color DisabledSegmentStroke
    {
        get => this.disabledSegmentStroke;
        set => this.Set(ref this.disabledSegmentStroke, value);
    }

    /// <summary>
    /// Gets or sets each character's height.
    /// </summary>
    public double CharacterHeight
    {
        get => this.characterHeight;
        set => this.Set(ref this.characterHeight, value);
    }

    /// <summary>
    /// Gets or sets each character's width.
    /// </summary>
    public double CharacterWidth
    {
        get => this.characterWidth;
        set => this.Set(ref this.characterWidth, value);
    }

    /// <summary>
    /// Gets or sets the width of the segments' stroke.
    /// </summary>
    public double StrokeWidth
    {
        get => this.strokeWidth;
        set => this.Set(ref this.strokeWidth, value);
    }

    /// <summary>
    /// Gets or sets the space between characters.
    /// </summary>
    public double CharacterSpacing
    {
        get => this.characterSpacing;
        set => this.Set(ref this.characterSpacing, value);
    }

    private static string CurrentTime() => DateTime.Now.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);

    private void Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (!EqualityComparer<T>.Default.Equals(field, value))
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
