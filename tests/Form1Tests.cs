using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms under Mono is not to be driven from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ds8617.Tests
{
    public class Form1Tests
    {
        // The stand-in reads DS8617_PANEL when the form creates its board control.
        internal static Form1 Shown(string panel)
        {
            Environment.SetEnvironmentVariable("DS8617_PANEL", panel);
            var form = new Form1();
            Environment.SetEnvironmentVariable("DS8617_PANEL", null);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static string Log(Form1 form)
        {
            return Field<TextBox>(form, "messageBox").Text;
        }

        [Fact]
        public void Button1LogsTheRepliesAndDrawsTheSignal()
        {
            using (var form = Shown(null))
            {
                Field<Button>(form, "button1").PerformClick();

                string log = Log(form);
                Assert.Contains("*IDN? : STAND-IN", log);
                Assert.Contains("VDIV? : 5.0E-1\r\nTMDV? : 1.0E-3\r\nAFRQ? : 1.0E+3\r\nCMOD? : V\r\n", log);
                Assert.Contains("MEMR CH1,1,0,1000 : 0\r\n", log);

                // The default signal, 1.2 V at 1 kHz, at 0.5 V and 0.1 ms a division: each of the
                // 1000 samples lies on the trace, and the trace spans all 640 px.
                var bitmap = (Bitmap)Field<PictureBox>(form, "pictureBox1").Image;
                for (int i = 0; i < 1000; i++)
                {
                    double sample = Math.Round(1.2 / 0.5 * Math.Sin(2 * Math.PI * i / 100) * 8188);
                    int x = (int)(i / 1000f * 640);
                    int y = 480 - (int)((sample + 32768) / 65536f * 480);
                    Assert.True(Lit(bitmap, x, y), "sample " + i + " at " + x + "," + y);
                }
                Assert.Equal(639, (int)(999 / 1000f * 640));
            }
        }

        private static bool Lit(Bitmap bitmap, int x, int y)
        {
            for (int dy = -1; dy <= 1; dy++)
            {
                if (y + dy >= 0 && y + dy < 480 && bitmap.GetPixel(x, y + dy).G > 150)
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void SaveWritesTheScreenOnceASecond()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string working = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                using (var form = Shown(null))
                {
                    Field<Button>(form, "button1").PerformClick();
                    while (DateTime.Now.Millisecond > 500)
                    {
                        Thread.Sleep(10);
                    }
                    Field<Button>(form, "button2").PerformClick();
                    Field<Button>(form, "button2").PerformClick();

                    Assert.EndsWith("Write Error\r\n", Log(form));
                    string file = Assert.Single(Directory.GetFiles(folder));
                    Assert.Matches(@"ds8617_\d{14}\.png$", file);
                    var screen = (Bitmap)Field<PictureBox>(form, "pictureBox1").Image;
                    using (var saved = new Bitmap(file))
                    {
                        Assert.Equal(screen.Size, saved.Size);
                        for (int x = 0; x < 640; x++)
                        {
                            for (int y = 0; y < 480; y++)
                            {
                                Assert.Equal(screen.GetPixel(x, y).ToArgb(), saved.GetPixel(x, y).ToArgb());
                            }
                        }
                    }
                }
            }
            finally
            {
                Environment.CurrentDirectory = working;
                Directory.Delete(folder, true);
            }
        }
    }
}
