/*
 * Wraps the ActiveX control with the class ID given in its attributes so a Windows Forms form can
 * host it. AxHost creates the native control and calls AttachInterfaces, which stores the COM
 * object in ocx. Each property and method checks ocx and then passes the call and its arguments
 * straight to the COM object. CreateSink hooks the control's events through a connection point to
 * an event multicaster, and DetachSink disconnects it. All three overrides swallow exceptions, so
 * any failure shows up later as a null ocx or absent events.
 */
namespace AxORBITCONTROLLib
{
    

    // Enable design time creation of ActiveX control
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{7abaf763-6982-44fa-b744-c20da70f1b51}")]
    public class AxOrbitControl : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Set only by AttachInterfaces. It stays null before the handle exists, off Windows, or
        /// when the cast fails, and every public member checks it first.
        /// </summary>
        private ORBITCONTROLLib._DOrbitControl ocx;

        /// <summary>
        /// Created in CreateSink and given to the connection point as the object that receives the
        /// control's events.
        /// </summary>
        private AxOrbitControlEventMulticaster eventMulticaster;

        /// <summary>
        /// Kept so DetachSink can call Disconnect. If CreateSink failed it stays null, and the
        /// exception that Disconnect then raises is caught and ignored.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The class ID string passed to the base must match the ClsidAttribute on the class,
        /// because AxHost uses it to create the native control.
        /// </summary>
        public AxOrbitControl() :
                base("7abaf763-6982-44fa-b744-c20da70f1b51")
        {
            // Registers AboutBox so that AxHost's about-box request is routed to the control's own
            // AboutBox through the wrapper.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// The DispId matches the member's dispatch ID in the COM interface. Hidden serialization
        /// keeps the designer from writing this value into generated code, so it must be set at run
        /// time once the control exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int FaceTracking
        {
            get
            {
                // Throws InvalidActiveXStateException naming the member and its access kind,
                // instead of letting a null reference fail. Every member below uses the same
                // guard.
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FaceTracking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.FaceTracking;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FaceTracking", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.FaceTracking = value;
            }
        }

        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int AutoZoom
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoZoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AutoZoom;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AutoZoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AutoZoom = value;
            }
        }

        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int Zoom
        {
            get
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Zoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.Zoom;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Zoom", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.Zoom = value;
            }
        }

        public virtual bool Connect()
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Connect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the COM control's result unchanged. The wrapper adds no checking of its own.
            bool returnValue = ocx.Connect();
            return returnValue;
        }

        public virtual int MoveHome()
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveHome", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ocx.MoveHome();
            return returnValue;
        }

        /// <summary>
        /// The direction and distance arguments go to the control as given, with no range checking,
        /// and its int result is returned unchanged.
        /// </summary>
        public virtual int MoveCam(short direction, int distance)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveCam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ocx.MoveCam(direction, distance);
            return returnValue;
        }

        /// <summary>
        /// The ref arguments go straight through to the COM call, which may overwrite them. C#
        /// requires each variable to be assigned before the call.
        /// </summary>
        public virtual int GetZoomRange(ref int minVal, ref int maxVal, ref int stepVal, ref int @default, ref int flags)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetZoomRange", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ocx.GetZoomRange(ref minVal, ref maxVal, ref stepVal, ref @default, ref flags);
            return returnValue;
        }

        public virtual bool SetLicenseCode(int code)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetLicenseCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool returnValue = ocx.SetLicenseCode(code);
            return returnValue;
        }

        public virtual int SetZoomMethod(int zoomValue)
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetZoomMethod", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = ocx.SetZoomMethod(zoomValue);
            return returnValue;
        }

        public virtual void AboutBox()
        {
            if ((ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }

        /// <summary>
        /// Only Windows has an ActiveX host. Elsewhere the wrapper stays a control without a
        /// handle, ocx stays null, and every member throws InvalidActiveXStateException.
        /// </summary>
        protected override void CreateHandle()
        {
            // Only a Win32NT platform ID creates the native window. Otherwise the base handle
            // creation is skipped entirely.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
            {
                base.CreateHandle();
            }
        }

        protected override void CreateSink()
        {
            try
            {
                // The multicaster must exist before the cookie, because the connection point binds
                // it as the sink for the events interface named in typeof.
                this.eventMulticaster = new AxOrbitControlEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ORBITCONTROLLib._DOrbitControlEvents));
            }
            catch (System.Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Releases the event connection made in CreateSink.
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the hosted COM object. If the cast to the control's interface
                // throws, the catch leaves ocx null, so later member calls raise
                // InvalidActiveXStateException rather than this error.
                this.ocx = ((ORBITCONTROLLib._DOrbitControl)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}
