using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxGPC43044Lib;
using Xunit;

namespace ds8617.Tests
{
    public class AxIfxGpibAdvTests
    {
        [Fact]
        public void TheBoardsEventsReachTheFormsControl()
        {
            var counts = new List<int>();
            using (var form = Form1Tests.Shown(null))
            {
                Form1Tests.Field<AxIfxGpibAdv>(form, "axIfxGpibAdv1").ReceiveFinish += (sender, e) => counts.Add(e.bytesTotal);
                Form1Tests.Field<Button>(form, "button1").PerformClick();

                // One ReceiveFinish for each logged reply, with its length, then 2000 for MEMR.
                var replies = Form1Tests.Log(form).Split('\n').Where(line => line.Contains("? : "))
                    .Select(line => line.Substring(line.IndexOf("? : ") + 4).TrimEnd('\r').Length).ToList();
                // The MEMR command has no question mark, so its 1000 two-byte samples, 2000 bytes,
                // appear in no "? : " line.
                replies.Add(2000);
                Assert.Equal(16, replies.Count);
                Assert.Equal(replies, counts);
            }

            var codes = new List<int>();
            using (var form = Form1Tests.Shown("ADDRESS=5"))
            {
                // With the oscilloscope at address 5 the sends fail, and each failure raises
                // ErrorEvent once with the code that the log shows.
                Form1Tests.Field<AxIfxGpibAdv>(form, "axIfxGpibAdv1").ErrorEvent += (sender, e) => codes.Add(e.errorCode);
                Form1Tests.Field<Button>(form, "button1").PerformClick();

                var logged = Regex.Matches(Form1Tests.Log(form), @"SEND ERROR:(-\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value));
                Assert.Equal(3, codes.Count);
                Assert.Equal(logged, codes);
            }
        }
    }
}
