// Stand-in for Syncfusion.Maui.Core's theme support: a control's style dictionary is merged so
// its styles apply, the theme keys those styles look up resolve to plain values in one theme
// dictionary, and a theme element is told when its theme key changes.
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Internals;

namespace Syncfusion.Maui.Themes
{
    /// <summary>
    /// An element whose look follows the theme.
    /// </summary>
    public interface IThemeElement
    {
        /// <summary>
        /// Called when the element's control theme changes.
        /// </summary>
        /// <param name="oldTheme">The previous theme.</param>
        /// <param name="newTheme">The new theme.</param>
        void OnControlThemeChanged(string oldTheme, string newTheme);

        /// <summary>
        /// Called when the common theme changes.
        /// </summary>
        /// <param name="oldTheme">The previous theme.</param>
        /// <param name="newTheme">The new theme.</param>
        void OnCommonThemeChanged(string oldTheme, string newTheme);
    }

    /// <summary>
    /// A control that brings its own style dictionary.
    /// </summary>
    public interface IParentThemeElement : IThemeElement
    {
        /// <summary>
        /// Gets the control's style dictionary.
        /// </summary>
        /// <returns>The styles of the control and its parts.</returns>
        ResourceDictionary GetThemeDictionary();
    }

    /// <summary>
    /// The visual themes.
    /// </summary>
    public enum SfVisuals
    {
        /// <summary>The light theme.</summary>
        MaterialLight,

        /// <summary>The dark theme.</summary>
        MaterialDark,
    }

    /// <summary>
    /// Registers theme elements: merges a control's style dictionary, applies its styles to the
    /// control's non-visual parts, and tells elements when their theme key changes.
    /// </summary>
    public static class ThemeElement
    {
        /// <summary>
        /// The key of the common theme.
        /// </summary>
        public const string CommonThemeKey = "SfCommonTheme";

        private static readonly BindableProperty ControlThemeProperty =
            BindableProperty.CreateAttached("ControlTheme", typeof(string), typeof(ThemeElement), null, propertyChanged: OnControlThemeChanged);

        private static readonly BindableProperty CommonThemeProperty =
            BindableProperty.CreateAttached("CommonTheme", typeof(string), typeof(ThemeElement), null, propertyChanged: OnCommonThemeChanged);

        private static readonly Dictionary<string, ResourceDictionary> StyleDictionaries = new();

        private static readonly List<(WeakReference<Element> Element, string ControlKey)> Waiting = new();

        private static readonly ConditionalWeakTable<Element, HashSet<BindableProperty>> StyledProperties = new();

        /// <summary>
        /// Registers an element under its control's theme key.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="controlKey">The control's theme key, such as "SfKanbanTheme".</param>
        public static void InitializeThemeResources(this Element element, string controlKey)
        {
            var theme = SyncfusionThemeResourceDictionary.EnsureInApplication();
            theme?.EnsureControlKey(controlKey);

            if (element is IParentThemeElement parent)
            {
                if (!StyleDictionaries.TryGetValue(controlKey, out var styles))
                {
                    styles = parent.GetThemeDictionary();
                    StyleDictionaries[controlKey] = styles;
                }

                // A control whose styles all come from its own code has no dictionary to merge.
                if (styles != null)
                {
                    if (element is VisualElement visual && !visual.Resources.MergedDictionaries.Contains(styles))
                    {
                        visual.Resources.MergedDictionaries.Add(styles);
                    }

                    ApplyToWaiting(controlKey, styles);
                }
            }
            else if (element is not VisualElement)
            {
                if (StyleDictionaries.TryGetValue(controlKey, out var styles))
                {
                    ApplyStyle(element, styles);
                }
                else
                {
                    Waiting.Add((new WeakReference<Element>(element), controlKey));
                }
            }

            if (element is IThemeElement)
            {
                element.SetDynamicResource(ControlThemeProperty, controlKey);
                element.SetDynamicResource(CommonThemeProperty, CommonThemeKey);
            }
        }

        private static void ApplyToWaiting(string controlKey, ResourceDictionary styles)
        {
            for (var index = Waiting.Count - 1; index >= 0; index--)
            {
                var (reference, key) = Waiting[index];
                if (!reference.TryGetTarget(out var element))
                {
                    Waiting.RemoveAt(index);
                }
                else if (key == controlKey)
                {
                    Waiting.RemoveAt(index);
                    ApplyStyle(element, styles);
                }
            }
        }

        // MAUI applies implicit styles only to visual elements; a control's non-visual parts
        // (settings, styles) get the setters of the style whose target is their type.
        private static void ApplyStyle(Element element, ResourceDictionary styles)
        {
            var style = FindStyle(styles, element.GetType());
            if (style == null)
            {
                return;
            }

            var applied = StyledProperties.GetOrCreateValue(element);
            foreach (var setter in style.Setters)
            {
                if (setter.Property == null || (element.IsSet(setter.Property) && !applied.Contains(setter.Property)))
                {
                    continue;
                }

                if (setter.Value is DynamicResource dynamic)
                {
                    element.SetDynamicResource(setter.Property, dynamic.Key);
                }
                else
                {
                    element.SetValue(setter.Property, setter.Value);
                }

                applied.Add(setter.Property);
            }
        }

        private static Style? FindStyle(ResourceDictionary styles, Type type)
        {
            if (styles.TryGetValue(type.FullName!, out var value) && value is Style style)
            {
                return style;
            }

            foreach (var merged in styles.MergedDictionaries)
            {
                if (FindStyle(merged, type) is Style found)
                {
                    return found;
                }
            }

            return null;
        }

        private static void OnControlThemeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IThemeElement element && oldValue is string oldTheme && newValue is string newTheme)
            {
                element.OnControlThemeChanged(oldTheme, newTheme);
            }
        }

        private static void OnCommonThemeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IThemeElement element && oldValue is string oldTheme && newValue is string newTheme)
            {
                element.OnCommonThemeChanged(oldTheme, newTheme);
            }
        }
    }

    /// <summary>
    /// The one theme dictionary: every theme key of the controls, with its value in the light or
    /// dark theme as <see cref="VisualTheme"/> says. An app merges it into its resources.
    /// </summary>
    public partial class SyncfusionThemeResourceDictionary : ResourceDictionary
    {
        private SfVisuals visualTheme;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncfusionThemeResourceDictionary"/> class,
        /// in the light theme.
        /// </summary>
        public SyncfusionThemeResourceDictionary()
        {
            this.Apply();
        }

        /// <summary>
        /// Gets or sets the theme whose values the keys hold.
        /// </summary>
        public SfVisuals VisualTheme
        {
            get => this.visualTheme;
            set
            {
                if (this.visualTheme != value)
                {
                    this.visualTheme = value;
                    this.Apply();
                }
            }
        }

        /// <summary>
        /// Gets every theme key with its light and dark values, gathered from the key tables of
        /// this class's files.
        /// </summary>
        internal static IReadOnlyList<ThemeKey> ThemeKeys { get; } = typeof(SyncfusionThemeResourceDictionary)
            .GetFields(BindingFlags.NonPublic | BindingFlags.Static)
            .Where(field => field.FieldType == typeof(ThemeKey[]))
            .SelectMany(field => (ThemeKey[])field.GetValue(null)!)
            .ToList();

        /// <summary>
        /// Finds the theme dictionary in the app's resources, and merges one there if the app
        /// has none.
        /// </summary>
        /// <returns>The theme dictionary, or null when no app runs.</returns>
        internal static SyncfusionThemeResourceDictionary? EnsureInApplication()
        {
            var resources = Application.Current?.Resources;
            if (resources == null)
            {
                return null;
            }

            var theme = resources.MergedDictionaries.OfType<SyncfusionThemeResourceDictionary>().FirstOrDefault();
            if (theme == null)
            {
                theme = new SyncfusionThemeResourceDictionary();
                resources.MergedDictionaries.Add(theme);
            }

            return theme;
        }

        /// <summary>
        /// Adds a control's theme key, whose value is the theme's name, if the table lacks it.
        /// </summary>
        /// <param name="controlKey">The control's theme key.</param>
        internal void EnsureControlKey(string controlKey)
        {
            if (!this.ContainsKey(controlKey))
            {
                this[controlKey] = this.VisualTheme.ToString();
            }
        }

        private void Apply()
        {
            var dark = this.VisualTheme == SfVisuals.MaterialDark;
            foreach (var key in ThemeKeys)
            {
                this[key.Key] = dark ? key.Dark : key.Light;
            }

            foreach (var controlKey in this.Keys.Where(k => k.EndsWith("Theme", StringComparison.Ordinal) && k.StartsWith("Sf", StringComparison.Ordinal)).ToList())
            {
                this[controlKey] = this.VisualTheme.ToString();
            }

            this[ThemeElement.CommonThemeKey] = this.VisualTheme.ToString();
        }
    }

    /// <summary>
    /// A theme key with its value in the light and in the dark theme.
    /// </summary>
    /// <param name="Key">The key.</param>
    /// <param name="Light">The value in the light theme.</param>
    /// <param name="Dark">The value in the dark theme.</param>
    internal sealed record ThemeKey(string Key, object Light, object Dark)
    {
        /// <summary>
        /// Creates a colour key from two hexadecimal colours.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="light">The light theme's colour.</param>
        /// <param name="dark">The dark theme's colour.</param>
        /// <returns>The key.</returns>
        public static ThemeKey Color(string key, string light, string dark) => new(key, Microsoft.Maui.Graphics.Color.FromArgb(light), Microsoft.Maui.Graphics.Color.FromArgb(dark));

        /// <summary>
        /// Creates a key whose value is the same number in both themes.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The number.</param>
        /// <returns>The key.</returns>
        public static ThemeKey Number(string key, double value) => new(key, value, value);
    }
}
