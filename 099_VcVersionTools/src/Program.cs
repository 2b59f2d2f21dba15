/*
 * Lists installed Windows Installer products whose name starts with "Microsoft Visual C++",
 * printing each one's name, product code and version. Main asks MsiEnumProducts for indexes 0, 1,
 * 2 and so on until it returns nonzero. For each product it reads two properties with
 * MsiGetProductInfo and collects the text in one builder, which is printed at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace VcVersionTools
{
    public static class Program
    {
        [DllImport("msi.dll", SetLastError = true)]
        static extern Int32 MsiEnumProducts(Int32 iProductIndex,
            StringBuilder lpProductBuf);

        // 获取Windows的Product信息
        [DllImport("msi.dll", SetLastError = true)]
        private static extern int MsiGetProductInfo(string szProduct, string szProperty, StringBuilder lpValueBuf, ref int pcchValueBuf);

        private static void Main()
        {
            StringBuilder product = new StringBuilder();
            int i = 0;
            while(true) 
            {
                // 39 characters fits a braced 38-character GUID plus the terminator.
                StringBuilder sbGuid = new StringBuilder(39);
                if(MsiEnumProducts(i, sbGuid) != 0) 
                {
                    break;
                }
                string[] strArrayProp = new string[]{"ProductName", "VersionString"};
                foreach(var strProp in strArrayProp)
                {
                    // iSize is in/out: the buffer capacity goes in and the value's length comes
                    // back, so it is reset for each property.
                    int iSize = 512;
                    StringBuilder sb = new StringBuilder(iSize);
                    if(MsiGetProductInfo(sbGuid.ToString(), strProp, sb, ref iSize) == 0) 
                    {
                        // ProductName comes first in the array, so a non-matching name breaks out
                        // before VersionString is read, skipping that product.
                        if (strProp == "ProductName" && ! sb.ToString().StartsWith("Microsoft Visual C++")) 
                        {
                            break;
                        }
                        // Trims the builder to the character count that MsiGetProductInfo
                        // reported.
                        sb.Length = iSize;
                        if (strProp == "ProductName")
                        {
                            product.AppendLine("软件名：" + sb.ToString());
                            product.AppendLine("GUID：" + sbGuid.ToString());
                        }
                        if (strProp == "VersionString")
                        {
                            product.AppendLine("版本号：" + sb.ToString());
                            product.AppendLine();
                        }
                    }
                }
                i++;
            }
            Console.WriteLine(product.ToString());
            // Blocks until console input arrives, so the output stays visible.
            Console.Read();
        }
    }
}
