using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// A form that edits the properties of a data object: one item a property, generated from the
    /// properties and their attributes or declared in <see cref="Items"/>. A value entered in an
    /// item's editor is committed to the object's property, and validated by the property's
    /// validation attributes, the error being shown on the item. A data object that is a dictionary
    /// keeps each declared item's value under its field name, and validates it itself where it is
    /// an <see cref="IValidatableObject"/>.
    /// </summary>
    public class SfDataForm : SfView, IDataFormInfo, IDataFormItemInfo
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="DataObject"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DataObjectProperty =
            BindableProperty.Create(nameof(DataObject), typeof(object), typeof(SfDataForm), null, propertyChanged: OnItemsLayoutChanged);

        /// <summary>
        /// Identifies the <see cref="AutoGenerateItems"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AutoGenerateItemsProperty =
            BindableProperty.Create(nameof(AutoGenerateItems), typeof(bool), typeof(SfDataForm), true, propertyChanged: OnItemsLayoutChanged);

        /// <summary>
        /// Identifies the <see cref="ValidationMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ValidationModeProperty =
            BindableProperty.Create(nameof(ValidationMode), typeof(DataFormValidationMode), typeof(SfDataForm), DataFormValidationMode.LostFocus);

        /// <summary>
        /// Identifies the <see cref="LayoutType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LayoutTypeProperty =
            BindableProperty.Create(nameof(LayoutType), typeof(DataFormLayoutType), typeof(SfDataForm), DataFormLayoutType.Default, propertyChanged: OnItemsLayoutChanged);

        /// <summary>
        /// Identifies the <see cref="ColumnCount"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnCountProperty =
            BindableProperty.Create(nameof(ColumnCount), typeof(int), typeof(SfDataForm), 1, propertyChanged: OnItemsLayoutChanged);

        /// <summary>
        /// Identifies the <see cref="TextInputLayoutSettings"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextInputLayoutSettingsProperty =
            BindableProperty.Create(nameof(TextInputLayoutSettings), typeof(TextInputLayoutSettings), typeof(SfDataForm), null, propertyChanged: OnTextInputLayoutSettingsChanged, defaultValueCreator: bindable => new TextInputLayoutSettings());

        internal static readonly BindableProperty EditorBorderColorProperty =
            BindableProperty.Create("EditorBorderColor", typeof(Color), typeof(SfDataForm), null);

        internal static readonly BindableProperty DisabledEditorBorderColorProperty =
            BindableProperty.Create("DisabledEditorBorderColor", typeof(Color), typeof(SfDataForm), null);

        #endregion

        #region Fields

        private readonly Grid itemsGrid = new Grid();

        // The entries shown now, and every field item among them, groups' items included.
        private readonly List<DataFormViewItem> shownItems = new List<DataFormViewItem>();

        private readonly List<DataFormItem> dataFormItems = new List<DataFormItem>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfDataForm"/> class.
        /// </summary>
        public SfDataForm()
        {
            LicenseHelper.ValidateLicense(this, false);
            ThemeElement.InitializeThemeResources(this, "SfDataFormTheme");
            this.SetDynamicResource(EditorBorderColorProperty, "SfDataFormNormalEditorStroke");
            this.SetDynamicResource(DisabledEditorBorderColorProperty, "SfDataFormDisabledEditorStroke");
            this.Items.CollectionChanged += (sender, e) => this.RefreshItems();
            this.Add(new ScrollView { Content = this.itemsGrid });
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs for each item as the form makes its view, generated or declared; a handler may
        /// change the item.
        /// </summary>
        public event EventHandler<GenerateDataFormItemEventArgs>? GenerateDataFormItem;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the object whose properties the form edits.
        /// </summary>
        public object? DataObject
        {
            get => this.GetValue(DataObjectProperty);
            set => this.SetValue(DataObjectProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the items are generated from the data object's
        /// properties; otherwise the form shows <see cref="Items"/>.
        /// </summary>
        public bool AutoGenerateItems
        {
            get => (bool)this.GetValue(AutoGenerateItemsProperty);
            set => this.SetValue(AutoGenerateItemsProperty, value);
        }

        /// <summary>
        /// Gets the declared items and groups, shown when items are not generated.
        /// </summary>
        public ObservableCollection<DataFormViewItem> Items { get; } = new ObservableCollection<DataFormViewItem>();

        /// <summary>
        /// Gets or sets when an item's value is validated.
        /// </summary>
        public DataFormValidationMode ValidationMode
        {
            get => (DataFormValidationMode)this.GetValue(ValidationModeProperty);
            set => this.SetValue(ValidationModeProperty, value);
        }

        /// <summary>
        /// Gets or sets how the items show their labels and editors.
        /// </summary>
        public DataFormLayoutType LayoutType
        {
            get => (DataFormLayoutType)this.GetValue(LayoutTypeProperty);
            set => this.SetValue(LayoutTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets how many columns the items are laid out in.
        /// </summary>
        public int ColumnCount
        {
            get => (int)this.GetValue(ColumnCountProperty);
            set => this.SetValue(ColumnCountProperty, value);
        }

        /// <summary>
        /// Gets or sets the settings of the text input layouts that hold the editors.
        /// </summary>
        public TextInputLayoutSettings TextInputLayoutSettings
        {
            get => (TextInputLayoutSettings)this.GetValue(TextInputLayoutSettingsProperty);
            set => this.SetValue(TextInputLayoutSettingsProperty, value);
        }

        /// <inheritdoc/>
        bool IDataFormInfo.IsAppliedTheme => Application.Current?.Resources.TryGetValue("SfDataFormTheme", out _) == true;

        /// <inheritdoc/>
        Color? IDataFormItemInfo.EditorBorderColor => (Color?)this.GetValue(EditorBorderColorProperty);

        /// <inheritdoc/>
        Color? IDataFormItemInfo.DisabledEditorBorderColor => (Color?)this.GetValue(DisabledEditorBorderColorProperty);

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates every item's value and shows each item's error.
        /// </summary>
        /// <returns>Whether every value is valid.</returns>
        public bool Validate()
        {
            bool isValid = true;
            foreach (DataFormItem item in this.dataFormItems)
            {
                isValid &= this.ValidateItem(item);
            }

            return isValid;
        }

        #endregion

        #region Private Methods

        private static void OnItemsLayoutChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfDataForm)bindable).RefreshItems();
        }

        private static void OnTextInputLayoutSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var dataForm = (SfDataForm)bindable;
            if (oldValue is TextInputLayoutSettings oldSettings)
            {
                dataForm.RemoveLogicalChild(oldSettings);
            }

            if (newValue is TextInputLayoutSettings newSettings)
            {
                dataForm.AddLogicalChild(newSettings);
            }

            dataForm.RefreshItems();
        }

        private static DataFormItem CreateItem(PropertyInfo propertyInfo)
        {
            Type type = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
            DataType? dataType = propertyInfo.GetCustomAttribute<DataTypeAttribute>()?.DataType;
            DataFormItem item = type.IsEnum ? new DataFormRadioGroupItem()
                : dataType == DataType.MultilineText ? new DataFormMultilineItem()
                : dataType == DataType.Password ? new DataFormPasswordItem()
                : new DataFormTextItem { Keyboard = propertyInfo.IsDefined(typeof(EmailAddressAttribute)) ? Keyboard.Email : Keyboard.Default };
            item.FieldName = propertyInfo.Name;
            return item;
        }

        /// <summary>
        /// Makes the views of the items again: generated from the data object's properties, or
        /// the declared ones. Without a data object the form is empty.
        /// </summary>
        private void RefreshItems()
        {
            foreach (DataFormViewItem viewItem in this.shownItems)
            {
                Release(viewItem, this);
            }

            this.shownItems.Clear();
            this.dataFormItems.Clear();
            this.itemsGrid.Clear();
            if (this.DataObject == null)
            {
                return;
            }

            this.shownItems.AddRange(this.AutoGenerateItems
                ? DataFormItemViewHelper.GetPropertiesInfo(this.DataObject.GetType()).Select(CreateItem)
                : this.Items);
            this.LayoutItems(this.itemsGrid, this.shownItems, this.ColumnCount, this);
        }

        private static void Release(DataFormViewItem viewItem, Element owner)
        {
            if (viewItem is DataFormGroupItem groupItem)
            {
                foreach (DataFormItem item in groupItem.Items)
                {
                    Release(item, groupItem);
                }

                (groupItem.ItemView as DataFormGroupItemView)?.Release();
            }

            // The editors and leading views that the app gave may be shown again by new views.
            (viewItem.ItemView as Layout)?.Clear();
            viewItem.ItemView = null;
            owner.RemoveLogicalChild(viewItem);
        }

        /// <summary>
        /// Places the entries' views in the grid row by row, each item in the next free cells of
        /// its row span and each group across all columns.
        /// </summary>
        private void LayoutItems(Grid grid, IEnumerable<DataFormViewItem> items, int columnCount, Element owner)
        {
            columnCount = Math.Max(1, columnCount);
            grid.ColumnDefinitions.Clear();
            grid.RowDefinitions.Clear();
            for (int index = 0; index < columnCount; index++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            }

            var taken = new HashSet<(int Row, int Column)>();
            int row = 0;
            int column = 0;
            foreach (DataFormViewItem viewItem in items)
            {
                owner.AddLogicalChild(viewItem);
                View view = this.CreateItemView(viewItem);
                int columnSpan = viewItem is DataFormGroupItem ? columnCount : 1;
                int rowSpan = Math.Max(1, viewItem.RowSpan);
                while (column + columnSpan > columnCount || taken.Any(cell => cell.Row >= row && cell.Row < row + rowSpan && cell.Column >= column && cell.Column < column + columnSpan))
                {
                    column++;
                    if (column + columnSpan > columnCount)
                    {
                        column = 0;
                        row++;
                    }
                }

                for (int cellRow = row; cellRow < row + rowSpan; cellRow++)
                {
                    for (int cellColumn = column; cellColumn < column + columnSpan; cellColumn++)
                    {
                        taken.Add((cellRow, cellColumn));
                    }
                }

                grid.Add(view, column, row);
                Grid.SetColumnSpan(view, columnSpan);
                Grid.SetRowSpan(view, rowSpan);
                column += columnSpan;
            }

            int rowCount = taken.Count == 0 ? 0 : taken.Max(cell => cell.Row) + 1;
            for (int index = 0; index < rowCount; index++)
            {
                grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            }
        }

        private View CreateItemView(DataFormViewItem viewItem)
        {
            if (viewItem is DataFormGroupItem groupItem)
            {
                var grid = new Grid();
                this.LayoutItems(grid, groupItem.Items, groupItem.ColumnCount, groupItem);
                return groupItem.ItemView = new DataFormGroupItemView(groupItem, grid);
            }

            var item = (DataFormItem)viewItem;
            item.DataFormInfo = this;
            item.PropertyInfo = this.DataObject is IDictionary<string, object?> ? null : DataFormItemViewHelper.GetPropertyInfo(this.DataObject!.GetType(), item.FieldName);
            DisplayAttribute? display = item.PropertyInfo?.GetCustomAttribute<DisplayAttribute>();
            item.LabelText ??= display?.GetName() ?? item.FieldName;
            item.PlaceholderText ??= display?.GetPrompt();
            item.IsValid = true;
            item.ErrorMessage = string.Empty;
            this.GenerateDataFormItem?.Invoke(this, new GenerateDataFormItemEventArgs(item));

            View editor = item.CreateEditor();
            item.DataFormEditorView = editor;
            this.BindEditor(item, editor);
            DataFormLayoutType layoutType = item.IsSet(DataFormItem.LayoutTypeProperty) ? item.LayoutType : this.LayoutType;
            View view = layoutType == DataFormLayoutType.TextInputLayout
                ? new DataFormItemTextInputLayout(item, editor, this.TextInputLayoutSettings)
                : new DataFormItemView(item, editor, this);
            view.SetBinding(BackgroundProperty, new Binding(nameof(DataFormItem.Background), source: item));
            this.dataFormItems.Add(item);
            return item.ItemView = view;
        }

        /// <summary>
        /// Shows the field's value in the editor, commits each value the editor takes to the field,
        /// and validates it when the editor loses focus if the mode says so.
        /// </summary>
        private void BindEditor(DataFormItem item, View editor)
        {
            var values = this.DataObject as IDictionary<string, object?>;
            if (item.EditorValueProperty is BindableProperty valueProperty && (item.PropertyInfo != null || values != null))
            {
                object? value = item.PropertyInfo != null ? item.PropertyInfo.GetValue(this.DataObject) : values!.TryGetValue(item.FieldName, out object? kept) ? kept : null;
                editor.SetValue(valueProperty, valueProperty.ReturnType == typeof(string) ? value?.ToString() : value);
                editor.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == valueProperty.PropertyName)
                    {
                        this.CommitValue(item, editor.GetValue(valueProperty));
                    }
                };
                editor.Unfocused += (sender, e) =>
                {
                    if (this.ValidationMode == DataFormValidationMode.LostFocus)
                    {
                        this.ValidateItem(item);
                    }
                };
            }
        }

        private void CommitValue(DataFormItem item, object? value)
        {
            if (item.PropertyInfo != null)
            {
                item.PropertyInfo.SetValue(this.DataObject, value);
            }
            else
            {
                ((IDictionary<string, object?>)this.DataObject!)[item.FieldName] = value;
            }

            if (this.ValidationMode == DataFormValidationMode.PropertyChanged)
            {
                this.ValidateItem(item);
            }
        }

        /// <summary>
        /// Validates the field's value by its validation attributes, or a field that is no property
        /// by the data object's own errors that name it, and shows the first error on the item, or
        /// clears it.
        /// </summary>
        private bool ValidateItem(DataFormItem item)
        {
            if (this.DataObject == null || (item.PropertyInfo == null && this.DataObject is not IValidatableObject))
            {
                return true;
            }

            var results = new List<ValidationResult>();
            if (item.PropertyInfo != null)
            {
                var context = new ValidationContext(this.DataObject) { MemberName = item.PropertyInfo.Name };
                Validator.TryValidateProperty(item.PropertyInfo.GetValue(this.DataObject), context, results);
            }
            else
            {
                results.AddRange(((IValidatableObject)this.DataObject).Validate(new ValidationContext(this.DataObject)).Where(result => result.MemberNames.Contains(item.FieldName)));
            }

            item.IsValid = results.Count == 0;
            item.ErrorMessage = item.IsValid ? string.Empty : results[0].ErrorMessage ?? string.Empty;
            switch (item.ItemView)
            {
                case DataFormItemTextInputLayout textInputLayout:
                    textInputLayout.UpdateValidation();
                    break;
                case DataFormItemView itemView:
                    itemView.UpdateValidation();
                    break;
            }

            return item.IsValid;
        }

        #endregion
    }
}
