/*
 * Holds the controller type name, bus number and controller number chosen at startup.
 */
namespace Simulator
{
    public class StartupInfo
    {
        public string TypeName
        { 
            get;
            set;
        }

        public int BusNo
        {
            get;
            set;
        }

        public int CtrlNo
        {
            get;
            set;
        }
    }
}
