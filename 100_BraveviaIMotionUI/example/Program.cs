using System;
using System.Windows.Forms;
using Bravevia.IMotion.Config;
using Bravevia.IMotion.Servo;
using Bravevia.IMotion.UI;

// Opens the oscilloscope (WaveForm) and the trial run (MotionForm) in one window, on the stand-in drive.
static class Program
{
    [STAThread]
    static void Main()
    {
        var config = DriveConfig.Load();
        AppService.Driver = new Driver(config, new MemoryTransmitter(config));
        AppService.Driver.Open();
        var host = new Form { Text = "IMotion", Width = 1400, Height = 900 };
        host.Shown += (s, e) =>
        {
            host.Show<WaveForm>();
            host.Show<MotionForm>().Left = 0;
        };
        Application.Run(host);
    }
}
