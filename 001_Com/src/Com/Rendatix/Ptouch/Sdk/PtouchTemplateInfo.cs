/*
 * Wraps a Java object that describes one template: an int key, a file size and a checksum, a
 * modification date held both as a Date and as a raw long, and a file name. The constructor and
 * Copy marshal the same six arguments in the same order, turning the file name into a temporary
 * JNI local reference and freeing it afterwards. Every getter and component method is a nonvirtual
 * JNI call through the shared _members table, so no value is cached on the managed side.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Util;

namespace Com.Rendatix.Ptouch.Sdk;

[Register("com/rendatix/ptouch/sdk/PtouchTemplateInfo", DoNotGenerateAcw = true)]
public sealed class PtouchTemplateInfo : Java.Lang.Object
{
	/// <summary>
	/// Binding table for this class; every call below looks up its Java member through it by a
	/// name-and-signature key.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/ptouch/sdk/PtouchTemplateInfo", typeof(PtouchTemplateInfo));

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

	/// <summary>
	/// Used by the runtime to wrap an existing Java object, with transfer deciding who owns the
	/// reference.
	/// </summary>
	internal PtouchTemplateInfo(IntPtr javaReference, JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
	}

	/// <summary>
	/// Signature (IIILjava/util/Date;Ljava/lang/String;J)V means three ints, a Date, a String and a
	/// long, in that order; the managed parameters must keep the same order to match.
	/// </summary>
	[Register(".ctor", "(IIILjava/util/Date;Ljava/lang/String;J)V", "")]
	public unsafe PtouchTemplateInfo(int key, int fileSize, int checkSum, Date modifiedDate, string fileName, long rawModifiedDate)
		: base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		const string signature = "(IIILjava/util/Date;Ljava/lang/String;J)V";

		// An existing handle means the Java object was already created for this wrapper, so the
		// constructor returns at once.
		if (Handle != IntPtr.Zero)
			return;

		IntPtr nativeFileName = JNIEnv.NewString(fileName);
		try
		{
			// Six slots; rawModifiedDate travels as a 64-bit long (J), and a null modifiedDate
			// becomes a null Java reference.
			JniArgumentValue* args = stackalloc JniArgumentValue[6];
			args[0] = new JniArgumentValue(key);
			args[1] = new JniArgumentValue(fileSize);
			args[2] = new JniArgumentValue(checkSum);
			args[3] = new JniArgumentValue(modifiedDate == null ? IntPtr.Zero : modifiedDate.Handle);
			args[4] = new JniArgumentValue(nativeFileName);
			args[5] = new JniArgumentValue(rawModifiedDate);
			// StartCreateInstance allocates the object, SetHandle takes over its local reference,
			// and then FinishCreateInstance runs the Java constructor on this wrapper.
			JniObjectReference instance = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
			SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance(signature, this, args);
		}
		finally
		{
			// Frees the file-name reference and keeps the Date wrapper alive until the call has
			// finished, whether it succeeded or threw.
			JNIEnv.DeleteLocalRef(nativeFileName);
			GC.KeepAlive(modifiedDate);
		}
	}

	public unsafe int CheckSum
	{
		[Register("getCheckSum", "()I", "")]
		get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getCheckSum.()I", this, null);
	}

	public unsafe string FileName
	{
		[Register("getFileName", "()Ljava/lang/String;", "")]
		get
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getFileName.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe int FileSize
	{
		[Register("getFileSize", "()I", "")]
		get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getFileSize.()I", this, null);
	}

	public unsafe int Key
	{
		[Register("getKey", "()I", "")]
		get => _members.InstanceMethods.InvokeNonvirtualInt32Method("getKey.()I", this, null);
	}

	public unsafe Date ModifiedDate
	{
		[Register("getModifiedDate", "()Ljava/util/Date;", "")]
		get
		{
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getModifiedDate.()Ljava/util/Date;", this, null);
			return GetObject<Date>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe long RawModifiedDate
	{
		[Register("getRawModifiedDate", "()J", "")]
		get => _members.InstanceMethods.InvokeNonvirtualInt64Method("getRawModifiedDate.()J", this, null);
	}

	/// <summary>
	/// component1 to component6 return values by position, typed like constructor parameters one to
	/// six: int, int, int, Date, String, long.
	/// </summary>
	[Register("component1", "()I", "")]
	public unsafe int Component1()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt32Method("component1.()I", this, null);
	}

	[Register("component2", "()I", "")]
	public unsafe int Component2()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt32Method("component2.()I", this, null);
	}

	[Register("component3", "()I", "")]
	public unsafe int Component3()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt32Method("component3.()I", this, null);
	}

	[Register("component4", "()Ljava/util/Date;", "")]
	public unsafe Date Component4()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component4.()Ljava/util/Date;", this, null);
		return GetObject<Date>(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component5", "()Ljava/lang/String;", "")]
	public unsafe string Component5()
	{
		JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("component5.()Ljava/lang/String;", this, null);
		return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[Register("component6", "()J", "")]
	public unsafe long Component6()
	{
		return _members.InstanceMethods.InvokeNonvirtualInt64Method("component6.()J", this, null);
	}

	/// <summary>
	/// Asks Java for another PtouchTemplateInfo built from the six given values, marshalled exactly
	/// as in the constructor; the new wrapper owns the returned local reference.
	/// </summary>
	[Register("copy", "(IIILjava/util/Date;Ljava/lang/String;J)Lcom/rendatix/ptouch/sdk/PtouchTemplateInfo;", "")]
	public unsafe PtouchTemplateInfo Copy(int key, int fileSize, int checkSum, Date modifiedDate, string fileName, long rawModifiedDate)
	{
		IntPtr nativeFileName = JNIEnv.NewString(fileName);
		try
		{
			JniArgumentValue* args = stackalloc JniArgumentValue[6];
			args[0] = new JniArgumentValue(key);
			args[1] = new JniArgumentValue(fileSize);
			args[2] = new JniArgumentValue(checkSum);
			args[3] = new JniArgumentValue(modifiedDate == null ? IntPtr.Zero : modifiedDate.Handle);
			args[4] = new JniArgumentValue(nativeFileName);
			args[5] = new JniArgumentValue(rawModifiedDate);
			JniObjectReference result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("copy.(IIILjava/util/Date;Ljava/lang/String;J)Lcom/rendatix/ptouch/sdk/PtouchTemplateInfo;", this, args);
			return GetObject<PtouchTemplateInfo>(result.Handle, JniHandleOwnership.TransferLocalRef);
		}
		finally
		{
			// Runs even if the Java call throws, so the string reference is never left behind.
			JNIEnv.DeleteLocalRef(nativeFileName);
			GC.KeepAlive(modifiedDate);
		}
	}
}
