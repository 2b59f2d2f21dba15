namespace Bravevia.Phoenix.MotionControl.Core
{
}
