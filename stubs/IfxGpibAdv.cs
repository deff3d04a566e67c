// Stand-in for the GPIB board's ActiveX control (IfxGpibAdv), the board behind it and the DS8617
// oscilloscope on its bus. These are devices and are not rebuilt: the board keeps device entry 1
// and hands commands to one oscilloscope, which answers from its panel settings and its input
// signal, a sine. DS8617_PANEL, read when the class is created, overrides any default, e.g.
// "VDIV=0.2;CMOD=OFF;SIGNAL=0.8,2500;ADDRESS=5". Its one connection point calls each advised
// DGpibAdvancedEvents sink. Members that nothing calls throw.
namespace GPC43044Lib
{
	public class IfxGpibAdv : GPC43044Lib.IGpibAdvanced, System.Runtime.InteropServices.ComTypes.IConnectionPointContainer, System.Runtime.InteropServices.ComTypes.IConnectionPoint
	{
		// The stand-in's own failure codes: a call out of order (Open twice, a transfer before
		// Open), no listener at the address, and no reply waiting.
		private const int ErrorState = -1;
		private const int ErrorNoListener = -2;
		private const int ErrorTimeOut = -3;

		// Queries that answer the panel setting of the same name, numbers formatted.
		private static readonly string[] PanelQueries = { "VDIV", "TMDV", "CMOD", "VCUR", "TCUR", "VCPL", "VVAR", "BNDW", "SWMD", "VPOS" };

		private readonly System.Collections.Generic.Dictionary<string, string> panel = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "ADDRESS", "4" }, { "VDIV", "0.5" }, { "TMDV", "1E-3" }, { "CMOD", "V" }, { "VCUR", "1.5,-2" }, { "TCUR", "-3,2" },
			{ "SIGNAL", "1.2,1000" }, { "VCPL", "AC" }, { "VVAR", "OFF" }, { "BNDW", "FULL" }, { "SWMD", "AUTO" }, { "VPOS", "0" }
		};

		private readonly System.Collections.Generic.Dictionary<int, GPC43044Lib.DGpibAdvancedEvents> sinks = new System.Collections.Generic.Dictionary<int, GPC43044Lib.DGpibAdvancedEvents>();

		private int lastCookie;

		private bool opened;

		// The oscilloscope's reply waiting to be read, and the reply that the board last received.
		private byte[] reply;
		private byte[] received;

		public IfxGpibAdv()
		{
			string settings = System.Environment.GetEnvironmentVariable("DS8617_PANEL") ?? "";
			foreach (string setting in settings.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] pair = setting.Split(new char[] { '=' }, 2);
				this.panel[pair[0].Trim()] = pair.Length == 2 ? pair[1].Trim() : "";
			}
		}

		public bool AsyncTransfer { get; set; }

		public int TransferTimeOut { get; set; }

		public int DeviceAddress1 { get; set; }

		public string DeviceName1 { get; set; }

		public int SendDelimiter1 { get; set; }

		public int RecvDelimiter1 { get; set; }

		public int Open()
		{
			if (this.opened)
			{
				return this.Fail(ErrorState);
			}
			this.opened = true;
			return 0;
		}

		public int Close()
		{
			this.opened = false;
			this.received = null;
			return 0;
		}

		public int SetIfc()
		{
			return this.opened ? 0 : this.Fail(ErrorState);
		}

		public int SetRen()
		{
			return this.opened ? 0 : this.Fail(ErrorState);
		}

		public int MasterSend(string szListenerName, object data, object datLen)
		{
			int ret = this.Address(szListenerName);
			if (ret < 0)
			{
				return this.Fail(ret);
			}
			this.reply = this.Answer((string)data);
			this.Notify(sink => sink.SendFinish());
			if (this.reply != null)
			{
				this.Notify(sink => sink.SrqEvent());
			}
			return 0;
		}

		public int MasterReceive(string szTalkerName, string szListenerName, ref int RecvDataSize)
		{
			int ret = this.Address(szTalkerName);
			if (ret == 0 && this.reply == null)
			{
				ret = ErrorTimeOut;
			}
			if (ret < 0)
			{
				return this.Fail(ret);
			}
			// The board takes at most RecvDataSize bytes; the rest of a longer reply is lost.
			this.received = new byte[System.Math.Min(RecvDataSize, this.reply.Length)];
			System.Array.Copy(this.reply, this.received, this.received.Length);
			this.reply = null;
			RecvDataSize = this.received.Length;
			this.Notify(sink => sink.ReceiveFinish(this.received.Length));
			return 0;
		}

		public int GetData(ref object vtData, object vtDatLen)
		{
			if (this.received == null)
			{
				return this.Fail(ErrorState);
			}
			vtData = vtData is byte[] ? (object)this.received : System.Text.Encoding.ASCII.GetString(this.received);
			return 0;
		}

		private int Fail(int code)
		{
			this.Notify(sink => sink.ErrorEvent(code));
			return code;
		}

		private void Notify(System.Action<GPC43044Lib.DGpibAdvancedEvents> notification)
		{
			foreach (GPC43044Lib.DGpibAdvancedEvents sink in this.sinks.Values)
			{
				notification(sink);
			}
		}

		public void FindConnectionPoint(ref System.Guid riid, out System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP)
		{
			if (riid != typeof(GPC43044Lib.DGpibAdvancedEvents).GUID)
			{
				// CONNECT_E_NOCONNECTION
				throw new System.Runtime.InteropServices.COMException(null, unchecked((int)0x80040200));
			}
			ppCP = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++this.lastCookie;
			this.sinks.Add(pdwCookie, (GPC43044Lib.DGpibAdvancedEvents)pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			this.sinks.Remove(dwCookie);
		}

		// The board reaches the oscilloscope only when open and when the name is device entry 1
		// and the oscilloscope listens at that entry's address.
		private int Address(string name)
		{
			if (!this.opened)
			{
				return ErrorState;
			}
			return name == this.DeviceName1 && this.DeviceAddress1 == (int)this.Values("ADDRESS")[0] ? 0 : ErrorNoListener;
		}

		// The oscilloscope's reply to one command, or null when it leaves none.
		private byte[] Answer(string command)
		{
			string key = command.TrimEnd('?');
			string text = null;
			if (command == "DATE?")
			{
				text = System.DateTime.Now.ToString("yyyy/MM/dd");
			}
			else if (command == "TIME?")
			{
				text = System.DateTime.Now.ToString("HH:mm:ss");
			}
			else if (command == "*IDN?")
			{
				text = "STAND-IN,DS8617 stand-in (stubs),0,0";
			}
			else if (command == "AFRQ?")
			{
				text = Number(this.Values("SIGNAL")[1]);
			}
			else if (command == "EMVAL?")
			{
				text = this.Measure();
			}
			else if (command.EndsWith("?") && System.Array.IndexOf(PanelQueries, key) >= 0)
			{
				text = Format(this.panel[key]);
			}
			else if (command.StartsWith("MEMR "))
			{
				return this.Memory(command.Substring(5).Split(','));
			}
			return text == null ? null : System.Text.Encoding.ASCII.GetBytes(text);
		}

		// ΔV and Δt between the cursors; a cursor without a pair of positions gives no field.
		private string Measure()
		{
			System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
			double[] vcur = this.Values("VCUR");
			double[] tcur = this.Values("TCUR");
			if (vcur.Length == 2)
			{
				fields.Add(Number((vcur[0] - vcur[1]) * this.Values("VDIV")[0]));
			}
			if (tcur.Length == 2)
			{
				fields.Add(Number((tcur[1] - tcur[0]) * this.Values("TMDV")[0]));
			}
			return string.Join(",", fields);
		}

		// MEMR CH1,<format>,<start>,<count>: samples of the input signal at TMDV/100 a sample, each
		// a big-endian signed 16-bit value at 8188 a division, clamped to ±4 divisions.
		private byte[] Memory(string[] fields)
		{
			if (fields.Length != 4 || fields[0] != "CH1")
			{
				return null;
			}
			int start = int.Parse(fields[2]);
			int count = int.Parse(fields[3]);
			double[] signal = this.Values("SIGNAL");
			double step = this.Values("TMDV")[0] / 100;
			double vdiv = this.Values("VDIV")[0];
			byte[] data = new byte[count * 2];
			for (int i = 0; i < count; i++)
			{
				double divisions = signal[0] * System.Math.Sin(2 * System.Math.PI * signal[1] * (start + i) * step) / vdiv;
				int sample = (int)System.Math.Round(System.Math.Max(-4, System.Math.Min(4, divisions)) * 8188);
				data[i * 2] = (byte)(sample >> 8);
				data[i * 2 + 1] = (byte)sample;
			}
			return data;
		}

		private double[] Values(string key)
		{
			return System.Array.ConvertAll(this.panel[key].Split(','), field => double.Parse(field, System.Globalization.CultureInfo.InvariantCulture));
		}

		private static string Format(string value)
		{
			string[] fields = value.Split(',');
			for (int i = 0; i < fields.Length; i++)
			{
				double number;
				if (double.TryParse(fields[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
				{
					fields[i] = Number(number);
				}
			}
			return string.Join(",", fields);
		}

		private static string Number(double value)
		{
			return value.ToString("0.0##E+0", System.Globalization.CultureInfo.InvariantCulture);
		}

		public int SetDeviceRemote(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int ExecDeviceTrigger(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int ExecDeviceClear() { throw new System.NotSupportedException(); }
		public int ExecSelectDevClr(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int SetDeviceLocal(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int SetLocalLockout() { throw new System.NotSupportedException(); }
		public int SetRemoteLockout(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int ExecPassControl(string szDevNameTbl) { throw new System.NotSupportedException(); }
		public int SetSysController(int nMode) { throw new System.NotSupportedException(); }
		public int GoStandby(int nMode, object nDelimiter) { throw new System.NotSupportedException(); }
		public int ExecPpoll(ref int Pst) { throw new System.NotSupportedException(); }
		public int ConfigPpoll(string szDevNameTbl, int nPpe) { throw new System.NotSupportedException(); }
		public int UnconfigPpoll(object szDevNameTbl) { throw new System.NotSupportedException(); }
		public int WaitSignal(int SetSignalCode, ref int DetectSignalCode) { throw new System.NotSupportedException(); }
		public int SlaveSend(object data, object datLen) { throw new System.NotSupportedException(); }
		public int SlaveReceive(ref int RecvDataSize) { throw new System.NotSupportedException(); }
		public int SlaveSetSrq(int nStb) { throw new System.NotSupportedException(); }
		public int GetStatusCode(ref int nBusStatus) { throw new System.NotSupportedException(); }
		public int SlaveSetIst(int nMode) { throw new System.NotSupportedException(); }
		public int SlaveSetPp2(int nMode) { throw new System.NotSupportedException(); }
		public void ShowProperty() { throw new System.NotSupportedException(); }
		public int get_RecvDelimiter(int Index) { throw new System.NotSupportedException(); }
		public void set_RecvDelimiter(int Index, int p1) { throw new System.NotSupportedException(); }
		public string get_DeviceName(int Index) { throw new System.NotSupportedException(); }
		public void set_DeviceName(int Index, string p1) { throw new System.NotSupportedException(); }
		public int get_DeviceAddress(int Index) { throw new System.NotSupportedException(); }
		public void set_DeviceAddress(int Index, int p1) { throw new System.NotSupportedException(); }
		public int get_Device2ndAddress(int Index) { throw new System.NotSupportedException(); }
		public void set_Device2ndAddress(int Index, int p1) { throw new System.NotSupportedException(); }
		public int ExecSpoll(string szDevNameTbl, ref object vrGetStbTbl) { throw new System.NotSupportedException(); }
		public int WriteBusCommand(object vrCmdTbl) { throw new System.NotSupportedException(); }
		public int ResetRen() { throw new System.NotSupportedException(); }
		public int GoActiveController() { throw new System.NotSupportedException(); }
		public int ClrStatus(int nClrStat) { throw new System.NotSupportedException(); }
		public int GetBusLine(ref int BusStat) { throw new System.NotSupportedException(); }
		public int SetBusLine(int BusStat) { throw new System.NotSupportedException(); }
		public int SrqEnabled(bool bEnabled) { throw new System.NotSupportedException(); }
		public void AboutBox() { throw new System.NotSupportedException(); }
		public void EnumConnectionPoints(out System.Runtime.InteropServices.ComTypes.IEnumConnectionPoints ppEnum) { throw new System.NotSupportedException(); }
		public void GetConnectionInterface(out System.Guid pIID) { throw new System.NotSupportedException(); }
		public void GetConnectionPointContainer(out System.Runtime.InteropServices.ComTypes.IConnectionPointContainer ppCPC) { throw new System.NotSupportedException(); }
		public void EnumConnections(out System.Runtime.InteropServices.ComTypes.IEnumConnections ppEnum) { throw new System.NotSupportedException(); }
	}
}
