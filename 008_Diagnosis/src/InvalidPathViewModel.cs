/*
 * Shows the per-path counts held by InvalidTracker and edits its Threshlod and Switch settings.
 * RefreshData copies InvalidTracker.Cache into InvalidDatas, updating the row whose Path matches
 * or appending a new one, so rows are never removed.
 */
using Diagnosis.Model;
using Diagnosis.ViewModel;
using Bravevia.Phoenix.Framework;
using System.Collections.ObjectModel;
using System.Linq;

namespace Diagnosis
{
  public class InvalidPathViewModel : BaseViewModel
  {
    public ObservableCollection<InvalidData> InvalidDatas { get; } = new ObservableCollection<InvalidData>();

    private string threshold = InvalidTracker.Threshlod.ToString();

    public string Threshold
    {
      get { return this.threshold; }
      set
      {
        // Text that is not a valid ulong, such as "-5", leaves the tracker unchanged but is still
        // shown.
        if (ulong.TryParse(value, out var t)) { InvalidTracker.Threshlod = t; }
        this.threshold = value; this.NotifyPropertyChanged(nameof(this.Threshold));
      }
    }

    public void SetSwitch(uint v)
    {
      InvalidTracker.Switch = v;
    }

    public void RefreshData()
    {
      try
      {
        foreach (var item in InvalidTracker.Cache)
        {
          var invalid = this.InvalidDatas.FirstOrDefault(d => d.Path == item.Key);
          if (invalid != null) { invalid.Count = item.Value; }
          else
          {
            this.InvalidDatas.Add(new InvalidData() { Path = item.Key, Count = item.Value });
          }
        }
      }
      catch { }
    }
  }
}
