/*
 * Delegate receiving a backup action and a path by reference, returning bool.
 */
namespace Bravevia.Phoenix.MotionControl.BusServo
{
    public delegate bool SetFilePathDele(BackUpAction action , ref string path);
}
