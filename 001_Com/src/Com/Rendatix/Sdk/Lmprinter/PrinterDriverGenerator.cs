/*
 * Exposes a Java printer-driver class to C# through JNI: a default constructor creates the Java
 * peer object, and the static OpenChannel passes a Channel's handle to Java's openChannel and
 * wraps the returned reference as a managed PrinterDriverGenerateResult. Every member looks up the
 * Java class and its methods through the one shared _members table, which runtime code uses to
 * resolve class handles and managed types.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
    /// <summary>
    /// PrinterDriverGenerator.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/rendatix/sdk/lmprinter/PrinterDriverGenerator", DoNotGenerateAcw = true)]
    public class PrinterDriverGenerator : global::Java.Lang.Object
    {
        /// <summary>
        /// Returns the same JNI class handle as ThresholdClass, taken from the shared _members
        /// table.
        /// </summary>
        internal new static nint class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gets the _members.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The runtime uses this class handle and ThresholdType to decide whether a call is made on
        /// this exact Java class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterDriverGenerator"/> class.
        /// </summary>
        /// <param name="javaReference">The Java reference.</param>
        /// <param name="transfer">The transfer.</param>
        protected PrinterDriverGenerator(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterDriverGenerator"/> class.
        /// </summary>
        [global::Android.Runtime.RegisterAttribute(".ctor", "()V", "")]
        public unsafe PrinterDriverGenerator() : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this instance, so creating
            // another would leave two Java objects for one managed object.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // Start, SetHandle and Finish must run in this order: the handle has to be bound
            // before the Java constructor finishes, so the peer is linked when construction
            // completes.
            var __o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Opens the channel.
        /// </summary>
        /// <param name="channel">The channel.</param>
        [global::Android.Runtime.RegisterAttribute("openChannel", "(Lcom/rendatix/sdk/lmprinter/Channel;)Lcom/rendatix/sdk/lmprinter/PrinterDriverGenerateResult;", "")]
        public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterDriverGenerateResult OpenChannel(global::Com.Rendatix.Sdk.Lmprinter.Channel channel)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null channel is passed to Java as a zero handle, meaning a Java null.
                __args[0] = new JniArgumentValue((channel == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)channel).Handle);
                // The key joins the Java method name and its JNI signature and must match the Java
                // declaration exactly, or the method lookup fails.
                var __rm = _members.StaticMethods.InvokeObjectMethod("openChannel.(Lcom/rendatix/sdk/lmprinter/Channel;)Lcom/rendatix/sdk/lmprinter/PrinterDriverGenerateResult;", __args);
                // TransferLocalRef hands the returned local reference to the wrapper, which then
                // owns and releases it.
                return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterDriverGenerateResult>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps channel reachable until the Java call returns, so its handle cannot be
                // finalized while Java still uses it.
                GC.KeepAlive(channel);
            }
        }

        static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/sdk/lmprinter/PrinterDriverGenerator", typeof(PrinterDriverGenerator));
    }
}
