using System.Windows;
using System.Windows.Controls;

namespace Bravevia.Phoenix.Wood.UI.Controls
{
    /// <summary>
    /// How a parameter value is validated.
    /// </summary>
    public enum CheckType
    {
        /// <summary>
        /// 枚举校验：非空检查或自定义检查,需要指定
        /// </summary>
        Check_Enum = 0,

        /// <summary>
        /// L:[Min] 《 data  《 [Max] G 
        /// 开开区间
        /// </summary>
        Check_L_G = 1,

        /// <summary>
        /// L:[Min]  《= data 《= [Max] GE 
        /// 闭闭区间
        /// </summary>
        Check_LE_GE = 2,

        /// <summary>
        /// L:[Min]  《 data 《= [Max] GE
        /// 开闭区间
        /// </summary>
        Check_L_GE = 3,


        /// <summary>
        /// Min &lt;= data &lt; Max, closed at the lower end and open at the upper end.
        /// </summary>
        Check_LE_G = 4,
        /// <summary>
        /// 自定义函数：需要指定函数名，函数包含两个参数 col, value 作用是对value进行检查，返回检查结果 
        /// 原文：检查类型为枚举，函数名称指向枚举 e.g. ChannelType(Check_Enum, ChannelTypeFunc) 表示通道类型只能是列举类型
        ///       检查类型为范围，函数名为步长（若没有指定，则认为步长为0）e.g. pitch(Check_L_G,0.5)表示通道类型只能是0.5的整数倍
        /// </summary>
        Check_Func = 5,
    }
   
}
