/*
 * Loads a step log for the hodograph view: ParseStepData makes one DataEntity per axis of the
 * "Phoenix.G.Axes" object and plots column i of each tab-separated row against the 1-based row
 * number. Files above 10 MiB are refused with a message, and any error is logged with Log.Warning.
 */
namespace Diagnosis
{
  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;
  using Bravevia.Phoenix.MotionControl.Core;
  using System;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Windows;

  public class HodographViewModel : Diagnosis.ViewModel.BaseViewModel
  {
    internal string FiFoFilePath = string.Empty;
    internal string StepFilePath = string.Empty;

    public ObservableCollection<DataEntity> StepEntities { get; private set; }

    public ObservableCollection<DataEntity> FifoEntities { get; private set; }

    public HodographViewModel()
    {
      this.StepEntities = new ObservableCollection<DataEntity>();
      this.FifoEntities = new ObservableCollection<DataEntity>();
      this.axes = CNC.GetObject("Phoenix.G.Axes") as Axes;
      this.DataStatistics = new DataStatisticsModel();
    }

    private Axes axes;

    public DataStatisticsModel DataStatistics { get; internal set; }

    private string stepFileName = "空";
    public string StepFileName
    {
      get { return stepFileName; }
      set
      {
        // Keeps the full path in StepFilePath and shows only the file name; setting the same value
        // again does nothing.
        if (stepFileName == value || string.IsNullOrWhiteSpace(stepFileName)) { return; }
        this.StepFilePath = value;
        stepFileName = Path.GetFileName(value);
        this.NotifyPropertyChanged(nameof(this.StepFileName));
      }
    }

    public void ParseStepData(string filePath)
    {
      try
      {
        if (!File.Exists(filePath)) { return; }
        var fileInfo = new FileInfo(filePath);
        // 1048576L * 10 is 10,485,760 bytes; the long literal keeps the product in long
        // arithmetic.
        if (fileInfo.Length > 1048576L * 10)
        {
          MessageBox.Show(fileInfo.Name + "文件大小大于 10M，请选择小于 10M 的数据文件。");
          return;
        }
        this.StepEntities.Clear();
        using (var reader = new StreamReader(filePath))
        {
          //初始化
          for (int i = 0; i < this.axes.Length; i++)
          {
            this.StepEntities.Add(new DataEntity(((ModuleBase)this.axes[i]).Name, i));
          }
          double lineNo = 1;
          while (!reader.EndOfStream)
          {
            var line = reader.ReadLine();
            var items = line.Split('\t');
            for (int i = 0; i < this.axes.Length; i++)
            {
              // Each point is added on its collection's dispatcher thread; Invoke waits, so the i
              // and items captured by the lambda are still current.
              this.StepEntities[i].PointCollection.Dispatcher.Invoke(() =>
              {
                // A row with fewer columns than axes throws and ends the parse, keeping the rows
                // already added.
                this.StepEntities[i].PointCollection.Add(new Point(lineNo, double.Parse(items[i])));
              });
            }
            lineNo++;
          }
        }
      }
      catch (Exception ex)
      {
        Log.Warning(ex.Message, ex.StackTrace);
      }
    }
  }
}
