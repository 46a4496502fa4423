using System;
using System.Threading.Tasks;

namespace Syncfusion.Maui.RichTextEditor;

/// <summary>
/// Inserts, changes and deletes the page's tables, tells the editor when a table changed, and
/// opens the table menu where the page asks for it.
/// </summary>
internal class TableManager
{
    private readonly JavaScriptBridge? _javaScriptBridge;
    private TableOperationsContextMenu? _contextMenu;

    /// <summary>
    /// The editor whose tables the manager changes.
    /// </summary>
    internal WeakReference<SfRichTextEditor>? _editorRef;

    /// <summary>
    /// Initializes a new instance of the <see cref="TableManager"/> class.
    /// </summary>
    /// <param name="javaScriptBridge">The bridge to the page.</param>
    internal TableManager(JavaScriptBridge? javaScriptBridge)
    {
        _javaScriptBridge = javaScriptBridge;
        if (_javaScriptBridge != null)
        {
            _javaScriptBridge.TableContextMenuRequested += OnTableContextMenuRequested;
        }
    }

    /// <summary>
    /// Sets the editor whose tables the manager changes.
    /// </summary>
    /// <param name="editor">The editor.</param>
    internal void SetEditor(SfRichTextEditor editor)
    {
        _editorRef = new WeakReference<SfRichTextEditor>(editor);
    }

    /// <summary>
    /// Runs a script in the page.
    /// </summary>
    /// <param name="script">The script.</param>
    /// <returns>The script's result, or null.</returns>
    internal Task<string?> ExecuteScriptAsync(string script) =>
        _javaScriptBridge?.ExecuteScriptAsync(script) ?? Task.FromResult<string?>(null);

    /// <summary>
    /// Inserts a table at the caret.
    /// </summary>
    /// <param name="rows">The number of rows, at least 1.</param>
    /// <param name="columns">The number of columns, at least 1.</param>
    /// <returns><c>true</c> when the page inserted it.</returns>
    internal async Task<bool> InsertTableAsync(int rows, int columns)
    {
        if (rows < 1 || columns < 1 || !IsTrue(await ExecuteScriptAsync($"window.insertTable({rows}, {columns})")))
            return false;

        OnTableChanged(TableChangedAction.Created, rows, columns);
        return true;
    }

    /// <summary>
    /// Deletes the table at the caret.
    /// </summary>
    /// <returns><c>true</c> when the page deleted it.</returns>
    internal async Task<bool> DeleteTableAsync()
    {
        if (!IsTrue(await ExecuteScriptAsync("window.deleteTable()")))
            return false;

        OnTableChanged(TableChangedAction.Deleted, 0, 0);
        return true;
    }

    /// <summary>
    /// Reads the size of the table at the caret and the caret's cell.
    /// </summary>
    /// <returns>The table's information, or null when the caret is in no table.</returns>
    internal async Task<TableInfo?> GetTableInfoAsync()
    {
        var json = await ExecuteScriptAsync("JSON.stringify(window.getTableInfo())");
        return string.IsNullOrWhiteSpace(json) ? null : TableInfo.FromJson(json);
    }

    internal Task<bool> AddRowAsync(int index) => ModifyAsync($"window.addTableRow({index})");

    internal Task<bool> RemoveRowAsync(int index) => ModifyAsync($"window.removeTableRow({index})");

    internal Task<bool> AddColumnAsync(int index) => ModifyAsync($"window.addTableColumn({index})");

    internal Task<bool> RemoveColumnAsync(int index) => ModifyAsync($"window.removeTableColumn({index})");

    private async Task<bool> ModifyAsync(string script)
    {
        if (!IsTrue(await ExecuteScriptAsync(script)))
            return false;

        var info = await GetTableInfoAsync();
        OnTableChanged(TableChangedAction.Modified, info?.Rows ?? 0, info?.Columns ?? 0);
        return true;
    }

    private void OnTableChanged(TableChangedAction action, int rows, int columns)
    {
        if (_editorRef != null && _editorRef.TryGetTarget(out var editor))
        {
            editor.OnTableChanged(new TableChangedEventArgs(action, rows, columns));
        }
    }

    private void OnTableContextMenuRequested(object? sender, TableContextMenuEventArgs e)
    {
        _contextMenu ??= new TableOperationsContextMenu(this);
        _contextMenu.ShowAtPosition(e.X, e.Y);
    }

    private static bool IsTrue(string? result) => bool.TryParse(result?.Trim(), out var value) && value;
}
