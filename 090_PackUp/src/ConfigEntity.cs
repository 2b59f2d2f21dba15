/*
 * Pairs a directory name with a display name, both defaulting to empty strings.
 */
namespace PackUp
{
    internal class ConfigEntity
    {
        internal string DirectoryName { get; set; } = string.Empty;

        internal string DisplayName { get; set; } = string.Empty;
    }
}
