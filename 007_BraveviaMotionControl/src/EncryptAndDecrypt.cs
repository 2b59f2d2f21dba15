// Stand-in for the EncryptAndDecrypt library that reads encrypted firmware files (.mcse, .mcsex).
// Its format is not known here, so every such file is reported as unreadable.
using System.IO;

namespace EncryptAndDecrypt
{
    internal static class GlobalInEAndD
    {
        public static bool LoadXMLFile(string filePath, ref string type, ref string version, ref string content)
        {
            throw new InvalidDataException("InvalidData_EncryptedFileUnreadable: " + filePath);
        }
    }

    internal class Transformer
    {
        public byte[] Decrypt(string content)
        {
            throw new InvalidDataException("InvalidData_EncryptedFileUnreadable");
        }
    }
}
