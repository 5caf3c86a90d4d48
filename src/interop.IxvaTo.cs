/*
 * Declares the .NET bindings through which managed code creates a COM player control and calls its
 * methods. Writing new Tvr20Player() builds a Tvr20PlayerClass through the CoClass link, and that
 * class's Guid names the COM class to instantiate. Each method call then goes through IDispatch to
 * the matching DispId on _DTvr20Player. The event side is wired through _DTvr20PlayerEvents,
 * _DTvr20PlayerEvents_Event and the sink helper, but the event interface declares no members. No
 * method has a managed body, so all behavior lives inside the COM control.
 */
namespace IxvaTo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Implements the event interface as an object the control can call back into.
    /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM sees it
    /// only through _DTvr20PlayerEvents, which has no methods to receive.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DTvr20PlayerEvents_SinkHelper : _DTvr20PlayerEvents
    {
        /// <summary>
        /// Public, so code outside the class can set and read it directly.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Internal, so only code in this assembly can create a helper, and the cookie starts at
        /// zero.
        /// </summary>
        internal _DTvr20PlayerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }

    /// <summary>
    /// The source-interface string is a list of interface names separated by nulls and closed by a
    /// double null; here it names one interface. The Guid is the class id the runtime uses to
    /// create the control. FControl and FCanCreate mark it as a creatable control.
    /// </summary>
    [ComImport, ComSourceInterfaces("IxvaTo._DTvr20PlayerEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl), Guid("8AFA9BBC-CAFD-4762-B62E-826FABF7EAA9")]
    public class Tvr20PlayerClass : _DTvr20Player, Tvr20Player, _DTvr20PlayerEvents_Event
    {
        /// <summary>
        /// Each extern with InternalCall and MethodCodeType.Runtime has no managed body, so the
        /// runtime forwards the call to the COM object. The id -552 is the standard dispatch id for
        /// an About box.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        public virtual extern void AboutBox();
        /// <summary>
        /// The file name is passed to the control as a BSTR.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool OpenFile([MarshalAs(UnmanagedType.BStr)] string strFileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern bool PlaybackCtrl(short Action, short Way, short Speed);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern int GetFrameRecTime();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern short GetSnapshotJpg(short PathType, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Set3DBorder(short b3DLOOK);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern bool SeekByTime(int PlayTime);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern bool SetHighLightCH(short nCH);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern bool SetPosDisplay(short bPosOn);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern bool SettitleandTS(short showtitle, short showTS);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern bool SetDisplayMode(short Mode);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetAudio(short bOpen);
        /// <summary>
        /// All three arguments travel as VARIANTs by reference, so the control can write values
        /// back. Callers must pass variables and read them after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern bool GetFileStartEndTime([MarshalAs(UnmanagedType.Struct)] ref object StartTime, [MarshalAs(UnmanagedType.Struct)] ref object EndTime, [MarshalAs(UnmanagedType.Struct)] ref object CameraMap);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Logout();
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SetVolume(short sVolume);
    }

    /// <summary>
    /// An IDispatch-only interface: calls are routed by DispId through Invoke, not by vtable slot.
    /// Member order here therefore need not follow the numbers, and the class above lists them in
    /// yet another order. Changing a DispId would invoke a different method on the control.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("6DAAC254-ED2B-4885-BE7A-058D4AE016E2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTvr20Player
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        void Logout();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        bool OpenFile([MarshalAs(UnmanagedType.BStr)] string strFileName);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PlaybackCtrl(short Action, short Way, short Speed);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        bool SetDisplayMode(short Mode);
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetAudio(short bOpen);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        int GetFrameRecTime();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        bool GetFileStartEndTime([MarshalAs(UnmanagedType.Struct)] ref object StartTime, [MarshalAs(UnmanagedType.Struct)] ref object EndTime, [MarshalAs(UnmanagedType.Struct)] ref object CameraMap);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        bool SetVolume(short sVolume);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        short GetSnapshotJpg(short PathType, [MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        bool SetPosDisplay(short bPosOn);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        bool SeekByTime(int PlayTime);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        bool SetHighLightCH(short nCH);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Set3DBorder(short b3DLOOK);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        bool SettitleandTS(short showtitle, short showTS);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// The control's outgoing interface. It has no members, so no callbacks are defined for a sink
    /// to handle.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), Guid("DA4D33C2-278E-4208-B586-EC290F6CA085"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DTvr20PlayerEvents
    {
    }

    /// <summary>
    /// ComEventInterface ties this interface to _DTvr20PlayerEvents and to the provider type
    /// _DTvr20PlayerEvents_EventProvider. ComVisible(false) hides it from COM. With no events
    /// declared, there is nothing for .NET code to subscribe to.
    /// </summary>
    [ComEventInterface(typeof(_DTvr20PlayerEvents), typeof(_DTvr20PlayerEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _DTvr20PlayerEvents_Event
    {
    }

    /// <summary>
    /// Shares its Guid with _DTvr20Player, so a cast queries the control for that same dispatch
    /// interface. The CoClass attribute makes new Tvr20Player() compile to creating a
    /// Tvr20PlayerClass.
    /// </summary>
    [ComImport, Guid("6DAAC254-ED2B-4885-BE7A-058D4AE016E2"), CoClass(typeof(Tvr20PlayerClass))]
    public interface Tvr20Player : _DTvr20Player, _DTvr20PlayerEvents_Event
    {
    }
}
