/*
 * Loads a FIFO log for the pulse monitor: ParseFifoData reads a seven-line header into
 * DataStatistics, creates one DataEntity per named column of the address line, and adds a point
 * per data row at the milliseconds elapsed since the header start time. After all rows are read,
 * the series list is also handed to DataStatistics. MaxThreshold and IsMaxThreshold are pushed to
 * every existing series, and new series copy the current values when created.
 */
namespace Diagnosis
{
  using Bravevia.Phoenix.Framework;
  using Bravevia.Phoenix.LogService;
  using Bravevia.Phoenix.MotionControl.Core;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Windows;

  public class PulseMonitorViewModel : Diagnosis.ViewModel.BaseViewModel
  {
    /// <summary>
    /// Header start time in ticks, subtracted from each row's time; reset to -1 before each parse.
    /// </summary>
    private long ticks = -1;
    internal string FiFoFilePath = string.Empty;
    internal string StepFilePath = string.Empty;

    private double maxThreshold = 100;

    private bool isMaxThreshold = false;
    public ObservableCollection<DataEntity> StepEntities { get; private set; }

    public ObservableCollection<DataEntity> FifoEntities { get; private set; }

    public PulseMonitorViewModel()
    {
      this.StepEntities = new ObservableCollection<DataEntity>();
      this.FifoEntities = new ObservableCollection<DataEntity>();
      this.DataStatistics = new DataStatisticsModel();
    }

    public double MaxThreshold
    {
      get { return this.maxThreshold; }
      set
      {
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
            // The start time keeps everything after the first colon, since the time itself
            // contains colons: "label:10:15:30" yields "10:15:30".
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
            // Addresses begin at column 1 because column 0 is each row's timestamp; columns[k] is
            // the file column of series k, so a skipped blank header cell does not shift later
            // series.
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
              // Dividing 100 ns ticks by 10000 gives milliseconds, e.g. a row 250 ms after the
              // start has a 2,500,000 tick difference and x = 250.
              var tick = (time.Ticks - this.ticks) / 10000; // 毫秒
              for (int i = 0; i < this.FifoEntities.Count; i++)
              {
                // Adds run synchronously on the collection's dispatcher thread, so the captured i
                // and items are still current.
                this.FifoEntities[i].PointCollection.Dispatcher.Invoke(() =>
                {
                  this.FifoEntities[i].PointCollection.Add(new Point(tick, double.Parse(items[columns[i]])));
                });
              }
            }
            // Reached only when the header and every row parsed; an exception skips this
            // assignment, leaving DataStatistics without the series.
            this.DataStatistics.FifoEntities = this.FifoEntities;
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
        // Keeps the full path in FiFoFilePath for later use and shows only the file name.
        if (fifoFileName == value || string.IsNullOrWhiteSpace(fifoFileName)) { return; }
        this.FiFoFilePath = value;
        fifoFileName = Path.GetFileName(value);
        this.NotifyPropertyChanged(nameof(this.FiFoFileName));
      }
    }

    internal void FiFoReset()
    {
      this.FifoEntities.Clear();
      // A fresh model clears the header figures, and the explicit notification lets bindings see
      // it, since the property setter does not notify.
      this.DataStatistics = new DataStatisticsModel();
      this.NotifyPropertyChanged(nameof(this.DataStatistics));
      FiFoFileName = "空";
    }
  }
}
