namespace SampleBrowser.Maui.Cards.SfCards
{
    /// <summary>
    /// The four transactions that a card shows, each a description, its kind and its amount, and
    /// the colour of the card's status.
    /// </summary>
    public class TransactionDetails
    {
        /// <summary>Gets or sets the colour of the card's status.</summary>
        public Brush StatusColor { get; set; }

        /// <summary>Gets or sets the first transaction's description.</summary>
        public string FirstTransaction { get; set; }

        /// <summary>Gets or sets the first transaction's kind.</summary>
        public string FirstTransactionType { get; set; }

        /// <summary>Gets or sets the first transaction's amount.</summary>
        public string FirstTransactionAmount { get; set; }

        /// <summary>Gets or sets the second transaction's description.</summary>
        public string SecondTransaction { get; set; }

        /// <summary>Gets or sets the second transaction's kind.</summary>
        public string SecondTransactionType { get; set; }

        /// <summary>Gets or sets the second transaction's amount.</summary>
        public string SecondTransactionAmount { get; set; }

        /// <summary>Gets or sets the third transaction's description.</summary>
        public string ThirdTransaction { get; set; }

        /// <summary>Gets or sets the third transaction's kind.</summary>
        public string ThirdTransactionType { get; set; }

        /// <summary>Gets or sets the third transaction's amount.</summary>
        public string ThirdTransactionAmount { get; set; }

        /// <summary>Gets or sets the fourth transaction's description.</summary>
        public string FourthTransaction { get; set; }

        /// <summary>Gets or sets the fourth transaction's kind.</summary>
        public string FourthTransactionType { get; set; }

        /// <summary>Gets or sets the fourth transaction's amount.</summary>
        public string FourthTransactionAmount { get; set; }
    }
}
