/*
 * Holds the assembly version as a compile-time string constant.
 */
namespace PaketVersionTool
{
    using System.Reflection;

    static class AssemblyVersion
    {
        public const string VERSION = "2.713.0.0";
    }
}
