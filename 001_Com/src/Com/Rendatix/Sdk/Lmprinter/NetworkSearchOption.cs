/*
 * Wraps the Java NetworkSearchOption class so managed code can build one from a search duration in
 * seconds and a tethering flag, then read both values back. The constructor creates the Java
 * object through JNI. Each property getter calls the matching Java getter through the shared
 * `_members` table. The `n_` callbacks run the other way: Java reaches them to read a managed
 * override of a property.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='NetworkSearchOption']"
	[Register ("com/rendatix/sdk/lmprinter/NetworkSearchOption", DoNotGenerateAcw=true)]
	public class NetworkSearchOption : Java.Lang.Object {
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='NetworkSearchOption']/constructor[@name='NetworkSearchOption' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='boolean']]"
		[Register (".ctor", "(DZ)V", "")]
		public unsafe NetworkSearchOption (double searchDurationSecond, bool isTethering) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle here means the Java object already exists and this peer is only
			// being attached to it, so creating a second Java instance is skipped.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(DZ)V";
			// The slots follow the "(DZ)V" signature in order, so slot 0 holds the double and slot
			// 1 the boolean; swapping them would not match the constructor's signature.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (searchDurationSecond);
			__args [1] = new JniArgumentValue (isTethering);
			// StartCreateInstance allocates the Java object, SetHandle binds this peer to it and
			// takes over the local reference, and FinishCreateInstance then runs the Java
			// constructor with the same arguments, so these three calls must stay in this order.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		}


		/// <summary>
		/// Holds the callback delegate once it has been built, so later requests reuse it instead
		/// of building a new one.
		/// </summary>
		static Delegate? cb_isTethering;
#pragma warning disable 0169
		static Delegate GetIsTetheringHandler ()
		{
			if (cb_isTethering == null)
				cb_isTethering = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsTethering);
			return cb_isTethering;
		}

		/// <summary>
		/// Looks up the managed peer for the Java reference without taking ownership of it
		/// (DoNotTransfer), then returns the managed property, which may be an override.
		/// </summary>
		static bool n_IsTethering (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.NetworkSearchOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsTethering;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='NetworkSearchOption']/method[@name='isTethering' and count(parameter)=0]"
		public virtual unsafe bool IsTethering {
			[Register ("isTethering", "()Z", "GetIsTetheringHandler")]
			get {
				const string __id = "isTethering.()Z";
				// The "name.signature" key picks out the Java isTethering method, which returns a
				// JNI boolean (Z).
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		static Delegate? cb_getSearchDurationSecond;
#pragma warning disable 0169
		static Delegate GetGetSearchDurationSecondHandler ()
		{
			if (cb_getSearchDurationSecond == null)
				cb_getSearchDurationSecond = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetSearchDurationSecond);
			return cb_getSearchDurationSecond;
		}

		static double n_GetSearchDurationSecond (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.NetworkSearchOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SearchDurationSecond;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='NetworkSearchOption']/method[@name='getSearchDurationSecond' and count(parameter)=0]"
		public virtual unsafe double SearchDurationSecond {
			[Register ("getSearchDurationSecond", "()D", "GetGetSearchDurationSecondHandler")]
			get {
				const string __id = "getSearchDurationSecond.()D";
				return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Holds the JNI class and method lookups for this Java class; every getter and the
		/// constructor go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/NetworkSearchOption", typeof (NetworkSearchOption));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when an existing Java object is wrapped; the transfer value decides who releases
		/// the reference.
		/// </summary>
		protected NetworkSearchOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
