using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;
using System.ComponentModel;
using System.Globalization;

#if MACCATALYST
using ObjCObject = Foundation.NSObject;
#endif

#if WINDOWS
using Colors = Microsoft.Maui.Graphics.Colors;
#endif

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class CellTemplate : SampleView
    {
        public CellTemplate()
        {
            InitializeComponent();
        }
    }
}

namespace SampleBrowser.Maui.DataGrid
{
    public class EmployeeViewModel
    {
        public List<Employee> EmployeeInformation { get; set; }

        public EmployeeViewModel()
        {
            int rowCount = 10;
            int randomNameRowCount = 15;
            string[] pokemonNames = ["Pikachu, Charizard, Bulbasaur, Squirtle, Jigglypuff, Meowth, Eevee, Snorlax, Mewtwo, Psyduck, Charmander, Vaporeon, Jolteon, Flareon, Espeon, Chimchar, Gyarados, Magikarp, Ninetales"];
            List<string> fullNames = pokemonNames[0].Split(',').ToList();

            EmployeeInformation = new ();
            
            var path = SampleBrowser.Maui.Base.Helper.GetSampleResourceImagePath("Icon.png");
            for (int i = 0; i < rowCount; i++)
            {
                var item = new Employee()
                {
                    EmployeeImage = path,
                    Name = "Employee " + (i + 1),
                    NickName = fullNames[randomNameRowCount],
                    Age = 20 + i,
                    MaritalStatus = i % 2 == 0 ? MaritalStatus.Unmarried : MaritalStatus.Married
                };

                EmployeeInformation.Add(item);
                randomNameRowCount -= 1;

                randomNameRowCount = randomNameRowCount is 0 ? 15 : randomNameRowCount;
            }
        }
    }

    public class MarriedStatusToGenderTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((MaritalStatus)value == MaritalStatus.Married)
                return true;
            else
                return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((MaritalStatus)value == MaritalStatus.Married)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Represents a marital status.
    /// </summary>
    public enum MaritalStatus
    {
        /// <summary>
        /// Married in this context means signing a contract of union.
        /// </summary>
        Married,

        /// <summary>
        /// Unmarried.
        /// </summary>
        Unmarried
    }

    /// <summary>
    /// Represents an employee object.
    /// </summary>
    public partial class Employee : INotifyPropertyChanged
    {
        #region Fields

        private string? imageUrl;

        private string? name;
        
        private string? nickName;

        private int age;
       
        private MaritalStatus status;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Employee"/> class.
        /// </summary>
        public Employee()
        {

        }

        #endregion

        #region Public Props

        /// <summary>
        /// Gets or sets EmployeeImage value.
        /// </summary>
        public string? EmployeeImage
        {
            get
            {
                return this.imageUrl;
            }

            set
            {
                this.imageUrl = value;
                this.RaisePropertyChanged(nameof(this.EmployeeImage));
            }
        }

        /// <summary>
        /// Gets or sets Name value.
        /// </summary>
        public string? Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
                this.RaisePropertyChanged(nameof(this.Name));
            }
        }
        
        /// <summary>
        /// Gets or sets NickName value.
        /// </summary>
        public string? NickName
        {
            get
            {
                return this.nickName;
            }

            set
            {
                this.nickName = value;
                this.RaisePropertyChanged(nameof(this.NickName));
            }
        }

        /// <summary>
        /// Gets or sets Age value.
        /// </summary>
        public int Age
        {
            get
            {
                return this.age;
            }

            set
            {
                this.age = value;
                this.RaisePropertyChanged(nameof(this.Age));
            }
        }

        /// <summary>
        /// Gets or sets MaritalStatus value.
        /// </summary>
        public MaritalStatus MaritalStatus
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
                this.RaisePropertyChanged(nameof(this.MaritalStatus));
            }
        }

        #endregion
    }
}
