namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// The data form item that is being generated; a handler may change it before its view is made.
    /// </summary>
    public class GenerateDataFormItemEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenerateDataFormItemEventArgs"/> class.
        /// </summary>
        /// <param name="dataFormItem">The item.</param>
        public GenerateDataFormItemEventArgs(DataFormItem dataFormItem)
        {
            this.DataFormItem = dataFormItem;
        }

        /// <summary>
        /// Gets the item that is being generated.
        /// </summary>
        public DataFormItem DataFormItem { get; }
    }
}
