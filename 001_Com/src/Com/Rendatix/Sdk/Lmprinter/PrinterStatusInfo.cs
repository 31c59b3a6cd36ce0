/*
 * Wraps a Java printer-status object and its nested Java enum Model, and gives each its own JNI
 * type binding. Neither type exposes members here beyond the binding plumbing. Both are sealed and
 * have internal constructors, so instances reach managed code only when the runtime wraps Java
 * handles. The outer class and Model each hold a separate static member table keyed by its own JNI
 * name, and the $ in Model's name marks a Java inner class.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatusInfo']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterStatusInfo", DoNotGenerateAcw=true)]
	public sealed partial class PrinterStatusInfo : global::Java.Lang.Object {
		/// <summary>
		/// Returns the handle for PrinterStatusInfo itself and not for Model, because it reads the
		/// outer class's table.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The runtime finds fields and methods through this table. Overriding it ties those
			// lookups to this Java class instead of java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType tell the base binding which Java class and which
			// managed type this wrapper stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal PrinterStatusInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterStatusInfo", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterStatusInfo));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatusInfo']/nested-class[@name='Model']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterStatusInfo$Model", DoNotGenerateAcw=true)]
		public sealed partial class Model : global::Java.Lang.Enum {
			/// <summary>
			/// Inside Model, _members means Model's own static table, which hides the outer class's
			/// table of the same name.
			/// </summary>
			internal new static IntPtr class_ref {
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

			internal Model (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Kept separate from the outer table. Using the outer one would send Model's lookups
			/// to the wrong Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterStatusInfo$Model", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterStatusInfo.Model));
		}
	}
}
