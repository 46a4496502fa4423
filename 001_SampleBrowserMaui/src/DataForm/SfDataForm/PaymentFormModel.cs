using System.ComponentModel.DataAnnotations;

namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    /// <summary>
    /// The card details that the payment form asks for.
    /// </summary>
    public class PaymentFormModel
    {
        /// <summary>
        /// Gets or sets the card's number.
        /// </summary>
        [Display(Name = "Card number", Prompt = "1234 5678 9012 3456")]
        [Required(ErrorMessage = "Please enter your card number")]
        [CreditCard(ErrorMessage = "Please enter a valid card number")]
        public string? CardNumber { get; set; }

        /// <summary>
        /// Gets or sets the month and year the card expires.
        /// </summary>
        [Display(Name = "Expiry date", Prompt = "MM/YY")]
        [Required(ErrorMessage = "Please enter the expiry date")]
        [RegularExpression(@"^(0[1-9]|1[0-2])/\d{2}$", ErrorMessage = "Please enter the expiry date as MM/YY")]
        public string? ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the card's security code.
        /// </summary>
        [Display(Name = "CVV")]
        [DataType(DataType.Password)]
        [Required(ErrorMessage = "Please enter the CVV")]
        [RegularExpression(@"^\d{3,4}$", ErrorMessage = "Please enter the 3 or 4 digits of the CVV")]
        public string? CVV { get; set; }

        /// <summary>
        /// Gets or sets the name printed on the card.
        /// </summary>
        [Display(Name = "Name on card")]
        [Required(ErrorMessage = "Please enter the name on the card")]
        public string? NameOnCard { get; set; }
    }
}
