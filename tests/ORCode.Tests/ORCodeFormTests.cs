using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace ORCode.Tests
{
    public class ORCodeFormTests
    {
        // The form reads and writes Config.ini beside the program, so it runs in a child process started
        // from a copy of this folder, with its own Config.ini: args are the output folder, the start value
        // and the indexes to make.
        public static int Main(string[] args)
        {
            ORCodeForm form = new ORCodeForm();
            Console.WriteLine(form.Text);
            MethodInfo make = typeof(ORCodeForm).GetMethod("MakeOrCode", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 2; i < args.Length; i++)
            {
                if (!(bool)make.Invoke(form, new object[] { 5, int.Parse(args[i]), "http://trace.example/s", args[1], args[0] }))
                    return 1;
            }
            return 0;
        }

        private static string RunForm(string output, string beginNum, params int[] indexes)
        {
            string start = Path.Combine(Path.GetTempPath(), "orcode-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(start);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(start, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(start, "Config.ini"), "[Settings]\nLength=5\nFileSize=1000\n[Upgrade]\nVersionname=V9\n");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(start, "ORCode.Tests.exe") + "\" \"" + output + "\" " + beginNum + " " + string.Join(" ", indexes));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process child = Process.Start(info))
            {
                string text = child.StandardOutput.ReadToEnd();
                Assert.True(child.WaitForExit(60000));
                Assert.Equal(0, child.ExitCode);
                Directory.Delete(start, true);
                return text;
            }
        }

        [Fact]
        public void MakeOrCodeSavesTheLabelledCodeNamedAfterItsTraceNumber()
        {
            string output = Path.Combine(Path.GetTempPath(), "orcode-out-" + Guid.NewGuid().ToString("N"));
            Assert.Contains("种子追溯二维码生成工具V9", RunForm(output, "123456789010005", 0, 3));
            using (Bitmap image = new Bitmap(Path.Combine(output, "123456789010005.jpg")))
            {
                // Version 7 has 45 modules, plus a quiet zone of 4 on each side, 5 pixels each; the label
                // strip beneath is 50 pixels high and holds dark text.
                Assert.Equal(265, image.Width);
                Assert.Equal(315, image.Height);
                bool dark = false;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 270; y < 315; y++)
                        dark |= image.GetPixel(x, y).GetBrightness() < 0.5f;
                Assert.True(dark);
            }
            // The counter after the first 11 characters keeps its width, zeros in front.
            Assert.True(File.Exists(Path.Combine(output, "123456789010008.jpg")));
            Directory.Delete(output, true);
        }

        [Fact]
        public void SizeAndCountTakeOnlyDigitsAndBackspace()
        {
            MethodInfo keyPress = typeof(ORCodeForm).GetMethod("tb_count_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            TextBox box = new TextBox();
            foreach (char key in "0\b9a ")
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                keyPress.Invoke(FormatterServices.GetUninitializedObject(typeof(ORCodeForm)), new object[] { box, e });
                Assert.Equal(!char.IsDigit(key) && key != '\b', e.Handled);
            }
        }
    }
}
