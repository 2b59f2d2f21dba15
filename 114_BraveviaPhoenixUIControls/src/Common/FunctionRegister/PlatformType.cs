using System;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls.Common.FunctionRegister
{
    /// <summary>
    /// 平台类型
    /// </summary>
    [Flags]
    public enum PlatformType
    {
        /// <summary>
        /// 平台
        /// </summary>
        [Description("平台")]
        Platform = 0x00,
        /// <summary>
        /// 业务线
        /// </summary>
        [Description("业务线")]
        Business = 0x01,
    }
}
