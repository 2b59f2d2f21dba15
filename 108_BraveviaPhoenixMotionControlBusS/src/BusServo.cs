using Bravevia.Phoenix.MotionControl.BusServo;


namespace Bravevia.Phoenix.MotionControl.BusServo
{
    /// <summary>
    /// 总线伺服对外总访问点
    /// </summary>
    public static class BusServo
    {
        /// <summary>
        /// 所有实例
        /// </summary>
        public static ServoManager Servos => ServoManager.Instance;
    }
}
