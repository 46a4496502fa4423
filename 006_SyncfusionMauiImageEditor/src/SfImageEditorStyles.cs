/*
 * A public resource dictionary of image editor styles whose constructor only loads the
 * dictionary's declared content.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System;
using Label = Microsoft.Maui.Controls.Label;
using Slider = Microsoft.Maui.Controls.Slider;
using Span = Microsoft.Maui.Controls.Span;
using ProgressBar = Microsoft.Maui.Controls.ProgressBar;
using Color = Microsoft.Maui.Graphics.Color;
using Microsoft.Maui.Controls.Internals;
using Syncfusion.Maui.ImageEditor;
using Syncfusion.Maui.Toolbar;

namespace Syncfusion.Maui.ImageEditor
{
	public partial class SfImageEditorStyles : global::Microsoft.Maui.Controls.ResourceDictionary
	{
		/// <summary>
		/// InitializeComponent loads the resources that are declared for this partial class.
		/// </summary>
		public SfImageEditorStyles()
		{
			InitializeComponent();
		}
	}
}
