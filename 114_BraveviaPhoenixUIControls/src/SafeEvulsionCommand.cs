/*
 * Ejects the removable drive behind a RemovableFileList. It checks that some removable drive other
 * than A or B exists and that the list's root is removable. It then pauses the list's file
 * watcher, waits 200 ms and asks RemoveDriveTool to remove the drive. The watcher is turned back
 * on when removal reports failure or an exception is caught.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Input;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.Controls
{
  public class SafeEvulsionCommand : ICommand
  {
    public event EventHandler CanExecuteChanged;

    public void OnCanExecuteChanged()
    {
      if (this.CanExecuteChanged == null)
        return;
      this.CanExecuteChanged((object) this, new EventArgs());
    }

    public bool CanExecute(object parameter)
    {
      // The command is always executable; every check happens inside Execute.
      return true;
    }

    public void Execute(object parameter)
    {
      try
      {
        if (parameter == null || this.ScanRemovableDisk().Count <= 0)
          return;
        RemovableFileList removableFileList = parameter as RemovableFileList;
        if (string.IsNullOrEmpty(removableFileList.RootDirectory))
          return;
        DriveInfo driveInfo = new DriveInfo(removableFileList.RootDirectory);
        if (driveInfo == null || driveInfo.DriveType != DriveType.Removable)
          return;
        removableFileList.SetFileWatcher(false);
        Thread.Sleep(200);
        // Backslashes are stripped from the root, so "E:\" is passed as "E:".
        if (RemoveDriveTool.RemoveDrive(removableFileList.RootDirectory.Replace("\\", "")))
        {
          LogService.Log.Information(Localizer.LS("UI.Controls.R_DeleteRemovableDiskSuccess", "移动盘弹出成功！"), (string) null);
        }
        else
        {
          LogService.Log.Warning(Localizer.LS("UI.Controls.R_DeleteRemvobleDiskFail", "移动盘弹出失败！"), (string) null);
          removableFileList.SetFileWatcher(true);
        }
      }
      catch
      {
        LogService.Log.Warning(Localizer.LS("UI.Controls.R_DeleteRemvobleDiskFail", "移动盘弹出失败！"), (string) null);
        (parameter as RemovableFileList).SetFileWatcher(true);
      }
    }

    /// <summary>
    /// Returns the names of removable drives, such as "E:\", leaving out any whose name starts with
    /// A or B.
    /// </summary>
    internal List<string> ScanRemovableDisk()
    {
      List<string> stringList = new List<string>();
      foreach (DriveInfo drive in DriveInfo.GetDrives())
      {
        if (drive.DriveType == DriveType.Removable && !drive.Name.StartsWith("A", StringComparison.OrdinalIgnoreCase) && !drive.Name.StartsWith("B", StringComparison.OrdinalIgnoreCase))
          stringList.Add(drive.Name);
      }
      return stringList;
    }
  }
}
