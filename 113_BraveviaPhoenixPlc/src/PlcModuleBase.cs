/*
 * Registers every module instance with PLC under its name, defaulting to "PlcModuleBase".
 */
namespace Bravevia.Phoenix.Plc
{
    /// <summary>
    /// PLC 模块相关类
    /// </summary>
    public class PlcModuleBase
    {
        public PlcModuleBase(string name = "PlcModuleBase")
        {
            PLC.AddObj(name, this);
        }
    }
}
