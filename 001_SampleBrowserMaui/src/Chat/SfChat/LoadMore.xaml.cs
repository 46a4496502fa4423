namespace SampleBrowser.Maui.Chat.SfChat
{
	/// <summary>
	/// LoadMore chat sample page.
	/// </summary>
	public partial class LoadMore : Base.SampleView
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="LoadMore" /> class.
		/// </summary>
		public LoadMore()
		{
			// Builds the XAML tree, creating the LoadMoreViewModel the chat binds to and attaching
			// LoadMoreBehavior.
			InitializeComponent();
		}
		#endregion
	}
}
