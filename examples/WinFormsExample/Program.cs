using System;
using System.Drawing;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial;

namespace WinFormsExample
{
    /// <summary>
    /// One form hosting the generator's controls, each in its own row.
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly FlowLayoutPanel panel;

        public ExampleForm()
        {
            Text = "GALDALIA barcode generator controls";
            ClientSize = new Size(480, 360);
            BackColor = Color.White;
            panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            Controls.Add(panel);

            AddControl("UPC-E (BCWinUpce)", new BCWinUpce { SetData = "123456" });
            AddControl("EAN-13 (BCWinEan13)", new BCWinEan13 { SetData = "400638133393" });
            AddControl("EAN-8 (BCWinEan8)", new BCWinEan8 { SetData = "9638507" });
            AddControl("Code 39 (BCWinCode39)", new BCWinCode39 { SetData = "CODE 39" });
            AddControl("Code 128 (BCWinCode128)", new BCWinCode128 { SetData = "Code 128" });
            AddControl("Planet (BCWinPlanet)", new BCWinPlanet { SetData = "12345678901", SetX = 2 });
            AddControl("Interleaved 2 of 5 (BCWin1DBarcode)", new BCWin1DBarcode { SetType = GALDALIA.NetWinBarcodeGeneratorTrial.All.LinearType.Interleaved25, SetData = "12345678" });
            AddControl("QR Code (BCWinQrcode)", new BCWinQrcode { SetData = "HELLO WORLD 2D" });
            AddControl("Data Matrix (BCWinDatamatrix)", new BCWinDatamatrix { SetData = "HELLO WORLD 2D" });
            AddControl("PDF417 (BCWinPdf417)", new BCWinPdf417 { SetData = "HELLO WORLD 2D" });
        }

        private void AddControl(string caption, Control control)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Margin = new Padding(8, 8, 8, 0) });
            control.Margin = new Padding(8, 2, 8, 8);
            panel.Controls.Add(control);
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
