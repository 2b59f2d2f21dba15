using System.Linq;

namespace Bravevia.IMotion.Lib
{
    /// <summary>
    /// Texts of the screens. A key is English text and is shown as it is (no language files are in the checkout);
    /// a status is appended to its key, e.g. "turn on servo failed", and arguments follow the key.
    /// </summary>
    public static class Lang
    {
        /// <summary>Outcome words appended to a key; several spellings stand for the same word.</summary>
        public enum Status
        {
            Success, Failed, failed, 失败, Error, error, Timeout, Cancel, cancel, stop, overline, wrong, FINISH, Length, 读写异常
        }

        public static string GetText(this string key) => key;

        public static string GetText(this string key, Status status) => $"{key} {StatusText(status)}";

        public static string GetFormatText(this string key, params object[] args) =>
            string.Join(" ", new object[] { key }.Concat(args.Select(p => p is Status s ? StatusText(s) : p)));

        static string StatusText(Status status)
        {
            switch (status)
            {
                case Status.失败: return "failed";
                case Status.FINISH: return "finish";
                case Status.读写异常: return "read/write error";
                default: return status.ToString().ToLowerInvariant();
            }
        }
    }
}
