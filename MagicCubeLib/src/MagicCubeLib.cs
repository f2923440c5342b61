/*
 * Exposes a COM ActiveX control to .NET: IMagicCube is its dual interface, MagicCubeClass is the
 * creatable class whose extern members the runtime forwards to the native object, and
 * _IMagicCubeEvents is the outgoing dispatch interface the control calls back on. A caller creates
 * the control through the MagicCube interface, sets stock properties or calls Reset and Shuffle,
 * and subscribes to OnRotateMagicCube or OnSolver. Events flow back through
 * _IMagicCubeEvents_SinkHelper, which turns each dispatch call into a call to the delegate it
 * holds, or into nothing when that delegate is null.
 */
namespace MagicCubeLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Hidden from type-library browsers and given no class interface, so COM sees this object only
    /// through _IMagicCubeEvents, as the target the control calls when it raises an event.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMagicCubeEvents_SinkHelper : _IMagicCubeEvents {
        
        /// <summary>
        /// Called for OnRotateMagicCube; while it is null that event is dropped.
        /// </summary>
        public _IMagicCubeEvents_OnRotateMagicCubeEventHandler m_OnRotateMagicCubeDelegate;
        
        public _IMagicCubeEvents_OnSolverEventHandler m_OnSolverDelegate;
        
        /// <summary>
        /// Set to zero in the constructor and not read by any code in this class.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Passes the three angles on unchanged; the null check turns an event with no handler into
        /// a no-op rather than a NullReferenceException.
        /// </summary>
        public void OnRotateMagicCube(double xDegree, double yDegree, double zDegree) {
            if (this.m_OnRotateMagicCubeDelegate != null) {
                this.m_OnRotateMagicCubeDelegate(xDegree, yDegree, zDegree);
            }
        }
        
        public void OnSolver() {
            if (this.m_OnSolverDelegate != null) {
                this.m_OnSolverDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a sink; both delegates start null, so
        /// no event reaches .NET until one is assigned.
        /// </summary>
        internal _IMagicCubeEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnRotateMagicCubeDelegate = null;
            this.m_OnSolverDelegate = null;
        }
    }
    
    /// <summary>
    /// Dual interface, callable through its vtable or through IDispatch; FNonExtensible fixes its
    /// members at the ones declared here.
    /// </summary>
    [ComImport()]
    [GuidAttribute("824E8E60-C688-4E40-A2E8-E955980E3934")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IMagicCube {
        
        /// <summary>
        /// The negative dispatch IDs are the standard OLE stock property IDs, so hosts treat
        /// BackColor, BorderStyle, Enabled, Caption and Picture as the usual stock properties;
        /// BackColor is a 32-bit unsigned OLE color value.
        /// </summary>
        [DispId(-501)]
        uint BackColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-504)]
        int BorderStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-514)]
        bool Enabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-518)]
        string Caption {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(-523)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp Picture {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()] [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Shares dispatch ID -523 with Picture: the Picture setter assigns by reference and this
        /// method assigns by value; FBindable and FRequestEdit mark the property as sending change
        /// notifications and as asking the host before an edit.
        /// </summary>
        [DispId(-523)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void let_Picture([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Steps reaches the control unchanged as a 32-bit signed integer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Shuffle(int Steps);
    }
    
    /// <summary>
    /// Pure dispatch interface: the control raises events through Invoke with IDs 1 and 2, so a
    /// sink is matched on these IDs, not on method order.
    /// </summary>
    [ComImport()]
    [GuidAttribute("1B231BD3-6BF6-4263-ADBB-C5E1F759392F")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    public interface _IMagicCubeEvents {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRotateMagicCube([In()] double xDegree, [In()] double yDegree, [In()] double zDegree);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnSolver();
    }
    
    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of event interfaces ending in a double null;
    /// here it holds one entry.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [GuidAttribute("0BB35A94-4029-45E9-9A22-69828A79D5EC")]
    [ComSourceInterfaces("MagicCubeLib._IMagicCubeEvents\0\0")]
    public class MagicCubeClass : IMagicCube, MagicCube, _IMagicCubeEvents_Event {
        
        /// <summary>
        /// Every member is extern with InternalCall: there is no .NET body, and the runtime routes
        /// each call through the COM interface to the native control.
        /// </summary>
        [DispId(-501)]
        public virtual extern uint BackColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-504)]
        public virtual extern int BorderStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-514)]
        public virtual extern bool Enabled {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(-518)]
        public virtual extern string Caption {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()] [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(-523)]
        [ComAliasName("stdole.IPictureDisp")]
        public virtual extern stdole.IPictureDisp Picture {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()] [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(-523)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FRequestEdit)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Picture([In()] [MarshalAs(UnmanagedType.Interface)] [ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp ppPicture);
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Shuffle(int Steps);
        
        /// <summary>
        /// Subscribing goes through _IMagicCubeEvents_Event, whose event provider connects a sink
        /// to the control.
        /// </summary>
        public virtual extern event _IMagicCubeEvents_OnRotateMagicCubeEventHandler OnRotateMagicCube;
        
        public virtual extern event _IMagicCubeEvents_OnSolverEventHandler OnSolver;
    }
    
    /// <summary>
    /// The coclass interface: `new MagicCube()` creates a MagicCubeClass.
    /// </summary>
    [ComImport()]
    [GuidAttribute("824E8E60-C688-4E40-A2E8-E955980E3934")]
    [CoClass(typeof(MagicCubeClass))]
    public interface MagicCube : IMagicCube, _IMagicCubeEvents_Event {
    }
    
    /// <summary>
    /// The .NET events of _IMagicCubeEvents; the runtime creates the EventProvider over the control
    /// object when a handler is first added to one of them.
    /// </summary>
    [ComEventInterface(typeof(_IMagicCubeEvents), typeof(_IMagicCubeEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMagicCubeEvents_Event {
        
        event _IMagicCubeEvents_OnRotateMagicCubeEventHandler OnRotateMagicCube;
        
        event _IMagicCubeEvents_OnSolverEventHandler OnSolver;
    }
    
    /// <summary>
    /// Matches dispatch ID 1, so a handler receives the same three doubles that the sink passes on.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IMagicCubeEvents_OnRotateMagicCubeEventHandler([In()] double xDegree, [In()] double yDegree, [In()] double zDegree);
    
    /// <summary>
    /// Matches dispatch ID 2, which carries no arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IMagicCubeEvents_OnSolverEventHandler();
}
