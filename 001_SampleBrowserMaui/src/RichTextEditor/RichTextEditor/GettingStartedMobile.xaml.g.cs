namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
	public  partial class GettingStartedMobile : global::SampleBrowser.Maui.Base.SampleView
	{
		 public GettingStartedMobile()
			{
			InitializeComponent();
			BindingContext = new MailViewModel(null);
			}
	}
}
