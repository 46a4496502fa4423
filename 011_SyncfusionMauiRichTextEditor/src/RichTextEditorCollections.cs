/*
 * Holds plain data objects for the editor: an alignment choice described by three strings, and
 * table state with its size, current cell and a selection flag. A TableInfo can be built from a
 * JSON string whose property names are matched regardless of case.
 */
using System.Text.Json;

namespace Syncfusion.Maui.RichTextEditor
{
    internal class AlignmentOption
    {
        public string DisplayName { get; set; } = string.Empty;
        public string TextName { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
    }

    internal class TableInfo
    {
        public int Rows { get; set; }
        
        public int Columns { get; set; }
        
        public int CurrentRow { get; set; } = 0;
        
        public int CurrentColumn { get; set; } = 0;
        
        public bool HasSelection { get; set; } = false;

        internal static TableInfo FromJson(string json)
        {
            // Null or empty input returns null without calling the deserializer.
            if (string.IsNullOrEmpty(json))
                return null;

            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            };

            var tableInfo = JsonSerializer.Deserialize<TableInfo>(json, options);
            return tableInfo;
        }
    }

}
