namespace Localizer.Model
{
    /// <summary>
    /// Define the position of one specify resource: file + resid
    /// </summary>
    public struct Locator
    {
        /// <summary>
        /// FormatType
        /// </summary>
        public FormatType SourceType { get; set; }

        /// <summary>
        /// file path
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// resource id
        /// </summary>
        public string Index { get; set; }

        /// <summary>
        /// default(Locator) has null Path and Index and SourceType Unknow, because Unknow is 0.
        /// </summary>
        public Locator(FormatType type, string path, string index)
        {
            this.SourceType = type;
            this.Path = path;
            this.Index = index;
        }
    }
}
