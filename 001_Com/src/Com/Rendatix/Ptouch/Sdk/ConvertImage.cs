/*
 * Wraps the Java ConvertImage class, which exposes an instance method that takes an Android Bitmap
 * and a float scale and returns a Bitmap, and a static method that returns a Bitmap for a path
 * string. Convert is virtual and can be overridden in a managed subclass; Java reaches such an
 * override through the cached n_Convert callback. DecodeFile is static, so it has no callback and
 * needs no instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk
{
	[Register ("com/rendatix/ptouch/sdk/ConvertImage", DoNotGenerateAcw=true)]
	public class ConvertImage : global::Java.Lang.Object
	{
		[Register ("mn_SLEEP_TIME_UNDER_OOM")]
		public const int MnSLEEPTIMEUNDEROOM = 2000;
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/ConvertImage", typeof (ConvertImage));
		internal static IntPtr class_ref {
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

		protected ConvertImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConvertImage']/constructor[@name='ConvertImage' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ConvertImage () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means Java is already constructing this object for a managed
			// subclass, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			// Calls the no-argument Java constructor. GetType() makes a managed subclass be
			// created as its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static Delegate cb_convert_Landroid_graphics_Bitmap_F;
		static Delegate GetConvert_Landroid_graphics_Bitmap_FHandler ()
		{
			if (cb_convert_Landroid_graphics_Bitmap_F == null)
				cb_convert_Landroid_graphics_Bitmap_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLF_L) n_Convert_Landroid_graphics_Bitmap_F);
			return cb_convert_Landroid_graphics_Bitmap_F;
		}

		/// <summary>
		/// Java calls this only for a managed override of Convert; inBmp is wrapped without taking
		/// ownership of the caller's reference.
		/// </summary>
		static IntPtr n_Convert_Landroid_graphics_Bitmap_F (IntPtr jnienv, IntPtr native__this, IntPtr native_inBmp, float scale)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.ConvertImage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var inBmp = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_inBmp, JniHandleOwnership.DoNotTransfer)!;
			// The managed result is turned into a new local reference, which is what Java receives
			// as the return value; a null result goes back as a null reference.
			return JNIEnv.ToLocalJniHandle (__this.Convert (inBmp, scale));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConvertImage']/method[@name='convert' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='float']]"
		[Register ("convert", "(Landroid/graphics/Bitmap;F)Landroid/graphics/Bitmap;", "GetConvert_Landroid_graphics_Bitmap_FHandler")]
		public virtual unsafe global::Android.Graphics.Bitmap? Convert (global::Android.Graphics.Bitmap? inBmp, float scale)
		{
			const string __id = "convert.(Landroid/graphics/Bitmap;F)Landroid/graphics/Bitmap;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null inBmp is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((inBmp == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inBmp).Handle);
				__args [1] = new JniArgumentValue (scale);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the Bitmap wrapper; a
				// null result from Java gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps inBmp reachable until the Java call returns, since only its raw handle was
				// passed.
				GC.KeepAlive (inBmp);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='ConvertImage']/method[@name='decodeFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("decodeFile", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "")]
		public static unsafe global::Android.Graphics.Bitmap? DecodeFile (string? pathName)
		{
			const string __id = "decodeFile.(Ljava/lang/String;)Landroid/graphics/Bitmap;";
			// Creates a local Java string for the path. The finally block deletes it even if the
			// Java method throws.
			IntPtr native_pathName = JNIEnv.NewString (pathName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pathName);
				// Invoked through the static method table, so no ConvertImage instance is needed.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_pathName);
			}
		}

	}
}
