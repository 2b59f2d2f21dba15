/*
 * Four entry kinds, where None is the zero default, ahead of File, Root and Folder.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    public enum FileType
    {
        None,
        File,
        Root,
        Folder,
    }
}
