/*
 * Wraps a single Java validation issue and its nested Rank enum. An issue exposes a numeric code,
 * a message, a description and a rank, and each is fetched from the Java object on every access.
 * Instances come only from Java, through the internal wrapping constructor, typically as elements
 * of a report's issue array. Rank mirrors a Java enum: its three constants are read from Java
 * static fields, and ValueOf and Values map to the enum's standard static methods. Rank keeps its
 * own _members table, apart from the outer class's, because it maps to a separate Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting
{
	/// <summary>
	/// <para>Print settings validation issues. </para>
	/// </summary>
	/// <remarks>
	///   <para>Print settings validation issues. </para>
	///   <para><para>Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsReport </para></para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue", DoNotGenerateAcw=true)]
	public sealed class ValidatePrintSettingsIssue : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle of the issue class, from the outer _members table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this member table so its JNI calls resolve against the issue class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
		#pragma warning disable CS1591, CS0108
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this wrapper's Java class and managed type to
		/// the base class.
		/// </summary>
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
		/// Used by the runtime to wrap an issue object that Java hands back; no Java object is
		/// created here.
		/// </summary>
		internal ValidatePrintSettingsIssue (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Member table for the outer issue class; Rank members never use it, since the nested
		/// class declares its own.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue", typeof (ValidatePrintSettingsIssue));

		/// <summary>
		/// Numeric issue code read from getCodeId on each access; its meaning is defined on the
		/// Java side.
		/// </summary>
		public unsafe int CodeId {
			[global::Android.Runtime.Register ("getCodeId", "()I", "")]
			get {
				const string __id = "getCodeId.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		/// <summary>
		/// Issue message from getMessage.
		/// </summary>
		public unsafe string? Message {
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// Converts the Java string to a managed string and releases the local reference in
				// the same step; a null Java string becomes null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Longer text from the Java description method, fetched fresh on each call.
		/// </summary>
		[global::Android.Runtime.Register ("description", "()Ljava/lang/String;", "")]
		public unsafe string? Description ()
		{
			const string __id = "description.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Rank of this issue as a managed Rank wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("getRank", "()Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;", "")]
		public unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank? GetRank ()
		{
			const string __id = "getRank.()Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetObject wraps the Java enum constant as a Rank and takes over its local reference,
			// or returns null if Java returned null.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Severity of validation issues. </para>
		/// </summary>
		/// <java-name>com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank</java-name>
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank", DoNotGenerateAcw=true)]
		public sealed class Rank : global::Java.Lang.Enum {
			/// <summary>
			/// Rank constants are not stored in managed fields. Each property reads the matching
			/// Java static field through Rank's own _members on every access and wraps the result,
			/// so comparisons should not depend on getting the same managed instance twice.
			/// </summary>
			[global::Android.Runtime.Register ("Error")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank? Error {
				get {
					// Field id in "name.type" form: the field name followed by the JNI type of the
					// Rank class, which also names the nested Java class with its $ separator.
					const string __id = "Error.Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
					// Reads the static field from the Rank class; no instance is needed.
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Notice constant, read from Java the same way as Error.
			/// </summary>
			[global::Android.Runtime.Register ("Notice")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank? Notice {
				get {
					const string __id = "Notice.Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Warning constant, read the same way.
			/// </summary>
			[global::Android.Runtime.Register ("Warning")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank? Warning {
				get {
					const string __id = "Warning.Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle of the nested Rank class, separate from the outer class's
			/// class_ref.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives the Java.Lang.Enum base Rank's own member table.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is fixed for consistency.")]
			#pragma warning disable CS1591, CS0108
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold members for Rank, both drawn from Rank's _members.
			/// </summary>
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
			/// Wraps an enum constant that Java hands back; Rank has no public constructor, so
			/// values come only from the static members here.
			/// </summary>
			internal Rank (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Rank's member table, keyed by the nested class's JNI name with the $ separator.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank", typeof (Rank));

			/// <summary>
			/// Looks up a constant by name through Java's valueOf; by standard Java enum rules, an
			/// unknown name throws IllegalArgumentException and a null name throws
			/// NullPointerException, both raised from the Java side.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank? ValueOf (string? name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
				// Creates a Java string for the name; this local reference belongs to this method.
				var native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The name is the only argument for valueOf(String).
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java string whether valueOf succeeds or throws, so repeated calls
					// do not build up local references.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All Rank constants in Java's declaration order.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/setting/ValidatePrintSettingsIssue$Rank;";
				// Each call asks Java for a fresh array, so callers can change the result without
				// affecting other calls.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed Rank array, wrapping each element,
				// and releases the array's local reference.
				return (global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.ValidatePrintSettingsIssue.Rank));
			}
		}
		
	}
}
