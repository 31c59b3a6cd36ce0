/*
 * Exposes each public field of the Java class com/rendatix/ptouch/sdk/JNIRasterParam as a
 * read/write .NET property. Every getter and setter goes straight to the field of the Java object
 * through JNI, named by field name plus a type suffix: .I for int, .Z for boolean, .D for double,
 * .[B for a byte array and .Ljava/lang/String; for a string. No value is held on the managed side,
 * so a write is seen by Java code reading the same object, and a Java-side change is seen by the
 * next get. The public constructor creates a new Java instance, and the protected one wraps a
 * reference that already exists. The string and byte-array properties convert through a JNI local
 * reference, which is released after each set.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Diagnostics;

namespace Com.Rendatix.Ptouch.Sdk {
	[global::Android.Runtime.RegisterAttribute ("com/rendatix/ptouch/sdk/JNIRasterParam", DoNotGenerateAcw=true)]
	public class JNIRasterParam : global::Java.Lang.Object {

		/// <summary>
		/// Shared by all instances. It binds the JNI class name to this managed type, and every
		/// field access below resolves its field through it by name and signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/JNIRasterParam", typeof (JNIRasterParam));

		/// <summary>
		/// Handle of the Java class itself, not of any instance. Being internal, it can be read by
		/// other code in the same assembly.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike the listener invoker, which uses the runtime class of its object, this
			// returns the declared JNIRasterParam class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only double field in the class, so it uses GetDoubleValue and the .D suffix. If the
		/// suffix does not match the Java field's type, the field lookup fails at run time instead
		/// of converting the value.
		/// </summary>
		[Register ("scale")]
		public double Scale {
			get {
				return _members.InstanceFields.GetDoubleValue ("scale.D", this);
			}
			set {
				_members.InstanceFields.SetValue ("scale.D", this, value);
			}
		}

		/// <summary>
		/// Int fields read through GetInt32Value with the .I suffix. Each get or set is a separate
		/// JNI call, so code that reads one value many times should keep it in a local.
		/// </summary>
		[Register ("density")]
		public int Density {
			get {
				return _members.InstanceFields.GetInt32Value ("density.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("density.I", this, value);
			}
		}

		[Register ("halftone")]
		public int Halftone {
			get {
				return _members.InstanceFields.GetInt32Value ("halftone.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("halftone.I", this, value);
			}
		}

		[Register ("biColorRedEnhancement")]
		public int BiColorRedEnhancement {
			get {
				return _members.InstanceFields.GetInt32Value ("biColorRedEnhancement.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("biColorRedEnhancement.I", this, value);
			}
		}

		[Register ("biColorGreenEnhancement")]
		public int BiColorGreenEnhancement {
			get {
				return _members.InstanceFields.GetInt32Value ("biColorGreenEnhancement.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("biColorGreenEnhancement.I", this, value);
			}
		}

		[Register ("biColorBlueEnhancement")]
		public int BiColorBlueEnhancement {
			get {
				return _members.InstanceFields.GetInt32Value ("biColorBlueEnhancement.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("biColorBlueEnhancement.I", this, value);
			}
		}

		[Register ("halfThreshold")]
		public int HalfThreshold {
			get {
				return _members.InstanceFields.GetInt32Value ("halfThreshold.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("halfThreshold.I", this, value);
			}
		}

		/// <summary>
		/// Boolean fields use GetBooleanValue and the .Z suffix. A set passes the C# bool straight
		/// to the Java boolean field.
		/// </summary>
		[Register ("trimTapeAfterData")]
		public bool TrimTapeAfterData {
			get {
				return _members.InstanceFields.GetBooleanValue ("trimTapeAfterData.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("trimTapeAfterData.Z", this, value);
			}
		}

		/// <summary>
		/// LabelMargin (int) and BanishMargin (bool) are separate Java fields, and setting one does
		/// not touch the other in this wrapper.
		/// </summary>
		[Register ("labelMargin")]
		public int LabelMargin {
			get {
				return _members.InstanceFields.GetInt32Value ("labelMargin.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("labelMargin.I", this, value);
			}
		}

		[Register ("banishMargin")]
		public bool BanishMargin {
			get {
				return _members.InstanceFields.GetBooleanValue ("banishMargin.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("banishMargin.Z", this, value);
			}
		}

		[Register ("isAutoCut")]
		public bool IsAutoCut {
			get {
				return _members.InstanceFields.GetBooleanValue ("isAutoCut.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isAutoCut.Z", this, value);
			}
		}

		/// <summary>
		/// A separate int field from IsAutoCut, and this wrapper does not keep the two consistent
		/// with each other.
		/// </summary>
		[Register ("numberOfAutoCutPages")]
		public int NumberOfAutoCutPages {
			get {
				return _members.InstanceFields.GetInt32Value ("numberOfAutoCutPages.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("numberOfAutoCutPages.I", this, value);
			}
		}

		[Register ("isHalfCut")]
		public bool IsHalfCut {
			get {
				return _members.InstanceFields.GetBooleanValue ("isHalfCut.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isHalfCut.Z", this, value);
			}
		}

		[Register ("isCutAtEnd")]
		public bool IsCutAtEnd {
			get {
				return _members.InstanceFields.GetBooleanValue ("isCutAtEnd.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isCutAtEnd.Z", this, value);
			}
		}

		[Register ("dashLine")]
		public bool DashLine {
			get {
				return _members.InstanceFields.GetBooleanValue ("dashLine.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("dashLine.Z", this, value);
			}
		}

		[Register ("isCutMark")]
		public bool IsCutMark {
			get {
				return _members.InstanceFields.GetBooleanValue ("isCutMark.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isCutMark.Z", this, value);
			}
		}

		[Register ("isLabelEndCut")]
		public bool IsLabelEndCut {
			get {
				return _members.InstanceFields.GetBooleanValue ("isLabelEndCut.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isLabelEndCut.Z", this, value);
			}
		}

		[Register ("align")]
		public int Align {
			get {
				return _members.InstanceFields.GetInt32Value ("align.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("align.I", this, value);
			}
		}

		[Register ("valign")]
		public int Valign {
			get {
				return _members.InstanceFields.GetInt32Value ("valign.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("valign.I", this, value);
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from a Java call. The
		/// transfer argument decides whether the wrapper takes over the incoming reference.
		/// </summary>
		protected JNIRasterParam (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe JNIRasterParam () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached when the constructor body runs, no second Java
			// object is created.
			if (Handle != IntPtr.Zero) {
				return;
			}
			// The runtime type, not a fixed JNIRasterParam, is passed. This way a managed subclass
			// is created as its own registered Java type.
			var __id = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle must be set before FinishCreateInstance, which runs the Java no-argument
			// constructor on this object. TransferLocalRef hands the creation's local reference
			// over to the wrapper.
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Declared after the constructor but follows the same direct-field pattern, and its
		/// position in the class has no effect.
		/// </summary>
		[Register ("customFeed")]
		public int CustomFeed {
			get {
				return _members.InstanceFields.GetInt32Value ("customFeed.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("customFeed.I", this, value);
			}
		}

		[Register ("mode9")]
		public bool Mode9 {
			get {
				return _members.InstanceFields.GetBooleanValue ("mode9.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mode9.Z", this, value);
			}
		}

		[Register ("modelId")]
		public int ModelId {
			get {
				return _members.InstanceFields.GetInt32Value ("modelId.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("modelId.I", this, value);
			}
		}

		[Register ("paperId")]
		public int PaperId {
			get {
				return _members.InstanceFields.GetInt32Value ("paperId.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paperId.I", this, value);
			}
		}

		[Register ("paperPosition")]
		public int PaperPosition {
			get {
				return _members.InstanceFields.GetInt32Value ("paperPosition.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("paperPosition.I", this, value);
			}
		}

		[Register ("pjFeedMode")]
		public int PjFeedMode {
			get {
				return _members.InstanceFields.GetInt32Value ("pjFeedMode.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("pjFeedMode.I", this, value);
			}
		}

		[Register ("pjPaperKind")]
		public int PjPaperKind {
			get {
				return _members.InstanceFields.GetInt32Value ("pjPaperKind.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("pjPaperKind.I", this, value);
			}
		}

		[Register ("checkPrintEnd")]
		public int CheckPrintEnd {
			get {
				return _members.InstanceFields.GetInt32Value ("checkPrintEnd.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("checkPrintEnd.I", this, value);
			}
		}

		[Register ("closeWaitDisusingStatusCheckSec")]
		public int CloseWaitDisusingStatusCheckSec {
			get {
				return _members.InstanceFields.GetInt32Value ("closeWaitDisusingStatusCheckSec.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("closeWaitDisusingStatusCheckSec.I", this, value);
			}
		}

		/// <summary>
		/// The getter reads the field as an object reference and converts the Java byte array to
		/// IList&lt;byte&gt;. TransferLocalRef lets the conversion take over that local reference.
		/// </summary>
		[Register ("customPaperCommand")]
		public global::System.Collections.Generic.IList<byte> CustomPaperCommand {
			get {
				return global::Android.Runtime.JavaArray<byte>.FromJniHandle (_members.InstanceFields.GetObjectValue ("customPaperCommand.[B", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter builds a new Java byte array from the managed list as a local
				// reference and stores it in the field.
				IntPtr native_value = global::Android.Runtime.JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("customPaperCommand.[B", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("customPaperLength")]
		public int CustomPaperLength {
			get {
				return _members.InstanceFields.GetInt32Value ("customPaperLength.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("customPaperLength.I", this, value);
			}
		}

		/// <summary>
		/// Java string field. The getter hands the read reference to JNIEnv.GetString with
		/// TransferLocalRef, so the conversion takes over that reference.
		/// </summary>
		[Register ("customPaperPath")]
		public string CustomPaperPath {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("customPaperPath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// NewString yields a local reference that is stored in the field and then freed in
				// finally, the same pattern as CustomPaperCommand.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("customPaperPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("customPaperWidth")]
		public int CustomPaperWidth {
			get {
				return _members.InstanceFields.GetInt32Value ("customPaperWidth.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("customPaperWidth.I", this, value);
			}
		}

		[Register ("forceStretchPrintableArea")]
		public int ForceStretchPrintableArea {
			get {
				return _members.InstanceFields.GetInt32Value ("forceStretchPrintableArea.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("forceStretchPrintableArea.I", this, value);
			}
		}

		/// <summary>
		/// The setter does no range check here, so any int, including zero or a negative value, is
		/// written to the Java field unchanged.
		/// </summary>
		[Register ("numberOfCopies")]
		public int NumberOfCopies {
			get {
				return _members.InstanceFields.GetInt32Value ("numberOfCopies.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("numberOfCopies.I", this, value);
			}
		}

		[Register ("orientation")]
		public int Orientation {
			get {
				return _members.InstanceFields.GetInt32Value ("orientation.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("orientation.I", this, value);
			}
		}

		[Register ("overwrite")]
		public bool Overwrite {
			get {
				return _members.InstanceFields.GetBooleanValue ("overwrite.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("overwrite.Z", this, value);
			}
		}

		[Register ("peelMode")]
		public bool PeelMode {
			get {
				return _members.InstanceFields.GetBooleanValue ("peelMode.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("peelMode.Z", this, value);
			}
		}

		[Register ("pjCarbon")]
		public bool PjCarbon {
			get {
				return _members.InstanceFields.GetBooleanValue ("pjCarbon.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("pjCarbon.Z", this, value);
			}
		}

		[Register ("portId")]
		public int PortId {
			get {
				return _members.InstanceFields.GetInt32Value ("portId.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("portId.I", this, value);
			}
		}

		[Register ("printMode")]
		public int PrintMode {
			get {
				return _members.InstanceFields.GetInt32Value ("printMode.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("printMode.I", this, value);
			}
		}

		[Register ("printQuality")]
		public int PrintQuality {
			get {
				return _members.InstanceFields.GetInt32Value ("printQuality.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("printQuality.I", this, value);
			}
		}

		[Register ("rawMode")]
		public bool RawMode {
			get {
				return _members.InstanceFields.GetBooleanValue ("rawMode.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("rawMode.Z", this, value);
			}
		}

		[Register ("rollPrinterCase")]
		public int RollPrinterCase {
			get {
				return _members.InstanceFields.GetInt32Value ("rollPrinterCase.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rollPrinterCase.I", this, value);
			}
		}

		/// <summary>
		/// Rotate180 (bool) and Rotation (int) are separate Java fields, and this wrapper does not
		/// derive one from the other.
		/// </summary>
		[Register ("rotate180")]
		public bool Rotate180 {
			get {
				return _members.InstanceFields.GetBooleanValue ("rotate180.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("rotate180.Z", this, value);
			}
		}

		[Register ("rotation")]
		public int Rotation {
			get {
				return _members.InstanceFields.GetInt32Value ("rotation.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("rotation.I", this, value);
			}
		}

		/// <summary>
		/// Same string marshalling as CustomPaperPath: the getter hands the local reference to
		/// GetString, and the setter frees its NewString reference in finally.
		/// </summary>
		[Register ("savePrnPath")]
		public string SavePrnPath {
			get {
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("savePrnPath.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					_members.InstanceFields.SetValue ("savePrnPath.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("skipStatusCheck")]
		public bool SkipStatusCheck {
			get {
				return _members.InstanceFields.GetBooleanValue ("skipStatusCheck.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("skipStatusCheck.Z", this, value);
			}
		}

		/// <summary>
		/// Plain int field, written as given with no check on the managed side.
		/// </summary>
		[Register ("speed")]
		public int Speed {
			get {
				return _members.InstanceFields.GetInt32Value ("speed.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("speed.I", this, value);
			}
		}

		[Register ("useLegacyHalftoneEngine")]
		public bool UseLegacyHalftoneEngine {
			get {
				return _members.InstanceFields.GetBooleanValue ("useLegacyHalftoneEngine.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("useLegacyHalftoneEngine.Z", this, value);
			}
		}

		[Register ("mirrorPrint")]
		public bool MirrorPrint {
			get {
				return _members.InstanceFields.GetBooleanValue ("mirrorPrint.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("mirrorPrint.Z", this, value);
			}
		}

		[Register ("isSpecialTape")]
		public bool IsSpecialTape {
			get {
				return _members.InstanceFields.GetBooleanValue ("isSpecialTape.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("isSpecialTape.Z", this, value);
			}
		}

		/// <summary>
		/// Only the top and left margins are wrapped as fields here, both as plain .I ints.
		/// </summary>
		[Register ("marginTop")]
		public int MarginTop {
			get {
				return _members.InstanceFields.GetInt32Value ("marginTop.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("marginTop.I", this, value);
			}
		}

		/// <summary>
		/// Like MarginTop, each access is its own JNI field read or write on this object.
		/// </summary>
		[Register ("marginLeft")]
		public int MarginLeft {
			get {
				return _members.InstanceFields.GetInt32Value ("marginLeft.I", this);
			}
			set {
				_members.InstanceFields.SetValue ("marginLeft.I", this, value);
			}
		}
	}
}
