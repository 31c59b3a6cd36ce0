/*
 * Binds the Java enum com/rendatix/sdk/lmprinter/PrinterModel and exposes each Java constant as a
 * static C# property. Every getter follows the same path: build a field id from the constant's
 * name and the enum's type descriptor, read that static field through the shared XAPeerMembers
 * table, then wrap the returned local reference as a PrinterModel peer. Nothing is cached, so each
 * property access costs a JNI field read. The remaining members are the standard peer plumbing.
 */
using Android.Runtime;
using System;
using Java.Interop;
namespace Com.Rendatix.Sdk.Lmprinter {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterModel']"
	/// <summary>印刷設定を作るときに渡すプリンターの機種。</summary>
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterModel", DoNotGenerateAcw=true)]
	public sealed partial class PrinterModel : global::Java.Lang.Enum {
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
		/// Wraps one PrinterModel value; the getters below reach it through GetObject rather than
		/// calling it directly.
		/// </summary>
		internal PrinterModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every constant getter reads its field through this one static table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterModel", typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel));

		/// <summary>
		/// Register records the Java field this property maps to. It and the id below are
		/// case-sensitive, so mixed spellings such as RJ3050Ai beside Rj3150 must be kept exactly
		/// as written.
		/// </summary>
		[Register ("Rj2030")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj2030 {
			get {
				// Worked example: this id splits at the dot into field name Rj2030 and descriptor
				// Lcom/rendatix/sdk/lmprinter/PrinterModel;. The table uses both to find a static
				// field of type PrinterModel named Rj2030.
				const string __id = "Rj2030.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				// GetObjectValue returns a JNI local reference to the constant.
				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef lets GetObject release that local reference after wrapping it.
				// The ! suppresses the nullable warning and performs no check.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same read as Rj2030, with field name Rj2050. Adding a constant means copying this block
		/// and changing the name in Register, the property and the id together.
		/// </summary>
		[Register ("Rj2050")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj2050 {
			get {
				const string __id = "Rj2050.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// The descriptor after the dot is the enum type for every constant; only the part before
		/// the dot changes.
		/// </summary>
		[Register ("Rj2150")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj2150 {
			get {
				const string __id = "Rj2150.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("RJ3050Ai")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel RJ3050Ai {
			get {
				// The id spells RJ3050Ai with a capital J to match the Java field; Rj3050Ai would
				// not match it.
				const string __id = "RJ3050Ai.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("RJ3150Ai")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel RJ3150Ai {
			get {
				const string __id = "RJ3150Ai.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Rj3150 and RJ3150Ai are separate Java fields; their ids differ in both case and suffix.
		/// </summary>
		[Register ("Rj3150")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj3150 {
			get {
				const string __id = "Rj3150.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Rj3230b")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj3230b {
			get {
				const string __id = "Rj3230b.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// In every block here the property name equals the Register name, so the C# name is the
		/// Java field name.
		/// </summary>
		[Register ("Rj3250wb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj3250wb {
			get {
				const string __id = "Rj3250wb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("RJ4030Ai")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel RJ4030Ai {
			get {
				// Capital RJ again, as in RJ3050Ai; keep the id and Register name identical if
				// either is edited.
				const string __id = "RJ4030Ai.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Rj4230b")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj4230b {
			get {
				const string __id = "Rj4230b.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Rj4250wb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Rj4250wb {
			get {
				const string __id = "Rj4250wb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Td-prefixed constants follow the same read-and-wrap path; only the field name differs.
		/// </summary>
		[Register ("Td2135nwb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Td2135nwb {
			get {
				const string __id = "Td2135nwb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Td4550dnwb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Td4550dnwb {
			get {
				const string __id = "Td4550dnwb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Ql820nwb is read exactly like the others, by its field name.
		/// </summary>
		[Register ("Ql820nwb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Ql820nwb {
			get {
				const string __id = "Ql820nwb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register ("Ql1115nwb")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel Ql1115nwb {
			get {
				const string __id = "Ql1115nwb.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// A PrinterModel value read from Java that has no property here is still wrapped through
		/// the internal constructor.
		/// </summary>
		[Register ("PtP910bt")]
		public static global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PtP910bt {
			get {
				const string __id = "PtP910bt.Lcom/rendatix/sdk/lmprinter/PrinterModel;";

				JniObjectReference __result = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}
}
