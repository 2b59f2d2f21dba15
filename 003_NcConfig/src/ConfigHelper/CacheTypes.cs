/*
 * Enumerates four cache kinds, numbered from zero: Func, Tag, LS, Debug.
 */
namespace NcConfig.ConfigHelper
{
  internal enum CacheTypes
  {
    Func = 0,
    Tag,
    LS,
    Debug
  }
}
