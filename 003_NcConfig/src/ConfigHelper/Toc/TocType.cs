namespace NcConfig.ConfigHelper.Toc
{
    public enum TocType
    {
        /// <summary>
        /// The explicit 0 makes Boot the default value of this type.
        /// </summary>
        Boot=0,
        Default,
        OEMModify,
        OEMNew,       
        /// <summary>
        /// Shown and filtered like Default (Toc.Project.AddIn).
        /// </summary>
        Safety,
    }
}
