namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents a Date-Picker message.
/// </summary>
public sealed class DatePickerMessage : TextMessage, IDatePickerMessage
{
    /// <summary>
    /// Gets or sets a value that indicates whether the input type is date picker.
    /// </summary>
    internal bool IsDatePickerInput { get; set; }
}
