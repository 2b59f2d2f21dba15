namespace Bravevia.Phoenix.Extensions
{
    /// <summary>
    /// Name and network facts of this computer, read once by PCInfoFactory.Create().
    /// </summary>
    public interface IPCInfoExtension
    {
        string PCName { get; }
        string Workgroup { get; }
        string IPAddress { get; }
        string IPv4Mask { get; }
        string DefaultGateWay { get; }
    }
}
