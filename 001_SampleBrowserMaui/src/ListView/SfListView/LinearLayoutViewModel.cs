using System.Collections.ObjectModel;
using System.Text.Json;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// Represents ViewModel class of the linear layout
    /// </summary>
    public partial class LinearLayoutViewModel : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
         /// Stores the recipe information
         /// </summary>
        private ObservableCollection<ListViewRecipeInfo> recipeInfo;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearLayoutViewModel"/> class
        /// </summary>
        public LinearLayoutViewModel()
        {
            this.RecipeInfo = new ObservableCollection<ListViewRecipeInfo>();
            this.RecipeInfo = this.GenerateLinearRecipeDetails();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the recipe info.
        /// </summary>
        /// <value>The recipe info.</value>
        public ObservableCollection<ListViewRecipeInfo> RecipeInfo
        {
            get
            {
                return this.recipeInfo;
            }

            set
            {
                this.recipeInfo = value;
                // CallerMemberName supplies "RecipeInfo", so bindings refresh when the whole
                // collection is replaced. Adds and removes are announced by the collection itself.
                this.OnPropertyChanged();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate linear recipe details
        /// </summary>
        /// <returns>Returns linear information</returns>
        private ObservableCollection<ListViewRecipeInfo> GenerateLinearRecipeDetails()
        {
            // This is the manifest resource name of the bundled JSON. It must match the embedded
            // file's namespace, folder and file name exactly.
            string path = "SampleBrowser.Maui.ListView.SfListView.Data.linearRecipes.json";
            var recipeDetails = new ObservableCollection<ListViewRecipeInfo>();
            // System.Text.Json matches property names case-sensitively by default, so the JSON
            // keys must read LinearRecipes, RecipeName and so on.
            LinearRecipeInfoJsonFile linearRecipeJsonFile = JsonSerializer.Deserialize<LinearRecipeInfoJsonFile>(this.LoadJsonFileFromAssembly(path));
            // A JSON without LinearRecipes leaves the list null, and this constructor then throws
            // ArgumentNullException.
            recipeDetails = new ObservableCollection<ListViewRecipeInfo>(linearRecipeJsonFile.LinearRecipes);
            return recipeDetails;
        }
        #endregion

        #region PropertyChanged
        /// <summary>
        /// Occurs when Property is changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">A string that represents the property name</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
