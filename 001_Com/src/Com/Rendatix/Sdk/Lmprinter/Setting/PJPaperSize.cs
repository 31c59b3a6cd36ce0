/*
 * Wraps a Java paper-size setting and its nested Java enum, so managed code can build one and read
 * it back through JNI. A value is made through one of the two static factories, from either a
 * PaperSize constant or a PJCustomPaperSize; there is no public constructor. The resulting object
 * has a getter for the enum value and a property for the custom size. Each calls the Java method
 * virtually and is paired with a cached callback for Java-to-managed calls. PaperSize exposes the
 * six Java constants, valueOf and values, all read through its own _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PJPaperSize", DoNotGenerateAcw=true)]
	public class PJPaperSize : global::Java.Lang.Object {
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

		/// <summary>
		/// ThresholdClass and ThresholdType report this class's JNI class and managed type to the
		/// base object, which compares them with the instance's actual type to tell an instance of
		/// exactly this class from a managed subclass.
		/// </summary>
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

		/// <summary>
		/// The only constructor, used when wrapping an existing Java reference; managed callers
		/// obtain instances from NewCustomPaper or NewPaperSize instead.
		/// </summary>
		protected PJPaperSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Created on the first request for the getCustomPaperSize handler and reused afterwards.
		/// </summary>
		static Delegate? cb_getCustomPaperSize;
#pragma warning disable 0169
		static Delegate GetGetCustomPaperSizeHandler ()
		{
			if (cb_getCustomPaperSize == null)
				cb_getCustomPaperSize = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_GetCustomPaperSize);
			return cb_getCustomPaperSize;
		}
#pragma warning restore 0169
		/// <summary>
		/// Java-to-managed path: reads CustomPaperSize on the managed peer and turns the result
		/// into a new local JNI reference, which Java receives as the return value.
		/// </summary>
		static IntPtr n_GetCustomPaperSize (IntPtr jnienv, IntPtr native__this) => JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<PJPaperSize>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).CustomPaperSize);
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJCustomPaperSize? CustomPaperSize {
			[Register ("getCustomPaperSize", "()Lcom/rendatix/sdk/lmprinter/setting/PJCustomPaperSize;", "GetGetCustomPaperSizeHandler")]
			get {
				const string __id = "getCustomPaperSize.()Lcom/rendatix/sdk/lmprinter/setting/PJCustomPaperSize;";
			try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
					// TransferLocalRef lets the wrapper take over the local reference that Java
					// returned, so the reference isn't left dangling in the JNI frame.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJCustomPaperSize>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
			}
		}

		static Delegate? cb_getPaperSize;
#pragma warning disable 0169
		static Delegate GetGetPaperSizeHandler ()
		{
			if (cb_getPaperSize == null)
				cb_getPaperSize = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L) n_GetPaperSize);
			return cb_getPaperSize;
		}
#pragma warning restore 0169
		/// <summary>
		/// Same callback pattern as for the custom size, here for getPaperSize, returning the enum
		/// value as a local reference.
		/// </summary>
		static IntPtr n_GetPaperSize (IntPtr jnienv, IntPtr native__this) => JNIEnv.ToLocalJniHandle (Java.Lang.Object.GetObject<PJPaperSize>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).GetPaperSize ());
		[Register ("getPaperSize", "()Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;", "GetGetPaperSizeHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize GetPaperSize ()
		{
			const string __id = "getPaperSize.()Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The enum arrives as an ordinary Java object reference and is mapped to the
				// nested PaperSize peer class.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("newCustomPaper", "(Lcom/rendatix/sdk/lmprinter/setting/PJCustomPaperSize;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize? NewCustomPaper (global::Com.Rendatix.Sdk.Lmprinter.Setting.PJCustomPaperSize? customPaperSize)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null argument reaches Java as a null reference (IntPtr.Zero); otherwise the
				// peer's handle is passed.
				__args [0] = new global::Java.Interop.JniArgumentValue ((customPaperSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customPaperSize).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newCustomPaper.(Lcom/rendatix/sdk/lmprinter/setting/PJCustomPaperSize;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps the argument peer reachable until the JNI call returns; otherwise the
				// collector could finalize it and release the Java reference whose raw handle sits
				// in __args.
				GC.KeepAlive (customPaperSize);
			}
		}

		/// <summary>
		/// Factory for a standard size, e.g. NewPaperSize(PaperSize.A4); a custom size goes through
		/// NewCustomPaper with a PJCustomPaperSize such as new PJCustomPaperSize(800, 1200).
		/// </summary>
		[global::Android.Runtime.Register ("newPaperSize", "(Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize? NewPaperSize (global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize? paperSize)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((paperSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paperSize).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("newPaperSize.(Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Same reason as the KeepAlive in NewCustomPaper.
				GC.KeepAlive (paperSize);
			}
		}

		/// <summary>
		/// Class table for PJPaperSize; the nested enum has a separate table because it is a
		/// different Java class.
		/// </summary>
		static readonly JniPeerMembers _members =
			new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PJPaperSize", typeof (PJPaperSize));

		/// <summary>
		/// Java enum nested in PJPaperSize; in JNI form the nested class name joins outer and inner
		/// with '$'.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize", DoNotGenerateAcw=true)]
		public sealed class PaperSize : global::Java.Lang.Enum {

			/// <summary>
			/// Each constant access reads the Java static field again through JNI and wraps the
			/// returned reference; nothing is cached on the managed side.
			/// </summary>
			[global::Android.Runtime.Register ("A4")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize A4 => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("A4.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("A5")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize A5 => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("A5.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;

			/// <summary>
			/// The managed name drops the underscore, but the Java field is still A5_Landscape.
			/// </summary>
			[global::Android.Runtime.Register ("A5_Landscape")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize A5Landscape => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("A5_Landscape.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("Custom")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize Custom => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("Custom.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("Legal")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize Legal => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("Legal.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;

			[global::Android.Runtime.Register ("Letter")] public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize Letter => global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(_members.StaticFields.GetObjectValue ("Letter.Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;").Handle, JniHandleOwnership.TransferLocalRef)!;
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

			/// <summary>
			/// Internal, so code outside this assembly can't wrap arbitrary references as this
			/// enum; instances come from the constants, ValueOf or Values.
			/// </summary>
			internal PaperSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize ValueOf (string name)
			{
				// The name becomes a Java string held as a local reference, released in the
				// finally block even if valueOf throws.
				var native_name = JNIEnv.NewString (name);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					// Java's valueOf requires an exact constant name: "A5_Landscape" matches,
					// while "A5Landscape" does not, and the resulting Java
					// IllegalArgumentException surfaces as an exception here.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}


			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize;";
				// null because values() takes no arguments.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed PaperSize[] and takes over the
				// local array reference; Java's values() returns a new array on each call, so
				// altering the result leaves the constants untouched.
				return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PJPaperSize.PaperSize))!;
			}
			/// <summary>
			/// Class table for the enum, addressed by its '$' nested name.
			/// </summary>
			static readonly JniPeerMembers _members =
				new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PJPaperSize$PaperSize", typeof (PaperSize));
		}
	}
}
