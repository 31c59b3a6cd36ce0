/*
 * Exposes a Java printer-settings object to C# through JNI. Each C# property either reads or
 * writes a Java instance field directly, or calls a Java getter or setter, and the nested classes
 * wrap the Java enums these settings use. All access goes through a static `_members` table, which
 * resolves field and method IDs from the "name.signature" strings passed to it. References that
 * JNI returns are taken over with TransferLocalRef, and references this side creates for arguments
 * are deleted in finally blocks. The virtual properties also register callback handlers, so a call
 * made on the Java side can reach a C# override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk;

public partial class PrinterInfo : global::Java.Lang.Object {
	/// <summary>
	/// Reads and writes the Java boolean field directly, with no Java getter or setter involved.
	/// The ".Z" suffix in the id is the JNI type code for boolean, so the id must change if the
	/// Java field type ever does.
	/// </summary>
	[Register ("useLegacyHalftoneEngine")]
	public bool UseLegacyHalftoneEngine {
		get {
			const string __id = "useLegacyHalftoneEngine.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			const string __id = "useLegacyHalftoneEngine.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	/// <summary>
	/// Direct field access to an enum-typed Java field. The id carries the full JNI class
	/// descriptor of the nested enum, with `$` separating outer and inner class.
	/// </summary>
	[Register ("valign")]
	public PrinterInfo.VAlign Valign {
		get {
			const string __id = "valign.Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			// TransferLocalRef hands the local reference from GetObjectValue to the wrapper, so
			// the reference is neither leaked nor deleted twice.
			return global::Java.Lang.Object.GetObject<PrinterInfo.VAlign> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "valign.Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;";
			// ToLocalJniHandle creates a new local reference that this setter owns, which is why
			// the finally block deletes it.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				// Wrapping the handle with reference type Invalid makes JniObjectReference treat
				// it as borrowed, so ownership stays with this method.
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
			} finally {
				// Runs even if SetValue throws, so each set leaves no local reference behind.
				// Repeated sets in a long native frame would otherwise fill the JNI local
				// reference table.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Boolean field accessed the same way as `UseLegacyHalftoneEngine`, by direct field read and
	/// write keyed on the ".Z" id.
	/// </summary>
	[Register ("waitCompletionOfSendingDataAndFile")]
	public bool WaitCompletionOfSendingDataAndFile {
		get {
			const string __id = "waitCompletionOfSendingDataAndFile.Z";
			return _members.InstanceFields.GetBooleanValue (__id, this);
		}
		set {
			const string __id = "waitCompletionOfSendingDataAndFile.Z";
			_members.InstanceFields.SetValue (__id, this, value);
		}
	}

	/// <summary>
	/// String field accessed directly. Reads convert the Java string to a managed one, and writes
	/// build a fresh Java string for each assignment.
	/// </summary>
	[Register ("workPath")]
	public string WorkPath {
		get {
			const string __id = "workPath.Ljava/lang/String;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			// TransferLocalRef lets GetString release the local reference once the managed string
			// has been built.
			return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "workPath.Ljava/lang/String;";
			// NewString allocates a Java string and returns a local reference owned here. The
			// finally block below deletes it after the field holds its own reference.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value, JniObjectReferenceType.Invalid));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Raw JNI class handle for the Java class, taken from the shared `_members` table rather than
	/// looked up again.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Supplies the base `Java.Lang.Object` with this type's member table, so inherited JNI
	/// operations resolve against this Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// The base class compares ThresholdClass and ThresholdType against the runtime type. It uses
	/// this to decide whether an instance is exactly this binding or a managed subclass of it.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Paired with ThresholdClass; the managed type registered in `_members` for this Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used by the runtime to wrap an existing Java object. `transfer` says whether the new wrapper
	/// takes over the given reference or copies it.
	/// </summary>
	protected PrinterInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Parameterless constructor that creates a new Java object and binds it to this managed
	/// instance.
	/// </summary>
	[Register (".ctor", "()V", "")]
	public unsafe PrinterInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string __id = "()V";

		// A handle can already be set when the Java side created the object first and is only
		// activating this managed peer. Creating a second Java object in that case would split the
		// pair.
		if (Handle != IntPtr.Zero)
			return;

		// Passing GetType() lets a managed subclass create an instance of its own Java class
		// instead of the base Java class.
		var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
		// Takes ownership of the new local reference before the Java constructor runs, so the
		// managed peer is registered while FinishCreateInstance executes.
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		// Invokes the Java "()V" constructor on the object allocated above. The three calls must
		// stay in this order.
		_members.InstanceMethods.FinishCreateInstance (__id, this, null);
	}

	/// <summary>
	/// Cached delegate for the Java-to-C# getter callback, built on first request and then reused.
	/// </summary>
	static Delegate? cb_getCustomPaperInfo;
	/// <summary>
	/// Named in the Register attribute on the CustomPaperInfo getter. The runtime calls it when a
	/// Java class derived from this type needs to route getCustomPaperInfo into managed code.
	/// </summary>
	static Delegate GetGetCustomPaperInfoHandler ()
	{
		if (cb_getCustomPaperInfo == null)
			cb_getCustomPaperInfo = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCustomPaperInfo));
		return cb_getCustomPaperInfo;
	}

	/// <summary>
	/// JNI entry point for getCustomPaperInfo on a managed subclass. It finds the C# peer and
	/// returns the virtual property's value.
	/// </summary>
	static IntPtr n_GetCustomPaperInfo (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because `native__this` is borrowed from the Java caller, who still owns
		// it.
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// ToLocalJniHandle returns a new local reference, which JNI hands to the Java caller as
		// the method result.
		return JNIEnv.ToLocalJniHandle (__this.CustomPaperInfo);
	}

	static Delegate? cb_setCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_;
	static Delegate GetSetCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_Handler ()
	{
		if (cb_setCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_ == null)
			cb_setCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_));
		return cb_setCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_;
	}

	/// <summary>
	/// JNI entry point for setCustomPaperInfo. It wraps the Java argument and assigns it through
	/// the virtual C# property, so an override runs.
	/// </summary>
	static void n_SetCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_paperInfo)
	{
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// The argument reference belongs to the Java caller, so it is wrapped with DoNotTransfer
		// and never deleted here.
		var paperInfo = global::Java.Lang.Object.GetObject<CustomPaperInfo> (native_paperInfo, JniHandleOwnership.DoNotTransfer);
		__this.CustomPaperInfo = paperInfo;
	}

	/// <summary>
	/// Unlike the direct field properties above, this goes through the Java getter and setter
	/// methods, so Java-side logic in them still runs.
	/// </summary>
	public virtual unsafe CustomPaperInfo CustomPaperInfo {
		[Register ("getCustomPaperInfo", "()Lcom/rendatix/ptouch/sdk/CustomPaperInfo;", "GetGetCustomPaperInfoHandler")]
		get {
			const string __id = "getCustomPaperInfo.()Lcom/rendatix/ptouch/sdk/CustomPaperInfo;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<CustomPaperInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		[Register ("setCustomPaperInfo", "(Lcom/rendatix/ptouch/sdk/CustomPaperInfo;)V", "GetSetCustomPaperInfo_Lcom_rendatix_ptouch_sdk_CustomPaperInfo_Handler")]
		set {
			const string __id = "setCustomPaperInfo.(Lcom/rendatix/ptouch/sdk/CustomPaperInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed wrapper and its Java reference reachable until the Java call
				// has returned.
				global::System.GC.KeepAlive (value);
			}
		}
	}

	/// <summary>
	/// Same lazy delegate caching as the CustomPaperInfo handlers, here for the string getter.
	/// </summary>
	static Delegate? cb_getLastConnectedAddress;
	static Delegate GetGetLastConnectedAddressHandler ()
	{
		if (cb_getLastConnectedAddress == null)
			cb_getLastConnectedAddress = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLastConnectedAddress));
		return cb_getLastConnectedAddress;
	}

	/// <summary>
	/// Java-to-C# bridge for getLastConnectedAddress. The managed string is converted into a new
	/// Java string reference for the caller.
	/// </summary>
	static IntPtr n_GetLastConnectedAddress (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// NewString's local reference becomes the return value and is owned by the Java caller
		// afterwards.
		return JNIEnv.NewString (__this.LastConnectedAddress);
	}

	static Delegate? cb_setLastConnectedAddress_Ljava_lang_String_;
	static Delegate GetSetLastConnectedAddress_Ljava_lang_String_Handler ()
	{
		if (cb_setLastConnectedAddress_Ljava_lang_String_ == null)
			cb_setLastConnectedAddress_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLastConnectedAddress_Ljava_lang_String_));
		return cb_setLastConnectedAddress_Ljava_lang_String_;
	}

	/// <summary>
	/// Converts the borrowed Java string to a managed one, then assigns it through the virtual
	/// property so a C# override receives it.
	/// </summary>
	static void n_SetLastConnectedAddress_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_setAddress)
	{
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// DoNotTransfer leaves the caller's reference intact; only the managed copy of the text is
		// kept.
		var setAddress = JNIEnv.GetString (native_setAddress, JniHandleOwnership.DoNotTransfer);
		__this.LastConnectedAddress = setAddress;
	}

	/// <summary>
	/// String property backed by Java getter and setter calls. Each set allocates a temporary Java
	/// string that is freed in the finally block.
	/// </summary>
	public virtual unsafe string LastConnectedAddress {
		[Register ("getLastConnectedAddress", "()Ljava/lang/String;", "GetGetLastConnectedAddressHandler")]
		get {
			const string __id = "getLastConnectedAddress.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		[Register ("setLastConnectedAddress", "(Ljava/lang/String;)V", "GetSetLastConnectedAddress_Ljava_lang_String_Handler")]
		set {
			const string __id = "setLastConnectedAddress.(Ljava/lang/String;)V";
			// The setter owns this temporary reference, and JNI does not consume it by passing it
			// as an argument.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted after the Java setter returns, since the Java method keeps its own
				// reference if it stores the string.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Same callback pattern as LastConnectedAddress, applied to getLocalName.
	/// </summary>
	static Delegate? cb_getLocalName;
	static Delegate GetGetLocalNameHandler ()
	{
		if (cb_getLocalName == null)
			cb_getLocalName = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLocalName));
		return cb_getLocalName;
	}

	/// <summary>
	/// Bridge used when Java calls getLocalName on an object whose managed class overrides
	/// LocalName.
	/// </summary>
	static IntPtr n_GetLocalName (IntPtr jnienv, IntPtr native__this)
	{
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.LocalName);
	}

	static Delegate? cb_setLocalName_Ljava_lang_String_;
	static Delegate GetSetLocalName_Ljava_lang_String_Handler ()
	{
		if (cb_setLocalName_Ljava_lang_String_ == null)
			cb_setLocalName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetLocalName_Ljava_lang_String_));
		return cb_setLocalName_Ljava_lang_String_;
	}

	/// <summary>
	/// Bridge for setLocalName from Java, ending in the virtual C# setter.
	/// </summary>
	static void n_SetLocalName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_setName)
	{
		var __this = global::Java.Lang.Object.GetObject<PrinterInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		var setName = JNIEnv.GetString (native_setName, JniHandleOwnership.DoNotTransfer);
		__this.LocalName = setName;
	}

	/// <summary>
	/// Works like LastConnectedAddress: a virtual property over Java getter and setter calls, with
	/// connectors so Java can reach C# overrides.
	/// </summary>
	public virtual unsafe string LocalName {
		[Register ("getLocalName", "()Ljava/lang/String;", "GetGetLocalNameHandler")]
		get {
			const string __id = "getLocalName.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		[Register ("setLocalName", "(Ljava/lang/String;)V", "GetSetLocalName_Ljava_lang_String_Handler")]
		set {
			const string __id = "setLocalName.(Ljava/lang/String;)V";
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Calls a static Java method that turns an error-detail enum value into a string. No instance
	/// is needed, so it goes through StaticMethods.
	/// </summary>
	[Register ("StringForCustomPaperInfoErrorDetail", "(Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;)Ljava/lang/String;", "")]
	public static unsafe string StringForCustomPaperInfoErrorDetail (CustomPaperInfo.ErrorDetail errorDetail)
	{
		const string __id = "StringForCustomPaperInfoErrorDetail.(Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;)Ljava/lang/String;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Null is sent as a zero handle. The cast gives access to Handle through the
			// `Java.Lang.Object` base.
			__args [0] = new JniArgumentValue ((errorDetail == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorDetail).Handle);
			// The result is a local reference to a Java string, converted and released by
			// GetString through TransferLocalRef.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the argument's wrapper alive across the static call.
			global::System.GC.KeepAlive (errorDetail);
		}
	}

	/// <summary>
	/// Same conversion as StringForCustomPaperInfoErrorDetail, for the error-parameter enum.
	/// </summary>
	[Register ("StringForCustomPaperInfoErrorParameter", "(Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;)Ljava/lang/String;", "")]
	public static unsafe string StringForCustomPaperInfoErrorParameter (CustomPaperInfo.ErrorParameter errorParameter)
	{
		const string __id = "StringForCustomPaperInfoErrorParameter.(Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;)Ljava/lang/String;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((errorParameter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorParameter).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::System.GC.KeepAlive (errorParameter);
		}
	}

	/// <summary>
	/// JNI member table for the outer class. It caches field and method IDs by their id strings,
	/// and every accessor above depends on it. Because it is static readonly, it is created when
	/// the type is first initialized.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo", typeof (PrinterInfo));

	/// <summary>
	/// Wraps a Java enum. DoNotGenerateAcw is set because the Java class already exists, so no Java
	/// wrapper class is produced for it.
	/// </summary>
	[Register ("com/rendatix/ptouch/sdk/PrinterInfo$Align", DoNotGenerateAcw = true)]
	public sealed class Align : global::Java.Lang.Enum {
		/// <summary>
		/// Each read fetches the Java static field through JNI and wraps the result. Caching the
		/// value in a local variable avoids repeated lookups in loops.
		/// </summary>
		[Register ("CENTER")]
		public static PrinterInfo.Align Center {
			get {
				const string __id = "CENTER.Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.Align> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("LEFT")]
		public static PrinterInfo.Align Left {
			get {
				const string __id = "LEFT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.Align> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("RIGHT")]
		public static PrinterInfo.Align Right {
			get {
				const string __id = "RIGHT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.Align> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Inside this nested class `_members` refers to the nested class's own table, not the
		/// outer one, so these lookups target the enum class.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Internal because enum constants only come from Java; the runtime uses this constructor
		/// to wrap them.
		/// </summary>
		internal Align (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Looks up a constant by its Java name, such as "LEFT". The Java valueOf throws for a name
		/// that matches no constant, and that error surfaces as a managed exception.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;", "")]
		public static unsafe PrinterInfo.Align ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;";
			// Temporary Java string for the lookup name, deleted in the finally block whether or
			// not valueOf throws.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<PrinterInfo.Align> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		/// <summary>
		/// Returns all constants in their Java declaration order, as Java's `values()` does.
		/// </summary>
		[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;", "")]
		public static unsafe PrinterInfo.Align[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Align;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray converts the Java array into managed wrappers and releases the array's
			// local reference through TransferLocalRef.
			return (PrinterInfo.Align[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (PrinterInfo.Align));
		}

		/// <summary>
		/// Member table for the nested enum, keyed by its JNI name with `$` marking it as an inner
		/// class of the outer Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$Align", typeof (PrinterInfo.Align));
	}

	/// <summary>
	/// Enum binding with the same structure as Align: static properties for constants, plus ValueOf
	/// and Values.
	/// </summary>
	[Register ("com/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd", DoNotGenerateAcw = true)]
	public sealed class CheckPrintEnd : global::Java.Lang.Enum {
		[Register ("CPE_CHECK")]
		public static PrinterInfo.CheckPrintEnd CpeCheck {
			get {
				const string __id = "CPE_CHECK.Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.CheckPrintEnd> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("CPE_NO_CHECK")]
		public static PrinterInfo.CheckPrintEnd CpeNoCheck {
			get {
				const string __id = "CPE_NO_CHECK.Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.CheckPrintEnd> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("CPE_SKIP_LAST")]
		public static PrinterInfo.CheckPrintEnd CpeSkipLast {
			get {
				const string __id = "CPE_SKIP_LAST.Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.CheckPrintEnd> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		internal CheckPrintEnd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;", "")]
		public static unsafe PrinterInfo.CheckPrintEnd ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<PrinterInfo.CheckPrintEnd> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;", "")]
		public static unsafe PrinterInfo.CheckPrintEnd[] Values ()
		{
			const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (PrinterInfo.CheckPrintEnd[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (PrinterInfo.CheckPrintEnd));
		}

		/// <summary>
		/// Separate table for this enum. Copying a member from Align without changing the
		/// descriptor in its id would resolve against the wrong Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$CheckPrintEnd", typeof (PrinterInfo.CheckPrintEnd));
	}

	[Register ("com/rendatix/ptouch/sdk/PrinterInfo$ErrorCode", DoNotGenerateAcw = true)]
	public sealed partial class ErrorCode : global::Java.Lang.Enum {
		/// <summary>
		/// Error-code constants, each read from its Java static field on every access. All of them
		/// share the descriptor of the ErrorCode enum, so only the field name differs between ids.
		/// </summary>
		[Register ("ERROR_BATTERY_EMPTY")]
		public static PrinterInfo.ErrorCode ErrorBatteryEmpty {
			get {
				const string __id = "ERROR_BATTERY_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_BATTERY_TROUBLE")]
		public static PrinterInfo.ErrorCode ErrorBatteryTrouble {
			get {
				const string __id = "ERROR_BATTERY_TROUBLE.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_RENDATIX_PRINTER_NOT_FOUND")]
		public static PrinterInfo.ErrorCode ErrorRendatixPrinterNotFound {
			get {
				const string __id = "ERROR_RENDATIX_PRINTER_NOT_FOUND.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_BUFFER_FULL")]
		public static PrinterInfo.ErrorCode ErrorBufferFull {
			get {
				const string __id = "ERROR_BUFFER_FULL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_BUSY")]
		public static PrinterInfo.ErrorCode ErrorBusy {
			get {
				const string __id = "ERROR_BUSY.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_CANCEL")]
		public static PrinterInfo.ErrorCode ErrorCancel {
			get {
				const string __id = "ERROR_CANCEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_CHANGE_CASSETTE")]
		public static PrinterInfo.ErrorCode ErrorChangeCassette {
			get {
				const string __id = "ERROR_CHANGE_CASSETTE.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_CLOSE_SOCKET_FAILED")]
		public static PrinterInfo.ErrorCode ErrorCloseSocketFailed {
			get {
				const string __id = "ERROR_CLOSE_SOCKET_FAILED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_COMMUNICATION_ERROR")]
		public static PrinterInfo.ErrorCode ErrorCommunicationError {
			get {
				const string __id = "ERROR_COMMUNICATION_ERROR.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_CONNECT_SOCKET_FAILED")]
		public static PrinterInfo.ErrorCode ErrorConnectSocketFailed {
			get {
				const string __id = "ERROR_CONNECT_SOCKET_FAILED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_COVER_OPEN")]
		public static PrinterInfo.ErrorCode ErrorCoverOpen {
			get {
				const string __id = "ERROR_COVER_OPEN.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("ERROR_CREATE_SOCKET_FAILED")]
		public static PrinterInfo.ErrorCode ErrorCreateSocketFailed {
			get {
				const string __id = "ERROR_CREATE_SOCKET_FAILED.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Every ErrorCode property repeats this pattern. Adding a constant means matching its Java
		/// field name exactly in both the Register attribute and the id string.
		/// </summary>
		[Register ("ERROR_EVALUATION_TIMEUP")]
		public static PrinterInfo.ErrorCode ErrorEvaluationTimeup {
			get {
				const string __id = "ERROR_EVALUATION_TIMEUP.Lcom/rendatix/ptouch/sdk/PrinterInfo$ErrorCode;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<PrinterInfo.ErrorCode> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
