using System.Collections.Generic;

namespace Bravevia.Phoenix.UI.Controls.Business.Register
{
    /// <summary>
    /// 注册信息类
    /// </summary>
    public class RegistrationInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string DeviceNo { get; set; }

        /// <summary>
        /// 注册码列表
        /// </summary>
        public List<SecretKey> Keys { get; set; }
    }

    /// <summary>
    /// 注册码类
    /// </summary>
    public class SecretKey
    {
        /// <summary>
        /// 注册码
        /// </summary>
        public string RegCode { get; set; }

        /// <summary>
        /// 功能码
        /// </summary>
        public string FunctionCode { get; set; }
    }
}
