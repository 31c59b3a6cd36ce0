/*
 * Exposes a Java print-settings class and its nested LabelSize enum to C# through JNI. Each
 * setting is read or written as a C# property, but the value always lives in the Java object
 * behind the wrapper. Every instance accessor looks up its Java method by a name-and-signature
 * string in one static JniPeerMembers cache and invokes it on that Java peer. Getters pass no
 * arguments, and setters pass their value in a one-slot argument block. Calls in the other
 * direction go through the lazily built cb_ delegates and the n_ static methods: when Java calls
 * one of these methods on an instance of a managed subclass, the n_ method finds the managed peer
 * and forwards to the C# member. A printer model is passed to the Java constructor when an
 * instance is created, and the label size is read and written through a method pair, not a
 * property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter.Setting {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']"
	[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PTPrintSettings", DoNotGenerateAcw=true)]
	public class PTPrintSettings : global::Java.Lang.Object, global::Com.Rendatix.Sdk.Lmprinter.Setting.IPrintImageSettings {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings.LabelSize']"
		[global::Android.Runtime.Register ("com/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize", DoNotGenerateAcw=true)]
		public sealed class LabelSize : global::Java.Lang.Enum {
			/// <summary>
			/// LabelSize stands for a Java enum. Each static property below fetches one enum
			/// constant by reading the Java static field that has the Java name, so no constant is
			/// stored on the managed side and every read goes through JNI.
			/// </summary>
			[global::Android.Runtime.Register ("Width12mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width12mm {
				get {
					// The id is the Java field name, a dot, and the field's JNI type descriptor.
					// JniPeerMembers resolves the field id on first use and caches it, so a
					// misspelled id shows up only at run time, when the property is first read.
					const string __id = "Width12mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			// Inside LabelSize, _members means the nested class's own cache declared further down,
			// not the outer settings cache, so the field is looked up on the enum class. The call
			// yields a JNI local reference to the constant.
			var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef gives the local reference to GetObject, which releases it
					// after finding or creating the managed wrapper. Reading the property in a
					// loop therefore does not pile up local references.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("Width18mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width18mm {
				get {
					// Same read path as Width12mm; only the Java field name at the front of the id
					// differs, while the type descriptor after the dot is identical for every
					// constant.
					const string __id = "Width18mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java enum constants are singletons, so every read of Width24mm refers to the same
			/// Java object, even when the managed wrapper is obtained afresh through GetObject.
			/// </summary>
			[global::Android.Runtime.Register ("Width24mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width24mm {
				get {
					const string __id = "Width24mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("Width36mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width36mm {
				get {
					const string __id = "Width36mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The C# name Width35mm drops the underscore of the Java constant Width3_5mm. The
			/// Register attribute and the id keep the Java spelling because JNI finds fields by
			/// their Java name.
			/// </summary>
			[global::Android.Runtime.Register ("Width3_5mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width35mm {
				get {
					// Width3_5mm must match the Java field exactly. Writing Width35mm here would
					// make GetObjectValue fail at run time, because no Java field has that name.
					const string __id = "Width3_5mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("Width6mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width6mm {
				get {
					const string __id = "Width6mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("Width9mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize Width9mm {
				get {
					const string __id = "Width9mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// WidthFL21x45mm likewise maps to the Java constant WidthFL_21x45mm. The C# property
			/// can be renamed freely, but the strings in Register and in the id must follow the
			/// Java side.
			/// </summary>
			[global::Android.Runtime.Register ("WidthFL_21x45mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthFL21x45mm {
				get {
					const string __id = "WidthFL_21x45mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The HS constants from here on follow the same rule: the C# property drops the
			/// underscores, while the ids keep the full Java names such as WidthHS_11_2mm.
			/// </summary>
			[global::Android.Runtime.Register ("WidthHS_11_2mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS112mm {
				get {
					// Because the lookup is by string, this id must carry the underscore between
					// 11 and 2 exactly as the Java field does, or the read fails when the property
					// is first used.
					const string __id = "WidthHS_11_2mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_11_7mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS117mm {
				get {
					const string __id = "WidthHS_11_7mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_17_7mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS177mm {
				get {
					const string __id = "WidthHS_17_7mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_21_0mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS210mm {
				get {
					const string __id = "WidthHS_21_0mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_23_6mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS236mm {
				get {
					const string __id = "WidthHS_23_6mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_31_0mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS310mm {
				get {
					const string __id = "WidthHS_31_0mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// WidthHS_5_2mm and WidthHS_5_8mm differ only in one digit. Both names exist in Java,
			/// so mixing up these two ids would quietly return the other constant instead of
			/// failing.
			/// </summary>
			[global::Android.Runtime.Register ("WidthHS_5_2mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS52mm {
				get {
					const string __id = "WidthHS_5_2mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_5_8mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS58mm {
				get {
					const string __id = "WidthHS_5_8mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("WidthHS_8_8mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS88mm {
				get {
					const string __id = "WidthHS_8_8mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Last of the constant properties. Values further down asks Java for the full constant
			/// list, so it reflects the Java enum rather than this list of properties.
			/// </summary>
			[global::Android.Runtime.Register ("WidthHS_9_0mm")]
			public static global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize WidthHS90mm {
				get {
					const string __id = "WidthHS_9_0mm.Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";

			var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The runtime calls this constructor when it wraps a Java LabelSize reference. It is
			/// internal, so outside code cannot build a wrapper with no Java constant behind it,
			/// and transfer tells the base class whether it takes ownership of javaReference.
			/// </summary>
			internal LabelSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Static cache of class, field and method ids for the Java enum class, shared by all
			/// LabelSize wrappers. The managed type passed in becomes ManagedPeerType, which
			/// ThresholdType reports.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize", typeof (LabelSize));

			/// <summary>
			/// Raw jclass handle for the enum class, resolved through the cache. The cache owns the
			/// underlying reference, so callers use the handle without deleting it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returning this static cache lets the base-class helpers use the ids of the enum
			/// class instead of those of the base Java.Lang.Enum type.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the runtime which Java class and managed type
			/// this wrapper represents. The runtime compares them with an object's actual type when
			/// it has to choose between a virtual and a non-virtual call.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings.LabelSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize ValueOf (string? name)
			{
				// The name becomes a new Java string held by a local reference. The finally block
				// deletes it whether or not valueOf succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One stack slot holds the single argument. stackalloc memory lasts until this
					// method returns, which covers the synchronous JNI call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's enum valueOf needs the exact Java constant name. For example,
					// ValueOf("Width12mm") returns the same constant as the Width12mm property,
					// but ValueOf("Width35mm") fails because the Java name is Width3_5mm. Java's
					// exception reaches the caller as a managed exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;", __args);
					// GetObject wraps the constant and releases the local reference that valueOf
					// returned.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// This runs after the result has already been wrapped, so deleting the
					// argument string cannot affect the returned constant.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings.LabelSize']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize[] Values ()
			{
				// values takes no parameters, so the signature has an empty parameter list and
				// null is passed for the argument block.
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";
				// Java's values returns a new array on each call, with the constants in the order
				// they are declared in Java.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray copies the Java array into a managed LabelSize array, wraps each
				// element and frees the array's local reference. Changing the managed array
				// therefore never touches the Java enum.
				return (global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize));
			}
		}

		/// <summary>
		/// Cache of ids for the outer Java settings class. Every instance member below resolves its
		/// Java method through this one static object, keyed by the name-and-signature id string,
		/// and each id is looked up once and then reused.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/sdk/lmprinter/setting/PTPrintSettings", typeof (PTPrintSettings));

		/// <summary>
		/// new hides the inherited class_ref, so code asking this type for its jclass gets the
		/// settings class rather than the base Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The base invocation helpers read this property to find ids. Returning the settings cache
		/// is what sends calls to the methods of the settings class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The runtime uses these two members when it needs the Java class and managed type this
		/// wrapper was declared for. That matters when a managed subclass overrides a setting and
		/// calls the base member.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// ManagedPeerType here is PTPrintSettings, the type given to the cache above. Any other
		/// runtime type counts as a subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java settings object, and by subclasses. No Java
		/// object is created here; transfer decides whether the wrapper takes ownership of
		/// javaReference.
		/// </summary>
		protected PTPrintSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/constructor[@name='PTPrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", "")]
		public unsafe PTPrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime builds this managed object for a Java
			// instance that already exists, such as a Java-created instance of a managed subclass.
			// Creating a second Java object would leave two Java objects for one wrapper, so the
			// constructor stops here.
			if (Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null model reaches Java as a JNI null. The wrapper does no check of its own,
				// so any rejection comes from the Java constructor.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Allocates the Java object. Passing GetType() lets a managed subclass get its own
				// matching Java type instead of the plain settings class.
				var __id = _members.InstanceMethods.StartCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", GetType (), __args);
				// The handle is attached before the Java constructor runs. If that constructor
				// calls an overridden method, the callback can already find this managed object.
				SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument block. If it throws, the
				// exception propagates after the handle has already been set.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/rendatix/sdk/lmprinter/PrinterModel;)V", this, __args);
			} finally {
				// Keeps printerModel reachable until the JNI calls finish. Otherwise the collector
				// could finalize it and release the Java reference whose handle was copied into
				// the argument block.
				global::System.GC.KeepAlive (printerModel);
			}
		}


		/// <summary>
		/// Cached delegate for Java calls to isAutoCut. It stays null until the runtime binds
		/// native methods for a managed subclass, and the static field then keeps it reachable so
		/// native code never calls a collected delegate.
		/// </summary>
		static Delegate? cb_isAutoCut;
#pragma warning disable 0169
		/// <summary>
		/// Found by name: the third argument of the Register attribute on the AutoCut getter names
		/// this method. The runtime calls it when it binds isAutoCut to managed code.
		/// </summary>
		static Delegate GetIsAutoCutHandler ()
		{
			// The delegate type matches n_IsAutoCut, two pointers in and a bool out.
			// CreateDelegate wraps it so that a managed exception is reported at the JNI boundary
			// instead of unwinding through Java frames.
			if (cb_isAutoCut == null)
				cb_isAutoCut = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsAutoCut);
			return cb_isAutoCut;
		}

		/// <summary>
		/// NoInlining keeps this a separate method, so the delegate built above has a stable
		/// target.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsAutoCut (IntPtr jnienv, IntPtr native__this)
		{
			// native__this belongs to the Java caller, so DoNotTransfer leaves that reference
			// alone. GetObject returns the managed peer registered for that Java object.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// AutoCut is virtual, so a subclass override runs here. Without an override, the base
			// getter calls the Java implementation non-virtually, which ends the chain.
			return __this.AutoCut;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the setAutoCut callback, built the same way as cb_isAutoCut and found through
		/// the name in the setter's Register attribute.
		/// </summary>
		static Delegate? cb_setAutoCut_Z;
#pragma warning disable 0169
		static Delegate GetSetAutoCut_ZHandler ()
		{
			// Built once on first request; later bindings reuse the same delegate.
			if (cb_setAutoCut_Z == null)
				cb_setAutoCut_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetAutoCut_Z);
			return cb_setAutoCut_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetAutoCut_Z (IntPtr jnienv, IntPtr native__this, bool autoCut)
		{
			// The peer lookup is the same as in the getter callback: Java keeps ownership of
			// native__this.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java boolean arrives already converted to bool. Assigning through the property
			// lets an override see exactly the value Java passed.
			__this.AutoCut = autoCut;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isAutoCut' and count(parameter)=0]"
		public virtual unsafe bool AutoCut {
			// isAutoCut is the Java getter for this boolean. The third Register argument names the
			// handler that routes Java calls back into this property.
			[Register ("isAutoCut", "()Z", "GetIsAutoCutHandler")]
			get {
				// The id is the Java method name, a dot, and its JNI signature: no parameters and
				// a boolean result.
				const string __id = "isAutoCut.()Z";
				// InvokeVirtualBooleanMethod compares this object's runtime type with the cache's
				// managed type. For a plain PTPrintSettings it makes a virtual Java call. For a
				// managed subclass it calls the settings class's method non-virtually, so
				// base.AutoCut inside an override does not loop back into the override.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// setAutoCut takes one boolean. The handler name lets Java calls reach a managed
			// override of this setter.
			[Register ("setAutoCut", "(Z)V", "GetSetAutoCut_ZHandler")]
			set {
				const string __id = "setAutoCut.(Z)V";
				// The single argument goes into one stack slot, and the bool is converted to a
				// Java boolean inside the JniArgumentValue.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// No result is expected. A Java exception thrown by setAutoCut surfaces to the
				// caller as a managed exception.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getAutoCutForEachPageCount. Like the others, it is built only when a
		/// managed subclass is bound to Java.
		/// </summary>
		static Delegate? cb_getAutoCutForEachPageCount;
#pragma warning disable 0169
		static Delegate GetGetAutoCutForEachPageCountHandler ()
		{
			// The cast selects the delegate shape of n_GetAutoCutForEachPageCount, two pointers in
			// and an int out, which matches the Java method's JNI form.
			if (cb_getAutoCutForEachPageCount == null)
				cb_getAutoCutForEachPageCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetAutoCutForEachPageCount);
			return cb_getAutoCutForEachPageCount;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static int n_GetAutoCutForEachPageCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The count goes back to Java unchanged, since C# int and Java int are both 32-bit
			// signed.
			return __this.AutoCutForEachPageCount;
		}
#pragma warning restore 0169

		static Delegate? cb_setAutoCutForEachPageCount_I;
#pragma warning disable 0169
		static Delegate GetSetAutoCutForEachPageCount_IHandler ()
		{
			if (cb_setAutoCutForEachPageCount_I == null)
				cb_setAutoCutForEachPageCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetAutoCutForEachPageCount_I);
			return cb_setAutoCutForEachPageCount_I;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetAutoCutForEachPageCount_I (IntPtr jnienv, IntPtr native__this, int autoCutForEachPageCount)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java passes its int straight through. No range check happens on this side, so a
			// value such as 0 or -1 reaches the property as is.
			__this.AutoCutForEachPageCount = autoCutForEachPageCount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getAutoCutForEachPageCount' and count(parameter)=0]"
		public virtual unsafe int AutoCutForEachPageCount {
			[Register ("getAutoCutForEachPageCount", "()I", "GetGetAutoCutForEachPageCountHandler")]
			get {
				// Signature: no parameters and a Java int result, read through InvokeVirtual
				// Int32Method.
				const string __id = "getAutoCutForEachPageCount.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setAutoCutForEachPageCount", "(I)V", "GetSetAutoCutForEachPageCount_IHandler")]
			set {
				const string __id = "setAutoCutForEachPageCount.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed without conversion. Any allowed range for the count is up to
				// the Java setter.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isChainPrint. Together with cb_setChainPrint_Z, it lets Java read and
		/// write ChainPrint through a managed override.
		/// </summary>
		static Delegate? cb_isChainPrint;
#pragma warning disable 0169
		static Delegate GetIsChainPrintHandler ()
		{
			if (cb_isChainPrint == null)
				cb_isChainPrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsChainPrint);
			return cb_isChainPrint;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsChainPrint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the possibly overridden ChainPrint; the base getter forwards to Java.
			return __this.ChainPrint;
		}
#pragma warning restore 0169

		static Delegate? cb_setChainPrint_Z;
#pragma warning disable 0169
		static Delegate GetSetChainPrint_ZHandler ()
		{
			if (cb_setChainPrint_Z == null)
				cb_setChainPrint_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetChainPrint_Z);
			return cb_setChainPrint_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetChainPrint_Z (IntPtr jnienv, IntPtr native__this, bool chainPrint)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Writes through the property so that an override of ChainPrint receives Java's value.
			__this.ChainPrint = chainPrint;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isChainPrint' and count(parameter)=0]"
		public virtual unsafe bool ChainPrint {
			[Register ("isChainPrint", "()Z", "GetIsChainPrintHandler")]
			get {
				const string __id = "isChainPrint.()Z";
				// isChainPrint has no parameters, so null is passed for the argument block, and
				// the Java boolean result becomes a C# bool.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setChainPrint", "(Z)V", "GetSetChainPrint_ZHandler")]
			set {
				const string __id = "setChainPrint.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag travels as the only argument of setChainPrint.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getCompress. Its Java result is an object, so the delegate returns a
		/// raw pointer rather than a managed value.
		/// </summary>
		static Delegate? cb_getCompress;
#pragma warning disable 0169
		static Delegate GetGetCompressHandler ()
		{
			if (cb_getCompress == null)
				cb_getCompress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCompress);
			return cb_getCompress;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetCompress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle makes a new local reference that Java receives as the return value.
			// A null Compress becomes a zero handle, which Java reads as null.
			return JNIEnv.ToLocalJniHandle (__this.Compress);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the setCompress callback, whose single argument is a CompressMode object
		/// reference.
		/// </summary>
		static Delegate? cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_;
#pragma warning disable 0169
		static Delegate GetSetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_Handler ()
		{
			if (cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ == null)
				cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_);
			return cb_setCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_compress)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming CompressMode reference stays owned by Java, so it is wrapped with
			// DoNotTransfer. A Java null becomes a managed null.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode? compress = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (native_compress, JniHandleOwnership.DoNotTransfer);
			__this.Compress = compress;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getCompress' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode Compress {
			[Register ("getCompress", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;", "GetGetCompressHandler")]
			get {
				// The descriptor names CompressMode as a nested type of the print-image settings
				// type, joined with a dollar sign, which is how JNI writes nested classes.
				const string __id = "getCompress.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject releases the returned local reference after wrapping it. A Java null
				// result comes back as a managed null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsCompressMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCompress", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;)V", "GetSetCompress_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_CompressMode_Handler")]
			set {
				const string __id = "setCompress.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$CompressMode;)V";
				// The try exists for GC.KeepAlive: value's handle is copied into the argument
				// block, so the wrapper must stay reachable until the Java call returns.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value maps to a zero handle, which Java sees as null. The cast to
					// Java.Lang.Object reaches the wrapper's Handle.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for isCutPause. It follows the same boolean pattern as AutoCut and
		/// ChainPrint, with its own handler name.
		/// </summary>
		static Delegate? cb_isCutPause;
#pragma warning disable 0169
		static Delegate GetIsCutPauseHandler ()
		{
			if (cb_isCutPause == null)
				cb_isCutPause = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCutPause);
			return cb_isCutPause;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsCutPause (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The bool returned here is what Java's isCutPause call receives when a managed
			// override is bound.
			return __this.CutPause;
		}
#pragma warning restore 0169

		static Delegate? cb_setCutPause_Z;
#pragma warning disable 0169
		static Delegate GetSetCutPause_ZHandler ()
		{
			if (cb_setCutPause_Z == null)
				cb_setCutPause_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCutPause_Z);
			return cb_setCutPause_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetCutPause_Z (IntPtr jnienv, IntPtr native__this, bool cutPause)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the property runs a managed override if there is one; otherwise
			// the base setter forwards the value to Java.
			__this.CutPause = cutPause;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isCutPause' and count(parameter)=0]"
		public virtual unsafe bool CutPause {
			[Register ("isCutPause", "()Z", "GetIsCutPauseHandler")]
			get {
				const string __id = "isCutPause.()Z";
				// No arguments; the Java boolean is returned directly.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setCutPause", "(Z)V", "GetSetCutPause_ZHandler")]
			set {
				const string __id = "setCutPause.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The value is passed as the single Java boolean argument of setCutPause.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isCutmarkPrint. It is created on first request and then reused for
		/// every later binding.
		/// </summary>
		static Delegate? cb_isCutmarkPrint;
#pragma warning disable 0169
		static Delegate GetIsCutmarkPrintHandler ()
		{
			if (cb_isCutmarkPrint == null)
				cb_isCutmarkPrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCutmarkPrint);
			return cb_isCutmarkPrint;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsCutmarkPrint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual CutmarkPrint so that an override decides the answer Java
			// gets.
			return __this.CutmarkPrint;
		}
#pragma warning restore 0169

		static Delegate? cb_setCutmarkPrint_Z;
#pragma warning disable 0169
		static Delegate GetSetCutmarkPrint_ZHandler ()
		{
			if (cb_setCutmarkPrint_Z == null)
				cb_setCutmarkPrint_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetCutmarkPrint_Z);
			return cb_setCutmarkPrint_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetCutmarkPrint_Z (IntPtr jnienv, IntPtr native__this, bool cutmarkPrint)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.CutmarkPrint = cutmarkPrint;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isCutmarkPrint' and count(parameter)=0]"
		public virtual unsafe bool CutmarkPrint {
			[Register ("isCutmarkPrint", "()Z", "GetIsCutmarkPrintHandler")]
			get {
				const string __id = "isCutmarkPrint.()Z";
				// Boolean getter with no arguments, resolved once through the settings cache.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setCutmarkPrint", "(Z)V", "GetSetCutmarkPrint_ZHandler")]
			set {
				const string __id = "setCutmarkPrint.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag becomes the single Java boolean argument of setCutmarkPrint.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isForceVanishingMargin, used only when a managed subclass is bound to
		/// Java.
		/// </summary>
		static Delegate? cb_isForceVanishingMargin;
#pragma warning disable 0169
		static Delegate GetIsForceVanishingMarginHandler ()
		{
			if (cb_isForceVanishingMargin == null)
				cb_isForceVanishingMargin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsForceVanishingMargin);
			return cb_isForceVanishingMargin;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsForceVanishingMargin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the value of the possibly overridden property to the Java caller.
			return __this.ForceVanishingMargin;
		}
#pragma warning restore 0169

		static Delegate? cb_setForceVanishingMargin_Z;
#pragma warning disable 0169
		static Delegate GetSetForceVanishingMargin_ZHandler ()
		{
			if (cb_setForceVanishingMargin_Z == null)
				cb_setForceVanishingMargin_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetForceVanishingMargin_Z);
			return cb_setForceVanishingMargin_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetForceVanishingMargin_Z (IntPtr jnienv, IntPtr native__this, bool forceVanishingMargin)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.ForceVanishingMargin = forceVanishingMargin;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isForceVanishingMargin' and count(parameter)=0]"
		public virtual unsafe bool ForceVanishingMargin {
			[Register ("isForceVanishingMargin", "()Z", "GetIsForceVanishingMarginHandler")]
			get {
				const string __id = "isForceVanishingMargin.()Z";
				// Reads the flag from the Java object on every access; this wrapper keeps no copy
				// of it.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setForceVanishingMargin", "(Z)V", "GetSetForceVanishingMargin_ZHandler")]
			set {
				const string __id = "setForceVanishingMargin.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag becomes the single argument of setForceVanishingMargin.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getHAlignment. The value is a HorizontalAlignment object, so it
		/// crosses JNI as a reference.
		/// </summary>
		static Delegate? cb_getHAlignment;
#pragma warning disable 0169
		static Delegate GetGetHAlignmentHandler ()
		{
			if (cb_getHAlignment == null)
				cb_getHAlignment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHAlignment);
			return cb_getHAlignment;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetHAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Hands Java a fresh local reference to the alignment object; a managed null becomes a
			// Java null.
			return JNIEnv.ToLocalJniHandle (__this.HAlignment);
		}
#pragma warning restore 0169

		static Delegate? cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_;
#pragma warning disable 0169
		static Delegate GetSetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_Handler ()
		{
			if (cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ == null)
				cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_);
			return cb_setHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hAlignment)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps Java's alignment argument without taking its reference, so Java stays
			// responsible for it.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment? hAlignment = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (native_hAlignment, JniHandleOwnership.DoNotTransfer);
			__this.HAlignment = hAlignment;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getHAlignment' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment HAlignment {
			[Register ("getHAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;", "GetGetHAlignmentHandler")]
			get {
				const string __id = "getHAlignment.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned alignment reference is wrapped and then released by GetObject.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHorizontalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setHAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;)V", "GetSetHAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_HorizontalAlignment_Handler")]
			set {
				const string __id = "setHAlignment.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$HorizontalAlignment;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null alignment becomes a Java null; otherwise the wrapper's handle is
					// passed to setHAlignment.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the alignment wrapper alive until setHAlignment has returned.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for isHalfCut. It follows the boolean pattern and has its own handler
		/// name in the Register attribute.
		/// </summary>
		static Delegate? cb_isHalfCut;
#pragma warning disable 0169
		static Delegate GetIsHalfCutHandler ()
		{
			if (cb_isHalfCut == null)
				cb_isHalfCut = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsHalfCut);
			return cb_isHalfCut;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsHalfCut (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// An override of HalfCut answers Java's isHalfCut; otherwise the base getter asks
			// Java.
			return __this.HalfCut;
		}
#pragma warning restore 0169

		static Delegate? cb_setHalfCut_Z;
#pragma warning disable 0169
		static Delegate GetSetHalfCut_ZHandler ()
		{
			if (cb_setHalfCut_Z == null)
				cb_setHalfCut_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetHalfCut_Z);
			return cb_setHalfCut_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetHalfCut_Z (IntPtr jnienv, IntPtr native__this, bool halfCut)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.HalfCut = halfCut;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isHalfCut' and count(parameter)=0]"
		public virtual unsafe bool HalfCut {
			[Register ("isHalfCut", "()Z", "GetIsHalfCutHandler")]
			get {
				const string __id = "isHalfCut.()Z";
				// Reads the Java flag directly; nothing is cached in the wrapper.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setHalfCut", "(Z)V", "GetSetHalfCut_ZHandler")]
			set {
				const string __id = "setHalfCut.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag becomes the single argument of setHalfCut.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getHalftone. Halftone and HalftoneThreshold are separate Java
		/// settings; this wrapper keeps no state of its own, so any link between them lives in
		/// Java.
		/// </summary>
		static Delegate? cb_getHalftone;
#pragma warning disable 0169
		static Delegate GetGetHalftoneHandler ()
		{
			if (cb_getHalftone == null)
				cb_getHalftone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetHalftone);
			return cb_getHalftone;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetHalftone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the Halftone object as Java's result.
			return JNIEnv.ToLocalJniHandle (__this.Halftone);
		}
#pragma warning restore 0169

		static Delegate? cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_;
#pragma warning disable 0169
		static Delegate GetSetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_Handler ()
		{
			if (cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ == null)
				cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_);
			return cb_setHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_ (IntPtr jnienv, IntPtr native__this, IntPtr native_halftone)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Halftone argument with DoNotTransfer, since the reference belongs to the
			// Java caller.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone? halftone = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (native_halftone, JniHandleOwnership.DoNotTransfer);
			__this.Halftone = halftone;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getHalftone' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone Halftone {
			[Register ("getHalftone", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;", "GetGetHalftoneHandler")]
			get {
				const string __id = "getHalftone.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps Java's Halftone result and releases its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsHalftone> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setHalftone", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;)V", "GetSetHalftone_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Halftone_Handler")]
			set {
				const string __id = "setHalftone.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Halftone;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null becomes a Java null; otherwise the Halftone wrapper's handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getHalftoneThreshold, an int-valued setting.
		/// </summary>
		static Delegate? cb_getHalftoneThreshold;
#pragma warning disable 0169
		static Delegate GetGetHalftoneThresholdHandler ()
		{
			if (cb_getHalftoneThreshold == null)
				cb_getHalftoneThreshold = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHalftoneThreshold);
			return cb_getHalftoneThreshold;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static int n_GetHalftoneThreshold (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the int unchanged to the Java caller.
			return __this.HalftoneThreshold;
		}
#pragma warning restore 0169

		static Delegate? cb_setHalftoneThreshold_I;
#pragma warning disable 0169
		static Delegate GetSetHalftoneThreshold_IHandler ()
		{
			if (cb_setHalftoneThreshold_I == null)
				cb_setHalftoneThreshold_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHalftoneThreshold_I);
			return cb_setHalftoneThreshold_I;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetHalftoneThreshold_I (IntPtr jnienv, IntPtr native__this, int halftoneThreshold)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java's int argument is assigned as is; there is no bounds check on this side.
			__this.HalftoneThreshold = halftoneThreshold;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getHalftoneThreshold' and count(parameter)=0]"
		public virtual unsafe int HalftoneThreshold {
			[Register ("getHalftoneThreshold", "()I", "GetGetHalftoneThresholdHandler")]
			get {
				const string __id = "getHalftoneThreshold.()I";
				// Read with InvokeVirtualInt32Method: no arguments and a Java int result.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setHalftoneThreshold", "(I)V", "GetSetHalftoneThreshold_IHandler")]
			set {
				const string __id = "setHalftoneThreshold.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// For example, setting HalftoneThreshold to 128 puts 128 into the single argument
				// slot, and Java's setter receives 128.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getImageRotation, whose value is a Rotation object reference.
		/// </summary>
		static Delegate? cb_getImageRotation;
#pragma warning disable 0169
		static Delegate GetGetImageRotationHandler ()
		{
			if (cb_getImageRotation == null)
				cb_getImageRotation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetImageRotation);
			return cb_getImageRotation;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetImageRotation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Gives Java a new local reference to the rotation value as its return value.
			return JNIEnv.ToLocalJniHandle (__this.ImageRotation);
		}
#pragma warning restore 0169

		static Delegate? cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_;
#pragma warning disable 0169
		static Delegate GetSetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_Handler ()
		{
			if (cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ == null)
				cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_);
			return cb_setImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_imageRotation)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming Rotation argument without taking ownership of it.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation? imageRotation = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (native_imageRotation, JniHandleOwnership.DoNotTransfer);
			__this.ImageRotation = imageRotation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getImageRotation' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation ImageRotation {
			[Register ("getImageRotation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;", "GetGetImageRotationHandler")]
			get {
				const string __id = "getImageRotation.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Rotation and frees the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsRotation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setImageRotation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;)V", "GetSetImageRotation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Rotation_Handler")]
			set {
				const string __id = "setImageRotation.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Rotation;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null rotation is passed as a Java null; otherwise the wrapper's handle is
					// sent.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getNumCopies. Its int value crosses JNI unchanged in both directions.
		/// </summary>
		static Delegate? cb_getNumCopies;
#pragma warning disable 0169
		static Delegate GetGetNumCopiesHandler ()
		{
			if (cb_getNumCopies == null)
				cb_getNumCopies = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNumCopies);
			return cb_getNumCopies;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static int n_GetNumCopies (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the copy count of the possibly overridden property to Java.
			return __this.NumCopies;
		}
#pragma warning restore 0169

		static Delegate? cb_setNumCopies_I;
#pragma warning disable 0169
		static Delegate GetSetNumCopies_IHandler ()
		{
			if (cb_setNumCopies_I == null)
				cb_setNumCopies_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNumCopies_I);
			return cb_setNumCopies_I;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetNumCopies_I (IntPtr jnienv, IntPtr native__this, int numCopies)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Stores Java's int without validation; zero or negative numbers pass through to the
			// property.
			__this.NumCopies = numCopies;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getNumCopies' and count(parameter)=0]"
		public virtual unsafe int NumCopies {
			[Register ("getNumCopies", "()I", "GetGetNumCopiesHandler")]
			get {
				const string __id = "getNumCopies.()I";
				// Reads the count from Java each time with InvokeVirtualInt32Method.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setNumCopies", "(I)V", "GetSetNumCopies_IHandler")]
			set {
				const string __id = "setNumCopies.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// For example, NumCopies = 2 puts 2 into the single argument slot, and the Java
				// setter sees 2.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getPrintOrientation, whose value is an Orientation object reference.
		/// </summary>
		static Delegate? cb_getPrintOrientation;
#pragma warning disable 0169
		static Delegate GetGetPrintOrientationHandler ()
		{
			if (cb_getPrintOrientation == null)
				cb_getPrintOrientation = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintOrientation);
			return cb_getPrintOrientation;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetPrintOrientation (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Converts the managed orientation into a new local reference that Java receives.
			return JNIEnv.ToLocalJniHandle (__this.PrintOrientation);
		}
#pragma warning restore 0169

		static Delegate? cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_;
#pragma warning disable 0169
		static Delegate GetSetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_Handler ()
		{
			if (cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ == null)
				cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_);
			return cb_setPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printOrientation)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Orientation argument with DoNotTransfer; a Java null becomes a managed
			// null.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation? printOrientation = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (native_printOrientation, JniHandleOwnership.DoNotTransfer);
			__this.PrintOrientation = printOrientation;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getPrintOrientation' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation PrintOrientation {
			[Register ("getPrintOrientation", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;", "GetGetPrintOrientationHandler")]
			get {
				const string __id = "getPrintOrientation.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Orientation and releases its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsOrientation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPrintOrientation", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;)V", "GetSetPrintOrientation_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Orientation_Handler")]
			set {
				const string __id = "setPrintOrientation.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Orientation;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null orientation goes to Java as null; otherwise its handle is passed to
					// setPrintOrientation.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getPrintQuality, whose value is a PrintQuality object reference.
		/// </summary>
		static Delegate? cb_getPrintQuality;
#pragma warning disable 0169
		static Delegate GetGetPrintQualityHandler ()
		{
			if (cb_getPrintQuality == null)
				cb_getPrintQuality = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrintQuality);
			return cb_getPrintQuality;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetPrintQuality (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the quality value for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.PrintQuality);
		}
#pragma warning restore 0169

		static Delegate? cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_;
#pragma warning disable 0169
		static Delegate GetSetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_Handler ()
		{
			if (cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ == null)
				cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_);
			return cb_setPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printQuality)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps Java's PrintQuality argument without taking its reference.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality? printQuality = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (native_printQuality, JniHandleOwnership.DoNotTransfer);
			__this.PrintQuality = printQuality;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getPrintQuality' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality PrintQuality {
			[Register ("getPrintQuality", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;", "GetGetPrintQualityHandler")]
			get {
				const string __id = "getPrintQuality.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the PrintQuality result and frees its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsPrintQuality> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setPrintQuality", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;)V", "GetSetPrintQuality_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_PrintQuality_Handler")]
			set {
				const string __id = "setPrintQuality.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$PrintQuality;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null maps to a Java null; otherwise the wrapper's handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Only a getter callback exists for the model. In this file, the model reaches Java only
		/// through the constructor and CopyPrintSettings.
		/// </summary>
		static Delegate? cb_getPrinterModel;
#pragma warning disable 0169
		static Delegate GetGetPrinterModelHandler ()
		{
			if (cb_getPrinterModel == null)
				cb_getPrinterModel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPrinterModel);
			return cb_getPrinterModel;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetPrinterModel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the model reported by the possibly overridden
			// PrinterModel property.
			return JNIEnv.ToLocalJniHandle (__this.PrinterModel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getPrinterModel' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterModel PrinterModel {
			// Read-only property. Each read asks Java and returns the model the Java object
			// reports.
			[Register ("getPrinterModel", "()Lcom/rendatix/sdk/lmprinter/PrinterModel;", "GetGetPrinterModelHandler")]
			get {
				const string __id = "getPrinterModel.()Lcom/rendatix/sdk/lmprinter/PrinterModel;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned model and releases the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Callback cache for getResolution, whose value is a Resolution object reference.
		/// </summary>
		static Delegate? cb_getResolution;
#pragma warning disable 0169
		static Delegate GetGetResolutionHandler ()
		{
			if (cb_getResolution == null)
				cb_getResolution = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResolution);
			return cb_getResolution;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetResolution (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the resolution to Java as a new local reference; a null becomes a Java null.
			return JNIEnv.ToLocalJniHandle (__this.Resolution);
		}
#pragma warning restore 0169

		static Delegate? cb_setResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_;
#pragma warning disable 0169
		static Delegate GetSetResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_Handler ()
		{
			if (cb_setResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_ == null)
				cb_setResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_);
			return cb_setResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_ (IntPtr jnienv, IntPtr native__this, IntPtr native_resolution)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Resolution argument with DoNotTransfer before assigning it.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution? resolution = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (native_resolution, JniHandleOwnership.DoNotTransfer);
			__this.Resolution = resolution;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getResolution' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution Resolution {
			[Register ("getResolution", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;", "GetGetResolutionHandler")]
			get {
				const string __id = "getResolution.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps Java's Resolution result and frees its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsResolution> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setResolution", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;)V", "GetSetResolution_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_Resolution_Handler")]
			set {
				const string __id = "setResolution.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$Resolution;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null resolution is sent to Java as null; otherwise the wrapper's handle is
					// passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getScaleMode, whose value is a ScaleMode object reference, paired
		/// with the float ScaleValue below.
		/// </summary>
		static Delegate? cb_getScaleMode;
#pragma warning disable 0169
		static Delegate GetGetScaleModeHandler ()
		{
			if (cb_getScaleMode == null)
				cb_getScaleMode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScaleMode);
			return cb_getScaleMode;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetScaleMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the scale mode for the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.ScaleMode);
		}
#pragma warning restore 0169

		static Delegate? cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_;
#pragma warning disable 0169
		static Delegate GetSetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_Handler ()
		{
			if (cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ == null)
				cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_);
			return cb_setScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scaleMode)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming ScaleMode reference without taking ownership.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode? scaleMode = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode> (native_scaleMode, JniHandleOwnership.DoNotTransfer);
			__this.ScaleMode = scaleMode;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getScaleMode' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode ScaleMode {
			[Register ("getScaleMode", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;", "GetGetScaleModeHandler")]
			get {
				const string __id = "getScaleMode.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned ScaleMode and releases its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsScaleMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setScaleMode", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;)V", "GetSetScaleMode_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_ScaleMode_Handler")]
			set {
				const string __id = "setScaleMode.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$ScaleMode;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null scale mode reaches Java as null; otherwise its handle is passed.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getScaleValue, the only float-valued setting here, hence a delegate
		/// shape that returns a float.
		/// </summary>
		static Delegate? cb_getScaleValue;
#pragma warning disable 0169
		static Delegate GetGetScaleValueHandler ()
		{
			if (cb_getScaleValue == null)
				cb_getScaleValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetScaleValue);
			return cb_getScaleValue;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static float n_GetScaleValue (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The float goes back to Java unchanged, since both sides use 32-bit IEEE 754 values;
			// a value such as 1.5 keeps its exact bits.
			return __this.ScaleValue;
		}
#pragma warning restore 0169

		static Delegate? cb_setScaleValue_F;
#pragma warning disable 0169
		static Delegate GetSetScaleValue_FHandler ()
		{
			if (cb_setScaleValue_F == null)
				cb_setScaleValue_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetScaleValue_F);
			return cb_setScaleValue_F;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetScaleValue_F (IntPtr jnienv, IntPtr native__this, float scaleValue)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java's float argument is assigned as is; there is no range check on this side.
			__this.ScaleValue = scaleValue;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getScaleValue' and count(parameter)=0]"
		public virtual unsafe float ScaleValue {
			[Register ("getScaleValue", "()F", "GetGetScaleValueHandler")]
			get {
				const string __id = "getScaleValue.()F";
				// Single is the .NET name for a 32-bit float, matching the Java float result.
				return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
			}
			[Register ("setScaleValue", "(F)V", "GetSetScaleValue_FHandler")]
			set {
				const string __id = "setScaleValue.(F)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float is stored in the one argument slot for setScaleValue without
				// conversion.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isSkipStatusCheck, another boolean setting bound the same way as
		/// AutoCut.
		/// </summary>
		static Delegate? cb_isSkipStatusCheck;
#pragma warning disable 0169
		static Delegate GetIsSkipStatusCheckHandler ()
		{
			if (cb_isSkipStatusCheck == null)
				cb_isSkipStatusCheck = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSkipStatusCheck);
			return cb_isSkipStatusCheck;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsSkipStatusCheck (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the possibly overridden flag to the Java caller.
			return __this.SkipStatusCheck;
		}
#pragma warning restore 0169

		static Delegate? cb_setSkipStatusCheck_Z;
#pragma warning disable 0169
		static Delegate GetSetSkipStatusCheck_ZHandler ()
		{
			if (cb_setSkipStatusCheck_Z == null)
				cb_setSkipStatusCheck_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSkipStatusCheck_Z);
			return cb_setSkipStatusCheck_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetSkipStatusCheck_Z (IntPtr jnienv, IntPtr native__this, bool skipStatusCheck)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SkipStatusCheck = skipStatusCheck;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isSkipStatusCheck' and count(parameter)=0]"
		public virtual unsafe bool SkipStatusCheck {
			[Register ("isSkipStatusCheck", "()Z", "GetIsSkipStatusCheckHandler")]
			get {
				const string __id = "isSkipStatusCheck.()Z";
				// Reads the flag from Java on each access.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setSkipStatusCheck", "(Z)V", "GetSetSkipStatusCheck_ZHandler")]
			set {
				const string __id = "setSkipStatusCheck.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag becomes the single argument of setSkipStatusCheck.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for isSpecialTapePrint, created on first request and then reused.
		/// </summary>
		static Delegate? cb_isSpecialTapePrint;
#pragma warning disable 0169
		static Delegate GetIsSpecialTapePrintHandler ()
		{
			if (cb_isSpecialTapePrint == null)
				cb_isSpecialTapePrint = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSpecialTapePrint);
			return cb_isSpecialTapePrint;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static bool n_IsSpecialTapePrint (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// An override of SpecialTapePrint supplies the answer Java gets; otherwise the base
			// getter asks Java.
			return __this.SpecialTapePrint;
		}
#pragma warning restore 0169

		static Delegate? cb_setSpecialTapePrint_Z;
#pragma warning disable 0169
		static Delegate GetSetSpecialTapePrint_ZHandler ()
		{
			if (cb_setSpecialTapePrint_Z == null)
				cb_setSpecialTapePrint_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetSpecialTapePrint_Z);
			return cb_setSpecialTapePrint_Z;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetSpecialTapePrint_Z (IntPtr jnienv, IntPtr native__this, bool specialTapePrint)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SpecialTapePrint = specialTapePrint;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='isSpecialTapePrint' and count(parameter)=0]"
		public virtual unsafe bool SpecialTapePrint {
			[Register ("isSpecialTapePrint", "()Z", "GetIsSpecialTapePrintHandler")]
			get {
				const string __id = "isSpecialTapePrint.()Z";
				// No arguments; the Java boolean result is returned as a C# bool.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			[Register ("setSpecialTapePrint", "(Z)V", "GetSetSpecialTapePrint_ZHandler")]
			set {
				const string __id = "setSpecialTapePrint.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The flag is passed as the single argument of setSpecialTapePrint.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Callback cache for getVAlignment. It mirrors HAlignment, with a VerticalAlignment object
		/// reference as its value.
		/// </summary>
		static Delegate? cb_getVAlignment;
#pragma warning disable 0169
		static Delegate GetGetVAlignmentHandler ()
		{
			if (cb_getVAlignment == null)
				cb_getVAlignment = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetVAlignment);
			return cb_getVAlignment;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetVAlignment (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the vertical alignment; a null becomes a Java null.
			return JNIEnv.ToLocalJniHandle (__this.VAlignment);
		}
#pragma warning restore 0169

		static Delegate? cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_;
#pragma warning disable 0169
		static Delegate GetSetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_Handler ()
		{
			if (cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ == null)
				cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_);
			return cb_setVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_vAlignment)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the VerticalAlignment argument with DoNotTransfer before assigning it.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment? vAlignment = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment> (native_vAlignment, JniHandleOwnership.DoNotTransfer);
			__this.VAlignment = vAlignment;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getVAlignment' and count(parameter)=0]"
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment VAlignment {
			[Register ("getVAlignment", "()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;", "GetGetVAlignmentHandler")]
			get {
				const string __id = "getVAlignment.()Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned VerticalAlignment and frees its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PrintImageSettingsVerticalAlignment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setVAlignment", "(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;)V", "GetSetVAlignment_Lcom_rendatix_sdk_lmprinter_setting_PrintImageSettings_VerticalAlignment_Handler")]
			set {
				const string __id = "setVAlignment.(Lcom/rendatix/sdk/lmprinter/setting/PrintImageSettings$VerticalAlignment;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null alignment reaches Java as null; otherwise its handle is passed to
					// setVAlignment.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Callback cache for getWorkPath. The path is a string, so it is copied between a Java
		/// string and a C# string rather than wrapped.
		/// </summary>
		static Delegate? cb_getWorkPath;
#pragma warning disable 0169
		static Delegate GetGetWorkPathHandler ()
		{
			if (cb_getWorkPath == null)
				cb_getWorkPath = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWorkPath);
			return cb_getWorkPath;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetWorkPath (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Strings have no managed wrapper, so the managed value is copied into a new Java
			// string, and that local reference is what Java receives as the result.
			return JNIEnv.NewString (__this.WorkPath);
		}
#pragma warning restore 0169

		static Delegate? cb_setWorkPath_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetWorkPath_Ljava_lang_String_Handler ()
		{
			if (cb_setWorkPath_Ljava_lang_String_ == null)
				cb_setWorkPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetWorkPath_Ljava_lang_String_);
			return cb_setWorkPath_Ljava_lang_String_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetWorkPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_workPath)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java characters into a managed string and leaves
			// native_workPath to its Java owner.
			string? workPath = JNIEnv.GetString (native_workPath, JniHandleOwnership.DoNotTransfer);
			__this.WorkPath = workPath;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getWorkPath' and count(parameter)=0]"
		public virtual unsafe string WorkPath {
			[Register ("getWorkPath", "()Ljava/lang/String;", "GetGetWorkPathHandler")]
			get {
				// Signature: no parameters and a Java String result.
				const string __id = "getWorkPath.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the result into a managed string and deletes its local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			[Register ("setWorkPath", "(Ljava/lang/String;)V", "GetSetWorkPath_Ljava_lang_String_Handler")]
			set {
				const string __id = "setWorkPath.(Ljava/lang/String;)V";
				// Copies value into a new Java string held by a local reference. The finally block
				// deletes it even when setWorkPath throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releases the temporary Java string once Java has used it; the Java side
					// keeps its own reference if it stores the path.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Callback cache for copyPrintSettings, the one method here that takes an object argument
		/// and returns an object.
		/// </summary>
		static Delegate? cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_;
#pragma warning disable 0169
		static Delegate GetCopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_Handler ()
		{
			if (cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ == null)
				cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_);
			return cb_copyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_CopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_printerModel)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterModel> (native_printerModel, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual CopyPrintSettings, so an override decides what Java gets back; the
			// result becomes a new local reference returned to Java.
			return JNIEnv.ToLocalJniHandle (__this.CopyPrintSettings (printerModel));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='copyPrintSettings' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterModel']]"
		[Register ("copyPrintSettings", "(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings;", "GetCopyPrintSettings_Lcom_rendatix_sdk_lmprinter_PrinterModel_Handler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings CopyPrintSettings (global::Com.Rendatix.Sdk.Lmprinter.PrinterModel? printerModel)
		{
			// The try guarantees that GC.KeepAlive runs even when the Java call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null model is passed to Java as null; the wrapper does not check it.
				__args [0] = new JniArgumentValue ((printerModel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) printerModel).Handle);
				// Signature: one PrinterModel argument and a PTPrintSettings result.
				const string __id = "copyPrintSettings.(Lcom/rendatix/sdk/lmprinter/PrinterModel;)Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The result is wrapped as PTPrintSettings. If that Java object already has a
				// managed wrapper, GetObject returns that wrapper rather than creating a second
				// one.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Keeps printerModel alive until copyPrintSettings has returned, because only its
				// raw handle was passed.
				global::System.GC.KeepAlive (printerModel);
			}
		}

		/// <summary>
		/// Callback cache for getLabelSize. The value is a constant of the nested LabelSize enum,
		/// so it crosses JNI as an object reference.
		/// </summary>
		static Delegate? cb_getLabelSize;
#pragma warning disable 0169
		static Delegate GetGetLabelSizeHandler ()
		{
			if (cb_getLabelSize == null)
				cb_getLabelSize = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLabelSize);
			return cb_getLabelSize;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static IntPtr n_GetLabelSize (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calls the virtual GetLabelSize, so a subclass override supplies the constant Java
			// receives, as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.GetLabelSize ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='getLabelSize' and count(parameter)=0]"
		[Register ("getLabelSize", "()Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;", "GetGetLabelSizeHandler")]
		public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize GetLabelSize ()
		{
			// Label size is exposed as a getter and setter method pair rather than a property; the
			// Java getter returns a LabelSize constant.
			const string __id = "getLabelSize.()Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the constant and releases the local reference. The value can be matched
			// against the static LabelSize properties, which name the same Java constants.
			return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_setLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_;
#pragma warning disable 0169
		static Delegate GetSetLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_Handler ()
		{
			if (cb_setLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_ == null)
				cb_setLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_);
			return cb_setLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		static void n_SetLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_ (IntPtr jnienv, IntPtr native__this, IntPtr native_labelSize)
		{
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings __this = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming constant without taking its reference. A Java null arrives as a
			// managed null and is passed on to SetLabelSize.
			global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize? labelSize = global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize> (native_labelSize, JniHandleOwnership.DoNotTransfer);
			__this.SetLabelSize (labelSize);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter.setting']/class[@name='PTPrintSettings']/method[@name='setLabelSize' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.setting.PTPrintSettings.LabelSize']]"
		[Register ("setLabelSize", "(Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;)V", "GetSetLabelSize_Lcom_rendatix_sdk_lmprinter_setting_PTPrintSettings_LabelSize_Handler")]
		public virtual unsafe void SetLabelSize (global::Com.Rendatix.Sdk.Lmprinter.Setting.PTPrintSettings.LabelSize? labelSize)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null labelSize goes to Java as null. No managed check rejects it, so handling
				// of null is left to the Java setter.
				__args [0] = new JniArgumentValue ((labelSize == null) ? IntPtr.Zero : ((global::Java.Lang.Object) labelSize).Handle);
				const string __id = "setLabelSize.(Lcom/rendatix/sdk/lmprinter/setting/PTPrintSettings$LabelSize;)V";
				// Signature: one LabelSize argument and no result.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the LabelSize wrapper reachable until setLabelSize returns, since only its
				// handle was placed in the argument block.
				global::System.GC.KeepAlive (labelSize);
			}
		}

	}
}
