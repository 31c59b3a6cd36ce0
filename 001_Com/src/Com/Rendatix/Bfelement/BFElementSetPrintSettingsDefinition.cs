/*
 * Exposes a Java class and its nested Java enum of print-setting keys to C# through JNI. The outer
 * class can only be constructed with no arguments. The nested PrintSettings type has one static
 * property per Java enum constant. Each property reads the matching static field from the Java
 * class on every access and wraps the returned reference as a managed PrintSettings. ValueOf and
 * Values forward to the Java enum's own lookup methods. All Java access goes through the per-type
 * JniPeerMembers instance, which resolves the Java class by the name it was created with.
 */
using Android.Runtime;
using Java.Interop;
using System;
using static Com.Rendatix.Bfelement.BFElementSetDocumentDefinition.Document;
using static Com.Rendatix.Bfelement.BFElementSetPrintSettingsDefinition;

namespace Com.Rendatix.Bfelement
{
	/// <summary>
	/// Ties this C# type to the Java class with the same slash-separated name. DoNotGenerateAcw
	/// means no Java-side wrapper class is produced, so the Java class must already exist at run
	/// time.
	/// </summary>
	[Register("com/rendatix/bfelement/BFElementSetPrintSettingsDefinition", DoNotGenerateAcw = true)]
	public class BFElementSetPrintSettingsDefinition : Java.Lang.Object
	{
#pragma warning disable 1591
		/// <summary>
		/// Holds the JNI lookup tables for the Java class. Every field, method and constructor call
		/// in the outer class goes through it. If the class name string is wrong, the Java class
		/// cannot be found when these members are first used.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/bfelement/BFElementSetPrintSettingsDefinition", typeof(BFElementSetPrintSettingsDefinition));

		/// <summary>
		/// Raw JNI handle of the Java class object. It is resolved through the same peer members as
		/// every other call, so it names the same class as the Register attribute.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared lookup tables so that base-class JNI helpers use this Java class
		/// rather than java.lang.Object.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// The base class compares against this class handle when deciding which Java type to bind
		/// to. It is the same handle that class_ref returns.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass. It reports the C# type registered with the
		/// peer members.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected override Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference already exists and only needs a managed wrapper. The transfer
		/// argument decides whether this wrapper takes over, copies or ignores ownership of that
		/// reference.
		/// </summary>
		protected BFElementSetPrintSettingsDefinition(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java instance by calling the Java no-argument constructor.
		/// </summary>
		[Register(".ctor", "()V", "")]
		public unsafe BFElementSetPrintSettingsDefinition() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of a constructor that takes no parameters and returns void.
			const string __id = "()V";

			// A non-zero handle here means the base constructor already attached a Java object,
			// for example when a subclass instance is built from Java. Running the creation steps
			// again would create a second Java object and overwrite the handle.
			if (Handle != IntPtr.Zero)
				return;

			// First half of a two-step construction: it allocates the Java object through the
			// constructor with the signature above, passing no arguments.
			var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
			// Takes ownership of the new local reference so that the wrapper holds its own
			// reference from now on. This has to happen before FinishCreateInstance, which
			// operates on this wrapper.
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Second half of construction: it runs the Java constructor on the object that the
			// wrapper now holds.
			_members.InstanceMethods.FinishCreateInstance(__id, this, null);
		}

		/// <summary>
		/// Wraps a Java enum nested in the outer class, shown in JNI naming as Outer$PrintSettings.
		/// The class is sealed because instances only ever come from the Java enum's fixed
		/// constants.
		/// </summary>
		[Register("com/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings", DoNotGenerateAcw = true)]
		public sealed class PrintSettings : Java.Lang.Enum
		{
			/// <summary>
			/// Mapped to the Java field named key. Its compile-time value is the text
			/// PrintSettings, so reading it needs no JNI call.
			/// </summary>
			[Register("key")]
			public const string Key = "PrintSettings";

			/// <summary>
			/// A separate lookup table for the nested Java enum class. It shadows the outer
			/// _members, so every member inside PrintSettings resolves against the enum class and
			/// not the outer class.
			/// </summary>
			private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings", typeof(PrintSettings));

			/// <summary>
			/// Like every constant property below, this one does a fresh static-field read over JNI
			/// on each access; nothing is cached on the managed side.
			/// </summary>
			[Register("ImageBlueEnhancement")]
			public static PrintSettings ImageBlueEnhancement
			{
				get
				{
					// The field id is the Java field name, a dot, and the field's JNI type
					// descriptor. Here that is ImageBlueEnhancement, then L, the class path with a
					// $ before the nested name, and a closing semicolon.
					const string __id = "ImageBlueEnhancement.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					// Fetches the static field value as a local reference to the Java enum
					// constant.
					var __v = _members.StaticFields.GetObjectValue(__id);
					// Wraps the local reference as a PrintSettings. TransferLocalRef hands the
					// reference to the wrapper machinery, which releases it, so the caller does
					// nothing further.
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageBrightness")]
			public static PrintSettings ImageBrightness
			{
				get
				{
					const string __id = "ImageBrightness.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageContrast")]
			public static PrintSettings ImageContrast
			{
				get
				{
					const string __id = "ImageContrast.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageGreenEnhancement")]
			public static PrintSettings ImageGreenEnhancement
			{
				get
				{
					const string __id = "ImageGreenEnhancement.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageHalftone")]
			public static PrintSettings ImageHalftone
			{
				get
				{
					const string __id = "ImageHalftone.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageOrientation")]
			public static PrintSettings ImageOrientation
			{
				get
				{
					const string __id = "ImageOrientation.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("ImageRedEnhancement")]
			public static PrintSettings ImageRedEnhancement
			{
				get
				{
					const string __id = "ImageRedEnhancement.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The id must match the Java field name character for character, including case. A
			/// misspelled name fails only when this getter runs, not at compile time.
			/// </summary>
			[Register("ImageTrimBlankDataFromTail")]
			public static PrintSettings ImageTrimBlankDataFromTail
			{
				get
				{
					const string __id = "ImageTrimBlankDataFromTail.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaBackgroundColor")]
			public static PrintSettings MediaBackgroundColor
			{
				get
				{
					const string __id = "MediaBackgroundColor.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaPaperInsertionPosition")]
			public static PrintSettings MediaPaperInsertionPosition
			{
				get
				{
					const string __id = "MediaPaperInsertionPosition.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaPJCustomSize")]
			public static PrintSettings MediaPJCustomSize
			{
				get
				{
					const string __id = "MediaPJCustomSize.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaPJForceStretchPrintableArea")]
			public static PrintSettings MediaPJForceStretchPrintableArea
			{
				get
				{
					const string __id = "MediaPJForceStretchPrintableArea.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaPJPaperType")]
			public static PrintSettings MediaPJPaperType
			{
				get
				{
					const string __id = "MediaPJPaperType.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaPJRollCase")]
			public static PrintSettings MediaPJRollCase
			{
				get
				{
					const string __id = "MediaPJRollCase.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Follows the same name-plus-descriptor pattern. Only the field name part of the id
			/// differs from the other constants.
			/// </summary>
			[Register("MediaSize")]
			public static PrintSettings MediaSize
			{
				get
				{
					const string __id = "MediaSize.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("MediaTextColor")]
			public static PrintSettings MediaTextColor
			{
				get
				{
					const string __id = "MediaTextColor.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintAutoCutDisableForSpecialTape")]
			public static PrintSettings PrintAutoCutDisableForSpecialTape
			{
				get
				{
					const string __id = "PrintAutoCutDisableForSpecialTape.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintAutoCutEvery")]
			public static PrintSettings PrintAutoCutEvery
			{
				get
				{
					const string __id = "PrintAutoCutEvery.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintAutoCutEveryCyclePerPage")]
			public static PrintSettings PrintAutoCutEveryCyclePerPage
			{
				get
				{
					const string __id = "PrintAutoCutEveryCyclePerPage.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintAutoCutLast")]
			public static PrintSettings PrintAutoCutLast
			{
				get
				{
					const string __id = "PrintAutoCutLast.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintAutoHalfCut")]
			public static PrintSettings PrintAutoHalfCut
			{
				get
				{
					const string __id = "PrintAutoHalfCut.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintBidirectionalCommunication")]
			public static PrintSettings PrintBidirectionalCommunication
			{
				get
				{
					const string __id = "PrintBidirectionalCommunication.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintCheckMediaBackgroundColor")]
			public static PrintSettings PrintCheckMediaBackgroundColor
			{
				get
				{
					const string __id = "PrintCheckMediaBackgroundColor.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintCheckMediaTextColor")]
			public static PrintSettings PrintCheckMediaTextColor
			{
				get
				{
					const string __id = "PrintCheckMediaTextColor.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintCollate")]
			public static PrintSettings PrintCollate
			{
				get
				{
					const string __id = "PrintCollate.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Any two constant properties differ only in the Register name and the field-name
			/// prefix of the id. To add a constant, copy one and change both of these.
			/// </summary>
			[Register("PrintCopies")]
			public static PrintSettings PrintCopies
			{
				get
				{
					const string __id = "PrintCopies.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintCutPause")]
			public static PrintSettings PrintCutPause
			{
				get
				{
					const string __id = "PrintCutPause.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintDashLine")]
			public static PrintSettings PrintDashLine
			{
				get
				{
					const string __id = "PrintDashLine.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintDensity")]
			public static PrintSettings PrintDensity
			{
				get
				{
					const string __id = "PrintDensity.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintExtraFeedDots")]
			public static PrintSettings PrintExtraFeedDots
			{
				get
				{
					const string __id = "PrintExtraFeedDots.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintFeedMode")]
			public static PrintSettings PrintFeedMode
			{
				get
				{
					const string __id = "PrintFeedMode.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintHorizontalAlign")]
			public static PrintSettings PrintHorizontalAlign
			{
				get
				{
					const string __id = "PrintHorizontalAlign.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintLeftMargin")]
			public static PrintSettings PrintLeftMargin
			{
				get
				{
					const string __id = "PrintLeftMargin.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintPolicyOfProcessingPrintData")]
			public static PrintSettings PrintPolicyOfProcessingPrintData
			{
				get
				{
					const string __id = "PrintPolicyOfProcessingPrintData.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintQuality")]
			public static PrintSettings PrintQuality
			{
				get
				{
					const string __id = "PrintQuality.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintScalingMode")]
			public static PrintSettings PrintScalingMode
			{
				get
				{
					const string __id = "PrintScalingMode.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintScalingValue")]
			public static PrintSettings PrintScalingValue
			{
				get
				{
					const string __id = "PrintScalingValue.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintSpeed")]
			public static PrintSettings PrintSpeed
			{
				get
				{
					const string __id = "PrintSpeed.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintTopMargin")]
			public static PrintSettings PrintTopMargin
			{
				get
				{
					const string __id = "PrintTopMargin.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintUsingCarbonCopyPaper")]
			public static PrintSettings PrintUsingCarbonCopyPaper
			{
				get
				{
					const string __id = "PrintUsingCarbonCopyPaper.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("PrintVerticalAlign")]
			public static PrintSettings PrintVerticalAlign
			{
				get
				{
					const string __id = "PrintVerticalAlign.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Backed by the Java field named __Null; the C# property drops the leading underscores
			/// because Null is a legal C# identifier.
			/// </summary>
			[Register("__Null")]
			public static PrintSettings Null
			{
				get
				{
					// The id keeps the Java spelling __Null, because the lookup uses the Java
					// field name and not the C# property name.
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
					var __v = _members.StaticFields.GetObjectValue(__id);
					return global::Java.Lang.Object.GetObject<PrintSettings>(__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Handle of the nested enum class, resolved through the nested _members, not the outer
			/// class's table.
			/// </summary>
			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Points base-class JNI helpers at the enum's lookup table.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			/// <summary>
			/// Class handle of the enum, used by the base class for type checks.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type registered for the enum peer, which is PrintSettings.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			protected override Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so code outside the assembly cannot wrap arbitrary Java references as this
			/// enum; GetObject reaches it when wrapping constants.
			/// </summary>
			internal PrintSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// Calls the Java enum's static valueOf. For example, ValueOf("PrintCopies") yields the
			/// same Java constant that the PrintCopies property reads. Java's enum valueOf throws
			/// IllegalArgumentException when the name matches no constant.
			/// </summary>
			[Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;", "")]
			public static unsafe PrintSettings ValueOf(string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
				// Converts the C# string into a new Java string local reference, which must be
				// released by hand.
				IntPtr native_name = JNIEnv.NewString(name);
				try
				{
					// Holds the single JNI argument on the stack; the array size of 1 matches the
					// one String parameter in the signature.
					JniArgumentValue* __args = stackalloc JniArgumentValue[1];
					__args[0] = new JniArgumentValue(native_name);
					// Invokes the static method with the Java string; the result is a local
					// reference to the matching constant.
					var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
					// Ownership of the returned reference passes to the wrapper, while native_name
					// is still owned here.
					return global::Java.Lang.Object.GetObject<PrintSettings>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					// Runs even when the Java call throws, so the Java string's local reference is
					// released on both success and failure.
					JNIEnv.DeleteLocalRef(native_name);
				}
			}

			/// <summary>
			/// Calls the Java enum's static values, which returns every constant in declaration
			/// order.
			/// </summary>
			[Register("values", "()[Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;", "")]
			public static unsafe PrintSettings[] Values()
			{
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementSetPrintSettingsDefinition$PrintSettings;";
				// Passes null because values takes no arguments.
				var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
				// Copies the Java array into a new managed PrintSettings array and releases the
				// Java array reference, since TransferLocalRef is used.
				return (PrintSettings[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(PrintSettings));
			}
		}
	}
}
