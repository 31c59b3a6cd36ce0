/*
 * Exposes a Java barcode settings object and its nested setting classes to C# through JNI. Each
 * property reads or writes one Java field. On first use it looks up the field ID and caches it in
 * a static, then uses the wrapper's Handle to get or set the value, so all state lives in the Java
 * objects and the managed wrappers hold no copies. The outer Symbologies_ object holds one
 * reference per symbology. Those objects inherit shared enable, length, version or code-number
 * settings from abstract bases, and two Java enums supply split modes. Constructors allocate the
 * Java object, attach its handle, then run the Java constructor.
 */
using System;
using System.Text;
using Android.Runtime;
using Com.Ralraria.Bhtsdk.Barcode;

namespace Com.Ralraria.Bhtsdk.Barcode {
	/// <summary>
	/// Wraps the Java Symbologies class, whose instance fields each hold one settings object per
	/// symbology. DoNotGenerateAcw=true tells the Xamarin build not to emit a Java callable
	/// wrapper, because the Java class already exists in the bound library. A typical flow is to
	/// read a property such as Code39, change settings on the returned object, and let the Java
	/// side read that same object later.
	/// </summary>
	[Register ("com/ralraria/bhtsdk/barcode/Symbologies", DoNotGenerateAcw=true)]
	public class Symbologies_ : Java.Lang.Object {
		/// <summary>
		/// Cached JNI field IDs for the outer class's reference fields, one per property below.
		/// Each starts as IntPtr.Zero and is filled on the first get or set of its property. Field
		/// IDs belong to the Java class, not to one object, so one cached value serves every
		/// Symbologies_ instance.
		/// </summary>
		static IntPtr codabar_jfieldId;
		static IntPtr code128_jfieldId;
		static IntPtr code39_jfieldId;
		static IntPtr code93_jfieldId;
		static IntPtr dataMatrix_jfieldId;
		static IntPtr ean13UpcA_jfieldId;
		static IntPtr ean8_jfieldId;
		static IntPtr gs1Composite_jfieldId;
		static IntPtr gs1DataBar_jfieldId;
		static IntPtr gs1DataBarExpanded_jfieldId;
		static IntPtr gs1DataBarLimited_jfieldId;
		static IntPtr iqrCode_jfieldId;
		static IntPtr itf_jfieldId;
		static IntPtr maxiCode_jfieldId;
		static IntPtr microPdf417_jfieldId;
		static IntPtr microQr_jfieldId;
		static IntPtr msi_jfieldId;
		static IntPtr pdf417_jfieldId;
		static IntPtr qrCode_jfieldId;
		static IntPtr sqrc_jfieldId;
		static IntPtr stf_jfieldId;
		static IntPtr upcE_jfieldId;

		/// <summary>
		/// Returns the Java object stored in field "codabar", wrapped as Codabar_, or null when
		/// that field holds null. The wrapper refers to the same Java object the field holds, so
		/// symbologies.Codabar.LengthMin = 4 changes the stored settings without assigning Codabar
		/// back. Assigning a different Codabar_ replaces the reference held by the field.
		/// </summary>
		[Register ("codabar")]
		public Symbologies_.Codabar_ Codabar {
			get {
				// The lookup goes through class_ref, so the first access also resolves the Java
				// class. The descriptor must name exactly the field's declared Java type; if the
				// name or the type differs, GetFieldID raises NoSuchFieldError on first use
				// instead of returning an ID.
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Codabar;");
				// GetObjectField returns a JNI local reference, and TransferLocalRef hands it to
				// GetObject, which becomes responsible for releasing it, so the getter does not
				// delete it itself.
				return GetObject<Symbologies_.Codabar_> (JNIEnv.GetObjectField (Handle, codabar_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (codabar_jfieldId == IntPtr.Zero)
					codabar_jfieldId = JNIEnv.GetFieldID (class_ref, "codabar", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Codabar;");
				// ToLocalJniHandle makes a fresh local reference to the wrapped Java object, or
				// IntPtr.Zero for a null value, which stores null in the field. The setter owns
				// this reference and must release it.
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, codabar_jfieldId, local_value);
				} finally {
					// The local reference is deleted in finally, so it is released even when
					// SetField throws. The Java field keeps its own reference to the object, so
					// deleting the local one does not free the settings object. Without this step,
					// each assignment would leave a local reference behind until the JNI frame
					// ends.
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "code128" uses the same lookup, wrap and release steps as Codabar. Code128_ adds
		/// no settings of its own, so everything configurable on it comes from
		/// Symbology1dBaseWithLength_: Enabled, LengthMin and LengthMax.
		/// </summary>
		[Register ("code128")]
		public Symbologies_.Code128_ Code128 {
			get {
				if (code128_jfieldId == IntPtr.Zero)
					code128_jfieldId = JNIEnv.GetFieldID (class_ref, "code128", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code128;");
				return GetObject<Symbologies_.Code128_> (JNIEnv.GetObjectField (Handle, code128_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code128_jfieldId == IntPtr.Zero)
					code128_jfieldId = JNIEnv.GetFieldID (class_ref, "code128", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code128;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code128_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "code39" holds a Code39_, which adds VerifyCheckDigit to the inherited enable flag
		/// and length range. Reading this property twice gives wrappers over the same Java object
		/// unless the field was reassigned in between.
		/// </summary>
		[Register ("code39")]
		public Symbologies_.Code39_ Code39 {
			get {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code39;");
				return GetObject<Symbologies_.Code39_> (JNIEnv.GetObjectField (Handle, code39_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code39_jfieldId == IntPtr.Zero)
					code39_jfieldId = JNIEnv.GetFieldID (class_ref, "code39", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code39;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code39_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "code93" holds a Code93_, which, like Code128_, has only the inherited Enabled,
		/// LengthMin and LengthMax settings.
		/// </summary>
		[Register ("code93")]
		public Symbologies_.Code93_ Code93 {
			get {
				if (code93_jfieldId == IntPtr.Zero)
					code93_jfieldId = JNIEnv.GetFieldID (class_ref, "code93", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code93;");
				return GetObject<Symbologies_.Code93_> (JNIEnv.GetObjectField (Handle, code93_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (code93_jfieldId == IntPtr.Zero)
					code93_jfieldId = JNIEnv.GetFieldID (class_ref, "code93", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Code93;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, code93_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "dataMatrix" holds a DataMatrix_ container rather than a leaf setting: its own
		/// Enabled flag plus Rectangle and Square objects that each carry a code-number range. For
		/// example, symbologies.DataMatrix.Square.CodeNumberMax = 10 follows two Java references
		/// and writes one int into the Square object.
		/// </summary>
		[Register ("dataMatrix")]
		public Symbologies_.DataMatrix_ DataMatrix {
			get {
				if (dataMatrix_jfieldId == IntPtr.Zero)
					dataMatrix_jfieldId = JNIEnv.GetFieldID (class_ref, "dataMatrix", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix;");
				return GetObject<Symbologies_.DataMatrix_> (JNIEnv.GetObjectField (Handle, dataMatrix_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (dataMatrix_jfieldId == IntPtr.Zero)
					dataMatrix_jfieldId = JNIEnv.GetFieldID (class_ref, "dataMatrix", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, dataMatrix_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "ean13UpcA" holds an Ean13UpcA_, whose settings all come from EanUpcBase_:
		/// Enabled, the AddOn object, and the FirstCharacter and SecondCharacter strings.
		/// </summary>
		[Register ("ean13UpcA")]
		public Symbologies_.Ean13UpcA_ Ean13UpcA {
			get {
				if (ean13UpcA_jfieldId == IntPtr.Zero)
					ean13UpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13UpcA", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Ean13UpcA;");
				return GetObject<Symbologies_.Ean13UpcA_> (JNIEnv.GetObjectField (Handle, ean13UpcA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean13UpcA_jfieldId == IntPtr.Zero)
					ean13UpcA_jfieldId = JNIEnv.GetFieldID (class_ref, "ean13UpcA", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Ean13UpcA;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean13UpcA_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "ean8" holds an Ean8_, another EanUpcBase_ subclass with the same add-on and
		/// character settings as Ean13UpcA.
		/// </summary>
		[Register ("ean8")]
		public Symbologies_.Ean8_ Ean8 {
			get {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Ean8;");
				return GetObject<Symbologies_.Ean8_> (JNIEnv.GetObjectField (Handle, ean8_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (ean8_jfieldId == IntPtr.Zero)
					ean8_jfieldId = JNIEnv.GetFieldID (class_ref, "ean8", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Ean8;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, ean8_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "gs1Composite" holds a Gs1Composite_, which offers only an Enabled flag and
		/// derives from none of the shared base classes in this file.
		/// </summary>
		[Register ("gs1Composite")]
		public Symbologies_.Gs1Composite_ Gs1Composite {
			get {
				if (gs1Composite_jfieldId == IntPtr.Zero)
					gs1Composite_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1Composite", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1Composite;");
				return GetObject<Symbologies_.Gs1Composite_> (JNIEnv.GetObjectField (Handle, gs1Composite_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1Composite_jfieldId == IntPtr.Zero)
					gs1Composite_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1Composite", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1Composite;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1Composite_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "gs1DataBar" holds a Gs1DataBar_. It derives from Symbology1dBase_ rather than
		/// from the length-aware base, so it has Enabled and Stacked but no LengthMin or LengthMax.
		/// </summary>
		[Register ("gs1DataBar")]
		public Symbologies_.Gs1DataBar_ Gs1DataBar {
			get {
				if (gs1DataBar_jfieldId == IntPtr.Zero)
					gs1DataBar_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBar;");
				return GetObject<Symbologies_.Gs1DataBar_> (JNIEnv.GetObjectField (Handle, gs1DataBar_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBar_jfieldId == IntPtr.Zero)
					gs1DataBar_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBar", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBar;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBar_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "gs1DataBarExpanded" holds a Gs1DataBarExpanded_, which, unlike Gs1DataBar, has a
		/// length range as well as its own Stacked flag.
		/// </summary>
		[Register ("gs1DataBarExpanded")]
		public Symbologies_.Gs1DataBarExpanded_ Gs1DataBarExpanded {
			get {
				if (gs1DataBarExpanded_jfieldId == IntPtr.Zero)
					gs1DataBarExpanded_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBarExpanded", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarExpanded;");
				return GetObject<Symbologies_.Gs1DataBarExpanded_> (JNIEnv.GetObjectField (Handle, gs1DataBarExpanded_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBarExpanded_jfieldId == IntPtr.Zero)
					gs1DataBarExpanded_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBarExpanded", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarExpanded;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBarExpanded_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "gs1DataBarLimited" holds a Gs1DataBarLimited_, whose only setting is the
		/// inherited Enabled flag.
		/// </summary>
		[Register ("gs1DataBarLimited")]
		public Symbologies_.Gs1DataBarLimited_ Gs1DataBarLimited {
			get {
				if (gs1DataBarLimited_jfieldId == IntPtr.Zero)
					gs1DataBarLimited_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBarLimited", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarLimited;");
				return GetObject<Symbologies_.Gs1DataBarLimited_> (JNIEnv.GetObjectField (Handle, gs1DataBarLimited_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (gs1DataBarLimited_jfieldId == IntPtr.Zero)
					gs1DataBarLimited_jfieldId = JNIEnv.GetFieldID (class_ref, "gs1DataBarLimited", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarLimited;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, gs1DataBarLimited_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "iqrCode" holds an IqrCode_ container with Enabled, a SplitModeIqr_ split mode,
		/// and Rectangle and Square objects that each carry a version range from QrCodeBase_.
		/// </summary>
		[Register ("iqrCode")]
		public Symbologies_.IqrCode_ IqrCode {
			get {
				if (iqrCode_jfieldId == IntPtr.Zero)
					iqrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "iqrCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode;");
				return GetObject<Symbologies_.IqrCode_> (JNIEnv.GetObjectField (Handle, iqrCode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (iqrCode_jfieldId == IntPtr.Zero)
					iqrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "iqrCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, iqrCode_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// The C# name Itf follows the Java field "itf", but the field's declared type is
		/// Symbologies$Interleaved2of5, so the wrapper type is Interleaved2of5_. If either side is
		/// renamed, the descriptor string must be kept in step with the Java declaration.
		/// </summary>
		[Register ("itf")]
		public Symbologies_.Interleaved2of5_ Itf {
			get {
				if (itf_jfieldId == IntPtr.Zero)
					itf_jfieldId = JNIEnv.GetFieldID (class_ref, "itf", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Interleaved2of5;");
				return GetObject<Symbologies_.Interleaved2of5_> (JNIEnv.GetObjectField (Handle, itf_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (itf_jfieldId == IntPtr.Zero)
					itf_jfieldId = JNIEnv.GetFieldID (class_ref, "itf", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Interleaved2of5;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, itf_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "maxiCode" holds a MaxiCode_, which has only an Enabled flag.
		/// </summary>
		[Register ("maxiCode")]
		public Symbologies_.MaxiCode_ MaxiCode {
			get {
				if (maxiCode_jfieldId == IntPtr.Zero)
					maxiCode_jfieldId = JNIEnv.GetFieldID (class_ref, "maxiCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MaxiCode;");
				return GetObject<Symbologies_.MaxiCode_> (JNIEnv.GetObjectField (Handle, maxiCode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (maxiCode_jfieldId == IntPtr.Zero)
					maxiCode_jfieldId = JNIEnv.GetFieldID (class_ref, "maxiCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MaxiCode;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, maxiCode_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "microPdf417" holds a MicroPdf417_, which has only an Enabled flag and is not
		/// related by inheritance to Pdf417_.
		/// </summary>
		[Register ("microPdf417")]
		public Symbologies_.MicroPdf417_ MicroPdf417 {
			get {
				if (microPdf417_jfieldId == IntPtr.Zero)
					microPdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "microPdf417", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MicroPdf417;");
				return GetObject<Symbologies_.MicroPdf417_> (JNIEnv.GetObjectField (Handle, microPdf417_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (microPdf417_jfieldId == IntPtr.Zero)
					microPdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "microPdf417", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MicroPdf417;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, microPdf417_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "microQr" holds a MicroQr_, a direct QrCodeBase_ subclass. It is configured
		/// through Enabled, VersionMin and VersionMax and has no nested sub-objects.
		/// </summary>
		[Register ("microQr")]
		public Symbologies_.MicroQr_ MicroQr {
			get {
				if (microQr_jfieldId == IntPtr.Zero)
					microQr_jfieldId = JNIEnv.GetFieldID (class_ref, "microQr", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MicroQr;");
				return GetObject<Symbologies_.MicroQr_> (JNIEnv.GetObjectField (Handle, microQr_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (microQr_jfieldId == IntPtr.Zero)
					microQr_jfieldId = JNIEnv.GetFieldID (class_ref, "microQr", "Lcom/ralraria/bhtsdk/barcode/Symbologies$MicroQr;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, microQr_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "msi" holds an Msi_, which adds an int NumberOfCheckDigitVerification to the
		/// inherited enable flag and length range.
		/// </summary>
		[Register ("msi")]
		public Symbologies_.Msi_ Msi {
			get {
				if (msi_jfieldId == IntPtr.Zero)
					msi_jfieldId = JNIEnv.GetFieldID (class_ref, "msi", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Msi;");
				return GetObject<Symbologies_.Msi_> (JNIEnv.GetObjectField (Handle, msi_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (msi_jfieldId == IntPtr.Zero)
					msi_jfieldId = JNIEnv.GetFieldID (class_ref, "msi", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Msi;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, msi_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "pdf417" holds a Pdf417_ with only an Enabled flag.
		/// </summary>
		[Register ("pdf417")]
		public Symbologies_.Pdf417_ Pdf417 {
			get {
				if (pdf417_jfieldId == IntPtr.Zero)
					pdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "pdf417", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Pdf417;");
				return GetObject<Symbologies_.Pdf417_> (JNIEnv.GetObjectField (Handle, pdf417_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (pdf417_jfieldId == IntPtr.Zero)
					pdf417_jfieldId = JNIEnv.GetFieldID (class_ref, "pdf417", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Pdf417;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, pdf417_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "qrCode" holds a QrCode_ container: Enabled, a SplitModeQr_ split mode, and Model1
		/// and Model2 objects that each carry their own version range.
		/// </summary>
		[Register ("qrCode")]
		public Symbologies_.QrCode_ QrCode {
			get {
				if (qrCode_jfieldId == IntPtr.Zero)
					qrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "qrCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode;");
				return GetObject<Symbologies_.QrCode_> (JNIEnv.GetObjectField (Handle, qrCode_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (qrCode_jfieldId == IntPtr.Zero)
					qrCode_jfieldId = JNIEnv.GetFieldID (class_ref, "qrCode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, qrCode_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "sqrc" holds an Sqrc_, which, like MicroQr_, is a plain QrCodeBase_ subclass with
		/// Enabled and a version range.
		/// </summary>
		[Register ("sqrc")]
		public Symbologies_.Sqrc_ Sqrc {
			get {
				if (sqrc_jfieldId == IntPtr.Zero)
					sqrc_jfieldId = JNIEnv.GetFieldID (class_ref, "sqrc", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Sqrc;");
				return GetObject<Symbologies_.Sqrc_> (JNIEnv.GetObjectField (Handle, sqrc_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (sqrc_jfieldId == IntPtr.Zero)
					sqrc_jfieldId = JNIEnv.GetFieldID (class_ref, "sqrc", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Sqrc;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, sqrc_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// As with Itf, the C# name follows the Java field "stf", while the field's declared type
		/// is Symbologies$Standard2of5. It is wrapped here as Standard2of5_, with a start/stop
		/// character string and a check-digit flag.
		/// </summary>
		[Register ("stf")]
		public Symbologies_.Standard2of5_ Stf {
			get {
				if (stf_jfieldId == IntPtr.Zero)
					stf_jfieldId = JNIEnv.GetFieldID (class_ref, "stf", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Standard2of5;");
				return GetObject<Symbologies_.Standard2of5_> (JNIEnv.GetObjectField (Handle, stf_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (stf_jfieldId == IntPtr.Zero)
					stf_jfieldId = JNIEnv.GetFieldID (class_ref, "stf", "Lcom/ralraria/bhtsdk/barcode/Symbologies$Standard2of5;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, stf_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}

		/// <summary>
		/// Field "upcE" holds a UpcE_, the third EanUpcBase_ subclass, which shares its add-on and
		/// character settings.
		/// </summary>
		[Register ("upcE")]
		public Symbologies_.UpcE_ UpcE {
			get {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/ralraria/bhtsdk/barcode/Symbologies$UpcE;");
				return GetObject<Symbologies_.UpcE_> (JNIEnv.GetObjectField (Handle, upcE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (upcE_jfieldId == IntPtr.Zero)
					upcE_jfieldId = JNIEnv.GetFieldID (class_ref, "upcE", "Lcom/ralraria/bhtsdk/barcode/Symbologies$UpcE;");
				IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, upcE_jfieldId, local_value);
				} finally {
					JNIEnv.DeleteLocalRef (local_value);
				}
			}
		}
		/// <summary>
		/// Holds the Java class reference that FindClass caches on first use. It starts as
		/// IntPtr.Zero and is reused afterwards, so the lookup by class name happens once, not on
		/// every field access.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method ID lookup on the outer class goes through this property. Nested
		/// classes declare their own class_ref with new, so inside a nested type the unqualified
		/// name means that nested Java class, not this one.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies", ref java_class_handle);
			}
		}

		/// <summary>
		/// The base Java.Lang.Object machinery uses ThresholdClass and ThresholdType to learn which
		/// Java class and which managed type this binding layer stands for. For example, it
		/// compares GetType() with ThresholdType to tell a plain wrapper from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override System.Type ThresholdType {
			get { return typeof (Symbologies_); }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer states whether the wrapper takes over a
		/// local reference or only borrows it. The runtime uses this constructor when GetObject
		/// must create a wrapper, and subclass constructors chain to it with IntPtr.Zero, so no
		/// Java object is created at that level.
		/// </summary>
		protected Symbologies_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


		/// <summary>
		/// Cached method ID of the Java no-argument constructor. It is looked up only on the branch
		/// that creates exactly a Symbologies_.
		/// </summary>
		static IntPtr id_ctor;
		/// <summary>
		/// Creates a new Java Symbologies object. The base call passes IntPtr.Zero with
		/// DoNotTransfer, so on entry the wrapper has no Java peer and the body must make one.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe Symbologies_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer was attached before this body ran. Building
			// another Java object would leave that peer without its wrapper, so the body stops
			// here.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass, the Java object must be an instance of that subclass's own
			// registered Java type, so creation goes by GetType() and the "()V" signature rather
			// than by class_ref. Using class_ref here would produce a plain Symbologies object
			// with no link to the subclass's overrides.
			if (GetType () != typeof (Symbologies_)) {
				// Creation is split into steps. StartCreateInstance allocates the Java object
				// without running its constructor, SetHandle attaches it to this wrapper, and
				// FinishCreateInstance then runs the constructor. Because the handle is attached
				// first, the runtime already finds this wrapper if the Java constructor calls back
				// into managed code.
				SetHandle (
						JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// On the exact-type branch, the constructor's method ID is looked up once and cached.
			// The same allocate, attach, construct order is then used against the Symbologies
			// class itself.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}
		/// <summary>
		/// Field ID cache declared on the outer class but used only by the AddOn2Digit property of
		/// AddOn_. Because AddOn_ fills it through its own class_ref, the ID belongs to the AddOn
		/// Java class. Another nested type could use it only on objects that inherit that field.
		/// </summary>
		static IntPtr addOn2Digit_jfieldId;

		/// <summary>
		/// Wraps Symbologies$AddOn, which EanUpcBase_.AddOn exposes for the EAN/UPC settings. It
		/// holds four booleans: AddOn2Digit, AddOn5Digit, Enabled and OnlyWithAddOn.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$AddOn", DoNotGenerateAcw=true)]
		public class AddOn_ : Java.Lang.Object {

			/// <summary>
			/// Boolean field with JNI descriptor "Z". GetBooleanField and SetField read and write
			/// it directly in the Java object, so a change is seen by every holder of this AddOn
			/// object.
			/// </summary>
			[Register ("addOn2Digit")]
			public bool AddOn2Digit {
				get {
					if (addOn2Digit_jfieldId == IntPtr.Zero)
						addOn2Digit_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn2Digit", "Z");
					return JNIEnv.GetBooleanField (Handle, addOn2Digit_jfieldId);
				}
				set {
					if (addOn2Digit_jfieldId == IntPtr.Zero)
						addOn2Digit_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn2Digit", "Z");
					JNIEnv.SetField (Handle, addOn2Digit_jfieldId, value);
				}
			}
			static IntPtr addOn5Digit_jfieldId;

			/// <summary>
			/// Follows the same pattern for "addOn5Digit", but this cache is declared on AddOn_
			/// itself rather than on the outer class like addOn2Digit_jfieldId. Both end up holding
			/// IDs looked up against the AddOn class.
			/// </summary>
			[Register ("addOn5Digit")]
			public bool AddOn5Digit {
				get {
					if (addOn5Digit_jfieldId == IntPtr.Zero)
						addOn5Digit_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn5Digit", "Z");
					return JNIEnv.GetBooleanField (Handle, addOn5Digit_jfieldId);
				}
				set {
					if (addOn5Digit_jfieldId == IntPtr.Zero)
						addOn5Digit_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn5Digit", "Z");
					JNIEnv.SetField (Handle, addOn5Digit_jfieldId, value);
				}
			}
			static IntPtr enabled_jfieldId;

			/// <summary>
			/// This enabled_jfieldId is AddOn_'s own static. Each nested class here declares a
			/// separate enabled cache, so an ID found for one Java class is not reused for an
			/// unrelated class.
			/// </summary>
			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			static IntPtr onlyWithAddOn_jfieldId;

			/// <summary>
			/// Boolean field "onlyWithAddOn". The binding stores whatever value is set without
			/// comparing it with Enabled or the two digit flags, so any combination of the four
			/// booleans can be written.
			/// </summary>
			[Register ("onlyWithAddOn")]
			public bool OnlyWithAddOn {
				get {
					if (onlyWithAddOn_jfieldId == IntPtr.Zero)
						onlyWithAddOn_jfieldId = JNIEnv.GetFieldID (class_ref, "onlyWithAddOn", "Z");
					return JNIEnv.GetBooleanField (Handle, onlyWithAddOn_jfieldId);
				}
				set {
					if (onlyWithAddOn_jfieldId == IntPtr.Zero)
						onlyWithAddOn_jfieldId = JNIEnv.GetFieldID (class_ref, "onlyWithAddOn", "Z");
					JNIEnv.SetField (Handle, onlyWithAddOn_jfieldId, value);
				}
			}
			/// <summary>
			/// The new modifier hides the outer class's java_class_handle and class_ref, so every
			/// unqualified class_ref inside AddOn_ resolves to Symbologies$AddOn. Without it, the
			/// field lookups above would be made against the outer Symbologies class and fail with
			/// NoSuchFieldError.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$AddOn", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.AddOn_); }
			}

			/// <summary>
			/// The runtime uses this constructor when it wraps an AddOn object obtained from Java,
			/// for example from EanUpcBase_.AddOn.
			/// </summary>
			protected AddOn_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			/// <summary>
			/// Uses the same three-way creation as the outer constructor, aimed at
			/// Symbologies$AddOn. It stops if a peer exists, creates through the managed subclass's
			/// Java type, or calls the AddOn no-argument constructor.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe AddOn_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.AddOn_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Codabar, adding a start/stop character string and a check-digit flag
		/// to the inherited enable flag and length range. It declares no public parameterless
		/// constructor, so managed code obtains instances by wrapping existing Java objects,
		/// typically from Symbologies_.Codabar.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Codabar", DoNotGenerateAcw=true)]
		public class Codabar_ : Symbologies_.Symbology1dBaseWithLength_ {

			static IntPtr startStopCharacter_jfieldId;

			/// <summary>
			/// Java String field. The getter converts the Java string from GetObjectField into a
			/// .NET string and gives GetString ownership of the local reference. The setter creates
			/// a new Java string with NewString, stores it, and deletes that local reference in
			/// finally. No length or content check is made here.
			/// </summary>
			[Register ("startStopCharacter")]
			public string StartStopCharacter {
				get {
					if (startStopCharacter_jfieldId == IntPtr.Zero)
						startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, startStopCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (startStopCharacter_jfieldId == IntPtr.Zero)
						startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, startStopCharacter_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr verifyCheckDigit_jfieldId;

			/// <summary>
			/// Java boolean field "verifyCheckDigit", looked up on the Codabar class. Code39_,
			/// Interleaved2of5_ and Standard2of5_ each declare their own property and cache under
			/// the same Java name, each looking the field up through its own class_ref.
			/// </summary>
			[Register ("verifyCheckDigit")]
			public bool VerifyCheckDigit {
				get {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					return JNIEnv.GetBooleanField (Handle, verifyCheckDigit_jfieldId);
				}
				set {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					JNIEnv.SetField (Handle, verifyCheckDigit_jfieldId, value);
				}
			}
			/// <summary>
			/// Hides Symbology1dBaseWithLength_.class_ref, so StartStopCharacter and
			/// VerifyCheckDigit are looked up on the Codabar class. The inherited length and enable
			/// properties keep resolving through their own base classes' class_ref.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Codabar", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Codabar_); }
			}

			/// <summary>
			/// Wraps an existing Codabar object handle. This is Codabar_'s only constructor and is
			/// used when the runtime builds a wrapper.
			/// </summary>
			protected Codabar_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
		/// <summary>
		/// Field ID caches used only by DataMatrixBase_'s CodeNumberMax and CodeNumberMin. They are
		/// looked up against the DataMatrixBase class, and JNI field IDs from a superclass are
		/// valid on subclass objects. One cached ID therefore serves both DataMatrix_.Rectangle_
		/// and DataMatrix_.Square_ instances.
		/// </summary>
		static IntPtr codeNumberMax_jfieldId;
		static IntPtr codeNumberMin_jfieldId;

		/// <summary>
		/// Abstract wrapper for Symbologies$DataMatrixBase: a code-number range and an enable flag
		/// shared by the rectangle and square DataMatrix settings. Because it is abstract, C#
		/// cannot instantiate it directly, and the runtime wraps Java objects that map only to this
		/// type through DataMatrixBase_Invoker.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrixBase", DoNotGenerateAcw=true)]
		public abstract class DataMatrixBase_ : Java.Lang.Object {

			/// <summary>
			/// Java int field (descriptor "I"), read and written as is. The binding does not
			/// compare it with CodeNumberMin, so setting CodeNumberMax = 5 while CodeNumberMin is
			/// 20 is stored unchanged.
			/// </summary>
			[Register ("codeNumberMax")]
			public int CodeNumberMax {
				get {
					if (codeNumberMax_jfieldId == IntPtr.Zero)
						codeNumberMax_jfieldId = JNIEnv.GetFieldID (class_ref, "codeNumberMax", "I");
					return JNIEnv.GetIntField (Handle, codeNumberMax_jfieldId);
				}
				set {
					if (codeNumberMax_jfieldId == IntPtr.Zero)
						codeNumberMax_jfieldId = JNIEnv.GetFieldID (class_ref, "codeNumberMax", "I");
					JNIEnv.SetField (Handle, codeNumberMax_jfieldId, value);
				}
			}

			/// <summary>
			/// Lower end of the same range, stored the same way through the cached
			/// codeNumberMin_jfieldId.
			/// </summary>
			[Register ("codeNumberMin")]
			public int CodeNumberMin {
				get {
					if (codeNumberMin_jfieldId == IntPtr.Zero)
						codeNumberMin_jfieldId = JNIEnv.GetFieldID (class_ref, "codeNumberMin", "I");
					return JNIEnv.GetIntField (Handle, codeNumberMin_jfieldId);
				}
				set {
					if (codeNumberMin_jfieldId == IntPtr.Zero)
						codeNumberMin_jfieldId = JNIEnv.GetFieldID (class_ref, "codeNumberMin", "I");
					JNIEnv.SetField (Handle, codeNumberMin_jfieldId, value);
				}
			}
			/// <summary>
			/// DataMatrixBase_'s own enabled cache, separate from DataMatrix_'s. The container's
			/// Enabled and each shape's Enabled read and write different Java objects.
			/// </summary>
			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			/// <summary>
			/// Redirects class_ref inside DataMatrixBase_ to the DataMatrixBase class, which is
			/// where the code-number and enabled lookups must be made.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrixBase", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.DataMatrixBase_); }
			}

			/// <summary>
			/// Rectangle_, Square_ and DataMatrixBase_Invoker chain to this handle constructor when
			/// the runtime wraps an existing Java object.
			/// </summary>
			protected DataMatrixBase_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			/// <summary>
			/// Because the type is abstract, this constructor runs only as part of a managed
			/// subclass. In that case GetType() differs from DataMatrixBase_, and the Java object
			/// is created from that subclass's own Java type.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe DataMatrixBase_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.DataMatrixBase_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Concrete subclass that the runtime instantiates when it must wrap a Java object as
		/// DataMatrixBase_ but cannot create the abstract type. The runtime finds it by appending
		/// Invoker to the abstract type's name, so the name must not change. It adds only its own
		/// ThresholdType.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrixBase", DoNotGenerateAcw=true)]
		internal class DataMatrixBase_Invoker : Symbologies_.DataMatrixBase_ {

			public DataMatrixBase_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			protected override global::System.Type ThresholdType {
				get { return typeof (DataMatrixBase_Invoker); }
			}
		}

		/// <summary>
		/// Wraps the Java enum Symbologies$SplitModeIqr, which has three constants. The type is
		/// sealed and has only an internal constructor, so wrappers come from the static
		/// properties, ValueOf or Values, all of which return existing Java enum constants.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr", DoNotGenerateAcw=true)]
		public sealed class SplitModeIqr_ : Java.Lang.Enum {

			static IntPtr DISABLED_jfieldId;

			/// <summary>
			/// Reads the static field DISABLED from the enum class on every call; only the field ID
			/// is cached. GetStaticFieldID is used instead of GetFieldID because enum constants are
			/// static fields.
			/// </summary>
			[Register ("DISABLED")]
			public static Symbologies_.SplitModeIqr_ Disabled {
				get {
					if (DISABLED_jfieldId == IntPtr.Zero)
						DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
					return GetObject<Symbologies_.SplitModeIqr_> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr EDIT_jfieldId;

			[Register ("EDIT")]
			public static Symbologies_.SplitModeIqr_ Edit {
				get {
					if (EDIT_jfieldId == IntPtr.Zero)
						EDIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDIT", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
					return GetObject<Symbologies_.SplitModeIqr_> (JNIEnv.GetStaticObjectField (class_ref, EDIT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr NON_EDIT_jfieldId;

			[Register ("NON_EDIT")]
			public static Symbologies_.SplitModeIqr_ NonEdit {
				get {
					if (NON_EDIT_jfieldId == IntPtr.Zero)
						NON_EDIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NON_EDIT", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
					return GetObject<Symbologies_.SplitModeIqr_> (JNIEnv.GetStaticObjectField (class_ref, NON_EDIT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.SplitModeIqr_); }
			}

			internal SplitModeIqr_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cached method ID for the Java instance method getId, whose signature is ()I.
			/// </summary>
			static IntPtr id_getId;
			/// <summary>
			/// Calls Java getId on this constant and returns its int result. The numbers are
			/// defined by the Java enum and are not visible here.
			/// </summary>
			public int Id {
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					return JNIEnv.CallIntMethod  (Handle, id_getId);
				}
			}
			static IntPtr id_valueOf_Ljava_lang_String_;

			/// <summary>
			/// Converts p0 to a Java string, passes it as the single JValue argument to the static
			/// valueOf, and wraps the returned constant. Java's Enum.valueOf throws
			/// IllegalArgumentException when no constant has that exact name, for example
			/// "disabled" instead of "DISABLED", and that exception surfaces in managed code.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;", "")]
			public static unsafe Symbologies_.SplitModeIqr_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// stackalloc keeps the one-element argument array on the stack for this call
					// only. native_p0 must stay alive until CallStaticObjectMethod returns, which
					// is why it is deleted only in the finally block.
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return GetObject<Symbologies_.SplitModeIqr_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			static IntPtr id_values;

			/// <summary>
			/// Calls the static values() method, which returns a Java array of the constants in
			/// declaration order, and converts it with GetArray into a managed SplitModeIqr_ array.
			/// TransferLocalRef hands the array's local reference to GetArray.
			/// </summary>
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;", "")]
			public static Symbologies_.SplitModeIqr_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
				return (Symbologies_.SplitModeIqr_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Symbologies_.SplitModeIqr_));
			}
		}
		/// <summary>
		/// Cache for BATCH_EDIT's static field ID. It is declared on the outer class but used only
		/// by SplitModeQr_.BatchEdit, against SplitModeQr's class_ref.
		/// </summary>
		static IntPtr BATCH_EDIT_jfieldId;

		/// <summary>
		/// Wraps the Java enum Symbologies$SplitModeQr. It mirrors SplitModeIqr_ but has a fourth
		/// constant, BATCH_EDIT, and the two enums are not interchangeable: QrCode_.SplitMode takes
		/// this type, while IqrCode_.SplitMode takes SplitModeIqr_.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr", DoNotGenerateAcw=true)]
		public sealed class SplitModeQr_ : Java.Lang.Enum {

			/// <summary>
			/// Reads the BATCH_EDIT constant. Like the other constants, it is fetched as a static
			/// field of type Symbologies$SplitModeQr on every call, with only the ID cached.
			/// </summary>
			[Register ("BATCH_EDIT")]
			public static Symbologies_.SplitModeQr_ BatchEdit {
				get {
					if (BATCH_EDIT_jfieldId == IntPtr.Zero)
						BATCH_EDIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BATCH_EDIT", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.GetStaticObjectField (class_ref, BATCH_EDIT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr DISABLED_jfieldId;

			[Register ("DISABLED")]
			public static Symbologies_.SplitModeQr_ Disabled {
				get {
					if (DISABLED_jfieldId == IntPtr.Zero)
						DISABLED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISABLED", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.GetStaticObjectField (class_ref, DISABLED_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr EDIT_jfieldId;

			[Register ("EDIT")]
			public static Symbologies_.SplitModeQr_ Edit {
				get {
					if (EDIT_jfieldId == IntPtr.Zero)
						EDIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDIT", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.GetStaticObjectField (class_ref, EDIT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			static IntPtr NON_EDIT_jfieldId;

			[Register ("NON_EDIT")]
			public static Symbologies_.SplitModeQr_ NonEdit {
				get {
					if (NON_EDIT_jfieldId == IntPtr.Zero)
						NON_EDIT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "NON_EDIT", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.GetStaticObjectField (class_ref, NON_EDIT_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.SplitModeQr_); }
			}

			internal SplitModeQr_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_getId;
			/// <summary>
			/// Makes the same getId call as SplitModeIqr_.Id but keeps its own cached method ID,
			/// because the lookup is made against the SplitModeQr class.
			/// </summary>
			public int Id {
				[Register ("getId", "()I", "GetGetIdHandler")]
				get {
					if (id_getId == IntPtr.Zero)
						id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()I");
					return JNIEnv.CallIntMethod  (Handle, id_getId);
				}
			}
			static IntPtr id_valueOf_Ljava_lang_String_;

			/// <summary>
			/// Valid names are exactly those of the four SplitModeQr constants. Any other string,
			/// including one that differs only in case, makes Java throw IllegalArgumentException.
			/// </summary>
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;", "")]
			public static unsafe Symbologies_.SplitModeQr_ ValueOf (string p0)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
			static IntPtr id_values;

			/// <summary>
			/// Returns a new managed array holding the SplitModeQr constants in Java declaration
			/// order, converted from the array that values() returns.
			/// </summary>
			[Register ("values", "()[Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;", "")]
			public static Symbologies_.SplitModeQr_[] Values ()
			{
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
				return (Symbologies_.SplitModeQr_[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (Symbologies_.SplitModeQr_));
			}
		}
		/// <summary>
		/// Version-range field ID caches declared on the outer class and used only by QrCodeBase_'s
		/// VersionMax and VersionMin. They are looked up against the QrCodeBase class, so they work
		/// on every subclass instance: MicroQr_, Sqrc_, and the IqrCode_ and QrCode_ sub-objects.
		/// </summary>
		static IntPtr versionMax_jfieldId;
		static IntPtr versionMin_jfieldId;

		/// <summary>
		/// Abstract wrapper for Symbologies$QrCodeBase: an enable flag plus a version range, shared
		/// by the QR-family settings. Concrete wrappers derive from it, and QrCodeBase_Invoker
		/// covers Java objects that the runtime can map only to this abstract type.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$QrCodeBase", DoNotGenerateAcw=true)]
		public abstract class QrCodeBase_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}

			/// <summary>
			/// Java int field "versionMax", written as given. No ordering against VersionMin is
			/// enforced here.
			/// </summary>
			[Register ("versionMax")]
			public int VersionMax {
				get {
					if (versionMax_jfieldId == IntPtr.Zero)
						versionMax_jfieldId = JNIEnv.GetFieldID (class_ref, "versionMax", "I");
					return JNIEnv.GetIntField (Handle, versionMax_jfieldId);
				}
				set {
					if (versionMax_jfieldId == IntPtr.Zero)
						versionMax_jfieldId = JNIEnv.GetFieldID (class_ref, "versionMax", "I");
					JNIEnv.SetField (Handle, versionMax_jfieldId, value);
				}
			}

			/// <summary>
			/// Lower bound of the version range, stored through versionMin_jfieldId in the same
			/// way.
			/// </summary>
			[Register ("versionMin")]
			public int VersionMin {
				get {
					if (versionMin_jfieldId == IntPtr.Zero)
						versionMin_jfieldId = JNIEnv.GetFieldID (class_ref, "versionMin", "I");
					return JNIEnv.GetIntField (Handle, versionMin_jfieldId);
				}
				set {
					if (versionMin_jfieldId == IntPtr.Zero)
						versionMin_jfieldId = JNIEnv.GetFieldID (class_ref, "versionMin", "I");
					JNIEnv.SetField (Handle, versionMin_jfieldId, value);
				}
			}
			/// <summary>
			/// Redirects class_ref inside QrCodeBase_ to the QrCodeBase class, so the three field
			/// IDs above resolve there rather than in a subclass or in the outer class.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$QrCodeBase", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.QrCodeBase_); }
			}

			protected QrCodeBase_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			/// <summary>
			/// Because the type is abstract, this body runs only as part of a managed subclass's
			/// construction. Creation then goes through that subclass's own Java type.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe QrCodeBase_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.QrCodeBase_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Concrete subclass that the runtime uses to wrap a Java object as QrCodeBase_. It is
		/// found by appending Invoker to the abstract type's name.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/Symbologies$QrCodeBase", DoNotGenerateAcw=true)]
		internal class QrCodeBase_Invoker : Symbologies_.QrCodeBase_ {

			public QrCodeBase_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			protected override global::System.Type ThresholdType {
				get { return typeof (QrCodeBase_Invoker); }
			}
		}
		/// <summary>
		/// Wraps Symbologies$DataMatrix, a container with its own Enabled flag and two
		/// DataMatrixBase_ sub-objects, one for rectangle and one for square settings, reached
		/// through Rectangle and Square.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix", DoNotGenerateAcw=true)]
		public class DataMatrix_ : Java.Lang.Object {

			/// <summary>
			/// Enabled cache for the DataMatrix class itself. Reading DataMatrix.Enabled touches a
			/// different object than DataMatrix.Square.Enabled.
			/// </summary>
			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			static IntPtr rectangle_jfieldId;

			/// <summary>
			/// Reads or replaces the sub-object in field "rectangle". Reading returns a wrapper
			/// over the stored object, so edits through it change this container's settings.
			/// Assigning null stores null, after which Rectangle returns null.
			/// </summary>
			[Register ("rectangle")]
			public Symbologies_.DataMatrix_.Rectangle_ Rectangle {
				get {
					if (rectangle_jfieldId == IntPtr.Zero)
						rectangle_jfieldId = JNIEnv.GetFieldID (class_ref, "rectangle", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Rectangle;");
					return GetObject<Symbologies_.DataMatrix_.Rectangle_> (JNIEnv.GetObjectField (Handle, rectangle_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (rectangle_jfieldId == IntPtr.Zero)
						rectangle_jfieldId = JNIEnv.GetFieldID (class_ref, "rectangle", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Rectangle;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, rectangle_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr square_jfieldId;

			/// <summary>
			/// Works like Rectangle for field "square", wrapped as DataMatrix_.Square_.
			/// </summary>
			[Register ("square")]
			public Symbologies_.DataMatrix_.Square_ Square {
				get {
					if (square_jfieldId == IntPtr.Zero)
						square_jfieldId = JNIEnv.GetFieldID (class_ref, "square", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Square;");
					return GetObject<Symbologies_.DataMatrix_.Square_> (JNIEnv.GetObjectField (Handle, square_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (square_jfieldId == IntPtr.Zero)
						square_jfieldId = JNIEnv.GetFieldID (class_ref, "square", "Lcom/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Square;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, square_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			/// <summary>
			/// Hides the outer class_ref, so the enabled, rectangle and square lookups resolve
			/// against Symbologies$DataMatrix.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.DataMatrix_); }
			}

			protected DataMatrix_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe DataMatrix_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.DataMatrix_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Wraps Symbologies$DataMatrix$Rectangle. It declares no settings of its own and
			/// inherits CodeNumberMin, CodeNumberMax and Enabled from DataMatrixBase_, whose field
			/// IDs were looked up on the base class and apply to this subclass's objects.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Rectangle", DoNotGenerateAcw=true)]
			public class Rectangle_ : Symbologies_.DataMatrixBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Rectangle", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.DataMatrix_.Rectangle_); }
				}

				protected Rectangle_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			/// <summary>
			/// Wraps Symbologies$DataMatrix$Square, the square counterpart of Rectangle_, with the
			/// same inherited settings. It has no public parameterless constructor, so instances
			/// come from DataMatrix_.Square.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Square", DoNotGenerateAcw=true)]
			public class Square_ : Symbologies_.DataMatrixBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$DataMatrix$Square", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.DataMatrix_.Square_); }
				}

				protected Square_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}

		/// <summary>
		/// Wraps Symbologies$Code128. It adds nothing to Symbology1dBaseWithLength_, but it still
		/// hides class_ref so that its constructor's &lt;init&gt; lookup targets the Code128 class.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Code128", DoNotGenerateAcw=true)]
		public class Code128_ : Symbologies_.Symbology1dBaseWithLength_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Code128", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Code128_); }
			}

			protected Code128_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			/// <summary>
			/// Creates a new Java Code128 object. The base call reaches Java.Lang.Object only
			/// through handle constructors, so the parameterless constructors of
			/// Symbology1dBaseWithLength_ and Symbology1dBase_ never run and the body below makes
			/// exactly one Java object.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public unsafe Code128_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Code128_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Code39, adding VerifyCheckDigit to the inherited enable flag and
		/// length range.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Code39", DoNotGenerateAcw=true)]
		public class Code39_ : Symbologies_.Symbology1dBaseWithLength_ {

			/// <summary>
			/// Looked up against the Code39 class and kept apart from Codabar_'s cache of the same
			/// name, because each class resolves the field through its own class_ref.
			/// </summary>
			static IntPtr verifyCheckDigit_jfieldId;

			[Register ("verifyCheckDigit")]
			public bool VerifyCheckDigit {
				get {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					return JNIEnv.GetBooleanField (Handle, verifyCheckDigit_jfieldId);
				}
				set {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					JNIEnv.SetField (Handle, verifyCheckDigit_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Code39", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Code39_); }
			}

			protected Code39_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Code39_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Code39_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Code93 with only the inherited settings. Its constructor creates a
		/// Code93 Java object in the same allocate, attach, construct order.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Code93", DoNotGenerateAcw=true)]
		public class Code93_ : Symbologies_.Symbology1dBaseWithLength_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Code93", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Code93_); }
			}

			protected Code93_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Code93_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Code93_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Ean13UpcA. All settings come from EanUpcBase_, and when the type is
		/// exactly Ean13UpcA_ the constructor calls the Ean13UpcA no-argument constructor.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Ean13UpcA", DoNotGenerateAcw=true)]
		public class Ean13UpcA_ : Symbologies_.EanUpcBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Ean13UpcA", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Ean13UpcA_); }
			}

			protected Ean13UpcA_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Ean13UpcA_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Ean13UpcA_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Ean8, an EanUpcBase_ subclass with no settings of its own.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Ean8", DoNotGenerateAcw=true)]
		public class Ean8_ : Symbologies_.EanUpcBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Ean8", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Ean8_); }
			}

			protected Ean8_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Ean8_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Ean8_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}
		/// <summary>
		/// Field ID caches for EanUpcBase_'s addOn, firstCharacter and secondCharacter fields. They
		/// are declared on the outer class, filled against the EanUpcBase class, and valid for
		/// Ean13UpcA, Ean8 and UpcE objects alike.
		/// </summary>
		static IntPtr addOn_jfieldId;
		static IntPtr firstCharacter_jfieldId;
		static IntPtr secondCharacter_jfieldId;

		/// <summary>
		/// Abstract wrapper for Symbologies$EanUpcBase: an enable flag, an AddOn settings object
		/// and two character strings, shared by the three EAN/UPC settings classes.
		/// EanUpcBase_Invoker is the concrete type the runtime uses when it can map a Java object
		/// only to this type.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$EanUpcBase", DoNotGenerateAcw=true)]
		public abstract class EanUpcBase_ : Java.Lang.Object {

			/// <summary>
			/// Java reference field "addOn", of type Symbologies$AddOn. The getter wraps the stored
			/// object, so ean8.AddOn.AddOn5Digit = true edits the AddOn object the Ean8 settings
			/// already hold. If two EAN settings are assigned the same AddOn_ wrapper, they share
			/// one Java object, and an edit through either shows in both.
			/// </summary>
			[Register ("addOn")]
			public Symbologies_.AddOn_ AddOn {
				get {
					if (addOn_jfieldId == IntPtr.Zero)
						addOn_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn", "Lcom/ralraria/bhtsdk/barcode/Symbologies$AddOn;");
					return GetObject<Symbologies_.AddOn_> (JNIEnv.GetObjectField (Handle, addOn_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (addOn_jfieldId == IntPtr.Zero)
						addOn_jfieldId = JNIEnv.GetFieldID (class_ref, "addOn", "Lcom/ralraria/bhtsdk/barcode/Symbologies$AddOn;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, addOn_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}

			/// <summary>
			/// EanUpcBase_'s own enabled cache, looked up against the EanUpcBase class and used for
			/// all three EAN/UPC subclasses.
			/// </summary>
			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}

			/// <summary>
			/// Java String field "firstCharacter". It is read through GetString and written through
			/// a temporary Java string from NewString, whose local reference is deleted in finally.
			/// Nothing here limits the string to one character.
			/// </summary>
			[Register ("firstCharacter")]
			public string FirstCharacter {
				get {
					if (firstCharacter_jfieldId == IntPtr.Zero)
						firstCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "firstCharacter", "Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, firstCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (firstCharacter_jfieldId == IntPtr.Zero)
						firstCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "firstCharacter", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, firstCharacter_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Java String field "secondCharacter", handled exactly like FirstCharacter but with
			/// its own cached field ID.
			/// </summary>
			[Register ("secondCharacter")]
			public string SecondCharacter {
				get {
					if (secondCharacter_jfieldId == IntPtr.Zero)
						secondCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "secondCharacter", "Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, secondCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (secondCharacter_jfieldId == IntPtr.Zero)
						secondCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "secondCharacter", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, secondCharacter_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			/// <summary>
			/// Redirects class_ref inside EanUpcBase_ to the EanUpcBase class for the four field
			/// lookups above.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$EanUpcBase", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.EanUpcBase_); }
			}

			protected EanUpcBase_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe EanUpcBase_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.EanUpcBase_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Concrete wrapper that the runtime creates for Java objects that map only to the abstract
		/// EanUpcBase_. It is located by the Invoker suffix on the abstract type's name.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/Symbologies$EanUpcBase", DoNotGenerateAcw=true)]
		internal class EanUpcBase_Invoker : Symbologies_.EanUpcBase_ {

			public EanUpcBase_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			protected override global::System.Type ThresholdType {
				get { return typeof (EanUpcBase_Invoker); }
			}
		}
		/// <summary>
		/// Wraps Symbologies$Gs1Composite, a standalone settings object with just Enabled. It
		/// derives directly from Java.Lang.Object, so none of the shared base properties apply.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1Composite", DoNotGenerateAcw=true)]
		public class Gs1Composite_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1Composite", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Gs1Composite_); }
			}

			protected Gs1Composite_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Gs1Composite_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Gs1Composite_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Gs1DataBar, which extends Symbology1dBase_ (enable flag only) with a
		/// Stacked boolean.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBar", DoNotGenerateAcw=true)]
		public class Gs1DataBar_ : Symbologies_.Symbology1dBase_ {

			/// <summary>
			/// Cached against the Gs1DataBar class. Gs1DataBarExpanded_ keeps a separate
			/// stacked_jfieldId because its lookup is made against its own class.
			/// </summary>
			static IntPtr stacked_jfieldId;

			[Register ("stacked")]
			public bool Stacked {
				get {
					if (stacked_jfieldId == IntPtr.Zero)
						stacked_jfieldId = JNIEnv.GetFieldID (class_ref, "stacked", "Z");
					return JNIEnv.GetBooleanField (Handle, stacked_jfieldId);
				}
				set {
					if (stacked_jfieldId == IntPtr.Zero)
						stacked_jfieldId = JNIEnv.GetFieldID (class_ref, "stacked", "Z");
					JNIEnv.SetField (Handle, stacked_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBar", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Gs1DataBar_); }
			}

			protected Gs1DataBar_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Gs1DataBar_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Gs1DataBar_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Gs1DataBarExpanded, the length-aware counterpart of Gs1DataBar_, with
		/// LengthMin, LengthMax and its own Stacked flag.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarExpanded", DoNotGenerateAcw=true)]
		public class Gs1DataBarExpanded_ : Symbologies_.Symbology1dBaseWithLength_ {

			static IntPtr stacked_jfieldId;

			[Register ("stacked")]
			public bool Stacked {
				get {
					if (stacked_jfieldId == IntPtr.Zero)
						stacked_jfieldId = JNIEnv.GetFieldID (class_ref, "stacked", "Z");
					return JNIEnv.GetBooleanField (Handle, stacked_jfieldId);
				}
				set {
					if (stacked_jfieldId == IntPtr.Zero)
						stacked_jfieldId = JNIEnv.GetFieldID (class_ref, "stacked", "Z");
					JNIEnv.SetField (Handle, stacked_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarExpanded", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Gs1DataBarExpanded_); }
			}

			protected Gs1DataBarExpanded_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Gs1DataBarExpanded_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Gs1DataBarExpanded_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Gs1DataBarLimited, a Symbology1dBase_ subclass whose only setting is
		/// the inherited Enabled.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarLimited", DoNotGenerateAcw=true)]
		public class Gs1DataBarLimited_ : Symbologies_.Symbology1dBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Gs1DataBarLimited", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Gs1DataBarLimited_); }
			}

			protected Gs1DataBarLimited_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Gs1DataBarLimited_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Gs1DataBarLimited_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Interleaved2of5, the type of the outer Itf property, adding
		/// VerifyCheckDigit to the length-aware base. It declares no public parameterless
		/// constructor, so instances come from wrapping existing Java objects, typically
		/// Symbologies_.Itf.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Interleaved2of5", DoNotGenerateAcw=true)]
		public class Interleaved2of5_ : Symbologies_.Symbology1dBaseWithLength_ {

			static IntPtr verifyCheckDigit_jfieldId;

			[Register ("verifyCheckDigit")]
			public bool VerifyCheckDigit {
				get {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					return JNIEnv.GetBooleanField (Handle, verifyCheckDigit_jfieldId);
				}
				set {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					JNIEnv.SetField (Handle, verifyCheckDigit_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Interleaved2of5", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Interleaved2of5_); }
			}

			protected Interleaved2of5_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Wraps Symbologies$IqrCode, a container with Enabled, a SplitModeIqr_ split mode, and
		/// Rectangle and Square sub-objects derived from QrCodeBase_.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode", DoNotGenerateAcw=true)]
		public class IqrCode_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			static IntPtr rectangle_jfieldId;

			/// <summary>
			/// Field "rectangle", of type Symbologies$IqrCode$Rectangle, a QrCodeBase_ subclass.
			/// Editing VersionMin on the returned wrapper changes the object held by this IqrCode
			/// container.
			/// </summary>
			[Register ("rectangle")]
			public Symbologies_.IqrCode_.Rectangle_ Rectangle {
				get {
					if (rectangle_jfieldId == IntPtr.Zero)
						rectangle_jfieldId = JNIEnv.GetFieldID (class_ref, "rectangle", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Rectangle;");
					return GetObject<Symbologies_.IqrCode_.Rectangle_> (JNIEnv.GetObjectField (Handle, rectangle_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (rectangle_jfieldId == IntPtr.Zero)
						rectangle_jfieldId = JNIEnv.GetFieldID (class_ref, "rectangle", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Rectangle;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, rectangle_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr splitMode_jfieldId;

			/// <summary>
			/// Reference field "splitMode", holding one of the SplitModeIqr constants. Assign a
			/// value obtained from SplitModeIqr_.Disabled, Edit, NonEdit, ValueOf or Values; the
			/// setter passes the constant's reference to the Java field, and null stores null.
			/// </summary>
			[Register ("splitMode")]
			public Symbologies_.SplitModeIqr_ SplitMode {
				get {
					if (splitMode_jfieldId == IntPtr.Zero)
						splitMode_jfieldId = JNIEnv.GetFieldID (class_ref, "splitMode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
					return GetObject<Symbologies_.SplitModeIqr_> (JNIEnv.GetObjectField (Handle, splitMode_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (splitMode_jfieldId == IntPtr.Zero)
						splitMode_jfieldId = JNIEnv.GetFieldID (class_ref, "splitMode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeIqr;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, splitMode_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr square_jfieldId;

			[Register ("square")]
			public Symbologies_.IqrCode_.Square_ Square {
				get {
					if (square_jfieldId == IntPtr.Zero)
						square_jfieldId = JNIEnv.GetFieldID (class_ref, "square", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Square;");
					return GetObject<Symbologies_.IqrCode_.Square_> (JNIEnv.GetObjectField (Handle, square_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (square_jfieldId == IntPtr.Zero)
						square_jfieldId = JNIEnv.GetFieldID (class_ref, "square", "Lcom/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Square;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, square_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.IqrCode_); }
			}

			protected IqrCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe IqrCode_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.IqrCode_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Wraps Symbologies$IqrCode$Rectangle. It inherits Enabled, VersionMin and VersionMax
			/// from QrCodeBase_ and declares nothing else; despite the same simple name, it is a
			/// different type from DataMatrix_.Rectangle_.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Rectangle", DoNotGenerateAcw=true)]
			public class Rectangle_ : Symbologies_.QrCodeBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Rectangle", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.IqrCode_.Rectangle_); }
				}

				protected Rectangle_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			/// <summary>
			/// Wraps Symbologies$IqrCode$Square, the square counterpart, with the same inherited
			/// version range and enable flag.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Square", DoNotGenerateAcw=true)]
			public class Square_ : Symbologies_.QrCodeBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$IqrCode$Square", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.IqrCode_.Square_); }
				}

				protected Square_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}

		/// <summary>
		/// Wraps Symbologies$MaxiCode, whose one setting, Enabled, is stored in the MaxiCode
		/// class's own field.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$MaxiCode", DoNotGenerateAcw=true)]
		public class MaxiCode_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$MaxiCode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.MaxiCode_); }
			}

			protected MaxiCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe MaxiCode_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.MaxiCode_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$MicroPdf417, a standalone enable flag with its own class and field ID
		/// cache, separate from Pdf417_.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$MicroPdf417", DoNotGenerateAcw=true)]
		public class MicroPdf417_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$MicroPdf417", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.MicroPdf417_); }
			}

			protected MicroPdf417_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe MicroPdf417_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.MicroPdf417_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$MicroQr, a QrCodeBase_ subclass with no extra settings. It has only
		/// the handle constructor, so instances come from Symbologies_.MicroQr.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$MicroQr", DoNotGenerateAcw=true)]
		public class MicroQr_ : Symbologies_.QrCodeBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$MicroQr", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.MicroQr_); }
			}

			protected MicroQr_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Wraps Symbologies$Msi, which adds an int check-digit verification count to the
		/// length-aware base settings.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Msi", DoNotGenerateAcw=true)]
		public class Msi_ : Symbologies_.Symbology1dBaseWithLength_ {

			static IntPtr numberOfCheckDigitVerification_jfieldId;

			/// <summary>
			/// Java int field "numberOfCheckDigitVerification", written as given. The binding does
			/// not limit its range, and the meaning of each number is set by the Java side.
			/// </summary>
			[Register ("numberOfCheckDigitVerification")]
			public int NumberOfCheckDigitVerification {
				get {
					if (numberOfCheckDigitVerification_jfieldId == IntPtr.Zero)
						numberOfCheckDigitVerification_jfieldId = JNIEnv.GetFieldID (class_ref, "numberOfCheckDigitVerification", "I");
					return JNIEnv.GetIntField (Handle, numberOfCheckDigitVerification_jfieldId);
				}
				set {
					if (numberOfCheckDigitVerification_jfieldId == IntPtr.Zero)
						numberOfCheckDigitVerification_jfieldId = JNIEnv.GetFieldID (class_ref, "numberOfCheckDigitVerification", "I");
					JNIEnv.SetField (Handle, numberOfCheckDigitVerification_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Msi", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Msi_); }
			}

			protected Msi_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Msi_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Msi_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$Pdf417, a standalone settings class with only Enabled.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Pdf417", DoNotGenerateAcw=true)]
		public class Pdf417_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Pdf417", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Pdf417_); }
			}

			protected Pdf417_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Pdf417_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Pdf417_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Wraps Symbologies$QrCode: a container with its own Enabled, Model1 and Model2
		/// sub-objects carrying separate version ranges, and a SplitModeQr_ split mode.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode", DoNotGenerateAcw=true)]
		public class QrCode_ : Java.Lang.Object {

			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			static IntPtr model1_jfieldId;

			/// <summary>
			/// Field "model1", of type Symbologies$QrCode$Model1. Reading returns a wrapper over
			/// the stored object, so qrCode.Model1.VersionMax = 14 changes this container's Model1
			/// settings in place.
			/// </summary>
			[Register ("model1")]
			public Symbologies_.QrCode_.Model1_ Model1 {
				get {
					if (model1_jfieldId == IntPtr.Zero)
						model1_jfieldId = JNIEnv.GetFieldID (class_ref, "model1", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model1;");
					return GetObject<Symbologies_.QrCode_.Model1_> (JNIEnv.GetObjectField (Handle, model1_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (model1_jfieldId == IntPtr.Zero)
						model1_jfieldId = JNIEnv.GetFieldID (class_ref, "model1", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model1;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, model1_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr model2_jfieldId;

			/// <summary>
			/// Field "model2", handled like Model1 but with its own cached ID and the type
			/// Symbologies$QrCode$Model2.
			/// </summary>
			[Register ("model2")]
			public Symbologies_.QrCode_.Model2_ Model2 {
				get {
					if (model2_jfieldId == IntPtr.Zero)
						model2_jfieldId = JNIEnv.GetFieldID (class_ref, "model2", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model2;");
					return GetObject<Symbologies_.QrCode_.Model2_> (JNIEnv.GetObjectField (Handle, model2_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (model2_jfieldId == IntPtr.Zero)
						model2_jfieldId = JNIEnv.GetFieldID (class_ref, "model2", "Lcom/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model2;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, model2_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			static IntPtr splitMode_jfieldId;

			/// <summary>
			/// Field "splitMode", typed Symbologies$SplitModeQr. The C# property type accepts only
			/// SplitModeQr_, so a SplitModeIqr_ value is rejected at compile time.
			/// </summary>
			[Register ("splitMode")]
			public Symbologies_.SplitModeQr_ SplitMode {
				get {
					if (splitMode_jfieldId == IntPtr.Zero)
						splitMode_jfieldId = JNIEnv.GetFieldID (class_ref, "splitMode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					return GetObject<Symbologies_.SplitModeQr_> (JNIEnv.GetObjectField (Handle, splitMode_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (splitMode_jfieldId == IntPtr.Zero)
						splitMode_jfieldId = JNIEnv.GetFieldID (class_ref, "splitMode", "Lcom/ralraria/bhtsdk/barcode/Symbologies$SplitModeQr;");
					IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, splitMode_jfieldId, local_value);
					} finally {
						JNIEnv.DeleteLocalRef (local_value);
					}
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.QrCode_); }
			}

			protected QrCode_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe QrCode_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.QrCode_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}

			/// <summary>
			/// Wraps Symbologies$QrCode$Model1, a QrCodeBase_ subclass with no settings of its own.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model1", DoNotGenerateAcw=true)]
			public class Model1_ : Symbologies_.QrCodeBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model1", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.QrCode_.Model1_); }
				}

				protected Model1_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			/// <summary>
			/// Wraps Symbologies$QrCode$Model2, identical in shape to Model1_ but bound to its own
			/// Java class.
			/// </summary>
			[Register ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model2", DoNotGenerateAcw=true)]
			public class Model2_ : Symbologies_.QrCodeBase_ {
				internal new static IntPtr java_class_handle;
				internal new static IntPtr class_ref {
					get {
						return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$QrCode$Model2", ref java_class_handle);
					}
				}

				protected override IntPtr ThresholdClass {
					get { return class_ref; }
				}

				protected override System.Type ThresholdType {
					get { return typeof (Symbologies_.QrCode_.Model2_); }
				}

				protected Model2_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}

		/// <summary>
		/// Wraps Symbologies$Sqrc, a QrCodeBase_ subclass with only the inherited enable flag and
		/// version range. It has no public parameterless constructor.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Sqrc", DoNotGenerateAcw=true)]
		public class Sqrc_ : Symbologies_.QrCodeBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Sqrc", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Sqrc_); }
			}

			protected Sqrc_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Wraps Symbologies$Standard2of5, the type of the outer Stf property, adding a start/stop
		/// character string and a check-digit flag to the length-aware base. Like Codabar_, which
		/// has the same two extras, it can only wrap existing Java objects.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Standard2of5", DoNotGenerateAcw=true)]
		public class Standard2of5_ : Symbologies_.Symbology1dBaseWithLength_ {

			/// <summary>
			/// Cached against the Standard2of5 class. It does not share Codabar_'s
			/// startStopCharacter cache, since each was looked up through its own class_ref.
			/// </summary>
			static IntPtr startStopCharacter_jfieldId;

			[Register ("startStopCharacter")]
			public string StartStopCharacter {
				get {
					if (startStopCharacter_jfieldId == IntPtr.Zero)
						startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
					return JNIEnv.GetString (JNIEnv.GetObjectField (Handle, startStopCharacter_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (startStopCharacter_jfieldId == IntPtr.Zero)
						startStopCharacter_jfieldId = JNIEnv.GetFieldID (class_ref, "startStopCharacter", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, startStopCharacter_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			static IntPtr verifyCheckDigit_jfieldId;

			[Register ("verifyCheckDigit")]
			public bool VerifyCheckDigit {
				get {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					return JNIEnv.GetBooleanField (Handle, verifyCheckDigit_jfieldId);
				}
				set {
					if (verifyCheckDigit_jfieldId == IntPtr.Zero)
						verifyCheckDigit_jfieldId = JNIEnv.GetFieldID (class_ref, "verifyCheckDigit", "Z");
					JNIEnv.SetField (Handle, verifyCheckDigit_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Standard2of5", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Standard2of5_); }
			}

			protected Standard2of5_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Abstract root of the Symbology1dBase hierarchy. It contributes only Enabled, and
		/// Symbology1dBaseWithLength_, Gs1DataBar_ and Gs1DataBarLimited_ derive from it.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBase", DoNotGenerateAcw=true)]
		public abstract class Symbology1dBase_ : Java.Lang.Object {

			/// <summary>
			/// Looked up against the Symbology1dBase class, so one cached ID serves Enabled on
			/// every subclass object, from Code128_ to Gs1DataBarLimited_.
			/// </summary>
			static IntPtr enabled_jfieldId;

			[Register ("enabled")]
			public bool Enabled {
				get {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					return JNIEnv.GetBooleanField (Handle, enabled_jfieldId);
				}
				set {
					if (enabled_jfieldId == IntPtr.Zero)
						enabled_jfieldId = JNIEnv.GetFieldID (class_ref, "enabled", "Z");
					JNIEnv.SetField (Handle, enabled_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBase", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Symbology1dBase_); }
			}

			protected Symbology1dBase_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Symbology1dBase_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				if (GetType () != typeof (Symbologies_.Symbology1dBase_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Concrete type that the runtime creates for Java objects that map only to the abstract
		/// Symbology1dBase_. Its name must stay the abstract name plus Invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBase", DoNotGenerateAcw=true)]
		internal class Symbology1dBase_Invoker : Symbologies_.Symbology1dBase_ {

			public Symbology1dBase_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			protected override global::System.Type ThresholdType {
				get { return typeof (Symbology1dBase_Invoker); }
			}
		}
		/// <summary>
		/// Length-range field ID caches declared on the outer class and used only by
		/// Symbology1dBaseWithLength_. They belong to that class's Java fields and are reused for
		/// its eight subclasses: Codabar_, Code128_, Code39_, Code93_, Gs1DataBarExpanded_,
		/// Interleaved2of5_, Msi_ and Standard2of5_.
		/// </summary>
		static IntPtr lengthMax_jfieldId;
		static IntPtr lengthMin_jfieldId;

		/// <summary>
		/// Abstract middle layer that adds LengthMin and LengthMax to Symbology1dBase_'s Enabled.
		/// Inside this class, class_ref means the Symbology1dBaseWithLength Java class, while the
		/// inherited Enabled still resolves through Symbology1dBase_'s.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBaseWithLength", DoNotGenerateAcw=true)]
		public abstract class Symbology1dBaseWithLength_ : Symbologies_.Symbology1dBase_ {

			/// <summary>
			/// Java int field "lengthMax", stored as given with no check against LengthMin. Setting
			/// LengthMin = 4 and LengthMax = 20 makes two independent writes to the same Java
			/// object.
			/// </summary>
			[Register ("lengthMax")]
			public int LengthMax {
				get {
					if (lengthMax_jfieldId == IntPtr.Zero)
						lengthMax_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMax", "I");
					return JNIEnv.GetIntField (Handle, lengthMax_jfieldId);
				}
				set {
					if (lengthMax_jfieldId == IntPtr.Zero)
						lengthMax_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMax", "I");
					JNIEnv.SetField (Handle, lengthMax_jfieldId, value);
				}
			}

			/// <summary>
			/// Lower length bound, written through lengthMin_jfieldId in the same way as LengthMax.
			/// </summary>
			[Register ("lengthMin")]
			public int LengthMin {
				get {
					if (lengthMin_jfieldId == IntPtr.Zero)
						lengthMin_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMin", "I");
					return JNIEnv.GetIntField (Handle, lengthMin_jfieldId);
				}
				set {
					if (lengthMin_jfieldId == IntPtr.Zero)
						lengthMin_jfieldId = JNIEnv.GetFieldID (class_ref, "lengthMin", "I");
					JNIEnv.SetField (Handle, lengthMin_jfieldId, value);
				}
			}
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBaseWithLength", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.Symbology1dBaseWithLength_); }
			}

			protected Symbology1dBaseWithLength_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe Symbology1dBaseWithLength_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// This body runs only when a managed subclass chains to this parameterless
				// constructor. In that case creation uses the subclass's own Java type, which
				// still extends Symbology1dBaseWithLength, so the inherited field IDs remain
				// valid.
				if (GetType () != typeof (Symbologies_.Symbology1dBaseWithLength_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}

		/// <summary>
		/// Concrete type that the runtime creates for Java objects that map only to
		/// Symbology1dBaseWithLength_. Like the other invokers, it overrides only ThresholdType.
		/// </summary>
		[global::Android.Runtime.Register ("com/ralraria/bhtsdk/barcode/Symbologies$Symbology1dBaseWithLength", DoNotGenerateAcw=true)]
		internal class Symbology1dBaseWithLength_Invoker : Symbologies_.Symbology1dBaseWithLength_ {

			public Symbology1dBaseWithLength_Invoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}


			protected override global::System.Type ThresholdType {
				get { return typeof (Symbology1dBaseWithLength_Invoker); }
			}
		}

		/// <summary>
		/// Wraps Symbologies$UpcE, the third EanUpcBase_ subclass, with all of its settings
		/// inherited.
		/// </summary>
		[Register ("com/ralraria/bhtsdk/barcode/Symbologies$UpcE", DoNotGenerateAcw=true)]
		public class UpcE_ : Symbologies_.EanUpcBase_ {
			internal new static IntPtr java_class_handle;
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/ralraria/bhtsdk/barcode/Symbologies$UpcE", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (Symbologies_.UpcE_); }
			}

			protected UpcE_ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_ctor;
			[Register (".ctor", "()V", "")]
			public unsafe UpcE_ () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				// When a managed subclass of UpcE_ is constructed, the Java object is created from
				// that subclass's registered Java type. It is still a UpcE instance in Java, so
				// the EanUpcBase field IDs apply to it.
				if (GetType () != typeof (Symbologies_.UpcE_)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			}
		}
	}
}
