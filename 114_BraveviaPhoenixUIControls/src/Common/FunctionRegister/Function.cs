/*
 * Holds one configurable function entry: its key, description, bus index and value, platform type
 * and registration flag. Desc stores the raw text and resolves a localization marker each time it
 * is read, so the returned text follows the localizer at read time rather than at assignment.
 */
namespace Bravevia.Phoenix.UI.Controls.Common.FunctionRegister
{
    /// <summary>
    /// Function，功能
    /// </summary>
    public class Function
    {
        #region 属性
        /// <summary>
        /// Function Key 比如IoTest
        /// </summary>
        public string Key { get; set; }

        private const string LS_MATCH = "${LS:";

        private string desc;
        /// <summary>
        /// Function描述
        /// </summary>
        public string Desc
        {
            get
            {
                // When no marker is found, lskey stays empty and the raw description is returned
                // unchanged.
                string lskey = "";
                string lsdefault = "";
                string tDesc = desc;
                //本地化，规则：${LS:key,default}
                if (desc.Contains(LS_MATCH))
                {
                    // Example: "${LS:UI.Io, IO test}" gives begin 0+5=5 and end1 at the comma, so
                    // the key is "UI.Io"; the default "IO test" runs up to the last closing brace,
                    // and both parts are trimmed.
                    int begin = desc.IndexOf(LS_MATCH);
                    begin = begin + LS_MATCH.Length;
                    if (begin >= 0)
                    {
                        int end1 = desc.IndexOf(',');

                        lskey = desc.Substring(begin, end1 - begin);//key
                        lskey = lskey.Trim();
                        int end2 = desc.LastIndexOf('}');

                        lsdefault = desc.Substring(end1 + 1, end2 - end1 - 1);//defaultvalue
                        lsdefault = lsdefault.Trim();
                    }
                }

                if (!string.IsNullOrWhiteSpace(lskey))
                {
                    // The parsed default is passed along with the key to Localizer.LS.
                    tDesc = Phoenix.Localization.Localizer.LS(lskey, lsdefault);
                }

                return tDesc;
            }
            set { desc = value; }
        }

        /// <summary>
        /// Function索引
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Function长度 e.g. 8
        /// </summary>
        private int length = 8;
        /// <summary>
        /// Defaults to 8 until set; nothing in this class restricts the value.
        /// </summary>
        public int Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Function注册值 e.g. 0,1,2...
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Function平台类型
        /// </summary>
        public PlatformType PlatformType { get; set; }

        /// <summary>
        /// Function已经注册
        /// </summary>
        public bool HasRegistered { get; set; }
        #endregion
    }
}
