/*
 * Binds four Java enum types nested in the Java PrinterInfo class as sealed C# classes derived
 * from Java.Lang.Enum: print mode, print quality, rotation and vertical alignment. Each class owns
 * one static JniPeerMembers table keyed by its JNI type name. Every constant property, ValueOf and
 * Values call resolves its Java member through that table by a "name.signature" string, so no
 * constant is cached on the C# side and each access crosses JNI again. Handles that come back from
 * Java are wrapped with TransferLocalRef, which hands the local reference to the wrapper. The one
 * Java string that ValueOf creates is deleted by ValueOf itself. The four classes share no state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Runtime;
using Java.Interop;


namespace Com.Rendatix.Ptouch.Sdk {
	public partial class PrinterInfo : global::Java.Lang.Object {
		/// <summary>
		/// Wraps the Java PrintMode enum, exposing the constants FIT_TO_PAGE, FIT_TO_PAPER,
		/// ORIGINAL and SCALE. DoNotGenerateAcw stops the build from emitting a Java callable
		/// wrapper, because the Java class already exists and is only looked up here.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:Identifiers should not have incorrect suffix", Justification = "Has to match Java member name")]
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$PrintMode", DoNotGenerateAcw=true)]
		public sealed class PrintMode : global::Java.Lang.Enum {
				/// <summary>
				/// Raw JNI class handle for other binding code in this assembly. It is taken from
				/// _members rather than from a separate lookup, so it always names the same class
				/// that the field and method lookups below resolve against.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

			/// <summary>
			/// Activation constructor: wraps an existing Java enum object from a raw handle, and
			/// the transfer value decides whether the wrapper takes over that reference. Because it
			/// is internal, outside callers obtain values only through the static properties,
			/// ValueOf or Values.
			/// </summary>
			internal PrintMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// <para>Fit to page.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// FIT_TO_PAGE
			/// </java-name>
			[Register ("FIT_TO_PAGE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode FitToPage {
				// Each get reads the static Java field again through JNI, using the field name
				// followed by its type descriptor. GetObject takes over the returned local
				// reference (TransferLocalRef), so the caller frees nothing. A descriptor that
				// does not match the Java field makes the lookup fail at run time, not at build
				// time.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode> (_members.StaticFields.GetObjectValue ("FIT_TO_PAGE.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Fit to paper.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// FIT_TO_PAPER
			/// </java-name>
			[Register ("FIT_TO_PAPER")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode FitToPaper {
				// Same lookup as FitToPage, for FIT_TO_PAPER. The text before the dot must be the
				// exact Java field name, while the C# property name is free to differ.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode> (_members.StaticFields.GetObjectValue ("FIT_TO_PAPER.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>Print original size.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// ORIGINAL
			/// </java-name>
			[Register ("ORIGINAL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode Original {
				// Reads the ORIGINAL field; the signature after the field name is the class
				// descriptor, with $ separating the nested class from PrinterInfo.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode> (_members.StaticFields.GetObjectValue ("ORIGINAL.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// SCALE
			/// </java-name>
			[Register ("SCALE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode Scale {
				// SCALE has no summary in the bindings, but it is fetched exactly like the other
				// three constants.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode> (_members.StaticFields.GetObjectValue ("SCALE.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.PrintMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode ValueOf (string name)
			{
				// Copies the managed name into a new Java string and gets back a local reference
				// that this method owns. The finally block deletes it whether or not the Java call
				// throws, so repeated calls do not pile up local references.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One stack slot suffices for the single String parameter, and it lives only
					// until the method returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the Java enum's static valueOf, so ValueOf("SCALE") yields the same
					// Java constant that the Scale property reads. The match is exact and
					// case-sensitive: ValueOf("scale") makes Java throw IllegalArgumentException,
					// which surfaces to the C# caller as an exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.PrintMode']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode[] Values ()
			{
				// Invokes the Java values() method with no arguments. JNIEnv.GetArray takes over
				// the returned local array reference and wraps each element as PrintMode, yielding
				// a managed PrintMode[].
				return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintMode;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode));
			}

			/// <summary>
			/// Members table bound to this JNI class name and managed type. Every field and method
			/// lookup in this class goes through it, so the type string must match the Java class
			/// exactly, including the $ before the nested name.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$PrintMode", typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintMode));

			/// <summary>
			/// Hands the same members table to the Java.Lang.Object base, so the base class's own
			/// JNI calls use this enum's class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			/// <summary>
			/// Reports this binding's Java class handle to the base class machinery. It is read
			/// from the same members table as class_ref.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed counterpart of ThresholdClass: the C# type that the members table was
			/// created with.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Wraps the Java PrintQuality enum and exposes five constants. It follows the same pattern
		/// as PrintMode: one members table, an internal activation constructor, constants read
		/// through JNI on every access, and ValueOf and Values forwarding to the Java static
		/// methods.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:Identifiers should not have incorrect suffix", Justification = "Has to match Java member name")]
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$PrintQuality", DoNotGenerateAcw=true)]
		public sealed class PrintQuality : global::Java.Lang.Enum {
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

			/// <summary>
			/// Used to wrap Java PrintQuality objects from a handle; being internal, it leaves the
			/// static members as the only public way to obtain values.
			/// </summary>
			internal PrintQuality (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// DOUBLE_SPEED
			/// </java-name>
			[Register ("DOUBLE_SPEED")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality DoubleSpeed {
				get {
					// Fetches DOUBLE_SPEED fresh on each access; the returned local reference is
					// owned by the wrapper that GetObject produces.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (_members.StaticFields.GetObjectValue ("DOUBLE_SPEED.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// HIGH_RESOLUTION
			/// </java-name>
			[Register ("HIGH_RESOLUTION")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality HighResolution {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (_members.StaticFields.GetObjectValue ("HIGH_RESOLUTION.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// HIGH_RESOLUTION_USING_HR_IMAGE
			/// </java-name>
			[Register ("HIGH_RESOLUTION_USING_HR_IMAGE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality HighResolutionUsingHrImage {
				get {
					// The lookup key keeps the Java spelling, HIGH_RESOLUTION_USING_HR_IMAGE with
					// underscores, while the property uses PascalCase. Renaming the property is
					// harmless, but editing the string breaks the lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (_members.StaticFields.GetObjectValue ("HIGH_RESOLUTION_USING_HR_IMAGE.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// LOW_RESOLUTION
			/// </java-name>
			[Register ("LOW_RESOLUTION")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality LowResolution {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (_members.StaticFields.GetObjectValue ("LOW_RESOLUTION.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// NORMAL
			/// </java-name>
			[Register ("NORMAL")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality Normal {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (_members.StaticFields.GetObjectValue ("NORMAL.Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.PrintQuality']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality ValueOf (string name)
			{
				// Java string made from name; its local reference is released in the finally block
				// even when valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// ValueOf("NORMAL") returns the constant the Normal property reads. Any name
					// that matches no constant exactly, for example "Normal", makes Java throw.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.PrintQuality']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality[] Values ()
			{
				// Converts the Java array from values() into a managed PrintQuality[], with one
				// wrapper per element.
				return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$PrintQuality;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality));
			}

			/// <summary>
			/// Members table for the PrintQuality Java class. Its type string and the descriptors
			/// in every lookup string above must agree, or the JNI resolution fails.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$PrintQuality", typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.PrintQuality));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Wraps the Java Rotation enum. Its Java constants are spelled Rotate0, Rotate90,
		/// Rotate180 and Rotate270 rather than in upper case, and every lookup string keeps that
		/// spelling.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:Identifiers should not have incorrect suffix", Justification = "Has to match Java member name")]
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$Rotation", DoNotGenerateAcw=true)]
		public sealed class Rotation : global::Java.Lang.Enum {
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

			/// <summary>
			/// Activation constructor for existing Java Rotation objects; the transfer argument
			/// says who owns the incoming reference.
			/// </summary>
			internal Rotation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// Rotate0
			/// </java-name>
			[Register ("Rotate0")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation Rotate0 {
				get {
					// Rotate0 has no summary. This reads the Java field named exactly Rotate0, so
					// a lookup written as ROTATE0 would not resolve.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation> (_members.StaticFields.GetObjectValue ("Rotate0.Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>180 degrees.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// Rotate180
			/// </java-name>
			[Register ("Rotate180")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation Rotate180 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation> (_members.StaticFields.GetObjectValue ("Rotate180.Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>270 degrees.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// Rotate270
			/// </java-name>
			[Register ("Rotate270")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation Rotate270 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation> (_members.StaticFields.GetObjectValue ("Rotate270.Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// <para>90 degrees.</para>
			/// </summary>
			/// 
			/// <java-name>
			/// Rotate90
			/// </java-name>
			[Register ("Rotate90")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation Rotate90 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation> (_members.StaticFields.GetObjectValue ("Rotate90.Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Rotation']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation ValueOf (string name)
			{
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// valueOf matches the Java constant name exactly: ValueOf("Rotate90") returns
					// the Rotate90 constant, while ValueOf("ROTATE90") or ValueOf("90") throws.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the local reference from NewString on both the normal and the
					// exception path.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Rotation']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation[] Values ()
			{
				// Fetches all Rotation constants through values() and wraps each one as a managed
				// Rotation.
				return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$Rotation;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation));
			}

			/// <summary>
			/// Members table for the Rotation Java class; ThresholdClass, ThresholdType and
			/// class_ref all read from it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$Rotation", typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Rotation));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Wraps the Java VAlign enum and exposes BOTTOM, MIDDLE and TOP. Its layout and lookup
		/// rules match the three enums above.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1711:Identifiers should not have incorrect suffix", Justification = "Has to match Java member name")]
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$VAlign", DoNotGenerateAcw=true)]
		public sealed class VAlign : global::Java.Lang.Enum {
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

			internal VAlign (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <java-name>
			/// BOTTOM
			/// </java-name>
			[Register ("BOTTOM")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign Bottom {
				get {
					// Each read of Bottom crosses JNI again; GetObject takes the returned local
					// reference, so nothing is left for the caller to delete.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign> (_members.StaticFields.GetObjectValue ("BOTTOM.Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// MIDDLE
			/// </java-name>
			[Register ("MIDDLE")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign Middle {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign> (_members.StaticFields.GetObjectValue ("MIDDLE.Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <java-name>
			/// TOP
			/// </java-name>
			[Register ("TOP")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign Top {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign> (_members.StaticFields.GetObjectValue ("TOP.Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.VAlign']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign ValueOf (string name)
			{
				// Local Java string for name; it must stay alive through the call below and is
				// deleted in finally.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Forwards to the Java static valueOf. ValueOf("TOP") yields the Top constant,
					// while ValueOf("Top") throws because the match is case-sensitive.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.VAlign']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign[] Values ()
			{
				// Returns the constants from the Java values() call as a managed VAlign[].
				return (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/PrinterInfo$VAlign;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign));
			}

			/// <summary>
			/// Members table for the VAlign Java class; all lookup strings in this class resolve
			/// against it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$VAlign", typeof (global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.VAlign));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never), global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}
	}
}
