/*
 * Builds a four-column Kanban board in code, with themed styles, templates and selectors, and
 * binds its cards to the view model's MenuItems.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Kanban;
using Syncfusion.Maui.Kanban.Internals;
using SampleBrowser.Maui.Base;
using KanbanModel = Syncfusion.Maui.Kanban.Internals;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Kanban.SfKanban
{
    public partial class Customization : SampleView
    {
        #region Constructor

        public Customization()
        {
            InitializeComponent();
        }

        #endregion

        private void InitializeComponent()
        {
            var lightOrderColor = Color.FromArgb("#914C00");
            var darkOrderColor = Color.FromArgb("#FFB77F");
            var lightReadyToServeColor = Color.FromArgb("#B3261E");
            var darkReadyToServeColor = Color.FromArgb("#F2B8B5");
            var deliveryColor = Color.FromArgb("#205107");
            var darkDeliveryColor = Color.FromArgb("#B1E9CD");
            var lightMenuBackgroundColor = Color.FromArgb("#D6F6EDFF");
            var darkMenuBackgroundColor = Color.FromArgb("#D6381E72");
            var lightOrderBackgroundColor = Color.FromArgb("#1A914C00");
            var darkOrderBackgroundColor = Color.FromArgb("#1AFFB77F");
            var lightReadyToServeBackgroundColor = Color.FromArgb("#1AB3261E");
            var darkReadyToServeBackgroundColor = Color.FromArgb("#1AF2B8B5");
            var darkDeliveryBackgroundColor = Color.FromArgb("#33006E2C");
            var lightDeliveryBackgroundColor = Color.FromArgb("#1A006E2C");
            var primary = Color.FromArgb("#6750A4");

            var colors = new ResourceDictionary
            {
                { "LightOrderColor", lightOrderColor },
                { "DarkOrderColor", darkOrderColor },
                { "LightReadyToServeColor", lightReadyToServeColor },
                { "DarkReadyToServeColor", darkReadyToServeColor },
                { "DeliveryColor", deliveryColor },
                { "DarkDeliveryColor", darkDeliveryColor },
                { "LightMenuBackgroundColor", lightMenuBackgroundColor },
                { "DarkMenuBackgroundColor", darkMenuBackgroundColor },
                { "LightOrderBackgroundColor", lightOrderBackgroundColor },
                { "DarkOrderBackgroundColor", darkOrderBackgroundColor },
                { "LightReadyToServeBackgroundColor", lightReadyToServeBackgroundColor },
                { "DarkReadyToServeBackgroundColor", darkReadyToServeBackgroundColor },
                { "DarkDeliveryBackgroundColor", darkDeliveryBackgroundColor },
                { "LightDeliveryBackgroundColor", lightDeliveryBackgroundColor },
                { "Primary", primary },
            };

            BindingContext = new CustomizationViewModel();
            Resources.Add(colors);

            var noCardTemplate = new DataTemplate(new NoCardTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("NoCardTemplate", noCardTemplate);

            var orderPlaceholderStyle = new KanbanPlaceholderStyle();
            orderPlaceholderStyle.SetValue(KanbanPlaceholderStyle.BackgroundProperty, Brush.Transparent);
            orderPlaceholderStyle.SetValue(KanbanPlaceholderStyle.SelectionIndicatorBackgroundProperty, Brush.Transparent);
            orderPlaceholderStyle.SetAppThemeColor(KanbanPlaceholderStyle.SelectionIndicatorStrokeProperty, lightOrderColor, darkOrderColor);
            var orderIndicatorTextStyle = new KanbanTextStyle();
            orderIndicatorTextStyle.SetAppThemeColor(KanbanTextStyle.TextColorProperty, lightOrderColor, darkOrderColor);
            orderPlaceholderStyle.SetValue(KanbanPlaceholderStyle.SelectionIndicatorTextStyleProperty, orderIndicatorTextStyle);
            Resources.Add("OrderPlaceholderStyle", orderPlaceholderStyle);

            var readyToServePlaceholderStyle = new KanbanPlaceholderStyle();
            readyToServePlaceholderStyle.SetValue(KanbanPlaceholderStyle.SelectionIndicatorBackgroundProperty, Brush.Transparent);
            readyToServePlaceholderStyle.SetValue(KanbanPlaceholderStyle.BackgroundProperty, Brush.Transparent);
            readyToServePlaceholderStyle.SetAppThemeColor(KanbanPlaceholderStyle.SelectionIndicatorStrokeProperty, lightReadyToServeColor, darkReadyToServeColor);
            Resources.Add("ReadytoServePlaceholderStyle", readyToServePlaceholderStyle);

            var deliveryPlaceholderStyle = new KanbanPlaceholderStyle();
            deliveryPlaceholderStyle.SetValue(KanbanPlaceholderStyle.SelectionIndicatorBackgroundProperty, Brush.Transparent);
            deliveryPlaceholderStyle.SetValue(KanbanPlaceholderStyle.BackgroundProperty, Brush.Transparent);
            deliveryPlaceholderStyle.SetAppThemeColor(KanbanPlaceholderStyle.SelectionIndicatorStrokeProperty, deliveryColor, darkDeliveryColor);
            Resources.Add("DeliveryPlaceholderStyle", deliveryPlaceholderStyle);

            var menuHeaderTemplate = new DataTemplate(new MenuHeaderTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("MenuHeaderTemplate", menuHeaderTemplate);
            var orderHeaderTemplate = new DataTemplate(new OrderHeaderTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("OrderHeaderTemplate", orderHeaderTemplate);
            var readyToServeHeaderTemplate = new DataTemplate(new ReadyToServeHeaderTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("ReadyToServeHeaderTemplate", readyToServeHeaderTemplate);
            var doorDeliveryHeaderTemplate = new DataTemplate(new DoorDeliveryHeaderTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("DoorDeliveryHeaderTemplate", doorDeliveryHeaderTemplate);
            var menuCardTemplate = new DataTemplate(new MenuCardTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("MenuCardTemplate", menuCardTemplate);
            var orderCardTemplate = new DataTemplate(new OrderCardTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("OrderCardTemplate", orderCardTemplate);
            var readyToServeCardTemplate = new DataTemplate(new ReadyToServeCardTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("ReadyToServeCardTemplate", readyToServeCardTemplate);
            var deliveryCardTemplate = new DataTemplate(new DeliveryCardTemplateLoader { root = this }.LoadDataTemplate);
            Resources.Add("DeliveryCardTemplate", deliveryCardTemplate);

            var cardTemplateSelector = new CardTemplateSelector
            {
                MenuTemplate = menuCardTemplate,
                OrderTemplate = orderCardTemplate,
                DeliveryTemplate = deliveryCardTemplate,
                ReadyToServeTemplate = readyToServeCardTemplate,
            };
            Resources.Add("CardTemplateSelector", cardTemplateSelector);

            var headerTemplateSelector = new HeaderTemplateSelector
            {
                MenuHeaderTemplate = menuHeaderTemplate,
                OrderHeaderTemplate = orderHeaderTemplate,
                ReadyToServeHeaderTemplate = readyToServeHeaderTemplate,
                DoorDeliveryHeaderTemplate = doorDeliveryHeaderTemplate,
            };
            Resources.Add("HeaderTemplateSelector", headerTemplateSelector);

            Application.Current?.Resources.TryGetValue("PrimaryBackground", out primaryBackground);

            var kanbanControl = new global::Syncfusion.Maui.Kanban.SfKanban();
            kanban = kanbanControl;
            kanbanControl.StyleId = "kanban";
            kanbanControl.SetValue(global::Syncfusion.Maui.Kanban.SfKanban.AutoGenerateColumnsProperty, false);
            kanbanControl.HorizontalOptions = LayoutOptions.Fill;
            kanbanControl.VerticalOptions = LayoutOptions.Fill;
            kanbanControl.SetBinding(global::Syncfusion.Maui.Kanban.SfKanban.ItemsSourceProperty, new Binding("MenuItems"));
            kanbanControl.SetValue(global::Syncfusion.Maui.Kanban.SfKanban.CardTemplateProperty, cardTemplateSelector);
            kanbanControl.DragEnd += OnHandleDragEnd;
            kanbanControl.SetValue(global::Syncfusion.Maui.Kanban.SfKanban.HeaderTemplateProperty, headerTemplateSelector);
            kanbanControl.SetValue(global::Syncfusion.Maui.Kanban.SfKanban.MinimumHeaderHeightProperty, 46d);

            var menuColumn = new KanbanColumn();
            menuColumn.SetValue(KanbanColumn.TitleProperty, "Menu");
            menuColumn.SetValue(KanbanColumn.CategoriesProperty, new CategoryTypeConverter().ConvertFromInvariantString("Menu"));
            menuColumn.SetValue(KanbanColumn.AllowDropProperty, false);
            menuColumn.SetAppThemeColor(KanbanColumn.BackgroundProperty, lightMenuBackgroundColor, darkMenuBackgroundColor);
            var menuErrorBar = new KanbanErrorBarSettings();
            menuErrorBar.SetValue(KanbanErrorBarSettings.HeightProperty, 2d);
            menuErrorBar.SetAppTheme<object>(KanbanErrorBarSettings.FillProperty, primary, primaryBackground);
            menuColumn.SetValue(KanbanColumn.ErrorBarSettingsProperty, menuErrorBar);
            kanbanControl.Columns.Add(menuColumn);

            var orderColumn = new KanbanColumn();
            orderColumn.SetValue(KanbanColumn.TitleProperty, "Order");
            orderColumn.SetValue(KanbanColumn.CategoriesProperty, new CategoryTypeConverter().ConvertFromInvariantString("Order for Dining, Order for Delivery"));
            orderColumn.SetAppThemeColor(KanbanColumn.BackgroundProperty, lightOrderBackgroundColor, darkOrderBackgroundColor);
            orderColumn.SetValue(KanbanColumn.PlaceholderStyleProperty, orderPlaceholderStyle);
            orderColumn.SetValue(KanbanColumn.NoCardTemplateProperty, noCardTemplate);
            var orderErrorBar = new KanbanErrorBarSettings();
            orderErrorBar.SetValue(KanbanErrorBarSettings.HeightProperty, 2d);
            orderErrorBar.SetAppThemeColor(KanbanErrorBarSettings.FillProperty, lightOrderColor, darkOrderColor);
            orderColumn.SetValue(KanbanColumn.ErrorBarSettingsProperty, orderErrorBar);
            kanbanControl.Columns.Add(orderColumn);

            var readyToServeColumn = new KanbanColumn();
            readyToServeColumn.SetValue(KanbanColumn.TitleProperty, "Ready to Serve");
            readyToServeColumn.SetValue(KanbanColumn.CategoriesProperty, new CategoryTypeConverter().ConvertFromInvariantString("Ready to Serve"));
            readyToServeColumn.SetValue(KanbanColumn.AllowDragProperty, false);
            readyToServeColumn.SetAppThemeColor(KanbanColumn.BackgroundProperty, Color.FromArgb("#1AB3261E"), Color.FromArgb("#1AF2B8B5"));
            readyToServeColumn.SetValue(KanbanColumn.PlaceholderStyleProperty, readyToServePlaceholderStyle);
            var readyToServeErrorBar = new KanbanErrorBarSettings();
            readyToServeErrorBar.SetValue(KanbanErrorBarSettings.HeightProperty, 2d);
            readyToServeErrorBar.SetAppThemeColor(KanbanErrorBarSettings.FillProperty, lightReadyToServeColor, darkReadyToServeColor);
            readyToServeColumn.SetValue(KanbanColumn.ErrorBarSettingsProperty, readyToServeErrorBar);
            kanbanControl.Columns.Add(readyToServeColumn);

            var deliveryColumn = new KanbanColumn();
            deliveryColumn.SetValue(KanbanColumn.TitleProperty, "Ready to Deliver");
            deliveryColumn.SetValue(KanbanColumn.CategoriesProperty, new CategoryTypeConverter().ConvertFromInvariantString("Door Delivery"));
            deliveryColumn.SetValue(KanbanColumn.AllowDragProperty, false);
            deliveryColumn.SetAppThemeColor(KanbanColumn.BackgroundProperty, lightDeliveryBackgroundColor, darkDeliveryBackgroundColor);
            deliveryColumn.SetValue(KanbanColumn.PlaceholderStyleProperty, deliveryPlaceholderStyle);
            var deliveryErrorBar = new KanbanErrorBarSettings();
            deliveryErrorBar.SetValue(KanbanErrorBarSettings.HeightProperty, 2d);
            deliveryErrorBar.SetAppThemeColor(KanbanErrorBarSettings.FillProperty, deliveryColor, darkDeliveryColor);
            deliveryColumn.SetValue(KanbanColumn.ErrorBarSettingsProperty, deliveryErrorBar);
            kanbanControl.Columns.Add(deliveryColumn);

            Content = kanbanControl;
        }

        /// <summary>
        /// Dark-theme fill for the Menu column's error bar; stays null if the application has no
        /// PrimaryBackground resource.
        /// </summary>
        private object? primaryBackground;
    }
}
