namespace Packup.Library
{
    /// <summary>
    /// The button of a SetupMessageBox that was clicked; None when the window was closed otherwise.
    /// </summary>
    public enum SetupMessageBoxButton
    {
        None,
        Button1,
        Button2,
        Button3
    }
}
