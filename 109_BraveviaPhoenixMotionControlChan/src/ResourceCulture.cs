namespace Bravevia.Phoenix.MotionControl.Channel {
    using System.Globalization;

    /// <summary>
    /// 资源文化类。
    /// </summary>
    public static class ResourceCulture {
        /// <summary>
        /// 获取资源文化。
        /// </summary>
        public static CultureInfo GetCulture() {
            // Returns null, so consumers must fall back to their own default culture.
            return null;
        }

        /// <summary>
        /// 设置资源文化。
        /// </summary>
        /// <param name="cultureInfo">文化信息。</param>
        public static void SetCulture(CultureInfo cultureInfo) {
        }
    }
}
