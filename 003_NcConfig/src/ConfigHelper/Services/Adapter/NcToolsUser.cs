using System;
using NcTools.Interface.Service;
using Bravevia.Phoenix.Framework;

namespace NcConfig.ConfigHelper.Services.Adapter
{
  /// <summary>
  /// Adapts PhoenixUser to INcToolsUser; login state is driven by writing the LogOff and
  /// Certificate properties and then reading IsLogin.
  /// </summary>
  class NcToolsUser : INcToolsUser
  {
    private readonly PhoenixUser _user;

    public NcToolsUser(PhoenixUser user)
    {
      _user = user ?? throw new ArgumentNullException("user");
    }

    /// <summary>
    ///   获取用户名。
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get { return _user.Name; }
    }

    /// <summary>
    ///   Gets the level.
    /// </summary>
    /// <value>The level.</value>
    public string Level
    {
      get { return _user.Level; }
    }

    /// <summary>
    ///   Gets a value indicating whether this instance is login.
    /// </summary>
    /// <value><c>true</c> if this instance is login; otherwise, <c>false</c>.</value>
    public bool IsLogin
    {
      get { return _user.IsLogin; }
    }

    /// <summary>
    ///   Gets the default value.
    /// </summary>
    /// <value>The default value.</value>
    public string DefaultValue
    {
      get { return _user.DefaultValue; }
    }

    public bool IsIgnoreCase
    {
      get { return _user.IsIgnoreCase; }
      set { _user.IsIgnoreCase = value; }
    }

    public bool IsSystemValid
    {
      get { return _user.IsSystemValid; }
      set { _user.IsSystemValid = value; }
    }

    /// <summary>
    /// Logs off, verifies the old password by logging in with it, then sets the new one and logs in
    /// again with it; the result reports whether the new password works. On a wrong old password it
    /// returns false and leaves the user logged off.
    /// </summary>
    public bool ChangePassword(string oldPassword, string newPassword)
    {
      _user.LogOff = true;
      _user.Certificate = oldPassword;
      if (!_user.IsLogin)
      {
        return false;
      }

      _user.ModifyPassword = newPassword;
      _user.LogOff = true;
      _user.Certificate = newPassword;
      return _user.IsLogin;
    }

    public bool CheckPassword(string input)
    {
      return _user.CheckPassword(input);
    }

    public bool LogIn(string input)
    {
      _user.Certificate = input;
      return _user.IsLogin;
    }

    /// <summary>
    /// Returns true when the user is no longer logged in after LogOff is set.
    /// </summary>
    public bool LogOut()
    {
      _user.LogOff = true;
      return !_user.IsLogin;
    }

    /// <summary>
    /// Logs off, flags the reset, then logs in with DefaultValue; the result reports whether that
    /// login succeeded.
    /// </summary>
    public bool ResetPasswordToDefault()
    {
      _user.LogOff = true;
      _user.ResetPassword = true;
      _user.Certificate = _user.DefaultValue;
      return _user.IsLogin;
    }
  }
}
