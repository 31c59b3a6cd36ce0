/*
 * Binds the Java class AbstractCommunication as an abstract managed type, so .NET code can
 * subclass it or hold references to Java instances of it. Every member reads the shared _members
 * table, which finds the Java class and its methods by JNI name and signature. The invoker class
 * below is a concrete managed wrapper for Java objects whose class has no managed subclass of its
 * own.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JP.CO.Rendatix.Adev.Devicefinder.Lib;

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AbstractCommunication", DoNotGenerateAcw = true)]
public abstract partial class AbstractCommunication : global::Java.Lang.Object {
	internal new static nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	protected AbstractCommunication (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe AbstractCommunication ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle means this managed object is being bound to a Java object that already
		// exists, so no second Java instance is created.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Passing the runtime type lets a managed subclass get a Java instance of its own
		// Java-side class. SetHandle registers the peer before FinishCreateInstance runs the Java
		// constructor, so callbacks made from that constructor reach this object.
		var __id = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AbstractCommunication", typeof (AbstractCommunication));
}

[global::Android.Runtime.Register ("jp/co/rendatix/adev/devicefinder/lib/AbstractCommunication", DoNotGenerateAcw = true)]
internal partial class AbstractCommunicationInvoker : AbstractCommunication {

	/// <summary>
	/// Used only to wrap an existing Java reference; the transfer value decides whether this
	/// wrapper takes over that reference.
	/// </summary>
	public AbstractCommunicationInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	static readonly JniPeerMembers _members = new XAPeerMembers ("jp/co/rendatix/adev/devicefinder/lib/AbstractCommunication", typeof (AbstractCommunicationInvoker));
}
