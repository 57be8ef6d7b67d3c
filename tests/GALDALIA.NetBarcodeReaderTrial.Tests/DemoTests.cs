using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

// The reader refills static tables each time it makes a decoder, so two reads at once can spoil each other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDALIA.NetBarcodeReaderTrial.Tests
{
    public class DemoTests
    {
        // A PDF whose pages hold one row of bars each (1 = a dark module, 2 points wide); "" leaves a page empty.
        static void WritePdf(string file, params string[] pages)
        {
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (3 + 2 * i) + " 0 R")) + "] /Count " + pages.Length + " >>" };
            foreach (string modules in pages)
            {
                string content = string.Concat(modules.Select((m, x) => m == '1' ? (100 + 2 * x) + " 500 2 150 re f\n" : ""));
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents " + (objects.Count + 2) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "endstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(file, pdf.ToString(), Encoding.ASCII);
        }

        // Runs a demo program as its users do: in a folder holding its input file, a key press answering its wait.
        static string RunDemo(string program, string folder)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program) + "\"")
            {
                WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.WriteLine();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                Directory.Delete(folder, true);
                return output.Trim();
            }
        }

        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ReaderDemoPrintsThePdf417InQrcodeJpg()
        {
            string folder = NewFolder();
            new NetWinBarcodeGeneratorTrial.Pdf417.Pdf417 { SetData = "Order 4711", SetX = 2 }.GenerateBarcode(Path.Combine(folder, "Qrcode.jpg"));
            Assert.Equal("BCTrialrder 4711", RunDemo("ReaderDemo.exe", folder));
        }

        [Fact]
        public void PdfReaderDemoPrintsTheCodeOfEachPageAndPassesAnEmptyPage()
        {
            string folder = NewFolder();
            // UPC-A 036000291452 is the EAN-13 0036000291452; the second page holds no code.
            WritePdf(Path.Combine(folder, "test3.pdf"), ReaderTests.Ean13("0036000291452"), "");
            Assert.Equal("BCTrial36000291452", RunDemo("PdfReaderDemo.exe", folder));
        }
    }
}
