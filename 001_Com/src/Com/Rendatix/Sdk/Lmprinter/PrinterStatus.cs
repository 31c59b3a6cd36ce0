/*
 * Wraps a Java printer-status object and exposes its five getters (battery status, media info,
 * model, raw data and error code) as virtual managed members. Each member calls the Java method
 * through the shared _members table and wraps the returned local reference, and every result is
 * declared nullable. For each getter, a lazily created static delegate and an n_ callback let Java
 * call back into the managed member. The Register attribute names the handler method that supplies
 * the delegate, so a managed subclass that overrides a member can also answer calls made from
 * Java. Instances come only from the protected handle constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
	[global::Android.Runtime.Register("com/rendatix/sdk/lmprinter/PrinterStatus", DoNotGenerateAcw = true)]
	public partial class PrinterStatus : global::Java.Lang.Object
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/method[@name='getBatteryStatus' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus? BatteryStatus {
			// The third argument names the static handler below that supplies the callback
			// delegate for this getter.
			[global::Android.Runtime.Register ("getBatteryStatus", "()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus;", "GetGetBatteryStatusHandler")]
			get {
				// The id joins the Java method name with its JNI signature: no parameters and a
				// PrinterBatteryStatus return type.
				const string __id = "getBatteryStatus.()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus;";
				// Virtual invocation on this, with no arguments, so the Java method is dispatched
				// on the object's runtime class.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// No null-forgiving operator here: the result type is nullable, so callers must
				// handle a missing battery status.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/method[@name='getMediaInfo' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.MediaInfo? MediaInfo {
			[global::Android.Runtime.Register ("getMediaInfo", "()Lcom/rendatix/sdk/lmprinter/MediaInfo;", "GetGetMediaInfoHandler")]
			get {
				// Same pattern as BatteryStatus, for getMediaInfo.
				const string __id = "getMediaInfo.()Lcom/rendatix/sdk/lmprinter/MediaInfo;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.MediaInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/method[@name='getModel' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? Model {
			[global::Android.Runtime.Register ("getModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetModelHandler")]
			get {
				const string __id = "getModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				// Calls getModel virtually on this Java object, with no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/method[@name='getRawData' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterStatusRawData? RawData {
			[global::Android.Runtime.Register ("getRawData", "()Lcom/rendatix/sdk/lmprinter/PrinterStatusRawData;", "GetGetRawDataHandler")]
			get {
				const string __id = "getRawData.()Lcom/rendatix/sdk/lmprinter/PrinterStatusRawData;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the Java raw-data object; its byte contents are read through
				// PrinterStatusRawData.GetStatusBytes.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatusRawData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/method[@name='getErrorCode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getErrorCode", "()Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;", "GetGetErrorCodeHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode? GetErrorCode ()
		{
			const string __id = "getErrorCode.()Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached callback delegate; it stays null until Java first asks for the handler.
		/// </summary>
		static Delegate? cb_getBatteryStatus;
#pragma warning disable 0169
		static Delegate GetGetBatteryStatusHandler ()
		{
			// Builds the delegate on the first request only, then returns the same instance on
			// later calls.
			if (cb_getBatteryStatus is null)
				cb_getBatteryStatus = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBatteryStatus);
			return cb_getBatteryStatus;
		}

		/// <summary>
		/// Entry point from Java. The incoming pointers are the JNI environment and the Java object
		/// whose getter was called.
		/// </summary>
		static IntPtr n_GetBatteryStatus (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the incoming reference with the Java caller; the
			// lookup finds or creates the managed peer for it.
			global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the managed property, so an override runs, and hands Java a new local
			// reference to the result.
			return JNIEnv.ToLocalJniHandle (__this.BatteryStatus);
		}
#pragma warning restore 0169

		static Delegate? cb_getMediaInfo;
#pragma warning disable 0169
		static Delegate GetGetMediaInfoHandler ()
		{
			// Same lazy creation as the battery-status handler.
			if (cb_getMediaInfo is null)
				cb_getMediaInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediaInfo);
			return cb_getMediaInfo;
		}

		static IntPtr n_GetMediaInfo (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the managed peer without taking ownership of the caller's reference.
			global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MediaInfo);
		}
#pragma warning restore 0169

		static Delegate? cb_getModel;
#pragma warning disable 0169
		static Delegate GetGetModelHandler ()
		{
			// Creates the getModel delegate once and reuses it afterwards.
			if (cb_getModel is null)
				cb_getModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetModel);
			return cb_getModel;
		}

		static IntPtr n_GetModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Model value to Java as a fresh local reference.
			return JNIEnv.ToLocalJniHandle (__this.Model);
		}
#pragma warning restore 0169

		static Delegate? cb_getRawData;
#pragma warning disable 0169
		static Delegate GetGetRawDataHandler ()
		{
			if (cb_getRawData is null)
				cb_getRawData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRawData);
			return cb_getRawData;
		}

		static IntPtr n_GetRawData (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the RawData result, which may be null, into a local reference for the Java
			// caller.
			return JNIEnv.ToLocalJniHandle (__this.RawData);
		}
#pragma warning restore 0169

		static Delegate? cb_getErrorCode;
#pragma warning disable 0169
		static Delegate GetGetErrorCodeHandler ()
		{
			// Lazily creates the delegate that routes Java calls to GetErrorCode.
			if (cb_getErrorCode is null)
				cb_getErrorCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetErrorCode);
			return cb_getErrorCode;
		}

		static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through GetErrorCode, so a managed override decides what Java receives.
			return JNIEnv.ToLocalJniHandle (__this.GetErrorCode ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Member lookup table shared by every getter, keyed by the Java class path and this
		/// managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterStatus", typeof (PrinterStatus));

		internal static new IntPtr class_ref {
			get {
				// Raw JNI class handle taken from the shared table.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Exposes the shared table to the base Java.Lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Java class handle reported to the base type when it resolves calls for this peer
			// type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with _members, paired with the class handle above.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so managed subclasses can wrap a Java reference; transfer states who owns
		/// that reference.
		/// </summary>
		protected PrinterStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
