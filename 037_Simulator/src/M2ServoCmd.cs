/*
 * Pairs main and sub M2Cmd objects; one subclass adds an IsPluse flag.
 */
namespace Simulator
{
   public class M2DownMainCmd:M2Cmd
    {
        public bool IsPluse = false;
    }

    public class M2ServoCmd
    {
        public M2Cmd Maincmd;
        public M2Cmd Subcmd;
    }
}
