/*
 * Exposes a Java search-option object that holds one double search duration to managed code over
 * JNI. The constructor builds the Java object from a duration. The SearchDurationSecond getter
 * reads the duration back by calling the Java getter. The static n_ callback lets Java reach a
 * managed override of that getter. All of them share the static _members table, which resolves and
 * caches the Java class and its members by JNI name and signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Rendatix.Sdk.Lmprinter
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='BLESearchOption']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/BLESearchOption", DoNotGenerateAcw=true)]
	public class BLESearchOption : global::Java.Lang.Object
	{
		/// <summary>
		/// Cached callback delegate for getSearchDurationSecond; it stays null until its handler is
		/// first requested.
		/// </summary>
		static Delegate? cb_getSearchDurationSecond;

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base class whether this peer takes
		/// over the given reference.
		/// </summary>
		protected BLESearchOption (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the getter, so Java resolves it when it binds that
		/// getter for a managed subclass; the delegate is built on the first call and the cached
		/// one is returned afterwards.
		/// </summary>
		static Delegate GetGetSearchDurationSecondHandler ()
		{
			if (cb_getSearchDurationSecond == null)
				cb_getSearchDurationSecond = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetSearchDurationSecond);
			return cb_getSearchDurationSecond;
		}

		/// <summary>
		/// Called from Java: finds the managed peer for native__this without taking ownership of
		/// that reference, then reads the virtual property so a managed override supplies the
		/// value.
		/// </summary>
		static double n_GetSearchDurationSecond (IntPtr jnienv, IntPtr native__this)
		{
			return Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.BLESearchOption> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SearchDurationSecond;
		}
#pragma warning restore 0169

		public virtual unsafe double SearchDurationSecond {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='BLESearchOption']/method[@name='getSearchDurationSecond' and count(parameter)=0]"
			[Register ("getSearchDurationSecond", "()D", "GetGetSearchDurationSecondHandler")]
			get {
				// The id is the method name plus its JNI signature; ()D means no arguments and a
				// double result.
				const string __id = "getSearchDurationSecond.()D";

				var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='BLESearchOption']/constructor[@name='BLESearchOption' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register (".ctor", "(D)V", "")]
		public unsafe BLESearchOption (double searchDurationSecond)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when Java created the object and is activating this
			// managed peer, so no second Java instance is made.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (searchDurationSecond);
			// Creation is split in two so the handle is attached between the calls; passing
			// GetType() lets a managed subclass create its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("(D)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(D)V", this, __args);
		}

        static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/BLESearchOption", typeof (global::Com.Rendatix.Sdk.Lmprinter.BLESearchOption));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType => _members.ManagedPeerType;
	}
}
