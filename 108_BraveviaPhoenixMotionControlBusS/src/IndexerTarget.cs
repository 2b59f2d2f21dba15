/*
 * Wraps a pair of string-keyed get and set delegates behind one string indexer, so a value is read
 * or written by passing an argument text, and keeps the text of the last argument error in
 * LastError. Each access first clears LastError. If the delegate throws ArgStrException, the
 * message and the matching help text are logged and stored, and a read returns that text in place
 * of a value. Other exceptions reach the caller untouched. ToString joins Name and both help texts
 * into one usage line.
 */
using System;
using System.Diagnostics;


namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 泛用索引器
    /// </summary>
    public class IndexerTarget
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 最后错误信息
        /// </summary>
        public string LastError { get;  set; } = "";
        /// <summary>
        /// Get帮助，描述如何使用
        /// </summary>
        public string GetterHelper { get; set; }
        /// <summary>
        /// Set帮助，描述如何使用
        /// </summary>
        public string SetterHelper { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="funcGet">读索引</param>
        /// <param name="funcSet">写索引</param>
        public IndexerTarget(Func<string, string> funcGet, Action<string, string> funcSet)
        {
            this.m_funcGet = funcGet;
            this.m_funcSet = funcSet;
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="argsStr"></param>
        /// <returns></returns>
        public string this[string argsStr]
        {
            get
            {
                // The keys "LastError" and "error" are matched ignoring case and answered before
                // any delegate runs, so reading the error does not clear it; for example
                // this["ERROR"] returns the text left by the last failed access.
                if (string.Compare(argsStr, "LastError", true) == 0 || string.Compare(argsStr, "error", true) == 0)
                {
                    return LastError;
                }
                Trace.Assert(m_funcGet!=null);
                // Cleared before the call, so after a successful read LastError is empty.
                LastError = "";

                try
                {
                    //检查参数，转换参数，获取数据
                    return m_funcGet(argsStr);
                }
                catch (IndexerTarget.ArgStrException ex)
                {
                    // The caller gets the error text, starting with "ERR:", as the returned value,
                    // and LastError holds the same text.
                    LastError = "ERR:参数错误 " + ex.Message + " 帮助信息" + GetterHelper;
                    Phoenix.LogService.Log.Error(LastError);
                    return LastError;
                }
            }
            set
            {
                Trace.Assert(m_funcSet != null);
                LastError = "";
                try
                {
                    //检查参数，转换参数，设置数据
                    m_funcSet(argsStr, value);
                }
                catch (IndexerTarget.ArgStrException ex)
                {
                    LastError = "ERR:参数错误 " + ex.Message + " 帮助信息" + SetterHelper;
                    Phoenix.LogService.Log.Error(LastError);
                }
            }
        }

        /// <summary>
        /// 读写索引器时，参数错误异常
        /// </summary>
        public class ArgStrException : ArgumentException
        {
            /// <summary>
            /// 参数构造
            /// </summary>
            /// <param name="errmsg">异常提示字符串</param>
            public ArgStrException(string errmsg) : base(errmsg)
            { }
        }

        /// <summary>
        /// 用法文本
        /// </summary>
        /// <returns>返回Get、Set的文本帮助</returns>
        public override string ToString()
        {
            return Name + " Get用法:" + GetterHelper + " Set用法:" + SetterHelper
                + " 读最后错误:形如#Servos[0].Sdo[\"LastError\"]";
        }

        /// <summary>
        /// 光一个闭包本身的调用很容易实现，可如果要获取它的用法，没有元信息好用
        /// </summary>
        private Func<string, string> m_funcGet;
        private Action<string, string> m_funcSet;
    }
}
