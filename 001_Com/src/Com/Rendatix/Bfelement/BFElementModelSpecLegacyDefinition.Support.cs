/*
 * Exposes to .NET a set of Java types nested in the Java class BFElementModelSpecLegacyDefinition,
 * and every access crosses JNI. Three nested types derive from Java.Lang.Enum. Their constants are
 * read on demand from Java static fields, and ModelSpecLegacySupportFunc and
 * ModelSpecLegacySupportAdvanceModeCommand also wrap Java's static values method. The six
 * remaining types wrap Java inner classes whose public constructors take the outer
 * BFElementModelSpecLegacyDefinition instance. Each nested type holds one static JniPeerMembers,
 * keyed by its JNI class name, and its field reads, method calls and constructor go through it.
 * Most types also expose a Key constant equal to their own simple name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition']"
	[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition", DoNotGenerateAcw=true)]
	public partial class BFElementModelSpecLegacyDefinition : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMultiColorLabel", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacySupportMultiColorLabel : global::Java.Lang.Enum {

			/// <summary>
			/// The '$' in the JNI name marks a nested Java class, so this cache resolves to the
			/// inner class and not to the outer one. Every constant getter below looks up its
			/// static field through this cache.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMultiColorLabel", typeof (ModelSpecLegacySupportMultiColorLabel));

			/// <summary>
			/// Called when GetObject wraps a Java reference returned by a getter. The transfer
			/// argument decides whether this wrapper takes over that reference.
			/// </summary>
			internal ModelSpecLegacySupportMultiColorLabel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportMultiColorLabel";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel']/field[@name='MONO_COLOR']"
			[Register ("MONO_COLOR")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel MonoColor {
				// The field id is the Java field name, a dot, then the field's JNI type
				// descriptor, so "MONO_COLOR.L...$ModelSpecLegacySupportMultiColorLabel;" names a
				// static field of the enum's own type. TransferLocalRef hands the local reference
				// from GetObjectValue to the wrapper, so nothing else has to delete it.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel> (_members.StaticFields.GetObjectValue ("MONO_COLOR.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMultiColorLabel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel']/field[@name='BI_COLOR']"
			[Register ("BI_COLOR")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel BiColor {
				// Same lookup as MonoColor but for the BI_COLOR field. There is no managed cache,
				// so each read of the property makes a new JNI field access.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel> (_members.StaticFields.GetObjectValue ("BI_COLOR.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMultiColorLabel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel']/field[@name='UNSUPPORTED_COLOR']"
			[Register ("UNSUPPORTED_COLOR")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel UnsupportedColor {
				// Reads UNSUPPORTED_COLOR. The getter only works once _members is set, and the
				// static initializer sets it before any property can run.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMultiColorLabel> (_members.StaticFields.GetObjectValue ("UNSUPPORTED_COLOR.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMultiColorLabel;").Handle, JniHandleOwnership.TransferLocalRef); }
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc", DoNotGenerateAcw=true)]
		public sealed class ModelSpecLegacySupportFunc : global::Java.Lang.Enum {

			/// <summary>
			/// Register("key") binds this constant to the Java field named key. Its value,
			/// "ModelSpecLegacySupportFunc", matches the nested type's simple name.
			/// </summary>
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportFunc";

			/// <summary>
			/// The JNI field name SP_FUC_FIRM_UPDATE maps to the PascalCase property
			/// SpFucFirmUpdate. The other constants below follow the same mapping.
			/// </summary>
			[Register ("SP_FUC_FIRM_UPDATE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucFirmUpdate {
				// Looks up the static field by name and descriptor on each call, then wraps the
				// returned local reference in a managed enum instance.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_FIRM_UPDATE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SP_FUC_PRINTER_SETTINGS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucPrinterSettings {
				// Same pattern as SpFucFirmUpdate, reading SP_FUC_PRINTER_SETTINGS from the Java
				// enum class.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_PRINTER_SETTINGS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SP_FUC_RASTER_PRINT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucRasterPrint {
				// Reads SP_FUC_RASTER_PRINT. The descriptor must name this enum type exactly, or
				// the JNI field lookup will not match.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_RASTER_PRINT.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SP_FUC_TEMPLATE_PRINT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucTemplatePrint {
				// Reads SP_FUC_TEMPLATE_PRINT through the shared _members cache.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_TEMPLATE_PRINT.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SP_FUC_TEMPLATE_REMOVE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucTemplateRemove {
				// Reads SP_FUC_TEMPLATE_REMOVE. Like the other getters, it hands ownership of the
				// local reference to the returned wrapper.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_TEMPLATE_REMOVE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			[Register ("SP_FUC_TEMPLATE_TRANS")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc SpFucTemplateTrans {
				// Reads SP_FUC_TEMPLATE_TRANS through the same field-id format.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("SP_FUC_TEMPLATE_TRANS.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// The Java field is named __Null, and the managed property is exposed as Null. The
			/// field id below must keep the Java spelling, leading underscores included.
			/// </summary>
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc Null {
				// Reads the __Null static field the same way as the other constants.
				get { return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;").Handle, JniHandleOwnership.TransferLocalRef); }
			}

			/// <summary>
			/// This field is declared after the properties that use it. That is harmless because
			/// static field initializers finish before any getter can run.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc", typeof (ModelSpecLegacySupportFunc));

			/// <summary>
			/// Gives other types the JNI class handle of this enum. It is the same handle
			/// ThresholdClass reports.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returning this type's cache makes inherited Java.Lang.Object members resolve their
			/// JNI calls against this enum class rather than a base class.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports to the base Java.Lang.Object the JNI class that this wrapper is bound to.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the managed type paired with ThresholdClass, taken from the same _members
			/// cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by GetObject when it wraps an enum reference that came back from a field read,
			/// valueOf or values.
			/// </summary>
			internal ModelSpecLegacySupportFunc (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc ValueOf (string name)
			{
				// The method id is the Java method name, a dot, then its JNI signature: a
				// java.lang.String argument and this enum as the return type.
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;";
				// Creates a JNI local reference to a Java copy of name. This method owns it and
				// must release it in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// stackalloc puts the single argument on the stack, so no heap allocation is
					// made for the call.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the static Java valueOf. A name that matches no constant makes Java's
					// Enum.valueOf throw instead of returning null.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// TransferLocalRef gives the returned local reference to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs even when the Java call throws, so the string's local reference is
					// never leaked. For example, a failed valueOf("X") still deletes the reference
					// to "X".
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc[] Values ()
			{
				// The signature has no arguments and an array of this enum as its return type, so
				// null is passed for the argument pointer below.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportFunc;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed array, wrapping each element as
				// this enum type. TransferLocalRef releases the array's local reference afterward.
				return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportFunc));
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMode9Compression']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMode9Compression", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportMode9Compression : global::Java.Lang.Object {

			/// <summary>
			/// Keyed by the JNI name of the inner class. Its JniPeerType backs class_ref and
			/// ThresholdClass, and its InstanceMethods create the Java object in the constructor.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportMode9Compression", typeof (ModelSpecLegacySupportMode9Compression));

			/// <summary>
			/// Exposes the JNI class handle resolved from _members for use by other types.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportMode9Compression']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportMode9Compression";
			/// <summary>
			/// Points inherited Java.Lang.Object calls at this inner class's member cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the JNI class bound to this wrapper to the base Java.Lang.Object.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the managed type that _members was created with.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportMode9Compression (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Creates the Java inner class, passing the outer BFElementModelSpecLegacyDefinition
			/// as the sole constructor argument, which is what the JNI signature
			/// "(L...BFElementModelSpecLegacyDefinition;)V" states.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportMode9Compression (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// Builds the signature from the type that declares this one. For a plain
				// ModelSpecLegacySupportMode9Compression, that gives
				// "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", the same
				// string as the Register attribute.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// If a Java object is already attached to this instance, the constructor stops
				// here, so a second Java object is never created for the same managed peer.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				// The try block exists so that __self is kept alive until the JNI calls have
				// finished, even if one of them throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null __self is passed to Java as a null reference. Otherwise the argument
					// is its existing JNI handle.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Allocates the Java object for GetType() without running its constructor yet.
					// The call returns a local reference.
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					// Binds that reference to this managed instance before the Java constructor
					// runs. The object is therefore already paired with this peer during
					// FinishCreateInstance.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor with the same signature and argument, completing
					// the two-step creation begun by StartCreateInstance.
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Stops the collector from reclaiming __self while its raw handle is still in
					// use by the JNI calls above.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportAdvanceModeCommand']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportAdvanceModeCommand", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacySupportAdvanceModeCommand : global::Java.Lang.Enum {

			/// <summary>
			/// Called when GetObject or GetArray wraps a Java reference to one of this enum's
			/// constants.
			/// </summary>
			internal ModelSpecLegacySupportAdvanceModeCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			/// <summary>
			/// Keyed by the enum's JNI name. The static Values call below is made through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportAdvanceModeCommand", typeof (ModelSpecLegacySupportAdvanceModeCommand));

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportAdvanceModeCommand']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportAdvanceModeCommand;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportAdvanceModeCommand[] Values ()
			{
				// The id names the static Java values method, which takes no arguments and returns
				// an array of this enum type.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportAdvanceModeCommand;";
				try {
					// Calls values through the static-method cache. Passing null as the argument
					// pointer matches the empty parameter list.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Converts the Java array into a managed array of wrappers and releases the
					// array's local reference.
					return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportAdvanceModeCommand[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportAdvanceModeCommand));
				} finally {
				}
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportChangeDpi']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportChangeDpi", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportChangeDpi : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for the inner class ModelSpecLegacySupportChangeDpi. Its constructor
			/// and class handle both come from here.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportChangeDpi", typeof (ModelSpecLegacySupportChangeDpi));

			/// <summary>
			/// Returns the JNI class handle for ModelSpecLegacySupportChangeDpi.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportChangeDpi']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportChangeDpi";
			/// <summary>
			/// Makes inherited members resolve against this inner class instead of a base type.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Exposes this type's JNI class to the base Java.Lang.Object.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Returns the managed type registered with _members.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportChangeDpi (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Creates the Java inner class around an existing outer instance, following the same
			/// start, bind, finish sequence as ModelSpecLegacySupportMode9Compression.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportChangeDpi (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// The signature is derived from the declaring type, which gives
				// "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V" for this class.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// Skips creation when the instance already has a Java handle.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				try {
					var __args = stackalloc JniArgumentValue [1];
					// Turns a null outer instance into a null JNI argument instead of
					// dereferencing it.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					// The handle must be set before FinishCreateInstance so that the Java
					// constructor runs against an object already bound to this instance.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Keeps the outer wrapper reachable until the Java constructor has returned.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportCommandProtocolVersion']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportCommandProtocolVersion", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportCommandProtocolVersion : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for ModelSpecLegacySupportCommandProtocolVersion, used by the class
			/// handle, the thresholds and the constructor.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportCommandProtocolVersion", typeof (ModelSpecLegacySupportCommandProtocolVersion));

			/// <summary>
			/// Returns this inner class's JNI class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportCommandProtocolVersion']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportCommandProtocolVersion";
			/// <summary>
			/// Directs inherited JNI calls to this class's cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the JNI class bound to this wrapper.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the managed type paired with ThresholdClass.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportCommandProtocolVersion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Creates the Java object tied to the given outer instance, in the same three steps as
			/// the other inner classes in this file.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportCommandProtocolVersion (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// Computes the constructor signature from the declaring type rather than reading
				// it from the attribute.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// An instance that already has a handle is left as it is.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				try {
					var __args = stackalloc JniArgumentValue [1];
					// Passes the outer object's handle, or a null reference when __self is null.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Allocates the Java object and returns a local reference. SetHandle then
					// takes ownership of it.
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor now that the handle is bound.
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Keeps __self alive until the JNI calls are done.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetBatteryWeak']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetBatteryWeak", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportGetBatteryWeak : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for ModelSpecLegacySupportGetBatteryWeak.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetBatteryWeak", typeof (ModelSpecLegacySupportGetBatteryWeak));

			/// <summary>
			/// Returns the JNI class handle for this inner class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetBatteryWeak']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportGetBatteryWeak";
			/// <summary>
			/// Points inherited members at this class's cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// JNI class reported to the base Java.Lang.Object.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type reported alongside ThresholdClass.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportGetBatteryWeak (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Creates the Java inner class around the given outer instance, in the same steps as
			/// the other inner-class constructors.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportGetBatteryWeak (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// Builds "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V" from the
				// declaring type.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// Returns early if a Java object is already attached.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null outer instance becomes a null JNI argument.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					// Binds the new Java object to this instance before its constructor runs.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Keeps the outer wrapper alive across the JNI calls.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetMediaInfoVersion']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetMediaInfoVersion", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportGetMediaInfoVersion : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for ModelSpecLegacySupportGetMediaInfoVersion.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetMediaInfoVersion", typeof (ModelSpecLegacySupportGetMediaInfoVersion));

			/// <summary>
			/// Returns this inner class's JNI class handle.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetMediaInfoVersion']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportGetMediaInfoVersion";
			/// <summary>
			/// Routes inherited calls through this class's cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the bound JNI class.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the matching managed type.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportGetMediaInfoVersion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Constructs the Java object for the given outer instance in the same start, bind,
			/// finish order.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportGetMediaInfoVersion (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// Signature taken from the declaring type, with one outer-class argument and a
				// void return.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// Leaves an already bound instance untouched.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				try {
					var __args = stackalloc JniArgumentValue [1];
					// Uses the outer object's handle, or a null reference when __self is null.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					// Hands the local reference from StartCreateInstance to this instance before
					// the constructor runs.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Prevents the outer wrapper from being collected mid-call.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetSerialNumber']"
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetSerialNumber", DoNotGenerateAcw=true)]
		public class ModelSpecLegacySupportGetSerialNumber : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for ModelSpecLegacySupportGetSerialNumber, keyed by its nested JNI
			/// class name.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacySupportGetSerialNumber", typeof (ModelSpecLegacySupportGetSerialNumber));

			/// <summary>
			/// Returns the JNI class handle for this inner class.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}
			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacySupportGetSerialNumber']/field[@name='key']"
			[Register ("key")]
			public const string Key = (string) "ModelSpecLegacySupportGetSerialNumber";
			/// <summary>
			/// Makes inherited members use this class's cache.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the bound JNI class to the base Java.Lang.Object.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the managed type recorded in _members.
			/// </summary>
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>Creates a new instance of this type, initializing it with the provided arguments.</summary>
			/// <param name="javaReference">A <see cref="T:System.IntPtr" /> containing the JNI global reference to initialize the returned instance with.</param>
			/// <param name="transfer">A <see cref="T:Android.Runtime.JniHandleOwnership" /> indicating how the disposition of <paramref name="javaReference" /> should be handled.</param>
			protected  ModelSpecLegacySupportGetSerialNumber (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Creates the Java inner class for the given outer instance, following the same
			/// sequence as the other inner-class constructors in this file.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacySupportGetSerialNumber (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{

				// Builds the one-argument constructor signature from the declaring type.
				var signature = string.Concat ("(L", JNIEnv.GetJniName (GetType ().DeclaringType), ";)V");
				// Skips creation when a handle is already present.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;


				try {
					var __args = stackalloc JniArgumentValue [1];
					// Turns a null outer instance into a null JNI argument.
					__args [0] = new JniArgumentValue (((object) __self) == null ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					// The handle is bound before FinishCreateInstance runs the Java constructor.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes creation by running the Java constructor with the outer instance.
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Keeps __self reachable until every JNI call above has returned.
					global::System.GC.KeepAlive (__self);
				}
			}
		}
	}
}
