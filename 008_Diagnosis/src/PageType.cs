/*
 * Identifies which page of the diagnosis tool is shown.
 */
namespace Diagnosis
{

    public enum PageType
    {
        MainPage,
        SettingPage,
        ToolPage,
    }
}
