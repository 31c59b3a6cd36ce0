/*
 * Wraps a Java paper-settings object so that managed code can read its fields, build new instances
 * and check them through JNI. Each property reads or writes one field of the underlying Java
 * object, found by a "name.descriptor" key. Each method calls the Java method that matches its
 * signature string. The three static factories build the Java object from a printer model, a unit
 * and float dimensions, then wrap the returned local reference as a managed peer. Validate asks
 * the Java side to check that object and returns a list of maps from ErrorParameter to
 * ErrorDetail. Each of the three types keeps one static JniPeerMembers, and all of its members
 * resolve their Java fields and methods through it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Ptouch.Sdk {

	/// <summary>
	/// <para>Creates a CustomPaperInfo object for printing. </para>
	/// </summary>
	/// <java-name>
	/// com/rendatix/ptouch/sdk/CustomPaperInfo
	/// </java-name>
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/CustomPaperInfo", DoNotGenerateAcw=true)]
	public sealed class CustomPaperInfo : global::Java.Lang.Object {
		/// <summary>
		/// <para>Page bottom margin.</para>
		/// </summary>
		[global::Android.Runtime.Register ("bottomMargin")]
		public float BottomMargin {
			get {
				// The key joins the Java field name and its JNI type code, where F means a 32-bit
				// float. Every read goes to the Java object, so no managed copy can go stale.
				return _members.InstanceFields.GetSingleValue ("bottomMargin.F", this);
			}

			set {
				// Setting a field through JNI runs no Java code, so no range check happens here. A
				// bad value stays in the field until some Java code, such as Validate, looks at
				// it.
				_members.InstanceFields.SetValue ("bottomMargin.F", this, value);
			}
		}

		/// <java-name>
		/// labelPitch
		/// </java-name>
		[global::Android.Runtime.Register ("labelPitch")]
		public float LabelPitch {
			get {
				// This field exists on every instance, but among the three factories only
				// NewCustomDieCutPaper takes it as an argument.
				return _members.InstanceFields.GetSingleValue ("labelPitch.F", this);
			}

			set {
				// Writes straight into the Java field, with the same float key as the getter.
				_members.InstanceFields.SetValue ("labelPitch.F", this, value);
			}
		}

		/// <summary>
		/// <para>Page left margin.</para>
		/// </summary>
		[global::Android.Runtime.Register ("leftMargin")]
		public float LeftMargin {
			get {
				// Same float-field read as BottomMargin, keyed on "leftMargin.F".
				return _members.InstanceFields.GetSingleValue ("leftMargin.F", this);
			}

			set {
				// Writes through at once; this is the same field that the factories fill from
				// their leftMargin argument.
				_members.InstanceFields.SetValue ("leftMargin.F", this, value);
			}
		}

		/// <java-name>
		/// markHeight
		/// </java-name>
		[global::Android.Runtime.Register ("markHeight")]
		public float MarkHeight {
			get {
				// Only NewCustomMarkRollPaper passes this value in. For the other paper kinds, the
				// field holds whatever the Java side left there.
				return _members.InstanceFields.GetSingleValue ("markHeight.F", this);
			}

			set {
				// Direct field write; the getter and setter key strings must stay identical.
				_members.InstanceFields.SetValue ("markHeight.F", this, value);
			}
		}

		/// <java-name>
		/// markPosition
		/// </java-name>
		[global::Android.Runtime.Register ("markPosition")]
		public float MarkPosition {
			get {
				// Filled by NewCustomMarkRollPaper from its markPosition argument, which goes into
				// argument slot 8 there.
				return _members.InstanceFields.GetSingleValue ("markPosition.F", this);
			}

			set {
				// Direct field write; no Java code runs.
				_members.InstanceFields.SetValue ("markPosition.F", this, value);
			}
		}

		/// <java-name>
		/// paperKind
		/// </java-name>
		[global::Android.Runtime.Register ("paperKind")]
		public global::Com.Rendatix.Ptouch.Sdk.PaperKind? PaperKind {
			get {
				// GetObjectValue returns a new local reference to the object held in the field.
				// The part of the key after the dot is the JNI descriptor of the field's type, and
				// it must match the Java declaration exactly.
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("paperKind.Lcom/rendatix/ptouch/sdk/PaperKind;", this);
				// TransferLocalRef hands that local reference over to the wrapper, so it is not
				// leaked. An empty field gives a zero handle, which comes back as null, hence the
				// nullable return type.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PaperKind> (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a temporary local reference for the managed value, or a
				// zero handle for null. Assigning null therefore clears the Java field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// The raw handle is wrapped in a JniObjectReference because that is the form
					// SetValue takes for object fields.
					_members.InstanceFields.SetValue ("paperKind.Lcom/rendatix/ptouch/sdk/PaperKind;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// The temporary local reference is deleted even if SetValue throws. The Java
					// field now holds its own reference to the object, so deleting the local one
					// does not clear it.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <java-name>
		/// printerModel
		/// </java-name>
		[global::Android.Runtime.Register ("printerModel")]
		public global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model? PrinterModel {
			get {
				// The $ in the descriptor marks Model as a class nested in PrinterInfo, matching
				// the managed PrinterInfo.Model type.
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("printerModel.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;", this);
				// The reference is handed to the wrapper as in PaperKind; an unset field reads
				// back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null model becomes a zero handle, which stores Java null in the field.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// The key must repeat the getter's descriptor exactly, including the $
					// separator.
					_members.InstanceFields.SetValue ("printerModel.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Frees the temporary reference made for the call, whether or not the write
					// succeeded.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// <para>Page right margin.</para>
		/// </summary>
		[global::Android.Runtime.Register ("rightMargin")]
		public float RightMargin {
			get {
				// Float field read; all three factories take this value as their rightMargin
				// argument.
				return _members.InstanceFields.GetSingleValue ("rightMargin.F", this);
			}

			set {
				// Direct field write with no check.
				_members.InstanceFields.SetValue ("rightMargin.F", this, value);
			}
		}

		/// <summary>
		/// <para>Printing length of label.</para>
		/// </summary>
		[global::Android.Runtime.Register ("tapeLength")]
		public float TapeLength {
			get {
				// NewCustomRollPaper has no tapeLength argument, so for continuous paper this
				// field is not set by the factory.
				return _members.InstanceFields.GetSingleValue ("tapeLength.F", this);
			}

			set {
				// Direct field write with no check.
				_members.InstanceFields.SetValue ("tapeLength.F", this, value);
			}
		}

		/// <java-name>
		/// tapeWidth
		/// </java-name>
		[global::Android.Runtime.Register ("tapeWidth")]
		public float TapeWidth {
			get {
				// Every factory passes this as its first float, in argument slot 2.
				return _members.InstanceFields.GetSingleValue ("tapeWidth.F", this);
			}

			set {
				// Direct field write with no check.
				_members.InstanceFields.SetValue ("tapeWidth.F", this, value);
			}
		}

		/// <summary>
		/// <para>Page top margin.</para>
		/// </summary>
		[global::Android.Runtime.Register ("topMargin")]
		public float TopMargin {
			get {
				// Every factory takes topMargin. It is the last float that NewCustomRollPaper
				// passes.
				return _members.InstanceFields.GetSingleValue ("topMargin.F", this);
			}

			set {
				// Direct field write with no check.
				_members.InstanceFields.SetValue ("topMargin.F", this, value);
			}
		}

		/// <java-name>
		/// unit
		/// </java-name>
		[global::Android.Runtime.Register ("unit")]
		public global::Com.Rendatix.Ptouch.Sdk.Unit? Unit {
			get {
				// This is the same object-field pattern as PaperKind, with the Unit descriptor.
				global::Java.Interop.JniObjectReference value = _members.InstanceFields.GetObjectValue ("unit.Lcom/rendatix/ptouch/sdk/Unit;", this);
				// The wrapper takes the local reference; a null field returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.Unit> (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// A null unit becomes a zero handle, that is Java null.
				IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
				try {
					// Stores the reference in the Java field. The Java object keeps the value
					// after the temporary reference is freed.
					_members.InstanceFields.SetValue ("unit.Lcom/rendatix/ptouch/sdk/Unit;", this, new global::Java.Interop.JniObjectReference (native_value));
				} finally {
					// Deletes the temporary local reference in every case.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Returns the JNI class handle cached by _members; `new` hides the class_ref that
		/// Java.Lang.Object declares.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This is the one cache that every member of this class looks fields and methods up
		/// through. The class name string must match the Java class exactly, or the first member
		/// access fails.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/CustomPaperInfo", typeof (CustomPaperInfo));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands this class's cache to the base-class machinery, so that inherited calls
			// resolve against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the runtime the Java class handle at which this binding's members are defined.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type paired with that Java class, taken from the same cache.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// This constructor is used when the runtime wraps an existing Java object, for example
		/// through GetObject in the factories. transfer says whether the wrapper takes over
		/// javaReference. With no public constructor, instances come only from Java.
		/// </summary>
		internal CustomPaperInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// <para>Get a set of printer models that support custom paper.</para>
		/// </summary>
		/// <returns>
		///  Set of printer models
		/// </returns>
		/// <java-name>
		/// getSupportedModels
		/// </java-name>
		public static unsafe global::System.Collections.Generic.ICollection<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> SupportedModels {
			[global::Android.Runtime.Register ("getSupportedModels", "()Ljava/util/Set;", "")]
			get {
				// The descriptor "()Ljava/util/Set;" means no arguments and a java.util.Set
				// result.
				const string __id = "getSupportedModels.()Ljava/util/Set;";
				// null is passed as the argument pointer because the method takes none. Each read
				// makes a new JNI call and wraps the returned Java set in a new JavaSet, which
				// works on the Java set and does not copy it.
				return global::Android.Runtime.JavaSet<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model>.FromJniHandle (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Creates a custom user-defined die-cut paper.</para>
		/// </summary>
		/// <java-name>
		/// newCustomDieCutPaper
		/// </java-name>
		[global::Android.Runtime.Register ("newCustomDieCutPaper", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFFFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;", "")]
		public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo NewCustomDieCutPaper (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model printerModel, global::Com.Rendatix.Ptouch.Sdk.Unit unit, float tapeWidth, float tapeLength, float rightMargin, float leftMargin, float topMargin, float bottomMargin, float labelPitch)
		{
			// After the two object parameters, the seven F codes are tapeWidth, tapeLength,
			// rightMargin, leftMargin, topMargin, bottomMargin and labelPitch, in that order.
			const string __id = "newCustomDieCutPaper.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFFFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;";
			try {
				// The nine stack slots match the nine parameters in the descriptor. The slots live
				// only for this call.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [9];
				// A null model is sent as a zero handle, which Java receives as null; what the
				// Java method does with null is up to it.
				__args [0] = new global::Java.Interop.JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((unit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
				// All seven floats share one type, so swapping two slot assignments would compile
				// and silently mix up the dimensions.
				__args [2] = new global::Java.Interop.JniArgumentValue (tapeWidth);
				__args [3] = new global::Java.Interop.JniArgumentValue (tapeLength);
				__args [4] = new global::Java.Interop.JniArgumentValue (rightMargin);
				__args [5] = new global::Java.Interop.JniArgumentValue (leftMargin);
				__args [6] = new global::Java.Interop.JniArgumentValue (topMargin);
				__args [7] = new global::Java.Interop.JniArgumentValue (bottomMargin);
				// labelPitch is the last slot, index 8, matching the seventh F in the descriptor.
				__args [8] = new global::Java.Interop.JniArgumentValue (labelPitch);
				// The call is static, so no instance is passed, only the argument array.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes the returned local reference, and a zero result becomes null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive keeps the argument wrappers reachable until the Java call has
				// returned. Without it, a collection during the call could free the wrapper and
				// release the handle Java is reading.
				global::System.GC.KeepAlive (printerModel);
				global::System.GC.KeepAlive (unit);
			}
		}

		/// <summary>
		/// <para>Creates a custom user-defined mark-roll paper.</para>
		/// </summary>
		/// <java-name>
		/// newCustomMarkRollPaper
		/// </java-name>
		[global::Android.Runtime.Register ("newCustomMarkRollPaper", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFFFFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;", "")]
		public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo NewCustomMarkRollPaper (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model printerModel, global::Com.Rendatix.Ptouch.Sdk.Unit unit, float tapeWidth, float tapeLength, float rightMargin, float leftMargin, float topMargin, float bottomMargin, float markPosition, float markHeight)
		{
			// Eight F codes here: the six that NewCustomDieCutPaper uses before labelPitch, then
			// markPosition and markHeight.
			const string __id = "newCustomMarkRollPaper.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFFFFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;";
			try {
				// Ten slots, for two objects and eight floats, matching the descriptor.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [10];
				__args [0] = new global::Java.Interop.JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((unit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (tapeWidth);
				__args [3] = new global::Java.Interop.JniArgumentValue (tapeLength);
				__args [4] = new global::Java.Interop.JniArgumentValue (rightMargin);
				__args [5] = new global::Java.Interop.JniArgumentValue (leftMargin);
				__args [6] = new global::Java.Interop.JniArgumentValue (topMargin);
				__args [7] = new global::Java.Interop.JniArgumentValue (bottomMargin);
				// Slots 8 and 9 hold markPosition and markHeight, where the die-cut factory puts
				// labelPitch instead.
				__args [8] = new global::Java.Interop.JniArgumentValue (markPosition);
				__args [9] = new global::Java.Interop.JniArgumentValue (markHeight);
				// Static call with the ten arguments.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the new Java object, and a zero handle gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both object arguments alive until the call is done.
				global::System.GC.KeepAlive (printerModel);
				global::System.GC.KeepAlive (unit);
			}
		}

		/// <summary>
		/// <para>Creates a custom user-defined continuous paper.</para>
		/// </summary>
		/// <java-name>
		/// newCustomRollPaper
		/// </java-name>
		[global::Android.Runtime.Register ("newCustomRollPaper", "(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;", "")]
		public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo NewCustomRollPaper (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model printerModel, global::Com.Rendatix.Ptouch.Sdk.Unit unit, float tapeWidth, float rightMargin, float leftMargin, float topMargin)
		{
			// Only four F codes: tapeWidth, rightMargin, leftMargin and topMargin. There is no
			// tape length or bottom margin for continuous paper.
			const string __id = "newCustomRollPaper.(Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;Lcom/rendatix/ptouch/sdk/Unit;FFFF)Lcom/rendatix/ptouch/sdk/CustomPaperInfo;";
			try {
				// Six slots. For example, NewCustomRollPaper(model, unit, 62, 1, 1, 3) puts 62 in
				// slot 2 and 3 in slot 5.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new global::Java.Interop.JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((unit == null) ? IntPtr.Zero : ((global::Java.Lang.Object) unit).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (tapeWidth);
				__args [3] = new global::Java.Interop.JniArgumentValue (rightMargin);
				__args [4] = new global::Java.Interop.JniArgumentValue (leftMargin);
				__args [5] = new global::Java.Interop.JniArgumentValue (topMargin);
				// Static call with the six arguments.
				global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The wrapper takes the returned reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps both object arguments alive until the call is done.
				global::System.GC.KeepAlive (printerModel);
				global::System.GC.KeepAlive (unit);
			}
		}

		/// <summary>
		/// <para>Validates the parameters of the current paper, including whether the printer model is supported, tape size, margins, etc. </para>
		/// </summary>
		/// <returns>
		///  Validation result
		/// </returns>
		/// <java-name>
		/// validate
		/// </java-name>
		[global::Android.Runtime.Register ("validate", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter, global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail>> Validate ()
		{
			// Validate takes no arguments and returns a java.util.List.
			const string __id = "validate.()Ljava/util/List;";
			// InvokeAbstractObjectMethod makes a virtual call on this Java object. The returned
			// list is wrapped as a JavaList, and each element is converted to a dictionary of
			// ErrorParameter to ErrorDetail when it is read.
			return global::Android.Runtime.JavaList<global::System.Collections.Generic.IDictionary<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter, global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail>>.FromJniHandle (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para>Error detail.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail", DoNotGenerateAcw=true)]
		public sealed class ErrorDetail : global::Java.Lang.Enum {
			/// <java-name>
			/// BelowTheLowerLimit
			/// </java-name>
			[global::Android.Runtime.Register ("BelowTheLowerLimit")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail BelowTheLowerLimit {
				// Enum constants are static fields of the Java enum class, read here by name and
				// descriptor.
				get {
					// The key ends in the enum's own descriptor, because each constant's field has
					// the enum's type.
					const string __id = "BelowTheLowerLimit.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
					// The constant is fetched on every access; nothing is cached on the managed
					// side.
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					// The wrapper takes the local reference returned by the field read.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// ExpectionError
			/// </java-name>
			[global::Android.Runtime.Register ("ExpectionError")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail ExpectionError {
				get {
					// Same constant read as above; the name is used exactly as it appears in the
					// Java enum.
					const string __id = "ExpectionError.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// FailToCreatePTDFile
			/// </java-name>
			[global::Android.Runtime.Register ("FailToCreatePTDFile")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail FailToCreatePTDFile {
				get {
					// Same constant read, for FailToCreatePTDFile.
					const string __id = "FailToCreatePTDFile.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Returns the current ErrorDetail's id.</para>
			/// </summary>
			/// <java-name>
			/// id
			/// </java-name>
			[global::Android.Runtime.Register ("id")]
			public int Id {
				get {
					return _members.InstanceFields.GetInt32Value ("id.I", this);
				}

				set {
					// Enum constants are shared single objects, so writing Id changes the value
					// that every other holder of this constant sees.
					_members.InstanceFields.SetValue ("id.I", this, value);
				}
			}

			/// <java-name>
			/// NoError
			/// </java-name>
			[global::Android.Runtime.Register ("NoError")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail NoError {
				get {
					// Same constant read, for NoError.
					const string __id = "NoError.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// OverTheUpperLimit
			/// </java-name>
			[global::Android.Runtime.Register ("OverTheUpperLimit")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail OverTheUpperLimit {
				get {
					// Same constant read, for OverTheUpperLimit.
					const string __id = "OverTheUpperLimit.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the nested enum, taken from this type's own cache rather than the
			/// outer class's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// The $ separates the outer and nested Java class names; this cache is separate from
			/// CustomPaperInfo's.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail", typeof (ErrorDetail));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Points base-class member lookups at the enum's cache.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Java class handle for this binding level.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type paired with that Java class.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only when wrapping an existing Java enum constant.
			/// </summary>
			internal ErrorDetail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='CustomPaperInfo.ErrorDetail']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail? ValueOf (string? name)
			{
				// The standard Java enum valueOf: it takes a constant's exact name and returns
				// that constant.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
				// Makes a local Java string for the name. Java's Enum.valueOf throws
				// NullPointerException for null and IllegalArgumentException for an unknown name.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					// Static call with the one string argument.
					global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary string reference whether the lookup succeeded or threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='CustomPaperInfo.ErrorDetail']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail?[]? Values ()
			{
				// values() returns a new array with all constants in declaration order.
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorDetail;";
				// GetArray copies the Java array into a managed array of wrappers, taking over the
				// returned local reference.
				return (global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail?[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorDetail));
			}

		}

		/// <summary>
		/// <para>Error parameter.</para>
		/// </summary>
		/// <java-name>
		/// com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter
		/// </java-name>
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter", DoNotGenerateAcw=true)]
		public sealed class ErrorParameter : global::Java.Lang.Enum {
			/// <java-name>
			/// BottomMargin
			/// </java-name>
			[global::Android.Runtime.Register ("BottomMargin")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter BottomMargin {
				// Same static-field read of an enum constant as in ErrorDetail.
				get {
					const string __id = "BottomMargin.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Returns the current ErrorParameter's id.</para>
			/// </summary>
			/// <java-name>
			/// id
			/// </java-name>
			[global::Android.Runtime.Register ("id")]
			public int Id {
				get {
					// Instance int field of the constant, read through this enum's cache.
					return _members.InstanceFields.GetInt32Value ("id.I", this);
				}

				set {
					// This write changes the shared constant for every user.
					_members.InstanceFields.SetValue ("id.I", this, value);
				}
			}

			/// <summary>
			/// <para>Internal error. This error is caused by other error.</para>
			/// </summary>
			/// <java-name>
			/// InternalError
			/// </java-name>
			[global::Android.Runtime.Register ("InternalError")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter InternalError {
				// Same constant read, for InternalError.
				get {
					const string __id = "InternalError.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// LabelPitch
			/// </java-name>
			[global::Android.Runtime.Register ("LabelPitch")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter LabelPitch {
				// Same constant read, for LabelPitch.
				get {
					const string __id = "LabelPitch.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// LeftMargin
			/// </java-name>
			[global::Android.Runtime.Register ("LeftMargin")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter LeftMargin {
				// Same constant read, for LeftMargin.
				get {
					const string __id = "LeftMargin.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// MarkHeight
			/// </java-name>
			[global::Android.Runtime.Register ("MarkHeight")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter MarkHeight {
				// Same constant read, for MarkHeight.
				get {
					const string __id = "MarkHeight.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// MarkPosition
			/// </java-name>
			[global::Android.Runtime.Register ("MarkPosition")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter MarkPosition {
				// Same constant read, for MarkPosition.
				get {
					const string __id = "MarkPosition.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// NoErrorParameters
			/// </java-name>
			[global::Android.Runtime.Register ("NoErrorParameters")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter NoErrorParameters {
				// Same constant read, for NoErrorParameters.
				get {
					const string __id = "NoErrorParameters.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// NotSupportPrinter
			/// </java-name>
			[global::Android.Runtime.Register ("NotSupportPrinter")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter NotSupportPrinter {
				// Same constant read, for NotSupportPrinter.
				get {
					const string __id = "NotSupportPrinter.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// RightMargin
			/// </java-name>
			[global::Android.Runtime.Register ("RightMargin")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter RightMargin {
				// Same constant read, for RightMargin.
				get {
					const string __id = "RightMargin.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// TapeLength
			/// </java-name>
			[global::Android.Runtime.Register ("TapeLength")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter TapeLength {
				// Same constant read, for TapeLength.
				get {
					const string __id = "TapeLength.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// TapeWidth
			/// </java-name>
			[global::Android.Runtime.Register ("TapeWidth")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter TapeWidth {
				// Same constant read, for TapeWidth.
				get {
					const string __id = "TapeWidth.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// TopMargin
			/// </java-name>
			[global::Android.Runtime.Register ("TopMargin")]
			public static global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter TopMargin {
				// Same constant read, for TopMargin.
				get {
					const string __id = "TopMargin.Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
					global::Java.Interop.JniObjectReference value = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle from ErrorParameter's own cache.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// A separate cache for the ErrorParameter Java class; its name string must match
			/// exactly.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter", typeof (ErrorParameter));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Points base-class lookups at this enum's cache.
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Java class handle for this binding level.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Managed type paired with that class.
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only when wrapping an existing Java constant.
			/// </summary>
			internal ErrorParameter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='CustomPaperInfo.ErrorParameter']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter? ValueOf (string? name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
				// Local Java string for the name, passed to the standard enum valueOf.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
					// Static lookup by exact constant name.
					global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the temporary string in every case.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='CustomPaperInfo.ErrorParameter']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter?[]? Values ()
			{
				// Returns all constants in declaration order.
				const string __id = "values.()[Lcom/rendatix/ptouch/sdk/CustomPaperInfo$ErrorParameter;";
				// Copies the Java array into managed wrappers and takes over the local reference.
				return (global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter?[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.CustomPaperInfo.ErrorParameter));
			}

		}
	}
}
