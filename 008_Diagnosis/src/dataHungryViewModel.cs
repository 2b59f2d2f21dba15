/*
 * Loads two kinds of tab-separated log files into chart series. ParseFifoData reads a fixed
 * seven-line header into DataStatistics, makes one DataEntity per named column of the address
 * line, then adds one point per data row at the milliseconds elapsed since the header start time.
 * ParseStepData makes one DataEntity per configured axis and plots column i of each row against
 * the 1-based row number. MaxThreshold and IsMaxThreshold are pushed to every FIFO series, and the
 * file-name properties keep the full path in the matching path field while showing only the file
 * name.
 */
namespace Diagnosis
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Windows;
  using System.IO;
  using Bravevia.Phoenix.MotionControl.Core;
  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;

  public class DataHungryViewModel : Diagnosis.ViewModel.BaseViewModel
  {
    private long ticks = -1;
    internal string FiFoFilePath = string.Empty;
    internal string StepFilePath = string.Empty;

    private double maxThreshold = 100;

    private bool isMaxThreshold = false;
    public ObservableCollection<DataEntity> StepEntities { get; private set; }

    public ObservableCollection<DataEntity> FifoEntities { get; private set; }

    private Bravevia.Phoenix.MotionControl.Core.Axes axes;

    public DataHungryViewModel()
    {
      this.StepEntities = new ObservableCollection<DataEntity>();
      this.FifoEntities = new ObservableCollection<DataEntity>();
      // Axis list used by ParseStepData; the as cast yields null if the object is missing or of
      // another type.
      this.axes = CNC.GetObject("Phoenix.G.Axes") as Bravevia.Phoenix.MotionControl.Core.Axes;
      this.DataStatistics = new DataStatisticsModel();
    }

    public double MaxThreshold
    {
      get { return this.maxThreshold; }
      set
      {
        // An unchanged value returns early, so the loop and notification run only on a real
        // change; series created later copy the current value in ParseFifoData.
        if (this.maxThreshold == value) { return; }
        this.maxThreshold = value;
        foreach (var entity in this.FifoEntities)
        {
          entity.MaxThreshold = value;
        }
        this.NotifyPropertyChanged(nameof(this.MaxThreshold));
      }
    }

    public bool IsMaxThreshold
    {
      get { return this.isMaxThreshold; }
      set
      {
        if (this.isMaxThreshold == value) { return; }
        this.isMaxThreshold = value;
        foreach (var entity in this.FifoEntities)
        {
          entity.IsMaxThreshold = value;
        }
        this.NotifyPropertyChanged(nameof(this.IsMaxThreshold));
      }
    }

    public void ParseFifoData(string filePath)
    {
      try
      {
        if (!File.Exists(filePath)) { return; }
        this.FiFoFileName = filePath;
        this.FifoEntities.Clear();
        this.ticks = -1;
        using (var reader = new StreamReader(filePath))
        {
          if (!reader.EndOfStream)
          {
            //解析头信息
            this.DataStatistics.TotalCount = reader.ReadLine().Split(':')[1];
            var startTimeLine = reader.ReadLine();
            // Only the first colon separates label from value, because the time itself holds
            // colons: for "label:10:15:30", IndexOf gives 5 and Remove(0, 6) keeps "10:15:30".
            this.DataStatistics.StartTime = startTimeLine.Remove(0, startTimeLine.IndexOf(':') + 1);
            this.ticks = DateTime.Parse(this.DataStatistics.StartTime).Ticks;
            var endTimeLine = reader.ReadLine();
            this.DataStatistics.EndTime = endTimeLine.Remove(0, endTimeLine.IndexOf(':') + 1);
            var headTitle = reader.ReadLine().Split('\t');
            this.DataStatistics.MMTCount = headTitle[1];
            this.DataStatistics.MMTPercentage = headTitle[2];
            var headTitle1 = reader.ReadLine().Split('\t');
            this.DataStatistics.MCCCount = headTitle1[1];
            this.DataStatistics.MCCPercentage = headTitle1[2];
            var headTitle2 = reader.ReadLine().Split('\t');
            this.DataStatistics.PECount = headTitle2[1];
            this.DataStatistics.PEPercentage = headTitle2[2];
            //解析被跟踪注册地址
            var addressLine = reader.ReadLine().Split('\t');
            var columns = new List<int>();
            // Column 0 holds the timestamp, so addresses start at 1; blank cells are skipped and
            // columns records where each kept address sits, e.g. "t\tA\t\tB" gives series A on
            // column 1 and B on column 3.
            for (int i = 1; i < addressLine.Length; i++)
            {
              if (string.IsNullOrWhiteSpace(addressLine[i])) { continue; }
              columns.Add(i);
              this.FifoEntities.Add(new DataEntity(addressLine[i], i) { MaxThreshold = this.maxThreshold, IsMaxThreshold = this.isMaxThreshold });
            }
            //提取数据
            while (!reader.EndOfStream)
            {
              var line = reader.ReadLine();
              var items = line.Split('\t');
              var time = DateTime.Parse(items[0]);
              // Ticks are 100 ns, so dividing by 10000 gives milliseconds: a row 1.5 s after the
              // start differs by 15,000,000 ticks and plots at x = 1500.
              var tick = (time.Ticks - this.ticks) / 10000; // 毫秒
              for (int i = 0; i < this.FifoEntities.Count; i++)
              {
                // Each add is marshalled to the thread that owns the PointCollection; Invoke waits
                // for it, so the captured i and items are still the current ones.
                this.FifoEntities[i].PointCollection.Dispatcher.Invoke(() =>
                {
                  // Series k takes its value from the column its address was read from.
                  this.FifoEntities[i].PointCollection.Add(new Point(tick, double.Parse(items[columns[i]])));
                });
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Log.Warning(ex.Message, ex.StackTrace);
      }
    }

    public void ParseStepData(string filePath)
    {
      try
      {
        if (!File.Exists(filePath)) { return; }
        FileInfo fileInfo = new FileInfo(filePath);
        // Files over 10,485,760 bytes (10 MiB) are refused with a message and the current series
        // are kept.
        if (fileInfo.Length > 1048576L * 10)
        {
          System.Windows.MessageBox.Show(fileInfo.Name + "文件大小大于 10M，请选择小于 10M 的数据文件。");
          return;
        }
        this.StepEntities.Clear();
        using (var reader = new StreamReader(filePath))
        {
          for (int i = 0; i < this.axes.Length; i++)
          {
            this.StepEntities.Add(new DataEntity(((ModuleBase)this.axes[i]).Name, i));
          }
          // X is the 1-based row number; column i of each row is the value for axis i, so rows
          // need at least as many columns as there are axes.
          double lineNo = 1;
          while (!reader.EndOfStream)
          {
            var line = reader.ReadLine();
            var items = line.Split('\t');
            for (int i = 0; i < this.axes.Length; i++)
            {
              this.StepEntities[i].PointCollection.Dispatcher.Invoke(() =>
              {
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

    public DataStatisticsModel DataStatistics { get; internal set; }

    private string fifoFileName = "空";
    public string FiFoFileName
    {
      get { return fifoFileName; }
      set
      {
        // Stores the full path for later use and shows only the file name; Path.GetFileName leaves
        // a bare name such as "空" as it is.
        if (fifoFileName == value || string.IsNullOrWhiteSpace(fifoFileName)) { return; }
        this.FiFoFilePath = value;
        fifoFileName = Path.GetFileName(value);
        this.NotifyPropertyChanged(nameof(this.FiFoFileName));
      }
    }

    private string stepFileName = "空";
    public string StepFileName
    {
      get { return stepFileName; }
      set
      {
        if (stepFileName == value || string.IsNullOrWhiteSpace(fifoFileName)) { return; }
        this.StepFilePath = value;
        stepFileName = Path.GetFileName(value);
        this.NotifyPropertyChanged(nameof(this.StepFileName));
      }
    }

    internal void FiFoReset()
    {
      this.FifoEntities.Clear();
      // DataStatistics has no notifying setter, so the replacement is announced here for bindings
      // to pick up the empty model.
      this.DataStatistics = new DataStatisticsModel();
      this.NotifyPropertyChanged(nameof(this.DataStatistics));
      FiFoFileName = "空";
    }

    internal void StepReset()
    {
      this.StepEntities.Clear();
      this.StepFileName = "空";
    }

    private string diagnosisDirPath = string.Empty;
    public string DiagnosisDirPath
    {
      get
      {
        // Built once on first read under the active configuration directory and created if absent;
        // later reads return the cached path.
        if (string.IsNullOrWhiteSpace(diagnosisDirPath))
        {
          diagnosisDirPath = Path.GetFullPath(Path.Combine(Runtime.Instance.Setting.ActiveConfigDir, "_Diagnosis\\"));
          if (!Directory.Exists(diagnosisDirPath)) { Directory.CreateDirectory(diagnosisDirPath); }
        }
        return diagnosisDirPath;
      }
    }
  }
}
