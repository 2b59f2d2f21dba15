/*
 * Classifies each of the four EnumDataFormat layouts by two independent flags: whether the two
 * 16-bit words come in reversed order (CDAB, DCBA) and whether the bytes inside each word are
 * swapped (BADC, DCBA). Together the flags describe every listed layout, and any other enum value
 * throws NotImplementedException.
 */
namespace ModbusTcpMaster
{
    using System;

    internal static class EnumDataFormatHelper
    {
        /// <summary>
        /// 判断该格式的字节排序方式是否为 小端，否则为大端
        /// </summary>
        public static bool IsBytesReverse(this EnumDataFormat formate)
        {
            switch (formate)
            {
                case EnumDataFormat.ABCD:
                case EnumDataFormat.BADC:
                    return false;
                case EnumDataFormat.CDAB:
                case EnumDataFormat.DCBA:
                    return true;
            }
            // Reached only when no case above returned, meaning the value is none of the four
            // listed formats.
            throw new NotImplementedException(string.Format("IsBytesReverse({0})中不应该的枚举", formate));
        }

        /// <summary>
        /// 判断是否 是一个Word（2byte）的镜像
        /// </summary>
        public static bool IsWordMirror(this EnumDataFormat formate)
        {
            switch (formate)
            {
                case EnumDataFormat.ABCD:
                case EnumDataFormat.CDAB:
                    return false;
                case EnumDataFormat.BADC:
                case EnumDataFormat.DCBA:
                    return true;
                default:
                    throw new NotImplementedException(string.Format("EnumDataFormatHelper.IsWordMirror({0})中不应该的枚举", formate));
            }
        }
    }
}
