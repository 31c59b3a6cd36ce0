/*
 * Wraps a Java object that holds a custom paper size as two integer dot counts, so managed code
 * can create one and read its width and length through JNI. The public constructor creates and
 * binds a new Java instance, and the two properties call the Java getters virtually. Each property
 * also has a static callback with a lazily cached delegate, so Java code can call back into a
 * managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PJCustomPaperSize", DoNotGenerateAcw=true)]
	public class PJCustomPaperSize : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PJCustomPaperSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		
		[global::Android.Runtime.Register(".ctor", "(II)V", "")]
		public unsafe PJCustomPaperSize (int widthDots, int lengthDots)
			: base (
				IntPtr.Zero,
				JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java object is already bound to this peer, and
			// allocating another one would leave this peer pointing at a second, unrelated object.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (widthDots);
			__args [1] = new global::Java.Interop.JniArgumentValue (lengthDots);
			// StartCreateInstance is given the runtime type rather than PJCustomPaperSize, so a
			// managed subclass gets its matching Java class. SetHandle runs between the two calls
			// and takes over the local reference, so this peer owns the new Java object.
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}
		/// <summary>
		/// Cache for the delegate handed to JNI; it stays null until the getLengthDots handler is
		/// first requested, then is reused for every later request.
		/// </summary>
		static Delegate? cb_getLengthDots;
#pragma warning disable 0169
		static Delegate GetGetLengthDotsHandler ()
		{
			if (cb_getLengthDots == null)
				cb_getLengthDots = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I) n_GetLengthDots);
			return cb_getLengthDots;
		}
#pragma warning restore 0169
		/// <summary>
		/// Entry point when Java calls getLengthDots: it finds the managed peer for the Java this
		/// without taking over its reference and reads LengthDots, so an override in a managed
		/// subclass answers the call.
		/// </summary>
		static int n_GetLengthDots (IntPtr jnienv, IntPtr native__this) => Java.Lang.Object.GetObject<PJCustomPaperSize>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).LengthDots;
		public virtual unsafe int LengthDots {
			[Register ("getLengthDots", "()I", "GetGetLengthDotsHandler")]
			get {
				const string __id = "getLengthDots.()I";
			try {
					// Dispatch is virtual on the Java side, so a Java subclass's getLengthDots
					// runs; null means no arguments.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
					return __rm;
			} finally {
			}
			}
		}

		static Delegate? cb_getWidthDots;
#pragma warning disable 0169
		static Delegate GetGetWidthDotsHandler ()
		{
			if (cb_getWidthDots == null)
				cb_getWidthDots = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I) n_GetWidthDots);
			return cb_getWidthDots;
		}
#pragma warning restore 0169
		static int n_GetWidthDots (IntPtr jnienv, IntPtr native__this) => Java.Lang.Object.GetObject<PJCustomPaperSize>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).WidthDots;
		public virtual unsafe int WidthDots {
			[Register ("getWidthDots", "()I", "GetGetWidthDotsHandler")]
			get {
				const string __id = "getWidthDots.()I";
			try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
					return __rm;
			} finally {
			}
			}
		}

		/// <summary>
		/// Binds the JNI class name to this managed type; the constructor, getters and handle
		/// lookups above all resolve through this one table.
		/// </summary>
		static readonly JniPeerMembers _members =
			new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PJCustomPaperSize", typeof (PJCustomPaperSize));
	}
}
