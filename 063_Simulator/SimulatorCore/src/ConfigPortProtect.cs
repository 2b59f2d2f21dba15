// Moved here from 063's LD21L_04.cs: the simulators share one declaration.
namespace Simulator
{
    //定义配置端口属性
    public enum ConfigPortAttribute
    {
        PORT_HOLD           =   0,          //输出端口保持
        PORT_CLOSE          =   1,          //输出端口关闭
        PORT_OPEN           =   2,          //输出端口打开
        PORT_FOLLOW         =   3,          //输出端口跟随输入端口变化
        PORT_REVERSEFOLLOW  =   4,          //输出端口反跟随输入端口变化

    }

    /// <summary>
    /// Tells what an output port does when the host link is lost; it defaults to hold.
    /// </summary>
    public class ConfigPortProtect
    {
        public ConfigPortAttribute Mode;            //端口保护模式
        public byte                Destination;     //输出端口序号
        public byte                Source;          //输入端口序号

        public ConfigPortProtect()
        {
            Mode = ConfigPortAttribute.PORT_HOLD;
            Destination = 0;
            Source = 0;
        }
    }
}
