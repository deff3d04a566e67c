namespace AxGPC43044Lib {
    
    
    /// <summary>
    ///DGpibAdvancedEvents_ReceiveFinishEvent
    ///</summary>
    public class DGpibAdvancedEvents_ReceiveFinishEvent {
        
        /// <summary>
        /// Public and writable, so any handler can change the count that later handlers read.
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
        /// Public and writable, so any handler can change the code that later handlers read.
        /// </summary>
        public int errorCode;
        
        public DGpibAdvancedEvents_ErrorEventEvent(int errorCode) {
            this.errorCode = errorCode;
        }
    }
    
    /// <summary>
    ///EventMulticaster for IFXGpibAdvEventMulticaster
    ///</summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxIfxGpibAdvEventMulticaster : GPC43044Lib.DGpibAdvancedEvents {
        
        /// <summary>
        /// Every callback dereferences this field, so a null parent passed to the constructor only
        /// fails when the board raises its first notification, with a NullReferenceException.
        /// </summary>
        private AxIfxGpibAdv parent;
        
        /// <summary>
        ///Constructor for IFXGpibAdvEventMulticaster
        ///</summary>
        public AxIfxGpibAdvEventMulticaster(AxIfxGpibAdv parent) {
            this.parent = parent;
        }
        
        /// <summary>
        ///SrqEvent for IFXGpibAdvEventMulticaster.
        ///</summary>
        public virtual void SrqEvent() {
            System.EventArgs e = new System.EventArgs();
            // The sender is always the wrapper control, not this sink, so handlers see the same
            // object they subscribed to.
            parent.RaiseOnSrqEvent((object)(parent), e);
        }
        
        /// <summary>
        ///SendFinish for IFXGpibAdvEventMulticaster.
        ///</summary>
        public virtual void SendFinish() {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnSendFinish((object)(parent), e);
        }
        
        /// <summary>
        ///ReceiveFinish for IFXGpibAdvEventMulticaster.
        ///</summary>
        public virtual void ReceiveFinish(int bytesTotal) {
            // The count is passed through unchecked, so handlers must cope with zero or negative
            // values.
            AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent e = new AxGPC43044Lib.DGpibAdvancedEvents_ReceiveFinishEvent(bytesTotal);
            parent.RaiseOnReceiveFinish((object)(parent), e);
        }
        
        /// <summary>
        ///ErrorEvent for IFXGpibAdvEventMulticaster.
        ///</summary>
        public virtual void ErrorEvent(int errorCode) {
            // The board's error code is forwarded unchanged; this class gives it no meaning.
            AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent e = new AxGPC43044Lib.DGpibAdvancedEvents_ErrorEventEvent(errorCode);
            parent.RaiseOnErrorEvent((object)(parent), e);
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
