/*
 * Lazily created singleton that decrypts base64 RSA ciphertext with a key embedded as a manifest
 * resource. The first access to Instance creates the object and reads the resource; any error
 * while reading is swallowed. Decrypt base64-decodes the stored key text into an XML key, decrypts
 * with it and returns the plaintext in the system default encoding.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;

namespace Package
{
    public class Phoenix
    {
        private const string PRIVATE_KEY_FILE = "Package.Resources.PrivateKey";
        private static string privateKey = string.Empty;
        private static Phoenix instance = null;

        public static Phoenix Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Phoenix();
                    // Init runs once, on first access; a failed read is not retried on later
                    // accesses.
                    instance.Init();
                }
                return instance;
            }
        }

        public Phoenix()
        {
        }

        private void Init()
        {
            try
            {
                ReadPrivateKey();
            }
            catch
            {
            }
        }

        private void ReadPrivateKey()
        {
            using(Stream xmlKeyStream = Assembly.GetAssembly(typeof(Phoenix)).GetManifestResourceStream(PRIVATE_KEY_FILE))
            {
                // The whole resource is read with a single Read call into a buffer sized to the
                // stream length, then decoded with the system default encoding.
                byte[] content = new byte[xmlKeyStream.Length];
                xmlKeyStream.Read(content, 0, content.Length);
                privateKey = System.Text.Encoding.Default.GetString(content);
            }
        }

        public string Decrypt(string str)
        {
            // Null, empty or whitespace input returns null without touching the key.
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }
            // The stored key text is itself base64; it is decoded to the XML key string on every
            // call.
            return RSADecrypt(System.Text.Encoding.Default.GetString(Convert.FromBase64String(privateKey)), str);
        }

        private  string RSADecrypt(string xmlPublicKey, string content)
        {
            string plainTextString = string.Empty;
            using (RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider())
            {
                rsaCryptoServiceProvider.FromXmlString(xmlPublicKey);
                // false selects PKCS#1 v1.5 padding rather than OAEP; the ciphertext must be
                // base64 and must fit one RSA block for this key.
                var bytes = rsaCryptoServiceProvider.Decrypt(Convert.FromBase64String(content), false);
                plainTextString = System.Text.Encoding.Default.GetString(bytes);
            }
            return plainTextString;
        }
    }
}
