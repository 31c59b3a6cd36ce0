/*
 * Wraps the Java report returned by ValidatePrintSettings.Validate: three counters, a text
 * description and the array of ValidatePrintSettingsIssue objects. Every member is a read-only
 * pass-through to the Java object with no managed state, so each value reflects the Java object at
 * the moment of the call. Returned strings and arrays are converted to managed values, and their
 * JNI local references are released in the same step.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	/// <summary>
	/// <para>Print settings validation report. </para>
	/// </summary>
	/// <remarks>
	///   <para>Print settings validation report. </para>
	///   <para><para>com.rendatix.sdk.lmprinter.setting.ValidatePrintSettingsIssue </para></para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsReport", DoNotGenerateAcw=true)]
	public sealed class ValidatePrintSettingsReport : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle of the report class, from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table and threshold members tie this wrapper to its Java class for the base
		/// class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor wraps a Java reference; reports are obtained from Validate, not
		/// created in managed code.
		/// </summary>
		internal ValidatePrintSettingsReport (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the report's Java class name to this type; all getters below resolve through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsReport", typeof (ValidatePrintSettingsReport));

		/// <summary>
		/// Error count from getErrorCount, read from Java on each access.
		/// </summary>
		public unsafe int ErrorCount {
			[global::Android.Runtime.Register ("getErrorCount", "()I", "")]
			get {
				const string __id = "getErrorCount.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Notice count from getNoticeCount, also not cached.
		/// </summary>
		public unsafe int NoticeCount {
			[global::Android.Runtime.Register ("getNoticeCount", "()I", "")]
			get {
				const string __id = "getNoticeCount.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Warning count from getWarningCount, also not cached.
		/// </summary>
		public unsafe int WarningCount {
			[global::Android.Runtime.Register ("getWarningCount", "()I", "")]
			get {
				const string __id = "getWarningCount.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// <para>Get description</para>
		/// </summary>
		[global::Android.Runtime.Register ("description", "()Ljava/lang/String;", "")]
		public unsafe string? Description ()
		{
			const string __id = "description.()Ljava/lang/String;";
			// Calls Java's description method on this report.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// Converts the result to a managed string and frees the local reference; a null Java
			// string becomes null.
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Get issues</para>
		/// </summary>
		[global::Android.Runtime.Register ("getIssues", "()[Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue[]? GetIssues ()
		{
			const string __id = "getIssues.()[Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue;";
			// Fetches the issue array from Java on each call.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetArray builds a managed array with a ValidatePrintSettingsIssue wrapper per
			// element and releases the Java array reference; each call returns a new managed
			// array.
			return (global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue));
		}
		
	}
}
