/*
 * Runs one capture from the GPIB-connected instrument named DS8617 and draws the result into a
 * 640×480 bitmap shown in pictureBox1. A click on button1 runs CaptureScreen, which opens the bus
 * through Gpib and logs identification queries. Next, updateProperty fills the shared
 * Ds8617Property from setting queries, and only then does captureScreen draw the grid, readouts
 * and waveform, because the readouts depend on those values. Every command and reply is appended
 * to messageBox, and the save button writes the same bitmap to a PNG file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ds8617
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the latest parsed instrument settings and is kept across captures, so a failed or
        /// partial read leaves earlier values in place.
        /// </summary>
        private Ds8617Property ds8617property = new Ds8617Property();

        /// <summary>
        /// Backing image for pictureBox1: captureScreen draws into it through pictureBox1.Image and
        /// SaveScreenPng writes it out, so both see the same pixels.
        /// </summary>
        private Bitmap bitmap;

        public Form1()
        {
            InitializeComponent();

            // The size matches pictureBox1 and the 640×480 coordinates used by the grid, cursors
            // and trace.
            bitmap = new Bitmap(640, 480);
            pictureBox1.Image = bitmap;
        }

        /// <summary>
        /// Formats a value with an SI prefix in roughly count characters. The magnitude picks the
        /// prefix (M, k, n, μ, m or none) and rescales the value. The f4 string is then cut to
        /// count characters if the next character is the decimal point, or to count+1 otherwise.
        /// Example: 0.002 with count 3 falls in the m branch and becomes 2.0000, is cut to 2.00,
        /// then trimmed to 2m.
        /// </summary>
        private string ReadoutFloat(double f, int count)
        {
            string suffix = "";

            if (Math.Abs(f) >= 1000000.0)
            {
                suffix = "M";
                f = f / 1000000.0;
            }
            else if (Math.Abs(f) >= 1000.0)
            {
                suffix = "k";
                f = f / 1000.0;
            }
            else if (Math.Abs(f) < 0.000001)
            {
                // Zero also lands in this branch, so 0 reads as 0n.
                suffix = "n";
                f = f * 1000000000.0;
            }
            else if (Math.Abs(f) < 0.001)
            {
                suffix = "μ";
                f = f * 1000000.0;
            }
            else if (Math.Abs(f) < 1)
            {
                suffix = "m";
                f = f * 1000.0;
            }

            string s = f.ToString("f4"); //小数点以下4桁
            // With count 3, 123.456 gives 123.4560; character 3 is the point, so 123 remains with
            // no dangling point.
            if ((s.Length > count) && (s[count] == '.'))
            {
                s = s.Substring(0, count); // 小数点なら小数点はいらない。
            }
            else
            {
                s = s.Substring(0, count + 1);
            }

            // For count 3, a trailing .00 or .0 is removed: 50 gives 50.0000, is cut to 50.0, then
            // trimmed to 50.
            if( count == 3 ){
                if (s.Length > 2 && s.Substring(1) == ".00"){
                    s = s.Substring(0, 1);
                }

                if (s.Length > 3 && s.Substring(2) == ".0"){
                    s = s.Substring(0, 2);
                }
            }

            s += suffix;

            return s;
        }

        /// <summary>
        /// The Gpib constructor configures and opens the control, and the finally block closes it,
        /// so every query must run inside the try block. The DATE, TIME and IDN replies are only
        /// logged to messageBox.
        /// </summary>
        private void CaptureScreen(object sender, EventArgs e){ 
            messageBox.Clear();

            Gpib gpib = new  Gpib(axIfxGpibAdv1);
            try
            {
                string[] cmds = {"DATE?","TIME?","*IDN?"};
                query(cmds);

                updateProperty();
                captureScreen();
            }
            finally
            {
                gpib.Dispose();
            }
        }

        /// <summary>
        /// Sends twelve setting queries in one batch and parses the replies by position, so the
        /// order of cmds must match the indices used below. Only the first seven replies are
        /// stored. If any transfer fails, query returns null and no field changes.
        /// </summary>
        private void updateProperty() { 
            // read property
            string[] cmds = {"VDIV?","TMDV?","AFRQ?","CMOD?","EMVAL?","VCUR?","TCUR?","VCPL?","VVAR?","BNDW?","SWMD?","VPOS?"};
            string[] ret = query(cmds);
            if (ret != null)
            {
                ds8617property.vdiv = (float)Gpib.AnalyzeResponseFloat(ret[0]);
                ds8617property.tmdv = (float)Gpib.AnalyzeResponseFloat(ret[1]);
                ds8617property.afrq = (float)Gpib.AnalyzeResponseFloat(ret[2]);
                // Stored verbatim; writeScreenProperty compares it with exactly V.
                ds8617property.cmod = ret[3];

                // Paired replies are expected as two comma-separated numbers; any other count
                // leaves both fields unchanged.
                string[] emval = ret[4].Split(',');
                if (emval.Length == 2)
                {
                    ds8617property.emval1 = (float)Gpib.AnalyzeResponseFloat(emval[0]);
                    ds8617property.emval2 = (float)Gpib.AnalyzeResponseFloat(emval[1]);
                }

                string[] vcur = ret[5].Split(',');
                if (vcur.Length == 2)
                {
                    ds8617property.vcur1 = (float)Gpib.AnalyzeResponseFloat(vcur[0]);
                    ds8617property.vcur2 = (float)Gpib.AnalyzeResponseFloat(vcur[1]);
                }

                string[] tcur = ret[6].Split(',');
                if (tcur.Length == 2)
                {
                    ds8617property.tcur1 = (float)Gpib.AnalyzeResponseFloat(tcur[0]);
                    ds8617property.tcur2 = (float)Gpib.AnalyzeResponseFloat(tcur[1]);
                }
            }
        }


        // コマンド文字列の配列から queryして返答した文字列の配列で返す
        private string[] query(string[] commands)
        {
            // string 配列で返す
            string[] retStrings = new string[commands.Length];
            int ret;

            // retIndex advances once per command, so each reply sits at its command's index, and
            // an empty reply is stored as an empty string.
            int retIndex = 0;
            int ioutLength;

            foreach( var cmd in commands){
                messageBox.Text += cmd + " : ";

                // Send Command
                ret = axIfxGpibAdv1.MasterSend("DS8617", cmd);
                // A negative status from send, receive or GetData aborts the whole batch with
                // null, discarding replies already read.
                if (ret < 0)
                {
                    messageBox.Text += "SEND ERROR:" + ret + "\r\n";
                    return null;
                }

                // Receive Outputdata
                ioutLength = 1024;
                // ioutLength goes in as the 1024-byte limit and is then reused as the length
                // passed to GetData.
                ret = axIfxGpibAdv1.MasterReceive("DS8617", "", ref ioutLength);
                if (ret < 0)
                {
                    messageBox.Text += "RECV ERROR:" + ret + ":" + ioutLength + "\r\n";
                    return null;
                }

                if (ioutLength > 0)
                {
                    object outputdata = "";
                    ret = axIfxGpibAdv1.GetData(ref outputdata, ioutLength);
                    if (ret < 0)
                    {
                        messageBox.Text += "DATA ERROR:" + ret + ":" + ioutLength + ":" + (string)outputdata + "\r\n";
                        return null;
                    }

                    messageBox.Text += (string)outputdata + "\r\n";
                    retStrings[retIndex++] = (string)outputdata;
                }
                else
                {
                    retStrings[retIndex++] = "";
                }
            }

            return retStrings;
        }

        /// <summary>
        /// Redraws the whole bitmap in layers: the grid first, then the readouts from
        /// ds8617property, then the trace, so the waveform lies on top. The reply is read as raw
        /// bytes holding big-endian 16-bit samples. On a negative status the Graphics is released
        /// and the picture is not refreshed.
        /// </summary>
        private void captureScreen(){
            string[] commands = { "MEMR CH1,1,0,1000" }; // スクリーン　キャプチャー

            //Graphics画像に図形を描くには、Graphics.FromImageメソッドに「描く画像」を指定して、
            //返された結果をGraphicsクラスの変数に代入します
            Graphics g = Graphics.FromImage(pictureBox1.Image);
            InitScreen(g);
            writeScreenProperty(g);

            int ret;
            int last_y = -1;
            int last_x = -1;
            foreach (var cmd in commands)
            {
                messageBox.Text += cmd + " : ";

                // Send Command
                ret = axIfxGpibAdv1.MasterSend("DS8617", cmd);
                if (ret < 0)
                {
                    messageBox.Text += "SEND ERROR:" + ret + "\r\n";
                    g.Dispose();
                    return;
                }

                // Receive Outputdata
                var ioutLength = 2048; // 1000 samples of two bytes
                ret = axIfxGpibAdv1.MasterReceive("DS8617", "", ref ioutLength);
                if (ret < 0)
                {
                    messageBox.Text += "RECV ERROR:" + ret + ":" + ioutLength + "\r\n";
                    g.Dispose();
                    return;
                }

                if (ioutLength > 0)
                {
                    object outputdata = new byte[ioutLength];
                    ret = axIfxGpibAdv1.GetData(ref outputdata, ioutLength);
                    if (ret < 0)
                    {
                        messageBox.Text += "DATA ERROR:" + ret + ":" + ioutLength + ":" + outputdata + "\r\n";
                        g.Dispose();
                        return;
                    }

                    // Reset for each reply, so no line joins the end of one reply's trace to the
                    // next.
                    last_y = -1;
                    last_x = -1;


                    byte[] data = (byte[])outputdata;
                    // Logs at most the first ten raw bytes.
                    for( int i = 0;i < ioutLength && i < 10;i++){ 
                        int dat = data[i];
                        messageBox.Text += dat.ToString("D") + "\r\n";
                    }

                    for (int i = 0; i < ioutLength / 2; i++) {

                        // values -32752 - 32752
                        int dat = (data[i * 2] * 256 + data[i * 2 + 1]);

                        // Turns the unsigned word into a signed one, then the +32768 offset maps
                        // it into 0..65535. Bytes 0x00,0x00 give 32768 (screen middle); bytes
                        // 0x80,0x00 give -32768, then 0 (bottom edge).
                        if (dat >= 32768)
                        {
                            dat -= 32768 * 2;
                        }

                        dat += 32768;

                        if( i == 0)
                            messageBox.Text += "FirstData"+dat.ToString("D") + "\r\n";

                        // y is inverted so larger values sit higher: 32768 gives 480 - 240 = 240.
                        // x spreads 1000 samples over 640 pixels, so sample 500 lands at 320, and
                        // fewer bytes received leave the right side empty.
                        int y = 480 - (int)(dat / 65536f * 480);
                        int x = (int)(i / 1000f * 640);

                        // The first sample only sets the start point; each later sample draws a
                        // segment from the previous one.
                        if (last_x >= 0)
                        {
                            g.DrawLine(Pens.LightGreen, last_x, last_y, x, y);
                        }

                        last_y = y;
                        last_x = x;
                    }
                }
            }

            // The drawing went straight into the bitmap, so the control needs a refresh to show
            // it.
            g.Dispose();

            // Imageを書き直す
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Clears to dark green and draws a grid of 10 by 8 divisions: vertical lines every 64
        /// pixels from 64 to 576 and horizontal lines every 60 pixels from 60 to 420. The outer
        /// edges get no line.
        /// </summary>
        private void InitScreen(Graphics g)
        {
            g.Clear(Color.FromArgb(0, 20, 0));


            // 表示線を引く

            for (int x = 1; x < 10; x++)
            {
                var position = 64 * x;

                g.DrawLine(Pens.Black, position, 0, position, 480);
            }

            for (int y = 1; y < 8; y++)
            {
                var position = 60 * y;

                g.DrawLine(Pens.Black, 0, position, 640, position);
            }

        }

        /// <summary>
        /// Writes the timebase at the top left, the frequency at the bottom right and the volts per
        /// division at the bottom left, all formatted with ReadoutFloat.
        /// </summary>
        private void writeScreenProperty(Graphics g) {
            // 文字表示
            Font drawFont = new Font("Courier", 12, FontStyle.Regular);
            g.DrawString("A " + ReadoutFloat(ds8617property.tmdv, 3) + "s CH1",
                drawFont,
                Brushes.LightGreen,
                10,
                0);

            g.DrawString("f=" + ReadoutFloat(ds8617property.afrq, 4) + "Hz",
                drawFont,
                Brushes.LightGreen,
                530,
                444);

            g.DrawString("CH1 " + ReadoutFloat(ds8617property.vdiv, 3) + "V~",
                drawFont,
                    Brushes.LightGreen,
                    10,
                    460);


            // Drawing Cursorline
            // Masure Mode 
            if (ds8617property.cmod == "V")
            {
                // Cursor values map onto the 8 vertical divisions centred on the screen by y = 480
                // - (v + 4) / 8 × 480, so 0 gives 240 and 2 gives 120. The two cursors use
                // different dash patterns, 4-on/4-off and 2-on/2-off, so the lines look different.
                int y1 = 480 - (int)((ds8617property.vcur1 + 4) / 8 * 480);
                int y2 = 480 - (int)((ds8617property.vcur2 + 4) / 8 * 480);

                Pen p1 = new Pen(Color.LightGreen);
                p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                float[] p1Pattern = { 4, 4 };
                p1.DashPattern = p1Pattern;
                g.DrawLine(p1, 64, y1, 576, y1);
                p1.Dispose();

                Pen p2 = new Pen(Color.LightGreen);
                p2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                float[] p2Pattern = { 2, 2 };
                p2.DashPattern = p2Pattern;

                g.DrawLine(p2, 64, y2, 576, y2);
                p2.Dispose();

                // ΔV shares row 444 with the frequency readout but sits at the left edge, just
                // above the CH1 line at 460.
                g.DrawString("CH1 ΔV= " + ReadoutFloat(ds8617property.emval1, 3) + "V",
                    drawFont,
                    Brushes.LightGreen,
                    10,
                    444);
            }

            drawFont.Dispose();
        }


        /// <summary>
        /// Writes the current bitmap, including the last capture, to a timestamped PNG in the
        /// working directory. CreateNew throws if that name already exists, so two saves within the
        /// same second report Write Error. Any exception is reduced to that message.
        /// </summary>
        private void SaveScreenPng(object sender, EventArgs e)
        {
            try
            {
                var timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");

                System.IO.FileStream fs = new System.IO.FileStream("ds8617_" + timestamp + ".png",
                    System.IO.FileMode.CreateNew);

                try
                {
                    bitmap.Save(fs, ImageFormat.Png);
                }
                finally
                {
                    // Closes the stream even when encoding fails, before the outer catch logs the
                    // error.
                    fs.Close();
                }
            }
            catch (Exception)
            {
                messageBox.Text += "Write Error\r\n";
            }
        }



        /// <summary>
        /// Parsed settings. tmdv, vdiv and afrq start at 1, so readouts show 1 until a read
        /// succeeds. cmod starts null, which never equals V, so no cursors are drawn until a mode
        /// has been read.
        /// </summary>
        private class Ds8617Property
        {
            public float tmdv = 1;
            public float vdiv = 1;
            public float afrq = 1;

            public string cmod;
            public float emval1;
            public float emval2;

            public float vcur1;
            public float vcur2;

            public float tcur1;
            public float tcur2;
        }
    }
}
