/*
 * Binds the Java class com/rendatix/bfelement/BFElementSetDocumentDefinition and its nested Java
 * enum Document to C#. Each wrapper keeps a static XAPeerMembers table keyed by its JNI class name
 * and hands that table to the Java.Lang.Object or Java.Lang.Enum base through JniPeerMembers. The
 * Threshold properties report the class handle and managed type from the same table. Neither type
 * has a constructor callable from outside the assembly, so instances appear when the runtime wraps
 * an existing Java reference with the internal (IntPtr, JniHandleOwnership) constructor.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Bfelement {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementSetDocumentDefinition']"
	[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementSetDocumentDefinition", DoNotGenerateAcw=true)]
	public sealed partial class BFElementSetDocumentDefinition : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle, resolved through _members, for interop code in this assembly that
		/// needs the Java class object directly.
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

		/// <summary>
		/// The transfer flag tells the base class whether to take over, duplicate or leave alone
		/// the incoming reference. Passing the wrong one can leak the reference or release one the
		/// caller still uses.
		/// </summary>
		internal BFElementSetDocumentDefinition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementSetDocumentDefinition", typeof (global::Com.Rendatix.Bfelement.BFElementSetDocumentDefinition));

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementSetDocumentDefinition$Document", DoNotGenerateAcw=true)]
		public sealed partial class Document : global::Java.Lang.Enum {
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

			/// <summary>
			/// Same wrapping constructor as the outer class, used when a reference to a Document
			/// value is handed to C#.
			/// </summary>
			internal Document (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The $ in the JNI name is the JVM separator for a nested class, so this table targets
			/// Document inside the outer class rather than a top-level type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementSetDocumentDefinition$Document", typeof (global::Com.Rendatix.Bfelement.BFElementSetDocumentDefinition.Document));
		}
	}
}
