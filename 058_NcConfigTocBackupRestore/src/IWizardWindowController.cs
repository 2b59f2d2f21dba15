namespace NcConfig.TocBackupRestore
{
    /// <summary>
    /// 向导窗口控制接口：向导通过它关闭窗口、设置按钮焦点
    /// </summary>
    public interface IWizardWindowController
    {
        void CloseWindow();

        /// <summary>
        /// 设置按钮焦点（"NextPage"、"Cancel"）
        /// </summary>
        bool SetFocusTo(string buttonName);
    }
}
