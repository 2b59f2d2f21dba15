using System.Drawing;
using System.Windows.Forms;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.DeviceManager
{
    /// <summary>Shows the device's QR code large, to be scanned when asking the supplier for a register code.</summary>
    public class Guide : Form
    {
        public Guide(Bitmap qrCode)
        {
            Text = Localizer.LS("DeviceManager.Guide.Title", "申请注册码");
            ClientSize = new Size(300, 300);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = qrCode, SizeMode = PictureBoxSizeMode.Zoom });
        }
    }
}
