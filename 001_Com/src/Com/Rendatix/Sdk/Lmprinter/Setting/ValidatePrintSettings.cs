/*
 * Exposes one static entry point that passes a print-settings object to the Java validator and
 * wraps the Java result as a ValidatePrintSettingsReport. Apart from the JNI plumbing, the class
 * has no members of its own, and its only constructor wraps an existing Java reference. The call
 * goes through the static _members table, which resolves the Java static method by its name and
 * JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	/// <summary>
	/// <para>Check whether PrintSettings can print properly. </para>
	/// </summary>
	/// <remarks>
	///   <para>Check whether PrintSettings can print properly. </para>
	///   <para><para>com.rendatix.sdk.lmprinter.setting.ValidatePrintSettingsIssue </para><para>com.rendatix.sdk.lmprinter.setting.ValidatePrintSettingsReport </para></para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettings", DoNotGenerateAcw=true)]
	public sealed class ValidatePrintSettings : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for this Java class, read from _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for the base class; with ThresholdClass and ThresholdType it ties this
		/// wrapper to its Java class.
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
		/// Only wraps an existing Java reference; there is no public constructor, so callers use
		/// Validate through the type itself.
		/// </summary>
		internal ValidatePrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Binds the Java class name to this type; the static call in Validate resolves through its
		/// StaticMethods.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettings", typeof (ValidatePrintSettings));
		/// <summary>Checks whether the specified print settings can successfully print or not.</summary>
		/// <param name="printSettings">`PrintSettings`</param>
		/// <returns>`ValidatePrintSettingsReport`</returns>
		[global::Android.Runtime.Register ("validate", "(Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsReport;", "")]
		public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsReport? Validate (global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintSettings? printSettings)
		{
			// The id declares a Java PrintSettings parameter and a ValidatePrintSettingsReport
			// result, and it must match the Java method exactly or the lookup fails.
			const string __id = "validate.(Lcom/rendatix/sdk/lmprinter/setting/PrintSettings;)Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsReport;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// printSettings is cast to Java.Lang.Object to get its handle, so an
				// IPrintSettings implementation that is not a Java.Lang.Object throws
				// InvalidCastException; null is sent as a null Java reference.
				__args [0] = new JniArgumentValue ((printSettings == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printSettings).Handle);
				// Static call: no instance is involved, only the class held by _members.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned report and takes over its local reference; a null Java result
				// yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsReport> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps printSettings reachable until the Java call returns, so its handle stays
				// valid during validation.
				global::System.GC.KeepAlive (printSettings);
			}
		}
		
	}
}
