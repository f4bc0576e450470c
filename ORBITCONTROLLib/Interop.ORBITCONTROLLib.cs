/*
 * Declares the managed types through which .NET code reaches a COM ActiveX control over IDispatch.
 * These are a creatable class whose extern members the runtime forwards to the COM object, the
 * dispinterface that numbers those members, a coclass interface so callers can write new
 * OrbitControl(), and an empty event interface with its sink helper. Each call is routed by its
 * DispId, so the class and the dispinterface can list members in different orders. None of these
 * types holds control data of its own; every property value lives in the COM object.
 */
namespace ORBITCONTROLLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Creating this class makes the runtime instantiate the COM object registered under this GUID.
    /// The flags mark it as a creatable, licensed control, and ComSourceInterfaces names its event
    /// interface as a list ended by two null characters.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FLicensed | TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("ORBITCONTROLLib._DOrbitControlEvents\0\0"), Guid("7ABAF763-6982-44FA-B744-C20DA70F1B51")]
    public class OrbitControlClass : _DOrbitControl, OrbitControl, _DOrbitControlEvents_Event
    {
        /// <summary>
        /// Each of the three int properties uses one DispId for both get and set, so a read and a
        /// write reach the same property in the control.
        /// </summary>
        [DispId(1)]
        public virtual extern int FaceTracking { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        public virtual extern int AutoZoom { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        public virtual extern int Zoom { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern bool Connect();
        /// <summary>
        /// -552 is the standard COM dispatch id for a control's about box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// Both arguments go to the control unchanged, and its int result comes back as returned.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveCam(short direction, int distance);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int MoveHome();
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int SetZoomMethod(int zoomValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern bool SetLicenseCode(int code);
        /// <summary>
        /// Results come back through the ref arguments, which C# requires the caller to assign
        /// before the call. The int result is passed through as the control returns it.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int GetZoomRange(ref int MinVal, ref int MaxVal, ref int StepVal, ref int Default, ref int Flags);
    }

    /// <summary>
    /// Dispatch-only interface whose members are matched by DispId at call time, not by position,
    /// which is why its order differs from the class. It shares its GUID with OrbitControl.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("AC700666-CBE2-4C7C-A5CC-EA943A371D78"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DOrbitControl
    {
        [DispId(1)]
        int FaceTracking { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        int AutoZoom { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        int Zoom { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        bool SetLicenseCode(int code);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)]
        int MoveHome();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        int MoveCam(short direction, int distance);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        bool Connect();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)]
        int GetZoomRange(ref int MinVal, ref int MaxVal, ref int StepVal, ref int Default, ref int Flags);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        int SetZoomMethod(int zoomValue);
    }

    /// <summary>
    /// The coclass interface: what a caller gets from "new OrbitControl()", the control's methods
    /// and its events together.
    /// </summary>
    [ComImport, Guid("AC700666-CBE2-4C7C-A5CC-EA943A371D78"), CoClass(typeof(OrbitControlClass))]
    public interface OrbitControl : _DOrbitControl, _DOrbitControlEvents_Event
    {
    }

    /// <summary>
    /// The control's event dispinterface. The control raises no events, so it has no members.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("9D3F39E8-DA9B-4534-8318-B19A6214A965"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DOrbitControlEvents
    {
    }

    /// <summary>
    /// Ties the empty event interface to its provider type. With no members, there is nothing to
    /// subscribe to.
    /// </summary>
    [ComEventInterface(typeof(_DOrbitControlEvents), typeof(_DOrbitControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DOrbitControlEvents_Event
    {
    }

    /// <summary>
    /// Implements the event interface with no class interface of its own, so COM sees only
    /// _DOrbitControlEvents. The internal constructor keeps creation inside this assembly.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DOrbitControlEvents_SinkHelper : _DOrbitControlEvents
    {
        /// <summary>
        /// Public, so code that creates the helper can store a value here. It starts at zero.
        /// </summary>
        public int m_dwCookie;

        internal _DOrbitControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
