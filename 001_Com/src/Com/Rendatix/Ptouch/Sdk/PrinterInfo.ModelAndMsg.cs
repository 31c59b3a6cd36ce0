/*
 * Exposes two Java enum types, PrinterInfo.Model and PrinterInfo.Msg, as managed classes nested in
 * PrinterInfo. Each constant is a static property that reads the matching Java static field
 * through the class's JniPeerMembers table and wraps the returned local reference in a managed
 * object. The static lookups ValueFromID, ValueOf and Values, and Model's DefaultPaper getter,
 * call Java methods by name-and-signature keys through that same table. Every call follows one
 * sequence: build the key, put any arguments in a stack buffer, invoke, then hand the result's
 * local reference to a wrapper that releases it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk
{
	/// <summary>
	/// <para>PrinterInfo wrapping class.</para>
	/// </summary>
	/// <remarks>
	/// <para>PrinterInfo wrapping class.</para>
	/// </remarks>
	public partial class PrinterInfo : global::Java.Lang.Object {

		/// <summary>
		/// <para>Model wrapping class.</para>
		/// </summary>
		public sealed partial class Model : global::Java.Lang.Enum {

			/// <summary>
			/// The Register name must equal the Java field name exactly. The getter below builds
			/// its lookup key from that name, a dot, and the JNI type signature of
			/// PrinterInfo$Model.
			/// </summary>
			[global::Android.Runtime.Register ("TD_2125NWB")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2125nwb {
				get {
					// Each read asks JNI for the static field again, because this property caches
					// nothing, so reading it in a loop repeats the lookup and the wrapping.
					// TransferLocalRef gives the local reference from GetObjectValue to the
					// wrapper, which releases it, so the caller holds no extra JNI reference.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_2125NWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_2130N")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2130n {
				get {
					// The key "TD_2130N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;" splits at the
					// first dot into the field name and its type. A typo in either half is not
					// caught at build time; it fails only when JNI cannot find the field at
					// runtime.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_2130N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_2135N")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2135n {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_2135N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_2135NWB")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2135nwb {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_2135NWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4000")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4000 {
				get {
					// Like the other constants, this property is static and needs no Model
					// instance, so it can be read before any Model has come back from Java.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4000.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4100N")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4100n {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4100N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4410D")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4410d {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4410D.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4420DN")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4420dn {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4420DN.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4510D")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4510d {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4510D.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4520DN")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4520dn {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4520DN.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4550DNWB")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td4550dnwb {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("TD_4550DNWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// UNSUPPORTED is read the same way as the constants above. This class never converts
			/// other values into it, so only the Java code that returns it decides when it appears.
			/// </summary>
			[global::Android.Runtime.Register ("UNSUPPORTED")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Unsupported {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (_members.StaticFields.GetObjectValue ("UNSUPPORTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Raw JNI handle of the Java class held by _members, visible only inside the assembly.
			/// _members keeps ownership of the reference, so callers must not delete it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// All field and method lookups for Model go through this one instance, keyed by the
			/// JNI class name "com/rendatix/ptouch/sdk/PrinterInfo$Model". Changing the string or
			/// the typeof argument breaks every member of the class at once.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$Model", typeof (Model));

			/// <summary>
			/// Returns the same _members instance the static members use, so base-class code that
			/// looks up members through this property resolves them against PrinterInfo$Model.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType both come from _members, so they name the same Java
			/// class and managed type as JniPeerMembers. Taking one of them from another source
			/// would make the base class see two different classes.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing Java reference; GetObject in the getters and lookups below reaches
			/// it. The transfer argument says whether the new object takes over the reference, as
			/// TransferLocalRef does, or must make its own. Because it is internal, code outside
			/// the assembly cannot build a Model from a raw handle.
			/// </summary>
			internal Model (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/method[@name='getDefaultPaper' and count(parameter)=0]"
			public unsafe int DefaultPaper {
				[global::Android.Runtime.Register ("getDefaultPaper", "()I", "")]
				get {
					const string __id = "getDefaultPaper.()I";
				try {
					// Finds the method by its "name.signature" key and calls it virtually on this
					// object's Java peer. The null argument pointer matches the empty parameter
					// list of "()I". The finally is empty because an int result with no arguments
					// leaves no local reference to release.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/method[@name='valueFromID' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model ValueFromID (int id)
			{
				// Maps a numeric id to a constant by calling the Java valueFromID(int). The
				// mapping lives entirely in Java, including what comes back for an id with no
				// match.
				const string __id = "valueFromID.(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
			
				try {
					// A single stack slot holds the int argument. Stack memory lasts only until
					// the method returns, which is long enough because the call is synchronous,
					// and it needs no heap allocation or pinning. For example, ValueFromID(3)
					// writes 3 into slot 0 and invokes the (I) signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (id);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// TransferLocalRef lets the wrapper take the returned local reference and
					// release it after wrapping. A zero handle, which is what a Java null gives,
					// comes back as null and not as a Model.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model ValueOf (string name)
			{
				// Forwards to the Java valueOf(String), which matches the exact Java constant
				// name. For example, "TD_4000" yields the same constant that Td4000 returns, while
				// the managed spelling "Td4000" matches nothing.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
			
				// The managed string is copied into a new Java string before the try. This method
				// owns that local reference and must free it, which the finally does.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// If Java throws, for example for a name with no constant, the exception
					// leaves through InvokeObjectMethod. The finally still runs, so the string
					// reference is freed on the failure path too.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The string reference is deleted only after the Java call and the wrapping of
					// its result. Deleting it earlier would hand Java a reference that is already
					// gone.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model[] Values ()
			{
				// Returns every constant in Java declaration order, as a Java enum's values()
				// does. Each call builds a new managed array, so changing one array does not
				// affect what later calls return.
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
			
				try {
					// The Java array's local reference goes straight to JNIEnv.GetArray with
					// TransferLocalRef, which copies the elements into a new managed array and
					// releases the array reference. The element type argument decides how each
					// element is wrapped, so it must agree with the Model[] cast, or the cast
					// fails at runtime.
					return (Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model));
				} finally {
				}
			}

		}

		/// <summary>
		/// <para>'PrinterInfo.Msg` class. </para>
		/// </summary>
		/// <remarks>
		/// <para>'PrinterInfo.Msg` class. </para>
		/// </remarks>
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$Msg", DoNotGenerateAcw=true)]
		public sealed partial class Msg : global::Java.Lang.Enum {
			/// <summary>
			/// Register on Msg names its Java class, and DoNotGenerateAcw stops the build from
			/// creating a Java wrapper class for it. Each constant's Register name must match its
			/// Java field, because the key below joins that name with the PrinterInfo$Msg
			/// signature.
			/// </summary>
			[global::Android.Runtime.Register ("MESSAGE_CANCEL")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageCancel {
				get {
					// These getters read through Msg's _members, not Model's. A getter copied from
					// Model without changing the signature suffix would look up a field of the
					// wrong type and fail when it is read.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_CANCEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_COMMUNICATION")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndCommunication {
				get {
					// Like every constant, each read makes a new JNI field access and wraps the
					// result, and no value is kept between reads.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_COMMUNICATION.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_CONNECTED")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndConnected {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_CONNECTED.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_COOLING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndCooling {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_COOLING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_CREATE_DATA")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndCreateData {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_CREATE_DATA.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_GET_BLUETOOTH_SETTING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndGetBluetoothSetting {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_GET_BLUETOOTH_SETTING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_GET_INPUT_STREAM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndGetInputStream {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_GET_INPUT_STREAM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_GET_OUTPUT_STREAM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndGetOutputStream {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_GET_OUTPUT_STREAM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_GET_TEMPLATE_LIST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndGetTemplateList {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_GET_TEMPLATE_LIST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_READ_PRINTER_STATUS")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndReadPrinterStatus {
				get {
					// Returns the Java constant as a Msg object. Comparing it with a Msg received
					// elsewhere depends on Java object equality, not on the managed property name.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_READ_PRINTER_STATUS.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_REMOVE_TEMPLATE_LIST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndRemoveTemplateList {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_REMOVE_TEMPLATE_LIST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_SEND_DATA")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndSendData {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_SEND_DATA.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_SEND_STATUS_REQUEST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndSendStatusRequest {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_SEND_STATUS_REQUEST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_SEND_TEMPLATE")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndSendTemplate {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_SEND_TEMPLATE.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_SOCKET_CLOSE")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndSocketClose {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_SOCKET_CLOSE.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_TRANSFER_FIRM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndTransferFirm {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_TRANSFER_FIRM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_END_UPDATE_BLUETOOTH_SETTING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageEndUpdateBluetoothSetting {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_END_UPDATE_BLUETOOTH_SETTING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// MESSAGE_ERROR is fetched like the others, and this class attaches no behaviour to
			/// it. Handling is left to whoever receives the value.
			/// </summary>
			[global::Android.Runtime.Register ("MESSAGE_ERROR")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageError {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_ERROR.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_PAPER_EMPTY")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessagePaperEmpty {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_PAPER_EMPTY.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_PREPARATION")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessagePreparation {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_PREPARATION.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_PRINT_COMPLETE")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessagePrintComplete {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_PRINT_COMPLETE.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_PRINT_ERROR")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessagePrintError {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_PRINT_ERROR.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The START_ and END_ constants are separate fields. Nothing in this class links a
			/// start value to its end value, so any pairing is up to the caller.
			/// </summary>
			[global::Android.Runtime.Register ("MESSAGE_START_COMMUNICATION")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartCommunication {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_COMMUNICATION.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_CONNECT")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartConnect {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_CONNECT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_COOLING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartCooling {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_COOLING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_CREATE_DATA")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartCreateData {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_CREATE_DATA.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_GET_BLUETOOTH_SETTING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartGetBluetoothSetting {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_GET_BLUETOOTH_SETTING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_GET_INPUT_STREAM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartGetInputStream {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_GET_INPUT_STREAM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_GET_OUTPUT_STREAM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartGetOutputStream {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_GET_OUTPUT_STREAM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_GET_TEMPLATE_LIST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartGetTemplateList {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_GET_TEMPLATE_LIST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_READ_PRINTER_STATUS")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartReadPrinterStatus {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_READ_PRINTER_STATUS.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_REMOVE_TEMPLATE_LIST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartRemoveTemplateList {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_REMOVE_TEMPLATE_LIST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_SEND_DATA")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartSendData {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_SEND_DATA.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_SEND_STATUS_REQUEST")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartSendStatusRequest {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_SEND_STATUS_REQUEST.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_SEND_TEMPLATE")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartSendTemplate {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_SEND_TEMPLATE.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_SOCKET_CLOSE")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartSocketClose {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_SOCKET_CLOSE.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_TRANSFER_FIRM")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartTransferFirm {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_TRANSFER_FIRM.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_START_UPDATE_BLUETOOTH_SETTING")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageStartUpdateBluetoothSetting {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_START_UPDATE_BLUETOOTH_SETTING.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MESSAGE_WAIT_PEEL")]
			public static Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg MessageWaitPeel {
				get {
					// Last of the Msg constants. A new Java constant gets no managed property of
					// its own until one is added here with a matching name and key, though
					// Values() would still return it.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (_members.StaticFields.GetObjectValue ("MESSAGE_WAIT_PEEL.Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Msg class handle, taken from Msg's own _members. It is a different handle from
			/// Model.class_ref, and _members keeps ownership of it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns Msg's _members so that base-class lookups through this property resolve
			/// against PrinterInfo$Msg.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// Reads from the same _members as JniPeerMembers, so the class handle reported here
			/// always agrees with it.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The managed type comes from _members as well, so it stays consistent with
			/// ThresholdClass above.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps a Java reference handed over by GetObject in the getters and lookups of this
			/// class. Ownership follows the transfer flag, the same way as for Model.
			/// </summary>
			internal Msg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Msg']/method[@name='valueFromID' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("valueFromID", "(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg ValueFromID (int id)
			{
				// Calls the Java valueFromID(int) for Msg. It uses the same steps as
				// Model.ValueFromID, but a different key, so its ids resolve among Msg constants
				// only.
				const string __id = "valueFromID.(I)Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;";
			
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The id is passed by value in one stack slot, and nothing needs freeing
					// afterwards, which is why this finally is empty.
					__args [0] = new JniArgumentValue (id);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// As with Model, a zero handle becomes null. Callers should check for null
					// before using the result when the id may not match a constant.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Msg']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg ValueOf (string name)
			{
				// Looks up a Msg constant by its Java name. For example, "MESSAGE_ERROR" returns
				// the same constant that MessageError returns, while "MessageError" matches
				// nothing.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;";
			
				// This Java string is the only JNI reference the method creates, and the finally
				// below frees it whether or not the call succeeds.
				IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs after the result has been wrapped, so the lookup has finished with the
					// string before its reference is deleted.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Msg']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg[] Values ()
			{
				// Returns all Msg constants in Java declaration order. Each call makes a new JNI
				// call and copies the result into a new Msg[].
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Msg;";
			
				try {
					// GetArray turns the returned Java array into a Msg[] and releases the array's
					// local reference. The element type argument must stay typeof Msg so the
					// elements match the cast.
					return (Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Rendatix.Ptouch.Sdk.PrinterInfo.Msg));
				} finally {
				}
			}

		}
	}
}
