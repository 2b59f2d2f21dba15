/*
 * Internal two-value kind, with Create as 0 and Delete as 1.
 */
namespace Bravevia.Phoenix.UI.Controls
{
    internal enum DriveChangeType
    {
        Create,
        Delete
    }
}
