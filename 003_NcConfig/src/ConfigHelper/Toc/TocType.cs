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
        // Names Toc.Project.AddIn (044) uses for the same kinds: a product toc of the boot folder, one of the
        // default folder, an OEM copy of either, and a toc the OEM made (new, copied or from the toc manager).
        BaseToc = Boot,
        DefaultTOC = Boot,
        TocProThreeEditor = Default,
        OemToc = OEMModify,
        UserTOC = OEMNew,
        FileCopiedToc = OEMNew,
        TocManager = OEMNew,
    }
}
