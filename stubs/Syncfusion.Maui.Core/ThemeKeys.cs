// Stand-in for Syncfusion.Maui.Core's theme values: the light and dark value of each theme key
// that the controls' styles and the samples look up. One table a control.
namespace Syncfusion.Maui.Themes
{
    /// <content>
    /// The key tables.
    /// </content>
    public partial class SyncfusionThemeResourceDictionary
    {
        private static readonly ThemeKey[] AIAssistViewKeys =
        {
            new("SfAIAssistViewTheme", "MaterialLight", "MaterialDark"),
        };

        private static readonly ThemeKey[] DataFormKeys =
        {
            ThemeKey.Color("SfDataFormNormalBackground", "#FFFFFF", "#1C1B1F"),
            ThemeKey.Color("SfDataFormNormalEditorBackground", "#FFFFFF", "#1C1B1F"),
            ThemeKey.Color("SfDataFormNormalEditorStroke", "#79747E", "#938F99"),
            ThemeKey.Color("SfDataFormDisabledEditorStroke", "#1F1C1B1F", "#1FE6E1E5"),
            ThemeKey.Color("SfDataFormFocusedEditorStroke", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfDataFormNormalEditorTextColor", "#1C1B1F", "#E6E1E5"),
        };

        private static readonly ThemeKey[] ImageEditorKeys =
        {
            ThemeKey.Color("SfImageEditorNormalToolbarBackgroundColor", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfImageEditorNormalToolbarBorderColor", "#CAC4D0", "#49454F"),
            ThemeKey.Color("SfImageEditorNormalToolbarIconColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfImageEditorDisabledToolbarIconColor", "#611C1B1F", "#61E6E1E5"),
            ThemeKey.Color("SfImageEditorNormalToolbarTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfImageEditorHoverToolbarIconBackground", "#141C1B1F", "#14E6E1E5"),
            ThemeKey.Color("SfImageEditorPressedToolbarIconBackground", "#1F1C1B1F", "#1FE6E1E5"),
            ThemeKey.Color("SfImageEditorSelectionStroke", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfImageEditorFocusedColorPaletteColor", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfImageEditorToolbarIconSeparatorColor", "#CAC4D0", "#49454F"),
            ThemeKey.Number("SfImageEditorNormalToolbarTextFontSize", 12),
        };

        private static readonly ThemeKey[] KanbanKeys =
        {
            ThemeKey.Color("SfKanbanBackgroundColor", "#FFFFFF", "#1C1B1F"),
            ThemeKey.Color("SfKanbanColumnBackgroundColor", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfKanbanHeaderBackgroundColor", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfKanbanHeaderCollapsedBackgroundColor", "#ECE6F0", "#2B2930"),
            ThemeKey.Color("SfKanbanHeaderTitleTextColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfKanbanHeaderInfoTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfKanbanCardBackgroundColor", "#FFFFFF", "#2B2930"),
            ThemeKey.Color("SfKanbanCardBorderColor", "#CAC4D0", "#49454F"),
            ThemeKey.Color("SfKanbanCardTitleColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfKanbanCardTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfKanbanCardTagBackgroundColor", "#E8DEF8", "#4A4458"),
            ThemeKey.Color("SfKanbanCardTagTextColor", "#1D192B", "#E8DEF8"),
            ThemeKey.Color("SfKanbanCardPlaceholder", "#E8DEF8", "#4A4458"),
            ThemeKey.Color("SfKanbanCardPlaceholderStroke", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfKanbanPlaceholderTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfKanbanPlaceholderSelectedTextColor", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfKanbanNoItemTextColor", "#49454F", "#CAC4D0"),
        };

        private static readonly ThemeKey[] RadialMenuKeys =
        {
            ThemeKey.Color("SfRadialMenuBackgroundColor", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfRadialMenuRimColor", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfRadialMenuCenterButtonBackgroundColor", "#FFFFFF", "#1C1B1F"),
            ThemeKey.Color("SfRadialMenuCenterButtonPrimaryBackground", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfRadialMenuItemTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfRadialMenuSelectionColor", "#E8DEF8", "#4A4458"),
            ThemeKey.Color("SfRadialMenuSeparatorColor", "#CAC4D0", "#49454F"),
        };

        private static readonly ThemeKey[] RichTextEditorKeys =
        {
            ThemeKey.Color("SfRichTextEditorQuotationColor", "#CAC4D0", "#49454F"),
            ThemeKey.Color("SfRichTextEditorFontStyleBorder", "#79747E", "#938F99"),
            ThemeKey.Color("SfRichTextToolbarItemNormalBackground", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfRichTextToolbarItemNormalTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfRichTextToolbarItemHoverIconColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfRichTextToolbarItemSelectionIconColor", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfRichTextToolbarSeparatorStroke", "#CAC4D0", "#49454F"),
            ThemeKey.Color("SfRichTextToolbarTableCellHighlightColor", "#E8DEF8", "#4A4458"),
            ThemeKey.Color("SfRichTextToolbarForwardButtonBackground", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfRichTextToolbarForwardButtonIconColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfRichTextToolbarBackwardButtonBackground", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfRichTextToolbarBackwardButtonIconColor", "#49454F", "#CAC4D0"),
        };

        private static readonly ThemeKey[] SchedulerKeys =
        {
            ThemeKey.Color("SfSchedulerNormalBackground", "#FFFFFF", "#1C1B1F"),
            ThemeKey.Color("SfSchedulerNormalCurrentMonthTextColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfSchedulerNormalTodayHighlightBrush", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfSchedulerNormalTodayTextColor", "#FFFFFF", "#381E72"),
            ThemeKey.Color("SfSchedulerNormalViewHeaderDayTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfSchedulerNormalWeekNumberBackground", "#F7F2FB", "#211F26"),
        };

        private static readonly ThemeKey[] SliderKeys =
        {
            ThemeKey.Color("SfSliderNormalThumbFillBrush", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfSliderNormalTooltipFillBrush", "#6750A4", "#D0BCFF"),
            ThemeKey.Color("SfSliderNormalTooltipTextColor", "#FFFFFF", "#381E72"),
            ThemeKey.Color("SfSliderNormalActiveLabelTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfSliderDisabledActiveTrackFillBrush", "#611C1B1F", "#61E6E1E5"),
            ThemeKey.Color("SfSliderDisabledInactiveTrackFillBrush", "#1F1C1B1F", "#1FE6E1E5"),
            ThemeKey.Color("SfSliderDisabledThumbFillBrush", "#611C1B1F", "#61E6E1E5"),
        };

        private static readonly ThemeKey[] TreeMapKeys =
        {
            ThemeKey.Color("SfTreeMapNormalBackground", "#00FFFFFF", "#00000000"),
            ThemeKey.Color("SfTreeMapGroupItemNormalBackground", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfTreeMapGroupItemNormalStroke", "#CAC4D0", "#49454F"),
            ThemeKey.Color("SfTreeMapGroupItemNormalTextColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Number("SfTreeMapGroupItemNormalStrokeWidth", 1),
            ThemeKey.Number("SfTreeMapGroupItemNormalFontSize", 14),
            ThemeKey.Color("SfTreeMapItemHoverStroke", "#49454F", "#CAC4D0"),
            ThemeKey.Color("SfTreeMapItemKeyboardFocusedStroke", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfTreeMapSelectedItemStroke", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfTreeMapSelectedItemHoverStroke", "#49454F", "#CAC4D0"),
            ThemeKey.Number("SfTreeMapSelectedItemStrokeWidth", 2),
            ThemeKey.Color("SfTreeMapDrillDownHeaderBackground", "#F7F2FB", "#211F26"),
            ThemeKey.Color("SfTreeMapDrillDownHeaderTextColor", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Number("SfTreeMapDrillDownNormalFontSize", 14),
            ThemeKey.Color("SfTreeMapLegendNormalTextColor", "#49454F", "#CAC4D0"),
            ThemeKey.Number("SfTreeMapLegendNormalFontSize", 12),
            ThemeKey.Color("SfTreeMapToolTipNormalBackground", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfTreeMapToolTipNormalStroke", "#1C1B1F", "#E6E1E5"),
            ThemeKey.Color("SfTreeMapToolTipNormalTextColor", "#F4EFF4", "#313033"),
            ThemeKey.Number("SfTreeMapToolTipNormalFontSize", 14),
        };
    }
}
