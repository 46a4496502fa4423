using System.Collections.Generic;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// Represents the recipe information of listview
    /// </summary>
    public class ListViewRecipeInfo
    {
        /// <summary>
        /// Get or sets the Recipe name
        /// </summary>
        public string RecipeName { get; set; }

        /// <summary>
        /// Gets or sets the Recipe image
        /// </summary>
        public string RecipeImage { get; set; }

        /// <summary>
        /// Gets or sets the recipe time
        /// </summary>
        public string RecipeTime { get; set; }

        /// <summary>
        /// Gets or sets the recipe description
        /// </summary>
        public string RecipeDescription { get; set; }
    }

    /// <summary>
    /// Represents the receipe Json file
    /// </summary>
    public class LinearRecipeInfoJsonFile
    {
        /// <summary>
        /// Gets or sets the linear view Recipes
        /// </summary>
        public List<ListViewRecipeInfo> LinearRecipes { get; set; }
    }
}
