/*
 * A markup extension that produces a Binding with no Path, whose Source is a resolved file path,
 * so the target receives that path string. Paths of the form "$(name)rest" join the result of
 * Phoenix.GetObject(name) with rest; any other path is made absolute under UIFrames.UIDir. The
 * path is resolved when Path is set. If resolution fails, the error is logged, Path is reset to
 * null, and the Source from before stays in place.
 */
namespace Bravevia.Phoenix.UI.Interactions.Controls
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Windows;
  using System.Windows.Data;
  using System.Windows.Markup;

  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;
  using Bravevia.Phoenix.UI.Interactions.Properties;

  public class PathBinding : MarkupExtension
  {
    private Binding InnerBinding = new Binding();
    private string _path;

    public PathBinding() { }

    public PathBinding(string path)
    {
      // In the designer the default of IsInDesignMode is true, so Path is left unset and the
      // binding has no Source.
      if ((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue)
      {
        return;
      }

      Path = path;
    }

    public string Path
    {
      get
      {
        return _path;
      }
      set
      {
        try
        {
          // Setting the same value again skips resolution, so a repeated value does not cause a
          // second lookup.
          if (value == _path)
          {
            return;
          }

          _path = value;

          InnerBinding.Source = ParsePath(_path);
        }
        catch (Exception ex)
        {
          // Any resolution failure is logged instead of thrown, so invalid XAML paths do not stop
          // the page from loading.
          Log.Warning(ex.Message);
          _path = null;
        }
      }
    }

    private object ParsePath(string path)
    {
      try
      {
        if (string.IsNullOrEmpty(path))
        {
          return null;
        }

        // Example: for "$(Root)a.png", ')' is at index 6, so gpath = Substring(2, 4) = "Root" and
        // file = Substring(7, 5) = "a.png".
        if (path.StartsWith("$("))
        {
          int index = path.IndexOf(')');
          // An unclosed "$(" yields a null Source instead of an error.
          if (index == -1)
          {
            return null;
          }
          string gpath = path.Substring(2, index - 2);
          if (!GPathParser.IsGPath(gpath))
          {
            throw new Exception(Resources.PathBinding_Error + "(" + gpath + ");");
          }
          string file = path.Substring(index + 1, path.Length - index - 1);
          object p = Phoenix.GetObject(gpath);
          if (p == null)
          {
            throw new Exception(Resources.PathBinding_Error + "(" + gpath + ");");
          }

          return System.IO.Path.Combine(p.ToString(), file);
        }

        // Relative paths are resolved against the UI directory and then normalised to a full path.
        return System.IO.Path.GetFullPath(System.IO.Path.Combine(UIFrames.UIDir, path));

      }
      catch (Exception ex)
      {
        // Every failure, including the two thrown above, is wrapped with the original path and the
        // inner message before being thrown to the Path setter.
        throw new Exception(string.Format(Resources.xxPathBinding, "PathBinding", ex.Message, path), ex);
      }
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return InnerBinding.ProvideValue(serviceProvider);
    }
  }
}
