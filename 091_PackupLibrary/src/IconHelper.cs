/*
 * Static helpers for WPF windows and for turning Base64 text back into data. RemoveIcon changes a
 * window's native extended style and clears its icons. DeserializeObject rebuilds an object from
 * Base64 text, binding only a few drawing types. Decrypt loads an RSA key from Base64-encoded XML
 * and decrypts Base64 content into a string. The methods share no state.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Interop;

namespace Packup.Library
{
    public static class IconHelper
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_DLGMODALFRAME = 0x0001;
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const uint WM_SETICON = 0x0080;

        public static void RemoveIcon(Window window)
        {
            // The handle is zero until the window's native window exists, so this needs a window
            // that has already been shown or had its source initialized.
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            int extendedStyle = NativeMethods.GetWindowLong(hwnd, GWL_EXSTYLE);
            // OR-ing keeps every existing extended style bit and only adds the modal dialog frame.
            NativeMethods.SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);
            // SWP_FRAMECHANGED makes Windows redraw the frame with the new style, while the other
            // flags keep size, position and z-order unchanged.
            NativeMethods.SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_FRAMECHANGED);
            // A wParam of 1 clears the big icon and the next call with 0 clears the small one,
            // since lParam is zero both times.
            NativeMethods.SendMessage(hwnd, WM_SETICON, new IntPtr(1), IntPtr.Zero);
            NativeMethods.SendMessage(hwnd, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
        }

        public static object DeserializeObject(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return null;
            // Null or whitespace input has already returned null, and any other text that is not
            // valid Base64 throws a FormatException here.
            var bytes = Convert.FromBase64String(str);
            object result = null;
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(bytes, 0, bytes.Length))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.Binder = new ImageBinder();
                result = binaryFormatter.Deserialize(memoryStream);
            }
            return result;
        }

        /// <summary>
        /// Binds only the types a serialized Icon or Bitmap holds; any other type name throws.
        /// </summary>
        private sealed class ImageBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] AllowedTypes = { typeof(System.Drawing.Icon), typeof(System.Drawing.Bitmap), typeof(System.Drawing.Size) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (var allowed in AllowedTypes)
                {
                    // The assembly name is ignored, and a type binds only when its full name
                    // matches exactly.
                    if (string.Equals(allowed.FullName, typeName, StringComparison.Ordinal))
                        return allowed;
                }
                throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
            }
        }

        public static string Decrypt(string str, string privateKey)
        {
            if (string.IsNullOrWhiteSpace(str))
                return null;
            // An empty or whitespace str returns null, while privateKey must be Base64 of the key
            // XML, decoded with the system default encoding.
            return RSADecrypt(System.Text.Encoding.Default.GetString(Convert.FromBase64String(privateKey)), str);
        }

        private static string RSADecrypt(string xmlPublicKey, string content)
        {
            string result = string.Empty;
            using (System.Security.Cryptography.RSACryptoServiceProvider rsa = new System.Security.Cryptography.RSACryptoServiceProvider())
            {
                rsa.FromXmlString(xmlPublicKey);
                var bytes = Convert.FromBase64String(content);
                // Passing false selects PKCS#1 v1.5 padding rather than OAEP.
                var data = rsa.Decrypt(bytes, false);
                result = System.Text.Encoding.Default.GetString(data);
            }
            return result;
        }
    }
}
