/*
 * Common contract of attribute edit windows: the edited attribute and the owning view model.
 */
namespace ModEditor.AddIn
{
    interface IAttrEditWindow
    {
        AttrObj Attr { get; }
        ModViewModel ModViewModel { get; }
    }
}
