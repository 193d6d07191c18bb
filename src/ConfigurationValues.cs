namespace App
{
    /// <summary>
    /// The seven values that start each line a writer puts into its file.
    /// </summary>
    public sealed class ConfigurationValues
    {
        public bool FirstOption;

        public string FirstValue;

        public string SecondValue;

        public string ThirdValue;

        public bool SecondOption;

        public bool ThirdOption;

        public bool FourthOption;

        /// <summary>
        /// The seven values in order, joined by the separator that the writers put after them.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Messages.GetString(1), new object[] { FirstOption, FirstValue, SecondValue,
                ThirdValue, SecondOption, ThirdOption, FourthOption });
        }
    }
}
