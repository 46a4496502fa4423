/*
 * Holds markdown styling as string-valued bindable properties and turns them into one stylesheet
 * string. A fixed default stylesheet is merged with rules built from the heading, body and table
 * properties to form a base. The free-form CssStyleRules text is then merged over that base into
 * the internal _cssStyle field. Merging works per selector and then per property, so a later
 * source replaces only the declarations it names. The constructor builds both layers once; the
 * properties register no change callbacks here, so _cssStyle shows later edits only after
 * UpdateBaseCss and then UpdateCombinedCss run again, in that order.
 */
using Microsoft.Maui.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Syncfusion.Maui.MarkdownViewer
{
    /// <summary>
    /// Custom Style class to customize available markdown style class properties
    /// </summary>
    public sealed class MarkdownStyleSettings : Element
    {
        /// <summary>
        /// Identifies the <see cref="H1FontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty H1FontSizeProperty = BindableProperty.Create("H1FontSize", typeof(string), typeof(MarkdownStyleSettings), "28px");

        /// <summary>
        /// Gets or sets the font size h1.
        /// </summary>
        public string H1FontSize
        {
            // The string is written as-is after font-size in the generated h1 rule, so it must
            // carry its own unit: "28px" gives font-size: 28px.
            get { return (string)GetValue(H1FontSizeProperty); }
            set { SetValue(H1FontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="H1Color"/> bindable property
        /// </summary>
        public static readonly BindableProperty H1ColorProperty = BindableProperty.Create("H1Color", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color h1.
        /// </summary>
        public string H1Color
        {
            // Written as-is as the h1 color value, and no check is made on the text.
            get { return (string)GetValue(H1ColorProperty); }
            set { SetValue(H1ColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="H2FontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty H2FontSizeProperty = BindableProperty.Create("H2FontSize", typeof(string), typeof(MarkdownStyleSettings), "24px");

        /// <summary>
        /// Gets or sets the font size h2.
        /// </summary>
        public string H2FontSize
        {
            get { return (string)GetValue(H2FontSizeProperty); }
            set { SetValue(H2FontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="H2Color"/> bindable property
        /// </summary>
        public static readonly BindableProperty H2ColorProperty = BindableProperty.Create("H2Color", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color h2.
        /// </summary>
        public string H2Color
        {
            get { return (string)GetValue(H2ColorProperty); }
            set { SetValue(H2ColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="H3FontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty H3FontSizeProperty = BindableProperty.Create("H3FontSize", typeof(string), typeof(MarkdownStyleSettings), "22px");

        /// <summary>
        /// Gets or sets the font size h3.
        /// </summary>
        public string H3FontSize
        {
            get { return (string)GetValue(H3FontSizeProperty); }
            set { SetValue(H3FontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="H3Color"/> bindable property
        /// </summary>
        public static readonly BindableProperty H3ColorProperty = BindableProperty.Create("H3Color", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color h3.
        /// </summary>
        public string H3Color
        {
            get { return (string)GetValue(H3ColorProperty); }
            set { SetValue(H3ColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="BodyTextColor"/> bindable property
        /// </summary>
        public static readonly BindableProperty BodyTextColorProperty = BindableProperty.Create("BodyTextColor", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color body.
        /// </summary>
        public string BodyTextColor
        {
            // Emitted on the body selector, while h1 to h3, th and td get their own color rules,
            // so those elements do not take this value.
            get { return (string)GetValue(BodyTextColorProperty); }
            set { SetValue(BodyTextColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="BodyFontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty BodyFontSizeProperty = BindableProperty.Create("BodyFontSize", typeof(string), typeof(MarkdownStyleSettings), "16px");

        /// <summary>
        /// Gets or sets the font size body.
        /// </summary>
        public string BodyFontSize
        {
            get { return (string)GetValue(BodyFontSizeProperty); }
            set { SetValue(BodyFontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TableHeaderFontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty TableHeaderFontSizeProperty = BindableProperty.Create("TableHeaderFontSize", typeof(string), typeof(MarkdownStyleSettings), "14px");

        /// <summary>
        /// Gets or sets the font size table header.
        /// </summary>
        public string TableHeaderFontSize
        {
            get { return (string)GetValue(TableHeaderFontSizeProperty); }
            set { SetValue(TableHeaderFontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TableHeaderTextColor"/> bindable property
        /// </summary>
        public static readonly BindableProperty TableHeaderTextColorProperty = BindableProperty.Create("TableHeaderTextColor", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color table header.
        /// </summary>
        public string TableHeaderTextColor
        {
            get { return (string)GetValue(TableHeaderTextColorProperty); }
            set { SetValue(TableHeaderTextColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TableDataFontSize"/> bindable property
        /// </summary>
        public static readonly BindableProperty TableDataFontSizeProperty = BindableProperty.Create("TableDataFontSize", typeof(string), typeof(MarkdownStyleSettings), "14px");

        /// <summary>
        /// Gets or sets the font size table data.
        /// </summary>
        public string TableDataFontSize
        {
            get { return (string)GetValue(TableDataFontSizeProperty); }
            set { SetValue(TableDataFontSizeProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TableDataTextColor"/> bindable property
        /// </summary>
        public static readonly BindableProperty TableDataTextColorProperty = BindableProperty.Create("TableDataTextColor", typeof(string), typeof(MarkdownStyleSettings), "#1C1B1F");

        /// <summary>
        /// Gets or sets the font color table data.
        /// </summary>
        public string TableDataTextColor
        {
            get { return (string)GetValue(TableDataTextColorProperty); }
            set { SetValue(TableDataTextColorProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="TableBackground"/> bindable property
        /// </summary>
        public static readonly BindableProperty TableBackgroundProperty = BindableProperty.Create("TableBackground", typeof(string), typeof(MarkdownStyleSettings), "#00000000");

        /// <summary>
        /// Gets or sets the Background color of the table.
        /// </summary>
        public string TableBackground
        {
            // Emitted as background-color on the table selector. The default sheet's table rule
            // sets no background, so this declaration is added next to border-collapse and
            // box-sizing rather than replacing anything.
            get { return (string)GetValue(TableBackgroundProperty); }
            set { SetValue(TableBackgroundProperty, value); }
        }

        /// <summary>
        /// Raw CSS text merged last, over both the default sheet and the generated rules, so its
        /// declarations win for matching selectors. Selectors match as whole trimmed text, ignoring
        /// case, so "th" and "th, td" are separate entries.
        /// </summary>
        public static readonly BindableProperty CssStyleRulesProperty = BindableProperty.Create("CssStyleRules", typeof(string), typeof(MarkdownStyleSettings), string.Empty);

        /// <summary>
        /// Example: setting "h1 { color: red }" keeps every other h1 declaration from the base and
        /// replaces only color.
        /// </summary>
        public string CssStyleRules
        {
            get { return (string)GetValue(CssStyleRulesProperty); }
            set { SetValue(CssStyleRulesProperty, value); }
        }

        /// <summary>
        /// Default sheet merged with the property-generated rules. UpdateBaseCss rebuilds it and
        /// UpdateCombinedCss reads it.
        /// </summary>
        private string _baseCss = string.Empty;

        /// <summary>
        /// Fixed starting sheet. Its rules are parsed first in the merge, so generated and custom
        /// rules override its declarations selector by selector.
        /// </summary>
        private string _defaultCss = @"
            body {
                background: #FFFBFE;
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 20px;
            }
            h1 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 700;
                line-height: 39px;
            }
            h2 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 700;
                line-height: 32px;
            }
            h3 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 600;
                line-height: 28px;
            }
            h4 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 600;
                font-size: 20px;
                line-height: 26px;
            }
            h5 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 500;
                font-size: 18px;
                line-height: 22px;
            }
            h6 {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 500;
                font-size: 16px;
                line-height: 20px;
            }
            a {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 20px;
                letter-spacing: 0.25px;
                color: #005EEB;
                text-decoration: none;
            }
            a:hover {
                color: #005EEB;
                text-decoration: underline;
                border-bottom: 1px solid #735EAB;
            }
            a:active {
                color: #005EEB;
                text-decoration: underline;
                border-bottom: 1px solid #7965AF;
            }
            ol li {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 32px;
                letter-spacing: 0.15px;
            }
            ul li {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 32px;
                letter-spacing: 0.15px;
            }
            ul li::marker {
                background: #1C1B1F;
            }
            table {
                box-sizing: border-box;
                border-collapse: collapse;
            }
            th, td {
                border: 1px solid #CAC4D0;
                padding: 8px;
            }
            th {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 500;
                line-height: 20px;
                letter-spacing: 0.1px;
                mix-blend-mode: normal;
            }
            td {
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 20px;
                letter-spacing: 0.25px;
                mix-blend-mode: normal;
            }
            pre {
                background: #F7F2FB;
                border-radius: 12px;
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 32px;
                letter-spacing: 0.15px;
                padding: 16px;
                overflow-x: auto;
            }
            code {
                background: #F7F2FB;
                border-radius: 4px;
                font-family: 'Roboto';
                font-style: normal;
                font-weight: 400;
                line-height: 32px;
                letter-spacing: 0.15px;
                padding: 2px 4px;
            }
            blockquote {
                    border-left: 4px solid;
                    margin-left: 0;
                    padding-left: 10px;
                    border-left-color: #dfe2e5;
                    color: #6a737d;
            }
            .mermaid {
                text-align: center;
                margin: 10px 0;
                max-width: 100%;
                overflow-x: auto;
            }
            .mermaid svg {
                max-width: 100%;
                height: auto;
            }
            img {
                max-width: 100%;
                height: auto;
                display: block;
                margin: 0 auto;
            }
            ";

        /// <summary>
        /// Final stylesheet text, written only by UpdateCombinedCss and left internal for reading
        /// elsewhere in the assembly.
        /// </summary>
        internal string _cssStyle = string.Empty;

        public MarkdownStyleSettings()
        {
            // UpdateBaseCss must run first because UpdateCombinedCss reads _baseCss. In the
            // reverse order, _cssStyle would be built from an empty base and lose the default and
            // generated rules.
            UpdateBaseCss();
            UpdateCombinedCss();
        }

        /// <summary>
        /// Resets all the style properties to their default values.
        /// </summary>
        public void ResetToDefaults()
        {
            // Assigns each property its registered default through the setters. It does not
            // rebuild _baseCss or _cssStyle, so those keep the old styles until the update methods
            // are called.
            H1FontSize = (string)H1FontSizeProperty.DefaultValue;
            H1Color = (string)H1ColorProperty.DefaultValue;
            H2FontSize = (string)H2FontSizeProperty.DefaultValue;
            H2Color = (string)H2ColorProperty.DefaultValue;
            H3FontSize = (string)H3FontSizeProperty.DefaultValue;
            H3Color = (string)H3ColorProperty.DefaultValue;
            BodyTextColor = (string)BodyTextColorProperty.DefaultValue;
            BodyFontSize = (string)BodyFontSizeProperty.DefaultValue;
            TableHeaderFontSize = (string)TableHeaderFontSizeProperty.DefaultValue;
            TableHeaderTextColor = (string)TableHeaderTextColorProperty.DefaultValue;
            TableDataFontSize = (string)TableDataFontSizeProperty.DefaultValue;
            TableDataTextColor = (string)TableDataTextColorProperty.DefaultValue;
            TableBackground = (string)TableBackgroundProperty.DefaultValue;
            // With the empty default, a later UpdateCombinedCss adds no custom rules over the
            // base.
            CssStyleRules = (string)CssStyleRulesProperty.DefaultValue;
        }
        
        internal void UpdateBaseCss()
        {
            // Builds one rule per selector from the current property values. With the defaults,
            // the h1 line reads "h1 { color: #1C1B1F; font-size: 28px }".
            var customCss = new StringBuilder();
            customCss.AppendLine($"h1 {{ color: {H1Color}; font-size: {H1FontSize} }}");
            customCss.AppendLine($"h2 {{ color: {H2Color}; font-size: {H2FontSize} }}");
            customCss.AppendLine($"h3 {{ color: {H3Color}; font-size: {H3FontSize} }}");
            customCss.AppendLine($"body {{ color: {BodyTextColor}; font-size: {BodyFontSize} }}");
            customCss.AppendLine($"table {{ background-color: {TableBackground} }}");
            customCss.AppendLine($"th {{ color: {TableHeaderTextColor}; font-size: {TableHeaderFontSize} }}");
            customCss.AppendLine($"td {{ color: {TableDataTextColor}; font-size: {TableDataFontSize} }}");
            // Trim removes the last newline left by AppendLine. The generated rules are merged
            // after the default sheet, so their color and font-size replace or join that sheet's
            // declarations for the same selector.
            _baseCss = CombineCss(_defaultCss, customCss.ToString().Trim());
        }

        internal void UpdateCombinedCss()
        {
            // If CssStyleRules is empty or whitespace, CombineCss reparses _baseCss alone, and the
            // result is the base rules written out again.
            _cssStyle = CombineCss(_baseCss, CssStyleRules);
        }

        /// <summary>
        /// Both inputs feed one selector map that ignores case. baseCss is parsed first and
        /// customCss second, so when both name the same property the custom value wins. Inputs that
        /// are empty or whitespace are skipped. Each selector is then written out once as "selector
        /// { declarations }".
        /// </summary>
        private string CombineCss(string baseCss, string customCss)
        {
            var combinedRules = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            if (!string.IsNullOrWhiteSpace(baseCss))
            {
                ParseCssRules(baseCss, combinedRules);
            }

            if (!string.IsNullOrWhiteSpace(customCss))
            {
                ParseCssRules(customCss, combinedRules);
            }

            var resultCss = new StringBuilder();
            // Each selector appears once in the output, however many blocks named it in the
            // inputs.
            foreach (var rule in combinedRules)
            {
                resultCss.AppendLine($"{rule.Key} {{ {rule.Value} }}");
            }
            // Trim drops the newline after the last rule. An empty map gives an empty string.
            return resultCss.ToString().Trim();
        }

        /// <summary>
        /// Adds each "selector { body }" block of css to rules, merging its declarations when the
        /// selector is already present.
        /// </summary>
        private void ParseCssRules(string css, Dictionary<string, string> rules)
        {
            if (string.IsNullOrWhiteSpace(css)) return;

            // Group 1 takes everything up to an opening brace as the selector, and group 2 takes
            // everything up to the next closing brace as the body. Newlines and indentation
            // between blocks therefore fall into group 1 and are removed by the Trim below.
            var pattern = @"([^{]+)\s*\{\s*([^}]*)\s*\}";
            var regex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            var matches = regex.Matches(css);

            foreach (Match match in matches)
            {
                if (match.Groups.Count < 3) continue;

                string selector = match.Groups[1].Value.Trim();
                string properties = match.Groups[2].Value.Trim();

                // Blocks with an empty body, such as "p { }", are skipped and add no selector.
                if (string.IsNullOrWhiteSpace(selector) || string.IsNullOrWhiteSpace(properties))
                    continue;

                if (rules.TryGetValue(selector, out var existingProperties))
                {
                    // Both bodies are turned into property maps and merged. For h1, the default
                    // "font-weight: 700" and "line-height: 39px" stay, and the generated color and
                    // font-size are added, before the map is rejoined.
                    var newProps = ParseProperties(properties);
                    var existingProps = ParseProperties(existingProperties);
                    foreach (var prop in newProps)
                    {
                        // Keys match regardless of case, so "Color" in a later block replaces
                        // "color" from an earlier one.
                        existingProps[prop.Key] = prop.Value; // Override property
                    }
                    rules[selector] = CombineProperties(existingProps);
                }
                else
                {
                    // The first occurrence is stored as the raw trimmed body. It is rewritten into
                    // the "; "-joined form only when a later block with the same selector forces a
                    // merge.
                    rules[selector] = properties;
                }
            }
        }

        private Dictionary<string, string> ParseProperties(string properties)
        {
            var propDict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // RemoveEmptyEntries drops the empty piece after a trailing semicolon, so "a: 1;"
            // yields a single declaration.
            var props = properties.Split(';', StringSplitOptions.RemoveEmptyEntries);
            foreach (var prop in props)
            {
                var keyValue = prop.Split(':', StringSplitOptions.RemoveEmptyEntries);
                // Only pieces that split into exactly two parts on ':' are kept. A piece with no
                // colon, or with more than one, adds nothing to the map.
                if (keyValue.Length == 2)
                {
                    var key = keyValue[0].Trim();
                    var value = keyValue[1].Trim();
                    propDict[key] = value;
                }
            }
            return propDict;
        }

        private string CombineProperties(Dictionary<string, string> properties)
        {
            // Rejoins declarations with "; " and no trailing semicolon. For example, color red and
            // font-size 28px become "color: red; font-size: 28px".
            return string.Join("; ", properties.Select(p => $"{p.Key}: {p.Value}"));
        }
    }
}
