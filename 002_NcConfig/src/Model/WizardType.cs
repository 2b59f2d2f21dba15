namespace NcConfig.Model {
    /// <summary>
    /// ウィザードタイプ列挙型
    /// </summary>
    public enum WizardType {
        /// <summary>
        /// バックアップ
        /// </summary>
        Backup = 1,

        /// <summary>
        /// リカバリ
        /// </summary>
        Recovery
    }
}
