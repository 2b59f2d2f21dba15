namespace Bravevia.Phoenix.MotionControl.Channel {
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Mode names are compared as plain strings. Renaming a value breaks any stored or scripted
    /// mode that uses the old text.
    /// </summary>
    public static class Modes {
        /// <summary>
        /// 自动模式
        /// </summary>
        public const string Auto = "Auto";

        /// <summary>
        /// 点动模式
        /// </summary>
        public const string Jog = "Jog";

        /// <summary>
        /// 增量模式
        /// </summary>
        public const string Inc = "Inc";

        /// <summary>
        /// 手轮模式
        /// </summary>
        public const string HW = "HW";

        /// <summary>
        /// 机床回原点模式
        /// </summary>
        public const string Home = "Home";
    }
}
