/*
 * Declares a COM component's dispatch interface and its outgoing event interface, and connects the
 * component's events to .NET delegates. Calls on IGpibAdvanced go through IDispatch, and each
 * member is chosen by its DispId. DGpibAdvancedEvents_EventProvider wraps the event source's
 * IConnectionPointContainer and looks up a connection point only when the first handler is added.
 * Each added handler gets its own DGpibAdvancedEvents_SinkHelper, which is advised on that point
 * and forwards the component's calls on DispIds 1 to 4 to the delegate it holds. The connection
 * point and the sink list are shared by all four event kinds, guarded by a lock on the provider,
 * and released only when the last sink of any kind is removed.
 */
using System;
using System.Runtime.InteropServices;

namespace GPC43044Lib
{
	/// <summary>
	/// ComImport with InterfaceIsIDispatch makes this a dispatch-only interface. The component
	/// reaches an implementing sink through IDispatch::Invoke and picks each method by its DispId,
	/// so the numbers below decide which managed method runs, not member order or names.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.Guid("D3CDEDE7-8D1E-11D3-8537-00004CBDEE1A")]
	public interface DGpibAdvancedEvents
	{
		/// <summary>
		/// PreserveSig with InternalCall gives this member no managed body, and the runtime's COM
		/// interop supplies the call; the same holds for every member of both interfaces here. This
		/// event takes no arguments, so a handler learns only that it fired.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(1)]
		void SrqEvent();

		/// <summary>
		/// Like SrqEvent, this event carries no data, so nothing about the finished operation
		/// reaches the handler.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(2)]
		void SendFinish();

		/// <summary>
		/// The int arrives as the only event argument and the sink hands it to its handler
		/// unchanged, so a value of 512 reaches the handler as 512.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(3)]
		void ReceiveFinish(int bytesTotal);

		/// <summary>
		/// The code is forwarded exactly as received; nothing in this file maps error codes to
		/// meanings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(4)]
		void ErrorEvent(int ErrorCode);
	}

	/// <summary>
	/// .NET code uses this interface to call into the component. Each call becomes an IDispatch
	/// invocation with the member's DispId, so renaming a C# member does no harm, while changing a
	/// DispId sends the call to a different component method.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.Guid("D3CDEDE6-8D1E-11D3-8537-00004CBDEE1A")]
	public interface IGpibAdvanced
	{
		/// <summary>
		/// Most members here return an int produced by the component. No code in this file checks
		/// it, so each caller decides what counts as success.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(177)]
		int Open();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(178)]
		int Close();

		/// <summary>
		/// SetIfc takes no arguments, unlike the methods that follow, which each name their targets
		/// through a szDevNameTbl string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(179)]
		int SetIfc();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(180)]
		int SetRen();

		/// <summary>
		/// szDevNameTbl is marshaled as a BSTR and marked In, so the component gets its own copy of
		/// the string and nothing is written back to the caller. No code here builds or parses the
		/// table, so its format comes entirely from the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(181)]
		int SetDeviceRemote([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl);

		/// <summary>
		/// Takes the same kind of device table string as SetDeviceRemote, marshaled the same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(182)]
		int ExecDeviceTrigger([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(183)]
		int ExecDeviceClear();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(184)]
		int ExecSelectDevClr([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(185)]
		int SetDeviceLocal([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(186)]
		int SetLocalLockout();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(187)]
		int SetRemoteLockout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl);

		/// <summary>
		/// This parameter has no In attribute, but a string passed by value still travels into the
		/// call only, so the caller's string is not changed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(188)]
		int ExecPassControl([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szDevNameTbl);

		/// <summary>
		/// nMode is sent as a plain int; the values it accepts are not defined in this file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(189)]
		int SetSysController(int nMode);

		/// <summary>
		/// nDelimiter travels as a VARIANT and is marked Optional, so a C# caller may leave it out.
		/// The runtime then passes a missing-argument marker rather than zero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(190)]
		int GoStandby(int nMode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [Optional] [In] object nDelimiter);

		/// <summary>
		/// Pst is passed by reference, so the component writes its poll result into the caller's
		/// variable, separately from the int return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(191)]
		int ExecPpoll(ref int Pst);

		/// <summary>
		/// Takes the device table as a BSTR and nPpe as a plain int, both inputs only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(192)]
		int ConfigPpoll([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl, int nPpe);

		/// <summary>
		/// Here the device table is a VARIANT rather than a BSTR, which is what allows it to be
		/// Optional. Leaving it out sends a missing-argument marker instead of a string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(193)]
		int UnconfigPpoll([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [Optional] [In] object szDevNameTbl);

		/// <summary>
		/// SetSignalCode goes in by value, and DetectSignalCode is by reference. The caller must
		/// therefore pass a variable, and the component may overwrite it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(194)]
		int WaitSignal(int SetSignalCode, ref int DetectSignalCode);

		/// <summary>
		/// data is marshaled as a VARIANT, so any value the runtime can convert to one, such as a
		/// string or an array, can be passed. datLen is likewise a VARIANT and may be left out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(195)]
		int MasterSend([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szListenerName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [In] object data, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [Optional] [In] object datLen);

		/// <summary>
		/// Takes the same data and optional length arguments as MasterSend, but without a listener
		/// name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(196)]
		int SlaveSend([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [In] object data, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [Optional] [In] object datLen);

		/// <summary>
		/// RecvDataSize is passed by reference, so the component can both read and overwrite it. No
		/// parameter of this call carries the received data itself.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(197)]
		int MasterReceive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szTalkerName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szListenerName, ref int RecvDataSize);

		/// <summary>
		/// As in MasterReceive, the size is the only by-reference argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(198)]
		int SlaveReceive(ref int RecvDataSize);

		/// <summary>
		/// vtData is an in/out VARIANT. The caller's object is sent in, and on return the same
		/// variable may hold a different object, possibly of a different type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(199)]
		int GetData([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [In] [Out] ref object vtData, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [Optional] [In] object vtDatLen);

		/// <summary>
		/// nStb is sent as a plain int and is not written back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(200)]
		int SlaveSetSrq(int nStb);

		/// <summary>
		/// nBusStatus is filled by reference; the int return value is a separate result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(201)]
		int GetStatusCode(ref int nBusStatus);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(202)]
		int SlaveSetIst(int nMode);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(203)]
		int SlaveSetPp2(int nMode);

		/// <summary>
		/// Returns nothing, so unlike most members there is no result code to check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(204)]
		void ShowProperty();

		/// <summary>
		/// SpecialName and a shared DispId pair this getter with set_RecvDelimiter as one indexed
		/// dispatch property. Index selects the entry, so get_RecvDelimiter(2) reads the entry that
		/// set_RecvDelimiter(2, v) assigns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(214)]
		int get_RecvDelimiter(int Index);

		/// <summary>
		/// The value to assign, p1, comes after the index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(214)]
		void set_RecvDelimiter(int Index, int p1);

		/// <summary>
		/// An indexed string property: the getter's BSTR result is converted into a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(215)]
		string get_DeviceName(int Index);

		/// <summary>
		/// Assigns the DeviceName entry chosen by Index, on the same DispId 215 as the getter
		/// above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(215)]
		void set_DeviceName(int Index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string p1);

		/// <summary>
		/// Same indexed pattern as DeviceName, on DispId 216, with int values.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(216)]
		int get_DeviceAddress(int Index);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(216)]
		void set_DeviceAddress(int Index, int p1);

		/// <summary>
		/// A separate indexed int property on DispId 217, read and written with its own Index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(217)]
		int get_Device2ndAddress(int Index);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		[System.Runtime.InteropServices.DispId(217)]
		void set_Device2ndAddress(int Index, int p1);

		/// <summary>
		/// vrGetStbTbl is an in/out VARIANT, so the component can replace the caller's object with
		/// its results, while szDevNameTbl goes in only.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(205)]
		int ExecSpoll([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string szDevNameTbl, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [In] [Out] ref object vrGetStbTbl);

		/// <summary>
		/// The command table goes in as a VARIANT and is not returned to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(206)]
		int WriteBusCommand([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [In] object vrCmdTbl);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(207)]
		int ResetRen();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(208)]
		int GoActiveController();

		/// <summary>
		/// nClrStat is sent by value; nothing is written back to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(209)]
		int ClrStatus(int nClrStat);

		/// <summary>
		/// GetBusLine returns its value through BusStat by reference. SetBusLine below takes an
		/// argument of the same name by value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(210)]
		int GetBusLine(ref int BusStat);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(211)]
		int SetBusLine(int BusStat);

		/// <summary>
		/// A bool argument in an IDispatch call is marshaled as a VARIANT boolean, so true and
		/// false arrive in automation form rather than as 1 and 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(212)]
		int SrqEnabled(bool bEnabled);

		/// <summary>
		/// -552 is the dispatch ID that automation reserves for showing an about box, which is why
		/// it sits outside the 177 to 217 range used above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispId(-552)]
		void AboutBox();

		bool AsyncTransfer { get; set; }

		/// <summary>
		/// TransferTimeOut is a plain int; this file does not state its unit.
		/// </summary>
		int TransferTimeOut { get; set; }

		/// <summary>
		/// DeviceAddress1, DeviceName1, SendDelimiter1 and RecvDelimiter1 are ordinary properties
		/// with no index, separate from the indexed get_ and set_ pairs above.
		/// </summary>
		int DeviceAddress1 { get; set; }

		string DeviceName1 { get; set; }

		int SendDelimiter1 { get; set; }

		int RecvDelimiter1 { get; set; }
	}

	/// <summary>
	/// Each of the four delegates has the same parameters as one event method, so the sink forwards
	/// arguments without any conversion.
	/// </summary>
	public delegate void DGpibAdvancedEvents_SrqEventEventHandler();

	public delegate void DGpibAdvancedEvents_SendFinishEventHandler();

	public delegate void DGpibAdvancedEvents_ReceiveFinishEventHandler(int bytesTotal);

	public delegate void DGpibAdvancedEvents_ErrorEventEventHandler(int ErrorCode);

	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed partial class DGpibAdvancedEvents_SinkHelper : DGpibAdvancedEvents
	{
		/// <summary>
		/// Advise fills this through its out argument. Only the provider's remove methods read it
		/// back, to Unadvise this sink; the sink never uses it itself.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The four delegate fields are public so the provider can set one after Advise. On each
		/// helper, at most the field matching the add call that created it is non-null.
		/// </summary>
		public DGpibAdvancedEvents_SrqEventEventHandler m_SrqEventDelegate;

		public DGpibAdvancedEvents_SendFinishEventHandler m_SendFinishDelegate;

		public DGpibAdvancedEvents_ReceiveFinishEventHandler m_ReceiveFinishDelegate;

		public DGpibAdvancedEvents_ErrorEventEventHandler m_ErrorEventDelegate;

		/// <summary>
		/// Called by the component through IDispatch with DispId 1.
		/// </summary>
		public void SrqEvent()
		{
			// A sink created for one event kind leaves the other three delegates null, so calls
			// for those events are ignored here.
			if (this.m_SrqEventDelegate != null)
			{
				this.m_SrqEventDelegate.Invoke();
				return;
			}
		}

		/// <summary>
		/// Handles DispId 2 and forwards only when this sink was created by add_SendFinish.
		/// </summary>
		public void SendFinish()
		{
			if (this.m_SendFinishDelegate != null)
			{
				this.m_SendFinishDelegate.Invoke();
				return;
			}
		}

		/// <summary>
		/// Handles DispId 3 and passes bytesTotal on to the handler as it arrived.
		/// </summary>
		public void ReceiveFinish(int bytesTotal)
		{
			if (this.m_ReceiveFinishDelegate != null)
			{
				this.m_ReceiveFinishDelegate.Invoke(bytesTotal);
				return;
			}
		}

		/// <summary>
		/// Handles DispId 4 and passes errorCode on to the handler as it arrived.
		/// </summary>
		public void ErrorEvent(int errorCode)
		{
			if (this.m_ErrorEventDelegate != null)
			{
				this.m_ErrorEventDelegate.Invoke(errorCode);
				return;
			}
		}

		/// <summary>
		/// A new sink starts with no cookie and no handlers; the provider sets the cookie right
		/// after Advise returns.
		/// </summary>
		internal DGpibAdvancedEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_SrqEventDelegate = null;
			this.m_SendFinishDelegate = null;
			this.m_ReceiveFinishDelegate = null;
			this.m_ErrorEventDelegate = null;
		}
	}

	internal sealed partial class DGpibAdvancedEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Set once by the constructor and used only by Init to look up the connection point; no
		/// code here clears or releases it.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// A single list holds the helpers created by all four add methods together. It is null
		/// before the first add and again after the last remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null is the flag that triggers the lazy Init in every add method. It is non-null from
		/// the first successful lookup until the final remove releases it.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Init must run before any Advise; it fills both the connection point and the sink list,
		/// which the add methods then use without further null checks.
		/// </summary>
		private void Init()
		{
			// The byte array is the little-endian layout of the DGpibAdvancedEvents interface
			// GUID, so the connection point found here is the one that fires that interface's
			// dispatch IDs 1 to 4.
			Guid eventsGuid = new Guid(new byte[] { 231, 237, 205, 211, 30, 141, 211, 17, 133, 55, 0, 0, 76, 189, 238, 26 });
			// If the source does not expose this connection point, FindConnectionPoint fails with
			// a COM error that surfaces as an exception from the add call.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
			// The list is created only after the lookup returns, so it exists from here on
			// alongside the connection point.
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// A null handler still gets a sink and an Advise, because Delegate.Combine(null, null)
		/// returns null. That sink forwards nothing, and the remove methods skip helpers whose
		/// delegate is null.
		/// </summary>
		public void add_SrqEvent(DGpibAdvancedEvents_SrqEventEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				// All add and remove calls lock on this provider, so the list, the connection
				// point and the lazy Init stay consistent across threads; the lock is released in
				// finally only if it was taken.
				System.Threading.Monitor.Enter(this, ref lockTaken);
				// The connection point is created lazily on the first subscription and dropped
				// again when the last sink is removed, so it is null both before any add and after
				// the final remove.
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				// Every add creates its own sink and its own Advise connection; N subscriptions
				// mean N callbacks from the board per event, each dispatched to one handler.
				DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = new DGpibAdvancedEvents_SinkHelper();
				// The cookie returned by Advise is the only way to Unadvise this sink later, so it
				// is stored on the helper before the helper joins the list.
				this.m_ConnectionPoint.Advise(dGpibAdvancedEvents_SinkHelper, out dGpibAdvancedEvents_SinkHelper.m_dwCookie);
				// Combining a null delegate with handler returns handler itself, so the field
				// holds exactly the delegate that was passed in. Advise runs before this
				// assignment, so a callback that arrives in between finds the field still null and
				// is ignored by the sink.
				dGpibAdvancedEvents_SinkHelper.m_SrqEventDelegate = (DGpibAdvancedEvents_SrqEventEventHandler)System.Delegate.Combine(dGpibAdvancedEvents_SinkHelper.m_SrqEventDelegate, handler);
				// If Advise throws, control skips this line, so a helper enters the list only once
				// it holds a valid cookie.
				this.m_aEventSinkHelpers.Add(dGpibAdvancedEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The search covers the whole shared list, but only helpers with a non-null
		/// m_SrqEventDelegate can match. If the handler is not found, the list and the connection
		/// point are left as they were.
		/// </summary>
		public void remove_SrqEvent(DGpibAdvancedEvents_SrqEventEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				// A remove before any add, or after the last sink was removed, finds a null list
				// and does nothing.
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					// Looping up to the snapshot in count does no harm after RemoveAt, because the
					// loop breaks right after the only removal and never reads a shifted index.
					for (int i = 0; i < count; i++)
					{
						// The cast holds because only the add methods insert into this private
						// list, and each inserts a DGpibAdvancedEvents_SinkHelper. Delegate
						// equality compares target and method, so a new delegate built from the
						// same method on the same object matches the stored one.
						DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = (DGpibAdvancedEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						// Each helper holds exactly one handler, because add combines the handler
						// into a null delegate on a fresh helper, so Equals compares against that
						// single handler.
						if (dGpibAdvancedEvents_SinkHelper.m_SrqEventDelegate != null && dGpibAdvancedEvents_SinkHelper.m_SrqEventDelegate.Equals(handler))
						{
							// RemoveAt comes before Unadvise, so if Unadvise throws the helper is
							// already gone from the list and its cookie can no longer be reached
							// for a later retry.
							this.m_aEventSinkHelpers.RemoveAt(i);
							// The cookie stored by add identifies this exact sink to the
							// connection point, so Unadvise stops callbacks to this helper alone.
							this.m_ConnectionPoint.Unadvise(dGpibAdvancedEvents_SinkHelper.m_dwCookie);
							// count was read before RemoveAt, so 1 here means the list is now
							// empty; only then is the connection point released and both fields
							// nulled, which makes the next add call Init again.
							if (count == 1)
							{
								// ReleaseComObject drops the wrapper's hold on the connection
								// point before the field is cleared, so the next Init gets a new
								// one from the container.
								System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// Only the first helper whose delegate equals the handler is removed;
							// a handler added twice needs two remove calls, one per sink and
							// cookie.
							break;
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same steps as add_SrqEvent, but the new sink's only non-null delegate is
		/// m_SendFinishDelegate, so it forwards DispId 2 and ignores the other three.
		/// </summary>
		public void add_SendFinish(DGpibAdvancedEvents_SendFinishEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = new DGpibAdvancedEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(dGpibAdvancedEvents_SinkHelper, out dGpibAdvancedEvents_SinkHelper.m_dwCookie);
				dGpibAdvancedEvents_SinkHelper.m_SendFinishDelegate = (DGpibAdvancedEvents_SendFinishEventHandler)System.Delegate.Combine(dGpibAdvancedEvents_SinkHelper.m_SendFinishDelegate, handler);
				this.m_aEventSinkHelpers.Add(dGpibAdvancedEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Only helpers whose m_SendFinishDelegate is set can match, so helpers made by the other
		/// add methods are passed over even though they share the list.
		/// </summary>
		public void remove_SendFinish(DGpibAdvancedEvents_SendFinishEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = (DGpibAdvancedEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (dGpibAdvancedEvents_SinkHelper.m_SendFinishDelegate != null && dGpibAdvancedEvents_SinkHelper.m_SendFinishDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(dGpibAdvancedEvents_SinkHelper.m_dwCookie);
							// count is the size of the shared list across all kinds. With one
							// SrqEvent sink and one SendFinish sink, removing the SendFinish
							// handler sees count 2 and keeps the connection point open for the
							// SrqEvent sink.
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same steps as add_SrqEvent. The new sink fills only m_ReceiveFinishDelegate,
		/// and its ReceiveFinish passes bytesTotal on to that one handler.
		/// </summary>
		public void add_ReceiveFinish(DGpibAdvancedEvents_ReceiveFinishEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = new DGpibAdvancedEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(dGpibAdvancedEvents_SinkHelper, out dGpibAdvancedEvents_SinkHelper.m_dwCookie);
				dGpibAdvancedEvents_SinkHelper.m_ReceiveFinishDelegate = (DGpibAdvancedEvents_ReceiveFinishEventHandler)System.Delegate.Combine(dGpibAdvancedEvents_SinkHelper.m_ReceiveFinishDelegate, handler);
				this.m_aEventSinkHelpers.Add(dGpibAdvancedEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Matches only helpers created by add_ReceiveFinish, and removes the first of them whose
		/// stored delegate equals handler.
		/// </summary>
		public void remove_ReceiveFinish(DGpibAdvancedEvents_ReceiveFinishEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = (DGpibAdvancedEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (dGpibAdvancedEvents_SinkHelper.m_ReceiveFinishDelegate != null && dGpibAdvancedEvents_SinkHelper.m_ReceiveFinishDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(dGpibAdvancedEvents_SinkHelper.m_dwCookie);
							// The list is released only when this removal empties it, regardless
							// of which event kinds the earlier sinks served.
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Follows the same steps as add_SrqEvent. The new sink fills only m_ErrorEventDelegate, so
		/// each error code reaches the handler through its own Advise connection.
		/// </summary>
		public void add_ErrorEvent(DGpibAdvancedEvents_ErrorEventEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = new DGpibAdvancedEvents_SinkHelper();
				this.m_ConnectionPoint.Advise(dGpibAdvancedEvents_SinkHelper, out dGpibAdvancedEvents_SinkHelper.m_dwCookie);
				dGpibAdvancedEvents_SinkHelper.m_ErrorEventDelegate = (DGpibAdvancedEvents_ErrorEventEventHandler)System.Delegate.Combine(dGpibAdvancedEvents_SinkHelper.m_ErrorEventDelegate, handler);
				this.m_aEventSinkHelpers.Add(dGpibAdvancedEvents_SinkHelper);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// Matches only helpers created by add_ErrorEvent. Removing the last of them still keeps
		/// the connection point if sinks of other kinds remain in the list.
		/// </summary>
		public void remove_ErrorEvent(DGpibAdvancedEvents_ErrorEventEventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						DGpibAdvancedEvents_SinkHelper dGpibAdvancedEvents_SinkHelper = (DGpibAdvancedEvents_SinkHelper)this.m_aEventSinkHelpers[i];
						if (dGpibAdvancedEvents_SinkHelper.m_ErrorEventDelegate != null && dGpibAdvancedEvents_SinkHelper.m_ErrorEventDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(i);
							this.m_ConnectionPoint.Unadvise(dGpibAdvancedEvents_SinkHelper.m_dwCookie);
							if (count == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}

		/// <summary>
		/// The constructor only stores the container. No connection point is requested until the
		/// first add runs Init, so creating a provider makes no COM connection.
		/// </summary>
		public DGpibAdvancedEvents_EventProvider(object eventSource)
		{
			// The event source must implement IConnectionPointContainer; otherwise this cast
			// throws InvalidCastException when the provider is constructed.
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)eventSource;
		}

		public void Dispose()
		{
			// Dispose calls object.Finalize through reflection and then suppresses finalization;
			// it does not unadvise any sink or release the connection point.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
