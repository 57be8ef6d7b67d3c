using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using GALDALIA.NetBarcodeReaderTrial.Native;
using Xunit;

// The reader refills static tables each time it makes a decoder, so two reads at once can spoil each other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Tests
{
    public class GeneratorDemoTests
    {
        [Fact]
        public void GeneratorDemoWritesItsCode39WithRedText()
        {
            // The demo (013) writes "F://test1.png", which on this system is the file test1.png in the folder F:.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "F:"));
            string demo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GeneratorDemo.exe");
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + demo + "\"") { WorkingDirectory = folder, UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            string image = Path.Combine(folder, "F:", "test1.png");
            byte[] bytes = File.ReadAllBytes(image);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
            // The trial reader marks its first result by replacing the first character.
            Assert.Equal(new[] { "BCTrialWW.SAMPLE-LABELS.EXAMPLE" }, K00.read(image, K00.CODE39));
            using (Bitmap bitmap = new Bitmap(image))
            {
                int red = 0;
                for (int y = bitmap.Height * 2 / 3; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.R > 200 && c.G < 80 && c.B < 80) red++;
                    }
                Assert.True(red > 200, "the readable text is drawn in red");
            }
            Directory.Delete(folder, true);
        }
    }
}
