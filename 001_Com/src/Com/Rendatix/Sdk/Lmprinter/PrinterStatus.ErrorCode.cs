/*
 * Exposes a Java enum of printer error codes, nested inside the Java printer-status class, to .NET
 * code through JNI. Each static property reads one Java static field by name and JNI type
 * descriptor, then wraps the returned local reference as a managed ErrorCode peer. ValueOf and
 * Values call the enum's static valueOf and values methods in the same way. Every member goes
 * through the shared _members table, which ties the Java class path to this managed type.
 * Instances are created only through the internal handle constructor, when the runtime wraps a
 * Java reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
	public partial class PrinterStatus
	{
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode", DoNotGenerateAcw = true)]
		public sealed partial class ErrorCode : global::Java.Lang.Enum
		{
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='AnotherError']"
			[Register ("AnotherError")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode AnotherError {
				// Reads the Java static field on every access; nothing is cached on the managed
				// side.
				get {
					// The id is the Java field name, a dot, then the field's JNI type descriptor;
					// both parts must match the Java class exactly or the field lookup fails.
					const string __id = "AnotherError.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					// GetObjectValue returns a JNI local reference to the enum constant held in
					// the Java static field.
					var __rm = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef hands the local reference to GetObject, which takes
					// ownership of it and releases it once the managed peer is obtained, so this
					// getter never deletes it itself.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='BatteryEmpty']"
			[Register ("BatteryEmpty")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode BatteryEmpty {
				get {
					// Same read-and-wrap sequence as AnotherError; only the field name in the id
					// changes.
					const string __id = "BatteryEmpty.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='BatteryTrouble']"
			[Register ("BatteryTrouble")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode BatteryTrouble {
				get {
					// Field name and descriptor must match the Java constant exactly, including
					// case.
					const string __id = "BatteryTrouble.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='Busy']"
			[Register ("Busy")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode Busy {
				get {
					// Same pattern: static field read, then wrapped with TransferLocalRef
					// ownership.
					const string __id = "Busy.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='CoverOpen']"
			[Register ("CoverOpen")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode CoverOpen {
				get {
					const string __id = "CoverOpen.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='HighVoltageAdapter']"
			[Register ("HighVoltageAdapter")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode HighVoltageAdapter {
				get {
					const string __id = "HighVoltageAdapter.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='NoError']"
			[Register ("NoError")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode NoError {
				get {
					// The success constant is fetched through the same static field read as the
					// error constants.
					const string __id = "NoError.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='NoPaper']"
			[Register ("NoPaper")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode NoPaper {
				get {
					const string __id = "NoPaper.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='PaperJam']"
			[Register ("PaperJam")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode PaperJam {
				get {
					const string __id = "PaperJam.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='SystemError']"
			[Register ("SystemError")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode SystemError {
				get {
					const string __id = "SystemError.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/field[@name='TubeNotDetected']"
			[Register ("TubeNotDetected")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode TubeNotDetected {
				get {
					// The last constant uses the same lookup; any constant added in Java also
					// needs a property like these.
					const string __id = "TubeNotDetected.Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
					var __rm = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode ValueOf (string name)
			{
				// Creates a Java string with a JNI local reference; the finally block below
				// deletes it after the call, on success and on failure.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// The argument buffer lives on the stack and holds exactly one JNI argument,
					// matching the single String parameter in the method signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the enum's static valueOf. For Java enums the name must match a
					// constant's name exactly, and a name that matches none makes the Java method
					// throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;", __args);
					// The returned local reference is passed to GetObject with TransferLocalRef,
					// so the wrapper takes ownership of it.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Releases the string's local reference so repeated calls do not build up
					// local references in the current JNI frame.
					JNIEnv.DeleteLocalRef (native_name);;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterStatus']/class[@name='ErrorCode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode[] Values ()
			{
				// values takes no arguments, so InvokeObjectMethod is given null in place of an
				// argument buffer.
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a managed ErrorCode array from the Java array, in the Java
				// declaration order of the constants, and takes ownership of the array's local
				// reference.
				return (global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterStatus.ErrorCode));
			}

			/// <summary>
			/// Shared lookup table for JNI field and method access; the dollar sign in the class
			/// path marks ErrorCode as nested in PrinterStatus on the Java side.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterStatus$ErrorCode", typeof (PrinterStatus.ErrorCode));

			/// <summary>
			/// Gives the raw JNI class handle; the new modifier hides the base type's member of the
			/// same name.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Returns the shared table so base-class code resolves members against this enum
				// class.
				get { return _members; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Reports this Java class handle to the base Java.Lang.Object, which uses it
				// together with ThresholdType when resolving calls for this peer type.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("AOT", "IL3050:RequiresDynamicCode", Justification = "Some cases can be runtime handled and succeed.")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// The managed type registered with _members, paired with the class handle above.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java reference; the transfer value tells the base constructor who
			/// owns that reference.
			/// </summary>
			internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}
	}
}
