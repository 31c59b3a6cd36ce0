/*
 * Wraps a Java header object that describes one block of device data (a kind, a version string, a
 * name, a modification date and a size) so managed code can create it and read it back through
 * JNI. Every member forwards to the Java class through the shared static _members table, which
 * finds each method or field by its name-plus-signature key. Strings cross the boundary as JNI
 * local references made with NewString and deleted in finally blocks. Object results come back as
 * local references whose ownership passes to the returned wrapper. The nested DataKind type
 * mirrors the Java enum of data kinds, and its Companion exposes the same id lookup as an instance
 * method.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Util;

namespace Com.Rendatix.Ptouch.Sdk;

[Register("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader", DoNotGenerateAcw = true)]
public sealed class PtouchDeviceDependedDataHeader : Java.Lang.Object
{
	/// <summary>
	/// Binding table for the Java class, created once for the type; every property and method below
	/// resolves its JNI member through it, so the class path string must match the Java class
	/// exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader", typeof(PtouchDeviceDependedDataHeader));

	/// <summary>
	/// Raw JNI class handle taken from the same peer type, for callers that need the class
	/// reference itself rather than an instance.
	/// </summary>
	internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public override JniPeerMembers JniPeerMembers => _members;

	/// <summary>
	/// ThresholdClass and ThresholdType name the Java class and managed type this binding layer
	/// maps to; both are read from _members, so they always agree with the Register attribute
	/// above.
	/// </summary>
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	protected override Type ThresholdType => _members.ManagedPeerType;

	/// <summary>
	/// Used by the runtime to wrap an existing Java object; transfer tells the base class whether
	/// this wrapper takes over, copies or only borrows the given reference.
	/// </summary>
	internal PtouchDeviceDependedDataHeader(IntPtr javaReference, JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}

	/// <summary>
	/// Creates a new Java object from five values in the order dataKind, version, name,
	/// modifiedDate, dataSize; this order and the signature string must match the Java constructor
	/// exactly or the lookup fails at run time.
	/// </summary>
	[Register(".ctor", "(Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;I)V", "")]
	public unsafe PtouchDeviceDependedDataHeader(DataKind dataKind, string version, string name, Date modifiedDate, int dataSize)
		: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string signature = "(Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;I)V";

		// A handle that is already set means a Java peer exists for this wrapper, so the method
		// returns rather than create a second Java object.
		if (Handle != IntPtr.Zero)
			return;

		// Each managed string becomes a new JNI local reference that this method owns and must
		// delete in finally, whether or not the constructor throws.
		IntPtr nativeVersion = JNIEnv.NewString(version);
		IntPtr nativeName = JNIEnv.NewString(name);
		try
		{
			// Five argument slots on the stack, one per constructor parameter, filled in signature
			// order; a null dataKind or modifiedDate is passed as a null Java reference
			// (IntPtr.Zero).
			JniArgumentValue* args = stackalloc JniArgumentValue[5];
			args[0] = new JniArgumentValue(dataKind == null ? IntPtr.Zero : dataKind.Handle);
			args[1] = new JniArgumentValue(nativeVersion);
			args[2] = new JniArgumentValue(nativeName);
			args[3] = new JniArgumentValue(modifiedDate == null ? IntPtr.Zero : modifiedDate.Handle);
			args[4] = new JniArgumentValue(dataSize);
			// Creation is split in two: StartCreateInstance allocates the Java object for the
			// runtime type from GetType, and SetHandle binds it to this wrapper and takes over the
			// local reference. SetHandle must come before FinishCreateInstance, which receives
			// this and runs the Java constructor with the same arguments.
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance(signature, this, args);
		}
		finally
		{
			// The two temporary string references are released here on every path; KeepAlive keeps
			// the dataKind and modifiedDate wrappers, and so their handles, from being collected
			// before the JNI call has finished using them.
			JNIEnv.DeleteLocalRef(nativeVersion);
			JNIEnv.DeleteLocalRef(nativeName);
			GC.KeepAlive(dataKind);
			GC.KeepAlive(modifiedDate);
		}
	}

	/// <summary>
	/// Each read is a JNI call into getDataSize; nothing is cached on the managed side, so repeated
	/// reads repeat the call.
	/// </summary>
	public unsafe int DataSize
	{
		[Register("getDataSize", "()I", "")]
		get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getDataSize.()I", this, null);
	}

	public unsafe Date ModifiedDate
	{
		[Register("getModifiedDate", "()Ljava/util/Date;", "")]
		get
		{
			// The returned local reference is handed to a Date wrapper via TransferLocalRef; a
			// null Java result gives null.
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getModifiedDate.()Ljava/util/Date;", this, null);
			return GetObject<Date>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string Name
	{
		[Register("getName", "()Ljava/lang/String;", "")]
		get
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getName.()Ljava/lang/String;", this, null);
			// GetString copies the Java string into a managed string and, because of
			// TransferLocalRef, frees the local reference afterwards.
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string Version
	{
		[Register("getVersion", "()Ljava/lang/String;", "")]
		get
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getVersion.()Ljava/lang/String;", this, null);
			// Same conversion as Name, made against getVersion.
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// component1 through component5 read values back by position; their return types follow the
	/// constructor parameters one to five: DataKind, string, string, Date, int.
	/// </summary>
	[Register("component1", "()Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
	public unsafe DataKind Component1()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component1.()Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", this, null);
		return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component2", "()Ljava/lang/String;", "")]
	public unsafe string Component2()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component2.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component3", "()Ljava/lang/String;", "")]
	public unsafe string Component3()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component3.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component4", "()Ljava/util/Date;", "")]
	public unsafe Date Component4()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component4.()Ljava/util/Date;", this, null);
		return GetObject<Date>(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component5", "()I", "")]
	public unsafe int Component5()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt32Method("component5.()I", this, null);
	}

	/// <summary>
	/// Asks the Java object for a new header built from the five given values; the result is a
	/// separate wrapper that owns the returned local reference.
	/// </summary>
	[Register("copy", "(Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader;", "")]
	public unsafe PtouchDeviceDependedDataHeader Copy(DataKind dataKind, string version, string name, Date modifiedDate, int dataSize)
	{
		IntPtr nativeVersion = JNIEnv.NewString(version);
		IntPtr nativeName = JNIEnv.NewString(name);
		try
		{
			// Argument marshalling is the same as in the constructor: same order, null objects
			// become IntPtr.Zero, strings are temporary local references.
			JniArgumentValue* args = stackalloc JniArgumentValue[5];
			args[0] = new JniArgumentValue(dataKind == null ? IntPtr.Zero : dataKind.Handle);
			args[1] = new JniArgumentValue(nativeVersion);
			args[2] = new JniArgumentValue(nativeName);
			args[3] = new JniArgumentValue(modifiedDate == null ? IntPtr.Zero : modifiedDate.Handle);
			args[4] = new JniArgumentValue(dataSize);
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader;", this, args);
			return GetObject<PtouchDeviceDependedDataHeader>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
		finally
		{
			// Cleanup is the same as in the constructor and runs even if the Java call throws.
			JNIEnv.DeleteLocalRef(nativeVersion);
			JNIEnv.DeleteLocalRef(nativeName);
			GC.KeepAlive(dataKind);
			GC.KeepAlive(modifiedDate);
		}
	}

	/// <summary>
	/// Exposed as a method, not a property like the other getters; it calls getDataKind and wraps
	/// the returned enum constant.
	/// </summary>
	[Register("getDataKind", "()Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
	public unsafe DataKind GetDataKind()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getDataKind.()Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", this, null);
		return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	/// <summary>
	/// Managed view of the nested Java enum; its ten constants live in static Java fields and are
	/// fetched on demand rather than stored in managed code.
	/// </summary>
	[Register("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind", DoNotGenerateAcw = true)]
	public sealed class DataKind : Java.Lang.Enum
	{
		/// <summary>
		/// Separate binding table for the enum class; inside DataKind this field hides the outer
		/// class's _members, so calls here resolve against the enum, not the header.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind", typeof(DataKind));

		/// <summary>
		/// Reads a static field named by a key of the form name.typeDescriptor and wraps the
		/// returned local reference; every constant property calls this on each access, so each
		/// read is a JNI call.
		/// </summary>
		static DataKind GetField(string field)
		{
			JniObjectReference result = _members.StaticFields.GetObjectValue(field);
			return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Each constant's key must spell the Java field name followed by the enum's type
		/// descriptor; a misspelled key fails only at run time, not at compile time.
		/// </summary>
		[Register("AnyFirm")]
		public static DataKind AnyFirm => GetField("AnyFirm.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("BluetoothFirm")]
		public static DataKind BluetoothFirm => GetField("BluetoothFirm.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("BootFirm")]
		public static DataKind BootFirm => GetField("BootFirm.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("Database")]
		public static DataKind Database => GetField("Database.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("Font")]
		public static DataKind Font => GetField("Font.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("MainFirm")]
		public static DataKind MainFirm => GetField("MainFirm.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("Media")]
		public static DataKind Media => GetField("Media.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("Other")]
		public static DataKind Other => GetField("Other.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("Template")]
		public static DataKind Template => GetField("Template.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		[Register("UserData")]
		public static DataKind UserData => GetField("UserData.Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;");

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers => _members;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType => _members.ManagedPeerType;

		internal DataKind(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Numeric id held by the Java constant, read through getId on every access; ValueFromID
		/// takes such an int and returns a DataKind.
		/// </summary>
		public unsafe int Id
		{
			[Register("getId", "()I", "")]
			get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getId.()I", this, null);
		}

		/// <summary>
		/// Calls the static Java valueFromID on the enum class with the given int; what comes back
		/// for an id that matches no constant is decided on the Java side.
		/// </summary>
		[Register("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
		public static unsafe DataKind ValueFromID(int id)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[1];
			args[0] = new JniArgumentValue(id);
			JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueFromID.(I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", args);
			return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
		public static unsafe DataKind ValueOf(string value)
		{
			// Java's enum valueOf matches the constant name exactly, case included, and throws
			// IllegalArgumentException for a name that is not a constant; the temporary string
			// reference is freed in finally on either path.
			IntPtr nativeValue = JNIEnv.NewString(value);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(nativeValue);
				JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", args);
				return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally
			{
				JNIEnv.DeleteLocalRef(nativeValue);
			}
		}

		[Register("values", "()[Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
		public static unsafe DataKind[] Values()
		{
			// Java's values() returns a fresh array of all constants in declaration order;
			// GetArray turns it into a managed DataKind array and releases the local reference.
			JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", null);
			return (DataKind[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(DataKind));
		}

		/// <summary>
		/// Wraps the enum's companion object; it has no public constructor, so an instance only
		/// comes from the runtime wrapping an existing Java reference.
		/// </summary>
		[Register("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind$Companion", DoNotGenerateAcw = true)]
		public sealed class Companion : Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind$Companion", typeof(Companion));

			internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers => _members;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType => _members.ManagedPeerType;

			internal Companion(IntPtr javaReference, JniHandleOwnership transfer)
				: base(javaReference, transfer)
			{
			}

			[Register("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", "")]
			public unsafe DataKind ValueFromID(int id)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(id);
				// Instance call on the companion, unlike the static DataKind.ValueFromID; both
				// take an int id and return a DataKind wrapper.
				JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("valueFromID.(I)Lcom/rendatix/ptouch/sdk/PtouchDeviceDependedDataHeader$DataKind;", this, args);
				return GetObject<DataKind>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
