/*
 * Holds the parameters PLCServer uses to open its listeners, preset to the loopback address with
 * connect port 2040, transfer port 2041 and a MaxConnection of 10. Each instance registers itself
 * with PLC.AddObj under the constructor's name.
 */
namespace Bravevia.Phoenix.Plc
{
    public class Setting
    {
        public Setting(string name = "Setting")
        {
            // Name is set to a fixed value; the name parameter serves only as the registration
            // key.
            Name = "MelroRix.exe";

            IP = "127.0.0.1";//送出聚合后的地址

            ConnectPort = 2040;

            TransferPort = 2041;

            Password = "123";

            MaxConnection = 10;

            PLC.AddObj(name, this);
        }

        //
        // 概要:
        //     验证设置参数的合法性
        public bool IsValid
        {
            get
            {
                // Only presence and positive values are checked, not port range or address format.
                // PLCServer.Open does nothing while this is false.
                return
                    !string.IsNullOrEmpty(IP) &&
                    !string.IsNullOrEmpty(Password) &&
                    TransferPort > 0 &&
                    ConnectPort > 0 &&
                    MaxConnection > 0;
            }
        }

        //
        // 概要:
        //     计算机名称
        public string Name
        {
            get;
            set;
        }

        //
        // 概要:
        //     客户端(本机)IP值127.0.0.1
        public string IP
        {
            get;
            set;
        }

        //
        // 概要:
        //     链接端口值
        public int ConnectPort
        {
            get;
            set;
        }

        //
        // 概要:
        //     传输端口值
        public int TransferPort
        {
            get;
            set;
        }

        //
        // 概要:
        //     Socket链接密码
        public string Password
        {
            get;
            set;
        }

        //
        // 概要:
        //     最大链接数
        public int MaxConnection
        {
            get;
            set;
        }

    }
}
