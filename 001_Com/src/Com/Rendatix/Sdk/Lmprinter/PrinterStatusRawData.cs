/*
 * Wraps a sealed Java object that holds a printer's raw status and gives one operation: copying
 * its status bytes into a managed byte array. The call goes through the shared _members table, and
 * instances are created only from an existing Java reference through the internal constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterStatusRawData", DoNotGenerateAcw = true)]
	public sealed partial class PrinterStatusRawData : global::Java.Lang.Object
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatusRawData']/method[@name='getStatusBytes' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getStatusBytes", "()[B", "")]
		public unsafe byte[] GetStatusBytes ()
		{
			// The signature describes a method that takes no arguments and returns a Java byte
			// array.
			const string __id = "getStatusBytes.()[B";
			// Invoked on this object's Java instance; the result is a local reference to the Java
			// array.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetArray builds a managed byte array of the same length from the Java array and
			// takes ownership of its local reference.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		/// <summary>
		/// Lookup table tying the Java class path to this managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterStatusRawData", typeof (PrinterStatusRawData));

		internal static new IntPtr class_ref {
			get {
				// Raw JNI class handle from the shared table.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the base type resolve members through this table.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Class handle used together with ThresholdType for this peer type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type registered with _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference under the ownership rule given by transfer.
		/// </summary>
		internal PrinterStatusRawData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
