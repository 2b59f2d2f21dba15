using System.Text;

namespace PackUp
{
    /// <summary>
    /// Markers framing a named block of the installer bundle: ESC + name + '@' before it and the
    /// mirror image '@' + name + ESC after it, as the other blocks of BuildBag.CreateExe.
    /// </summary>
    internal static class ZipFileHelper
    {
        internal static byte[] GetBeginByte(string name)
        {
            var bytes = new byte[name.Length + 2];
            bytes[0] = 27;
            Encoding.ASCII.GetBytes(name, 0, name.Length, bytes, 1);
            bytes[bytes.Length - 1] = 64;
            return bytes;
        }

        internal static byte[] GetEndByte(string name)
        {
            var bytes = GetBeginByte(name);
            bytes[0] = 64;
            bytes[bytes.Length - 1] = 27;
            return bytes;
        }
    }
}
