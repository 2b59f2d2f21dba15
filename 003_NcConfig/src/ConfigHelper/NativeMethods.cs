using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NcConfig.ConfigHelper
{
  public static class NativeMethods
  {
    /// <summary>
    /// Used only by MoveFileEx; the profile functions name the DLL directly.
    /// </summary>
    private const string DLL_KERNAL32 = "kernel32";

    /// <summary>
    /// Unicode marshalling and SetLastError let callers read Marshal.GetLastWin32Error when the
    /// call returns false.
    /// </summary>
    [DllImport(DLL_KERNAL32, CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern bool MoveFileEx([In] string lpExistingFileName, [In] string lpNewFileName,
      [In] MoveFileFlags dwFlags);

    /// <summary>
    /// With no CharSet set, these default to ANSI marshalling, unlike MoveFileEx.
    /// </summary>
    [DllImport("kernel32")]
    public static extern long WritePrivateProfileString(string section,
      string key, string val, string filePath);

    /// <summary>
    /// Returns the number of characters copied into retVal; size must not exceed retVal's capacity.
    /// </summary>
    [DllImport("kernel32")]
    public static extern int GetPrivateProfileString(string section,
      string key, string def, System.Text.StringBuilder retVal,
      int size, string filePath);

    /// <summary>
    /// <para>Flags for the MoveFileEx method</para>
    /// <para>See the MSDN documentation for more information</para>
    /// </summary> 
    [Flags]
    internal enum MoveFileFlags
    {
      /// <summary>
      /// None
      /// </summary>
      None = 0,

      /// <summary>
      /// ReplaceExisting
      /// </summary>
      ReplaceExisting = 1,

      /// <summary>
      /// CopyAllowed
      /// </summary>
      CopyAllowed = 2, // Invalid use of this flag in .NET 2.0

      /// <summary>
      /// DelayUntilReboot
      /// </summary>
      DelayUntilReboot = 4,

      /// <summary>
      /// WriteThrough
      /// </summary>
      WriteThrough = 8, // Invalid use of this flag in .NET 2.0

/// <summary>
/// CreateHardlink
/// </summary>
      CreateHardlink = 16, // Invalid prior to Vista and Server 2008

/// <summary>
/// FailIfNotTrackable
/// </summary>
      FailIfNotTrackable = 32, // Invalid prior to Vista and Server 2008
    }
  }
}
