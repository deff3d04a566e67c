using System;
using System.Drawing;
using System.IO;
using System.Linq;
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
            // DoEvents lets the shown form process its queued messages before the test clicks
            // anything.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null, and the
        /// call then throws NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        internal static string Log(Form1 form)
        {
            return Field<TextBox>(form, "messageBox").Text;
        }

        /// <summary>
        /// Invokes a private instance method; an exception the method throws arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(Form1 form, string method, params object[] arguments)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);
        }

        /// <summary>
        /// Reads public fields by name from the form's private ds8617property object, so several
        /// settings can be compared as one array.
        /// </summary>
        private static object[] Settings(Form1 form, params string[] names)
        {
            object property = Field<object>(form, "ds8617property");
            return names.Select(name => property.GetType().GetField(name).GetValue(property)).ToArray();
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
                // 1000 samples, the last at x 639, lies on the trace.
                var bitmap = (Bitmap)Field<PictureBox>(form, "pictureBox1").Image;
                for (int i = 0; i < 1000; i++)
                {
                    double sample = Math.Round(1.2 / 0.5 * Math.Sin(2 * Math.PI * i / 100) * 8188);
                    // This maps the full 16-bit range onto the 480 rows. Sample 25 lands at x 16
                    // and y 480 − (int)(52419 / 65536 × 480) = 480 − 383 = 97.
                    int x = (int)(i / 1000f * 640);
                    int y = 480 - (int)((sample + 32768) / 65536f * 480);
                    Assert.True(Lit(bitmap, x, y), "sample " + i + " at " + x + "," + y);
                }
            }
        }

        /// <summary>
        /// A point counts as lit when it, or the pixel one row above or below it within the 480
        /// rows, has green above 150. This tolerates a one-row difference in rounding.
        /// </summary>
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
        public void ReadoutFloatScalesToAPrefixAndTrims()
        {
            // ReadoutFloat needs no board traffic, so the form is built without being shown.
            using (var form = new Form1())
            {
                // These exact texts fix the prefixes from M down to n, with μ as a Greek letter,
                // and zero reading as 0n. Any change to rounding or trimming must keep them.
                Assert.Equal("2.50M", Call(form, "ReadoutFloat", 2500000.0, 3));
                Assert.Equal("20k", Call(form, "ReadoutFloat", 20000.0, 3));
                Assert.Equal("20", Call(form, "ReadoutFloat", 20.0, 3));
                Assert.Equal("2m", Call(form, "ReadoutFloat", 0.002, 3));
                Assert.Equal("500μ", Call(form, "ReadoutFloat", 0.0005, 3));
                Assert.Equal("0n", Call(form, "ReadoutFloat", 0.0, 3));
                Assert.Equal("1.000k", Call(form, "ReadoutFloat", 1000.0, 4));
            }
        }

        [Fact]
        public void FailedTransfersKeepEverySetting()
        {
            using (var form = Shown("ADDRESS=5"))
            {
                Field<Button>(form, "button1").PerformClick();
                Assert.Contains("VDIV? : SEND ERROR:", Log(form));
                Assert.Equal(new object[] { 1f, 1f, 1f, null }, Settings(form, "vdiv", "tmdv", "afrq", "cmod"));
            }

            using (var form = Shown(null))
            using (new Gpib(Field<AxGPC43044Lib.AxIfxGpibAdv>(form, "axIfxGpibAdv1")))
            {
                Assert.Null(Call(form, "query", (object)new[] { "VDIV?", "VDIV" }));
                Assert.Matches(@"VDIV\? : 5\.0E-1\r\nVDIV : RECV ERROR:-\d+:\d+\r\n$", Log(form));
            }

            // Closing the board as the trace arrives makes the trace's data transfer fail.
            using (var form = Shown(null))
            {
                var board = Field<AxGPC43044Lib.AxIfxGpibAdv>(form, "axIfxGpibAdv1");
                // Only the trace reply, 2000 bytes, exceeds 1000, so Close runs between
                // MasterReceive and GetData. Close drops the received bytes, so GetData then
                // fails.
                board.ReceiveFinish += (sender, e) => { if (e.bytesTotal > 1000) board.Close(); };
                Field<Button>(form, "button1").PerformClick();
                Assert.Matches(@"MEMR CH1,1,0,1000 : DATA ERROR:-\d+:\d+:.*\r\n$", Log(form));
            }
        }

        [Fact]
        public void PairsThatDoNotSplitInTwoKeepTheEarlierPair()
        {
            using (var form = Shown("VCUR=5"))
            using (new Gpib(Field<AxGPC43044Lib.AxIfxGpibAdv>(form, "axIfxGpibAdv1")))
            {
                // With VCUR set to one number, EMVAL? answers only the time field, (2 − (−3)) ×
                // 1E-3 = 5.0E-3. Neither the cursor reply nor the measurement splits in two, so
                // their fields stay 0, while VDIV and the TCUR pair update.
                Call(form, "updateProperty");
                Assert.Contains("VCUR? : 5.0E+0\r\n", Log(form));
                Assert.Equal(new object[] { 0.5f, 0f, 0f, 0f, 0f, -3f, 2f }, Settings(form, "vdiv", "vcur1", "vcur2", "emval1", "emval2", "tcur1", "tcur2"));
            }
        }

        [Fact]
        public void SaveWritesTheScreenOnceASecond()
        {
            // The save goes to the current directory, so the test works in a fresh temporary
            // folder and restores the directory and deletes the folder in finally.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string working = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                using (var form = Shown(null))
                {
                    Field<Button>(form, "button1").PerformClick();
                    // Starting in the first half of a second puts both clicks in the same second.
                    // The second click must then log Write Error and leave a single file.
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
                        // The saved PNG must equal the shown image pixel for pixel over the whole
                        // 640×480 picture.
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
