/*
 * Hosts a COM ActiveX cube control as a Windows Forms control by deriving from AxHost. AxHost
 * creates the COM object from the class id, calls AttachInterfaces to store the typed interface in
 * ocx, and calls CreateSink to connect an event sink for the control's event interface; DetachSink
 * disconnects it again. Properties and the Reset and Shuffle methods forward to ocx, and the
 * internal Raise methods invoke whatever .NET handlers are subscribed to the two events. A small
 * argument class and delegate describe the rotation event.
 */
namespace AxMagicCubeLib
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [DefaultEvent("OnRotateMagicCube"), DesignTimeVisible(true), AxHost.ClsidAttribute("{0bb35a94-4029-45e9-9a22-69828a79d5ec}")]
    public class AxMagicCube : AxHost
    {
        /// <summary>
        /// Sink object registered with the COM connection point; it is created with a reference to
        /// this control.
        /// </summary>
        private AxMagicCubeEventMulticaster eventMulticaster;
        /// <summary>
        /// Keeps the connection so DetachSink can disconnect the same sink later.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate for OnRotateMagicCube; null while nobody is subscribed.
        /// </summary>
        private _IMagicCubeEvents_OnRotateMagicCubeEventHandler OnRotateMagicCubeEvent;
        private EventHandler OnSolverEvent;
        /// <summary>
        /// Typed COM interface; stays null until AttachInterfaces succeeds, and the properties and
        /// methods check it before use.
        /// </summary>
        private MagicCubeLib.IMagicCube ocx;

        /// <summary>
        /// Passes the same GUID as the ClsidAttribute so AxHost creates the matching COM object.
        /// </summary>
        public AxMagicCube() : base("0bb35a94-4029-45e9-9a22-69828a79d5ec")
        {
        }

        /// <summary>
        /// The negative DispIds are the standard OLE stock-property dispatch ids, here for back
        /// color.
        /// </summary>
        [Bindable(BindableSupport.Yes), Browsable(true), DispId(-501), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32")]
        public override Color BackColor
        {
            get
            {
                // Before the COM object exists or while its properties are not valid, the value
                // AxHost keeps itself is returned instead.
                if ((this.ocx != null) && base.PropsValid())
                {
                    // OLE_COLOR stores red in the low byte, so a value of 0x000000FF comes back as
                    // pure red.
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // Setting base first keeps the value in AxHost even when ocx is still null, so the
                // getter can return it.
                base.BackColor = value;
                if (this.ocx != null)
                {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }

        [Bindable(BindableSupport.Yes), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-504)]
        public virtual int BorderStyle
        {
            get
            {
                // Unlike BackColor and Enabled, this property has no local fallback and fails
                // without the COM object.
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true), DispId(-514), Bindable(BindableSupport.Yes)]
        public override bool Enabled
        {
            get
            {
                // Same fallback rule as BackColor: the base value is used until the COM object is
                // available.
                if ((this.ocx != null) && base.PropsValid())
                {
                    return this.ocx.Enabled;
                }
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if (this.ocx != null)
                {
                    this.ocx.Enabled = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Bindable(BindableSupport.Yes), DispId(-518)]
        public virtual string Caption
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Caption = value;
            }
        }

        [Bindable(BindableSupport.Yes), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-523), ComAliasName("stdole.IPictureDisp")]
        public virtual Image Picture
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Converts the COM picture interface into a .NET Image through AxHost's helper.
                return GetPictureFromIPicture(this.ocx.Picture);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Picture", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The helper returns an IPicture object, which is cast to IPictureDisp as the COM
                // property expects.
                this.ocx.Picture = (stdole.IPictureDisp) GetIPictureFromPicture(value);
            }
        }

        public event _IMagicCubeEvents_OnRotateMagicCubeEventHandler OnRotateMagicCube
        {
            // Synchronized locks this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose each other's changes to the delegate chain.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnRotateMagicCubeEvent = (_IMagicCubeEvents_OnRotateMagicCubeEventHandler) Delegate.Combine(OnRotateMagicCubeEvent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnRotateMagicCubeEvent = (_IMagicCubeEvents_OnRotateMagicCubeEventHandler) Delegate.Remove(OnRotateMagicCubeEvent, value); }
        }

        public event EventHandler OnSolver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnSolverEvent = (EventHandler) Delegate.Combine(OnSolverEvent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnSolverEvent = (EventHandler) Delegate.Remove(OnSolverEvent, value); }
        }

        public virtual void Reset()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Reset", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Reset();
        }

        /// <summary>
        /// steps is forwarded unchanged; the COM control decides how it is interpreted.
        /// </summary>
        public virtual void Shuffle(int steps)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Shuffle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Shuffle(steps);
        }

        protected override void CreateSink()
        {
            try
            {
                // The sink is created before the cookie because the connection point needs an
                // object to call.
                this.eventMulticaster = new AxMagicCubeEventMulticaster(this);
                // Connecting against the event interface type means the COM control delivers its
                // events to the multicaster.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MagicCubeLib._IMagicCubeEvents));
            }
            catch (Exception)
            {
            }
        }

        protected override void DetachSink()
        {
            try
            {
                // Any exception from Disconnect is discarded, including when CreateSink never
                // stored a cookie.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        protected override void AttachInterfaces()
        {
            try
            {
                // If the cast or GetOcx fails, the exception is discarded and ocx stays null, so
                // the checking members later throw InvalidActiveXStateException.
                this.ocx = (MagicCubeLib.IMagicCube) base.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        internal void RaiseOnOnRotateMagicCube(object sender, _IMagicCubeEvents_OnRotateMagicCubeEvent e)
        {
            // Delegate.Remove returns null once the last handler is gone, so the null check avoids
            // invoking an empty chain.
            if (this.OnRotateMagicCubeEvent != null)
            {
                this.OnRotateMagicCubeEvent(sender, e);
            }
        }

        internal void RaiseOnOnSolver(object sender, EventArgs e)
        {
            if (this.OnSolverEvent != null)
            {
                this.OnSolverEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries three double values, one per axis, from a rotation event to its handlers.
    /// </summary>
    public class _IMagicCubeEvents_OnRotateMagicCubeEvent
    {
        public double xDegree;
        public double yDegree;
        public double zDegree;

        public _IMagicCubeEvents_OnRotateMagicCubeEvent(double xDegree, double yDegree, double zDegree)
        {
            this.xDegree = xDegree;
            this.yDegree = yDegree;
            this.zDegree = zDegree;
        }
    }

    /// <summary>
    /// Handler signature used by the OnRotateMagicCube event.
    /// </summary>
    public delegate void _IMagicCubeEvents_OnRotateMagicCubeEventHandler(object sender, _IMagicCubeEvents_OnRotateMagicCubeEvent e);
}
