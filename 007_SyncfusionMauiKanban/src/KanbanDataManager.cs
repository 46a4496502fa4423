using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Represents the internal data manage to handle Kanban records.
    /// </summary>
    internal class KanbanDataManager
    {
        #region Fields

        /// <summary>
        /// Holds the items source for the Kanban.
        /// </summary>
        private IEnumerable itemsSource;

        /// <summary>
        /// Holds the records present in the Kanban.
        /// </summary>
        private KanbanRecords records = new KanbanRecords();

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the items source for the kanban.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return itemsSource;
            }

            set
            {
                itemsSource = value;
            }
        }

        /// <summary>
        /// Gets or sets the swimlane key for the Kanban.
        /// </summary>
        public string SwimlaneKey { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets column key for the Kanban.
        /// </summary>
        public string ColumnKey { get; set; } = string.Empty;

        /// <summary>
        /// Gets the records present in the Kanban.
        /// </summary>
        public KanbanRecords Records => records;

        #endregion

        #region Methods

        /// <summary>
        /// Create records based on the items source.
        /// </summary>
        internal void CreateRecords()
        {
            // This replaces the collection rather than refilling it, so a reference taken earlier
            // from Records keeps the old records.
            records = GenerateKanbanRecords();
        }

        /// <summary>
        /// To get the value from the object based on the column name.
        /// </summary>
        /// <param name="obj">here, it holds the object.</param>
        /// <param name="columnName">Holds the column name.</param>
        /// <returns>return based on the column name.</returns>
        internal object GetValueFromItem(object obj, string columnName)
        {
            // obj must not be null. A missing property and a null property value both return null,
            // so callers cannot tell them apart.
            var type = obj.GetType();
            var targetProp = KanbanHelper.GetPropertyInfo(type, columnName);
            if (targetProp != null)
            {
                return targetProp.GetValue(obj, null) ?? null;
            }

            return null;
        }

        /// <summary>
        /// To dispose the internal resources.
        /// </summary>
        internal void Dispose()
        {
            if (Records != null)
            {
                // Clears in place, so a reference taken earlier from Records also sees it empty.
                Records.Clear();
            }

            if (ItemsSource != null)
            {
                ItemsSource = null;
            }
        }

        /// <summary>
        /// To generate the <see cref="SwimlaneRecord"/>.
        /// </summary>
        /// <returns>return swimlane records.</returns>
        private KanbanRecords GenerateKanbanRecords()
        {
            // The field is set before filling, so Records exposes the partly built collection
            // while this runs.
            records = new KanbanRecords();
            if (ItemsSource == null || ColumnKey == null)
            {
                return records;
            }

            // Items whose swimlane or column value is null are skipped and appear in no lane.
            if (!string.IsNullOrEmpty(SwimlaneKey))
            {
                // Column keys are kept in first-seen order. Contains compares with Equals, so
                // equal boxed values count once.
                List<object> allColumnKeys = new();

                foreach (var obj in ItemsSource)
                {
                    var swimlaneKeyValue = GetValueFromItem(obj, SwimlaneKey);
                    var columnKeyValue = GetValueFromItem(obj, ColumnKey);

                    if (swimlaneKeyValue == null || columnKeyValue == null)
                    {
                        continue;
                    }

                    if (!allColumnKeys.Contains(columnKeyValue))
                    {
                        allColumnKeys.Add(columnKeyValue);
                    }

                    if (!CheckKeyAvailable(swimlaneKeyValue, records))
                    {
                        SwimlaneRecord swimlane = new() { Key = swimlaneKeyValue };
                        AddColumns(obj, swimlane, columnKeyValue);
                        records.Add(swimlane);
                    }
                    else
                    {
                        if (GetRecord(swimlaneKeyValue, records) is SwimlaneRecord swimlane)
                        {
                            AddColumns(obj, swimlane, columnKeyValue);
                        }
                    }
                }

                foreach (var item in records)
                {
                    if (item.ColumnRecords != null)
                    {
                        IEnumerable<object> difference = allColumnKeys.Except(item.ColumnRecords.Select(t => t.Key).ToList());
                        foreach (var diff in difference)
                        {
                            item.ColumnRecords.Add(new ColumnRecord() { Key = diff });
                        }
                    }
                }
            }
            else
            {
                // Without a swimlane key, one lane keyed by an empty string holds every column. It
                // is created with the first item that has a column value, and items without one
                // are skipped.
                foreach (var obj in ItemsSource)
                {
                    if (records.Count == 0)
                    {
                        SwimlaneRecord swimlane = new() { Key = string.Empty };
                        var columnKeyValue = GetValueFromItem(obj, ColumnKey);
                        if (columnKeyValue != null)
                        {
                            AddColumns(obj, swimlane, columnKeyValue);
                            records.Add(swimlane);
                        }
                    }
                    else
                    {
                        SwimlaneRecord swimlane = records.First();
                        var columnKeyValue = GetValueFromItem(obj, ColumnKey);
                        if (columnKeyValue != null)
                        {
                            AddColumns(obj, swimlane, columnKeyValue);
                        }
                    }
                }
            }

            return records;
        }

        private KanbanRecord GetRecord(object key, IEnumerable<KanbanRecord> records)
        {
            // First throws when nothing matches. Callers reach here only after CheckKeyAvailable
            // found the key with the same Equals test.
            return records.Where(eachItem => eachItem.Key != null && eachItem.Key.Equals(key)).First();
        }

        /// <summary>
        /// To add the columns into the <see cref="SwimlaneRecord"/>.
        /// </summary>
        /// <param name="obj">Here, it holds the object.</param>
        /// <param name="swimlane">Here, it holds the swimlane collection.</param>
        /// <param name="columnKeyValue">Hodl the column key value.</param>
        private void AddColumns(object obj, SwimlaneRecord swimlane, object columnKeyValue)
        {
            // The ColumnRecords setter can store null, so the collection is restored before use.
            swimlane.ColumnRecords ??= new ObservableCollection<ColumnRecord>();

            if (!CheckKeyAvailable(columnKeyValue, swimlane.ColumnRecords))
            {
                // The new column gets its key and first card before it is added to the lane.
                ColumnRecord column = new();
                AddCards(obj, columnKeyValue, column);
                swimlane.ColumnRecords.Add(column);
            }
            else
            {
                if (GetRecord(columnKeyValue, swimlane.ColumnRecords) is ColumnRecord column)
                {
                    AddCards(obj, columnKeyValue, column);
                }
            }
        }

        /// <summary>
        /// Add the cards into the column records.
        /// </summary>
        /// <param name="obj">Here, it holds the object.</param>
        /// <param name="columnKeyValue">Holds the column key value.</param>
        /// <param name="column">Holds the column records.</param>
        private void AddCards(object obj, object columnKeyValue, ColumnRecord column)
        {
            KanbanModel kanbanModel;
            // This is reassigned for every card; for an existing column the value equals the key
            // it already holds.
            column.Key = columnKeyValue;
            column.CardCollection ??= new ObservableCollection<object>();
            kanbanModel = KanbanHelper.GetActualKanbanModel(obj);
            column.CardCollection.Add(kanbanModel);
        }

        /// <summary>
        /// To validate whether the key is available in the records.
        /// </summary>
        /// <param name="key">Holds the key for the kanban item.</param>
        /// <param name="records">Holds the kanban records.</param>
        private bool CheckKeyAvailable(object key, IEnumerable<KanbanRecord> records)
        {
            // A null key never matches, and records with a null key are passed over.
            if (key == null)
            {
                return false;
            }

            foreach (var item in records)
            {
                if (item.Key != null)
                {
                    if (item.Key.Equals(key))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
