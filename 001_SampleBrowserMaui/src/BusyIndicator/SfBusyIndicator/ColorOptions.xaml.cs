/*
 * A SampleView page whose content comes from its compiled XAML markup; the code-behind adds
 * nothing beyond loading it.
 */
namespace SampleBrowser.Maui.BusyIndicator.SfBusyIndicator
{
    using Syncfusion.Maui.Core;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Controls.Xaml;
    using SampleBrowser.Maui.Base;
    using SampleBrowser.Maui.Base.Resources;
    using System.ComponentModel.DataAnnotations;
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ColorOptions : SampleView
    {
    public ColorOptions()
    {
        // Builds the controls declared in the XAML and assigns named elements, so it must run
        // before any of them is used.
        InitializeComponent();                        
    }
        }
    }
