using System;
using System.ComponentModel;

namespace Bravevia.Phoenix.UI.Controls.Business.Log
{
    //显示方式
    [Flags]
    public enum ShowMode
    {
        //重复显示
        [Description("重复显示")]
        Repeat = 0x00,
        //一次显示
        [Description("依次显示一次")]
        Once = 0x01,
    }
}
