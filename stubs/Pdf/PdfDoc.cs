// Stand-in for the PDF renderer that the PDF reader demo (015) calls: the project holds no PDF code, so each
// page is rendered by poppler-utils (pdfinfo, pdftoppm), which .ci/run installs. Only the members 015 calls.
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;

namespace BC.NetPdfBarcodeReaderTrial.Pdf
{
    public class PdfDoc
    {
        private readonly string fileName;

        public PdfDoc(string fileName)
        {
            this.fileName = Path.GetFullPath(fileName);
        }

        public int SetDPI { get; set; } = 72;

        public int FilePageCount
        {
            get { return int.Parse(Regex.Match(Run("pdfinfo", Quote(fileName)), @"^Pages:\s*(\d+)", RegexOptions.Multiline).Groups[1].Value); }
        }

        // page counts from 0; the page is scaled to width x height pixels and the image carries SetDPI.
        public Image ConvertToImage(int page, int width, int height)
        {
            string prefix = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Run("pdftoppm", string.Format("-f {0} -l {0} -singlefile -png -r {1} -scale-to-x {2} -scale-to-y {3} {4} {5}",
                page + 1, SetDPI, width, height, Quote(fileName), Quote(prefix)));
            Bitmap image;
            using (Image rendered = Image.FromFile(prefix + ".png"))
            {
                image = new Bitmap(rendered);
            }
            File.Delete(prefix + ".png");
            image.SetResolution(SetDPI, SetDPI);
            return image;
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }

        private static string Run(string tool, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new IOException(tool + ": " + error.Trim());
                }
                return output;
            }
        }
    }
}
