namespace Evlelix.DiagnosisPlatform.CatalogFilter
{
    /// <summary>
    /// Defines an abstract base class for <see cref="QueryString" /> and <see cref="SearchString" />.
    /// </summary>
    public abstract class FilterString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterString" /> class.
        /// </summary>
        /// <param name="value">
        /// The value of the <see cref="FilterString" />.
        /// </param>
        protected FilterString(string value)
        {
            // The value is stored as given, including null or empty, and never changes afterwards.
            this.Value = value;
        }

        /// <summary>
        /// Gets the value of the <see cref="FilterString" />.
        /// </summary>
        public string Value { get; }

        /// <summary>
        /// Returns the <see cref="FilterString" />'s value as a <see cref="string" />.
        /// </summary>
        /// <returns>
        /// The <see cref="FilterString" />'s value.
        /// </returns>
        public override string ToString()
        {
            // ToString returns the raw value, so it may return null when the instance was built
            // with null.
            return this.Value;
        }
    }
}
