/*
 * Makes a board COM object usable as a Windows Forms control. Its properties and methods are
 * passed straight to that object, and the object's COM events come back as .NET events. The
 * constructor finds the object's connection point for its events interface and registers a
 * multicaster there. The board object then calls the multicaster's methods. Each of these wraps
 * its arguments and calls an internal Raise method on the control, which fires the matching event
 * with the control as sender.
 */
namespace AxGPC43044Lib {
    
    
    /// <summary>
    /// Hosts the board control. Mono's AxHost can't be shown off Windows, so this is a plain control
    /// that creates its board object itself and hands each call on to it.
    /// </summary>
    public class AxIfxGpibAdv : System.Windows.Forms.Control, System.ComponentModel.ISupportInitialize {
        
        /// <summary>
        /// Field initializers run before the constructor body, so the board object already exists
        /// when the constructor casts it below. Each control instance creates its own board object.
        /// </summary>
        private GPC43044Lib.IGpibAdvanced ocx = new GPC43044Lib.IfxGpibAdv();
        
        /// <summary>
        /// Joins a multicaster to the board object's connection point for its events, as a COM
        /// control's sink is joined; Mono's AxHost.ConnectionPointCookie can't do it.
        /// </summary>
        public AxIfxGpibAdv() {
            // The GUID of the events interface selects which of the object's connection points to
            // use. FindConnectionPoint takes it by ref, so it is copied into a local first.
            System.Guid events = typeof(GPC43044Lib.DGpibAdvancedEvents).GUID;
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;
            int cookie;
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.ocx)).FindConnectionPoint(ref events, out connectionPoint);
            // After Advise, the board object calls the multicaster's methods whenever it raises an
            // event. The cookie identifies this subscription to the connection point.
            connectionPoint.Advise(new AxGPC43044Lib.AxIfxGpibAdvEventMulticaster(this), out cookie);
        }
        
        public event System.EventHandler SrqEvent;
        
        public event System.EventHandler SendFinish;
        
        public event AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEventHandler ReceiveFinish;
        
        public event AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEventHandler ErrorEvent;
        
        /// <summary>
        /// Plain auto-property kept on the control only; nothing in this class passes it to the
        /// board object.
        /// </summary>
        public System.Windows.Forms.AxHost.State OcxState { get; set; }
        
        /// <summary>
        /// These properties store nothing here. Every get and set goes to the board object, so
        /// reads always reflect its current values.
        /// </summary>
        public virtual bool AsyncTransfer {
            get { return this.ocx.AsyncTransfer; }
            set { this.ocx.AsyncTransfer = value; }
        }
        
        public virtual int TransferTimeOut {
            get { return this.ocx.TransferTimeOut; }
            set { this.ocx.TransferTimeOut = value; }
        }
        
        public virtual int DeviceAddress1 {
            get { return this.ocx.DeviceAddress1; }
            set { this.ocx.DeviceAddress1 = value; }
        }
        
        public virtual string DeviceName1 {
            get { return this.ocx.DeviceName1; }
            set { this.ocx.DeviceName1 = value; }
        }
        
        public virtual int SendDelimiter1 {
            get { return this.ocx.SendDelimiter1; }
            set { this.ocx.SendDelimiter1 = value; }
        }
        
        public virtual int RecvDelimiter1 {
            get { return this.ocx.RecvDelimiter1; }
            set { this.ocx.RecvDelimiter1 = value; }
        }
        
        /// <summary>
        /// Methods return the board object's int result unchanged; no status is checked or turned
        /// into an exception here.
        /// </summary>
        public virtual int Open() {
            return this.ocx.Open();
        }
        
        public virtual int Close() {
            return this.ocx.Close();
        }
        
        public virtual int SetIfc() {
            return this.ocx.SetIfc();
        }
        
        public virtual int SetRen() {
            return this.ocx.SetRen();
        }
        
        public virtual int MasterSend(string szListenerName, object data) {
            return this.ocx.MasterSend(szListenerName, data);
        }
        
        /// <summary>
        /// recvDataSize is passed by ref, so any value the board object writes back reaches the
        /// caller.
        /// </summary>
        public virtual int MasterReceive(string szTalkerName, string szListenerName, ref int recvDataSize) {
            return this.ocx.MasterReceive(szTalkerName, szListenerName, ref recvDataSize);
        }
        
        /// <summary>
        /// vtData is by ref and receives whatever the board object fills in; vtDatLen is passed by
        /// value as an object.
        /// </summary>
        public virtual int GetData(ref object vtData, object vtDatLen) {
            return this.ocx.GetData(ref vtData, vtDatLen);
        }
        
        /// <summary>
        /// Empty so that designer code calling BeginInit and EndInit runs; no settings are deferred
        /// between the two calls.
        /// </summary>
        public void BeginInit() {
        }
        
        public void EndInit() {
        }
        
        /// <summary>
        /// The null check skips raising when no handler is attached, which would otherwise throw
        /// NullReferenceException.
        /// </summary>
        internal void RaiseOnSrqEvent(object sender, System.EventArgs e) {
            if ((this.SrqEvent != null)) {
                this.SrqEvent(sender, e);
            }
        }
        
        internal void RaiseOnSendFinish(object sender, System.EventArgs e) {
            if ((this.SendFinish != null)) {
                this.SendFinish(sender, e);
            }
        }
        
        internal void RaiseOnReceiveFinish(object sender, AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent e) {
            if ((this.ReceiveFinish != null)) {
                this.ReceiveFinish(sender, e);
            }
        }
        
        internal void RaiseOnErrorEvent(object sender, AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent e) {
            if ((this.ErrorEvent != null)) {
                this.ErrorEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    ///DGpibAdvancedEvents_ReceiveFinishEvent
    ///</summary>
    public class DGpibAdvancedEvents_ReceiveFinishEvent {
        
        /// <summary>
        /// Carries the int that the board object passed to ReceiveFinish, unchanged.
        /// </summary>
        public int bytesTotal;
        
        public DGpibAdvancedEvents_ReceiveFinishEvent(int bytesTotal) {
            this.bytesTotal = bytesTotal;
        }
    }
    
    /// <summary>
    ///DGpibAdvancedEvents_ErrorEventEvent
    ///</summary>
    public class DGpibAdvancedEvents_ErrorEventEvent {
        
        /// <summary>
        /// Carries the int that the board object passed to ErrorEvent, unchanged.
        /// </summary>
        public int errorCode;
        
        public DGpibAdvancedEvents_ErrorEventEvent(int errorCode) {
            this.errorCode = errorCode;
        }
    }
    
    /// <summary>
    ///EventMulticaster for AxIfxGpibAdvEventMulticaster
    ///</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxIfxGpibAdvEventMulticaster : GPC43044Lib.DGpibAdvancedEvents {
        
        /// <summary>
        /// The control whose Raise methods are called; set once in the constructor.
        /// </summary>
        private AxIfxGpibAdv parent;
        
        /// <summary>
        ///Constructor for AxIfxGpibAdvEventMulticaster
        ///</summary>
        public AxIfxGpibAdvEventMulticaster(AxIfxGpibAdv parent) {
            this.parent = parent;
        }
        
        /// <summary>
        ///SrqEvent for AxIfxGpibAdvEventMulticaster.
        ///</summary>
        public virtual void SrqEvent() {
            // A fresh empty EventArgs is built for each event. The control itself, not the
            // multicaster, is given as sender.
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnSrqEvent(parent, e);
        }
        
        /// <summary>
        ///SendFinish for AxIfxGpibAdvEventMulticaster.
        ///</summary>
        public virtual void SendFinish() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnSendFinish(parent, e);
        }
        
        /// <summary>
        ///ReceiveFinish for AxIfxGpibAdvEventMulticaster.
        ///</summary>
        public virtual void ReceiveFinish(int bytesTotal) {
            // The raw count from the COM call is wrapped so that ReceiveFinish handlers get it as
            // e.bytesTotal.
            AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent e = new AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent(bytesTotal);
            parent.RaiseOnReceiveFinish(parent, e);
        }
        
        /// <summary>
        ///ErrorEvent for AxIfxGpibAdvEventMulticaster.
        ///</summary>
        public virtual void ErrorEvent(int errorCode) {
            // The raw code is wrapped so that ErrorEvent handlers read it as e.errorCode.
            AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent e = new AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent(errorCode);
            parent.RaiseOnErrorEvent(parent, e);
        }
    }
    
    /// <summary>
    ///Represents the method that handles the ErrorEvent event of the AxIfxGpibAdv control.
    ///</summary>
    public delegate void DGpibAdvancedEvents_ErrorEventEventHandler(object sender, AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent e);
    
    /// <summary>
    ///Represents the method that handles the ReceiveFinish event of the AxIfxGpibAdv control.
    ///</summary>
    public delegate void DGpibAdvancedEvents_ReceiveFinishEventHandler(object sender, AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent e);
}
