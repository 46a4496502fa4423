using SampleBrowser.Maui.Base;

using Syncfusion.Maui.NavigationDrawer;


namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
	public partial class GettingStartedDesktop: SampleView
	{
		public GettingStartedDesktop()
		{
			#if !NET8_0
			InitializeComponent();
			this.mailList.ItemTemplate = new DataTemplate(this.LoadDataTemplate);
			#endif
		}

		protected override void OnSelectedThemeChanged(string theme)
		{
			base.OnSelectedThemeChanged(theme);
			
			#if !NET8_0
			if (theme == "Dark")
				this.navigationDrawer.DrawerSettings.DrawerShadowColor = Colors.DimGray;
			else
				this.navigationDrawer.DrawerSettings.DrawerShadowColor = Colors.Gainsboro;
			#endif
		}
	}
}
