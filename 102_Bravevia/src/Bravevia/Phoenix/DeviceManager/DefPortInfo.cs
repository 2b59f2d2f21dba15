/*
 * Plain value holder for four port settings, each kept as a string.
 */
namespace Bravevia.Phoenix.DeviceManager
{
  public struct DefPortInfo
  {
    public string IsFilter;
    public string SampleInterval;
    public string Polarity;
    public string IsVisible;
  }
}
