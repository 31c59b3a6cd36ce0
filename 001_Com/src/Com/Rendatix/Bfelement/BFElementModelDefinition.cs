/*
 * Lets managed code use a Java class, and three enums nested in it, by calling through JNI. The
 * outer class either wraps an existing Java object or creates a new one through the Java
 * no-argument constructor. Each nested enum offers its Java constants as static properties, a Key
 * string constant, a ValueOf lookup by Java name and a Values listing, and none of the enums has a
 * public constructor. Every type keeps its own static JniPeerMembers cache, built from its JNI
 * class name, and all field reads, method calls and construction pass through that cache. Getters
 * and methods reach into Java on each call and pass the local reference they receive to GetObject,
 * GetArray or SetHandle, which take ownership of it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {
	/// <summary>
	/// Register ties this managed class to the Java class by its JNI name. DoNotGenerateAcw tells
	/// the Android build not to produce a Java callable wrapper for it, because the Java class is
	/// expected to exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelDefinition", DoNotGenerateAcw=true)]
	public class BFElementModelDefinition : global::Java.Lang.Object {
		/// <summary>
		/// Static cache for this class, holding the Java class reference and the field and method
		/// IDs looked up by the JNI strings below. The managed type argument lets it tell an
		/// instance of exactly this class apart from a managed subclass during construction. Each
		/// nested enum declares its own _members because it binds a different Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new XAPeerMembers ("com/rendatix/bfelement/BFElementModelDefinition", typeof (BFElementModelDefinition));

		/// <summary>
		/// Raw JNI handle of the Java class, resolved through _members. The handle belongs to the
		/// cache, so callers must not delete it. "new" hides the inherited class_ref, so code in
		/// this type addresses this class rather than the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		/// <summary>
		/// Returns this type's cache, so the inherited Java.Lang.Object machinery resolves fields
		/// and methods against this Java class rather than against the base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class that the base class compares against when an instance's runtime type may be a
		/// managed subclass. It is paired with ThresholdType below and must name the same class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type registered in _members. An instance whose GetType() equals this type wraps
		/// the Java class directly, while any other runtime type is a managed subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, when the runtime surfaces a Java instance to
		/// managed code. The transfer argument says whether this wrapper takes over the incoming
		/// reference, as with TransferLocalRef, or leaves it with the caller, as with
		/// DoNotTransfer.
		/// </summary>
		protected BFElementModelDefinition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Register links this constructor to the Java no-argument constructor, whose JNI signature
		/// is "()V".
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BFElementModelDefinition () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call has already run with a zero handle. If a handle is set at this point,
			// a Java object was created first and this managed instance is being attached to it as
			// its peer. Creating another Java object here would leave one wrapper spread over two
			// objects.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature for a constructor with no parameters and a void return. It must match
			// the Register attribute above, or the constructor lookup fails at run time.
			const string __id = "()V";
			// Begins construction through the cache and passes GetType(), so a managed subclass is
			// created as its own Java type rather than as this class. No arguments are passed,
			// which matches "()V".
			var peer = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// Attaches the returned local reference to this instance. With TransferLocalRef the
			// wrapper takes ownership and the local reference is released, so it must not be used
			// or deleted afterwards.
			SetHandle (peer.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction using the handle now stored on this instance. For that reason
			// SetHandle must come before this call; reversing the two would leave
			// FinishCreateInstance with no Java object to work on.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Nested Java enum, bound as a sealed subclass of Java.Lang.Enum. Instances are obtained
		/// only through the static properties, ValueOf or Values, because the only constructor is
		/// internal and wraps a handle that Java already holds.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelDefinition$ModelInterface", DoNotGenerateAcw=true)]
		public sealed class ModelInterface : global::Java.Lang.Enum {
			/// <summary>
			/// Separate cache for the nested Java class. Its JNI name joins the outer and inner
			/// class names with "$", which is how JNI names a nested class; using "." there would
			/// not find the class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new XAPeerMembers ("com/rendatix/bfelement/BFElementModelDefinition$ModelInterface", typeof (ModelInterface));

			/// <summary>
			/// Java constant Bluetooth; the C# property keeps the same spelling.
			/// </summary>
			[global::Android.Runtime.Register ("Bluetooth")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface Bluetooth {
				get {
					// Reads the static field on every access. The id is the field name, a dot,
					// then the field's JNI type descriptor. The local reference that comes back is
					// handed to GetObject, which takes ownership through TransferLocalRef and
					// returns a managed wrapper. Nothing is cached on the managed side, so code
					// that needs the constant many times can keep the result in a local.
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (_members.StaticFields.GetObjectValue ("Bluetooth.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Compile-time constant mapped to the Java field "key", holding the simple name of the
			/// enum. Because it is a C# const, its value is copied into calling assemblies when
			/// they compile, so a change here reaches them only after they are rebuilt.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelInterface";

			/// <summary>
			/// The registered Java name and the property name agree here, so
			/// ValueOf("BluetoothLowEnergy") resolves to the same Java constant.
			/// </summary>
			[global::Android.Runtime.Register ("BluetoothLowEnergy")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface BluetoothLowEnergy {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (_members.StaticFields.GetObjectValue ("BluetoothLowEnergy.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Reads the Java constant Network. Each access looks the wrapper up again, so compare
			/// constants with Equals, which compares the underlying Java objects, instead of
			/// relying on managed reference identity.
			/// </summary>
			[global::Android.Runtime.Register ("Network")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface Network {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (_members.StaticFields.GetObjectValue ("Network.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java constant is USB but the C# property is Usb. ValueOf needs the Java
			/// spelling, so ValueOf("USB") matches and ValueOf("Usb") does not.
			/// </summary>
			[global::Android.Runtime.Register ("USB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface Usb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (_members.StaticFields.GetObjectValue ("USB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java constant registered as __Null is exposed as Null. The property returns that
			/// enum object, not a C# null reference, so a check such as value == null does not
			/// detect it.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface Null {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for the nested enum. It hides the handle inherited through
			/// Java.Lang.Enum, so code here addresses this Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			/// <summary>
			/// Each enum overrides JniPeerMembers with its own cache, so the members inherited from
			/// Enum operate on this Java class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class used for the threshold comparison. It has to agree with ThresholdType,
			/// and both come from the same _members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapping constructor that GetObject and GetArray use to build wrappers
			/// around constants Java already holds. There is no public constructor because Java
			/// enum constants cannot be created from outside the enum.
			/// </summary>
			internal ModelInterface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Register records the Java method name and its JNI signature: one String argument,
			/// returning this enum type.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface ValueOf (string name)
			{
				// Turns the managed name into a new Java string local reference. This method owns
				// that reference and releases it in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				// The try block starts after the string exists, so the finally block always has a
				// reference to delete, whether the Java call returns normally or throws.
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;";
					// The argument buffer for the single parameter is allocated on the stack,
					// which is why the method is unsafe. It lives only for this call and must not
					// be kept.
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the static valueOf on the Java class. Java matches the exact constant
					// name, case included, and throws for any name that is not a constant. That
					// exception surfaces in managed code from this call, before GetObject runs.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Takes ownership of the returned local reference and returns the managed
					// wrapper. For example, ValueOf("Network") gives the same Java constant as the
					// Network property.
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting the local reference keeps the JNI local reference table from
					// filling when ValueOf is called many times inside one native frame, for
					// example in a loop within a long-running callback.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Binds Java's static values(), which takes no arguments and returns an array of this
			/// enum type.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface [] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelInterface;";
				// Passes null because the method has no parameters. Java's values() builds a new
				// array on each call, so every call here costs a JNI round trip plus an array
				// conversion.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray turns the Java array into a managed array of wrappers in Java
				// declaration order. Through TransferLocalRef it also takes ownership of the
				// array's local reference.
				return (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface []) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelInterface));
			}
		}

		/// <summary>
		/// Second nested Java enum, following the same pattern as ModelInterface: its constants as
		/// static properties, plus Key, Null, ValueOf and Values.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelDefinition$ModelMajor", DoNotGenerateAcw=true)]
		public sealed class ModelMajor : global::Java.Lang.Enum {
			/// <summary>
			/// Cache for ModelMajor's Java class. It is kept separate because field and method IDs
			/// belong to a single class and cannot be reused for another.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new XAPeerMembers ("com/rendatix/bfelement/BFElementModelDefinition$ModelMajor", typeof (ModelMajor));

			/// <summary>
			/// The Java constant MW is exposed as Mw. The C# casing differs, so a lookup through
			/// ValueOf must use "MW".
			/// </summary>
			[global::Android.Runtime.Register ("MW")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Mw {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("MW.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Holds "ModelMajor", the enum's simple name, as a compile-time constant mapped to the
			/// Java field key. Callers embed this value when they compile.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelMajor";

			/// <summary>
			/// Java name PJ, C# name Pj. JNI resolves the Java spelling written in the field id
			/// string, not the property name.
			/// </summary>
			[global::Android.Runtime.Register ("PJ")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Pj {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("PJ.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Reads the constant PT. A typo in the field part of the id string would not stop the
			/// build; it would fail only the first time this getter runs, when JNI cannot find the
			/// field.
			/// </summary>
			[global::Android.Runtime.Register ("PT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Pt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("PT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java name QL. ValueOf("QL") and this property refer to the same Java constant.
			/// </summary>
			[global::Android.Runtime.Register ("QL")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Ql {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("QL.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java name RJ, mapped to Rj by the same casing rule as the neighbouring constants.
			/// </summary>
			[global::Android.Runtime.Register ("RJ")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Rj {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("RJ.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java name SC. Any two wrappers for SC refer to the same Java constant, so Equals
			/// between them is true.
			/// </summary>
			[global::Android.Runtime.Register ("SC")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Sc {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("SC.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java name TD, exposed as Td.
			/// </summary>
			[global::Android.Runtime.Register ("TD")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Td {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("TD.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java name TP. As with the others, every read makes a JNI static field access and a
			/// wrapper lookup.
			/// </summary>
			[global::Android.Runtime.Register ("TP")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Tp {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("TP.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// ModelMajor's own __Null constant. It is a different Java object from
			/// ModelInterface.Null and ModelName.Null because each belongs to a separate enum
			/// class, so Equals between them is false.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor Null {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static new IntPtr class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			/// <summary>
			/// Returns ModelMajor's cache, so inherited members work against this class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Threshold class for ModelMajor, drawn from the same cache as ThresholdType.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapping constructor for ModelMajor constants received from Java.
			/// </summary>
			internal ModelMajor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Java's valueOf for ModelMajor. Only registered Java names match, so ValueOf("Pj")
			/// fails where ValueOf("PJ") succeeds.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor ValueOf (string name)
			{
				// New Java string local reference for the name, owned here until the finally
				// block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call on ModelMajor's Java class through its own cache. A name from
					// another enum, such as "USB", is not a ModelMajor constant, so Java throws.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Released on both the return path and the exception path, so a call leaves no
					// local reference behind.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Binds Java's values() for ModelMajor.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor [] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelMajor;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns the constants as a managed array in Java declaration order. Ownership of
				// the Java array's local reference passes to GetArray.
				return (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor []) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelMajor));
			}
		}

		/// <summary>
		/// Third nested Java enum, with the most constants. Apart from __Null, each Java name is a
		/// prefix, an underscore and a suffix. The prefixes MW, PJ, PT, QL, RJ and TD are also
		/// ModelMajor constant names, but nothing here links the two enums.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelDefinition$ModelName", DoNotGenerateAcw=true)]
		public sealed class ModelName : global::Java.Lang.Enum {
			/// <summary>
			/// Cache for ModelName's Java class. Its getters, ValueOf and Values all go through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new XAPeerMembers ("com/rendatix/bfelement/BFElementModelDefinition$ModelName", typeof (ModelName));

			/// <summary>
			/// Holds "ModelName" as a compile-time constant mapped to the Java field key.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelName";

			/// <summary>
			/// Java name MW_140BT becomes C# name Mw140bt: the underscore is dropped and the
			/// letters after the digits are lower-cased. ValueOf must be given "MW_140BT".
			/// </summary>
			[global::Android.Runtime.Register ("MW_140BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Mw140bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_140BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java MW_145BT becomes Mw145bt by the same rule.
			/// </summary>
			[global::Android.Runtime.Register ("MW_145BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Mw145bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_145BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Exception to the casing rule: MW_145MFi becomes MW145MFi and keeps its mixed case.
			/// ValueOf still needs "MW_145MFi" with the underscore and that exact case.
			/// </summary>
			[global::Android.Runtime.Register ("MW_145MFi")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName MW145MFi {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_145MFi.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java MW_170 becomes Mw170.
			/// </summary>
			[global::Android.Runtime.Register ("MW_170")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Mw170 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_170.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MW_260")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Mw260 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_260.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java MW_260MFi keeps its mixed case as MW260MFi, like MW145MFi above.
			/// </summary>
			[global::Android.Runtime.Register ("MW_260MFi")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName MW260MFi {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_260MFi.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("MW_270")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Mw270 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("MW_270.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PJ_520 becomes Pj520. The field id string must keep the Java spelling,
			/// underscore included.
			/// </summary>
			[global::Android.Runtime.Register ("PJ_520")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj520 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_520.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_522")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj522 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_522.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_523")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj523 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_523.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_560")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj560 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_560.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_562")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj562 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_562.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_563")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj563 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_563.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// PJ_622 and PJ_623 are separate constants. A name that is off by one digit resolves
			/// to the other constant instead of failing.
			/// </summary>
			[global::Android.Runtime.Register ("PJ_622")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj622 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_622.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_623")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj623 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_623.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_662")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj662 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_662.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_663")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj663 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_663.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PJ_673 becomes Pj673.
			/// </summary>
			[global::Android.Runtime.Register ("PJ_673")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj673 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_673.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_722")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj722 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_722.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_723")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj723 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_723.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_762")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj762 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_762.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_763")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj763 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_763.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// PJ_763MFi keeps the upper-case prefix as PJ763MFi, unlike Pj763 just above, so the
			/// two C# names differ in more than the suffix.
			/// </summary>
			[global::Android.Runtime.Register ("PJ_763MFi")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PJ763MFi {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_763MFi.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_773")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj773 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_773.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PJ_822 becomes Pj822.
			/// </summary>
			[global::Android.Runtime.Register ("PJ_822")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj822 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_822.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_823")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj823 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_823.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_862")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj862 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_862.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_863")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj863 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_863.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PJ_883")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pj883 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PJ_883.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_18NR becomes Pt18nr, with the trailing letters lower-cased.
			/// </summary>
			[global::Android.Runtime.Register ("PT_18NR")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt18nr {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_18NR.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_18R")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt18r {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_18R.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_24")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt24 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_24.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// PT_2430PC becomes Pt2430pc. ValueOf("PT_2430PC") matches and ValueOf("PT_2430pc")
			/// does not, because Java compares names case-sensitively.
			/// </summary>
			[global::Android.Runtime.Register ("PT_2430PC")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt2430pc {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_2430PC.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_2700 becomes Pt2700.
			/// </summary>
			[global::Android.Runtime.Register ("PT_2700")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt2700 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_2700.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_2730")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt2730 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_2730.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_3600")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt3600 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_3600.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_9500PC")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt9500pc {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_9500PC.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_9600")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt9600 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_9600.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_9700PC")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt9700pc {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_9700PC.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_9800PCN")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Pt9800pcn {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_9800PCN.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_D410 becomes PtD410. The letter right after the underscore stays upper-case
			/// here, as in PtE500, PtH500 and PtP700.
			/// </summary>
			[global::Android.Runtime.Register ("PT_D410")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD410 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D410.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_D450")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD450 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D450.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_D460BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD460bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D460BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_D600 becomes PtD600.
			/// </summary>
			[global::Android.Runtime.Register ("PT_D600")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD600 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D600.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_D610BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD610bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D610BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_D800W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtD800w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_D800W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_E500")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtE500 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_E500.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_E550W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtE550w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_E550W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_E800W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtE800w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_E800W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// PT_E850TKW becomes PtE850tkw: the capital after the underscore is kept and the
			/// letters after the digits are lower-cased.
			/// </summary>
			[global::Android.Runtime.Register ("PT_E850TKW")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtE850tkw {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_E850TKW.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_H500")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtH500 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_H500.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_P300BT becomes PtP300bt.
			/// </summary>
			[global::Android.Runtime.Register ("PT_P300BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP300bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P300BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_P700")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP700 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P700.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_P710BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP710bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P710BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// PT_P715eBT keeps its mixed case as PTP715eBT, so its C# prefix is PT rather than Pt
			/// as in PtP710bt. ValueOf needs "PT_P715eBT" exactly.
			/// </summary>
			[global::Android.Runtime.Register ("PT_P715eBT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PTP715eBT {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P715eBT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_P750W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP750w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P750W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java PT_P900W becomes PtP900w.
			/// </summary>
			[global::Android.Runtime.Register ("PT_P900W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP900w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P900W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_P910BT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP910bt {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P910BT.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PT_P950NW")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName PtP950nw {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("PT_P950NW.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java QL_1050 becomes Ql1050.
			/// </summary>
			[global::Android.Runtime.Register ("QL_1050")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql1050 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_1050.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_1060N")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql1060n {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_1060N.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_1100")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql1100 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_1100.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_1110NWB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql1110nwb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_1110NWB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_1115NWB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql1115nwb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_1115NWB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java names here are listed in string order, not numeric order, so QL_500 comes
			/// after QL_1115NWB. The order returned by Values follows Java's declaration, not this
			/// listing.
			/// </summary>
			[global::Android.Runtime.Register ("QL_500")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql500 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_500.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_550")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql550 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_550.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_560")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql560 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_560.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_570")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql570 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_570.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_580N")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql580n {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_580N.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_600")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql600 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_600.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_650TD")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql650td {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_650TD.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java QL_700 becomes Ql700.
			/// </summary>
			[global::Android.Runtime.Register ("QL_700")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql700 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_700.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_710W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql710w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_710W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_720NW")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql720nw {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_720NW.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_800")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql800 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_800.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("QL_810W")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql810w {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_810W.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java QL_820NWB becomes Ql820nwb.
			/// </summary>
			[global::Android.Runtime.Register ("QL_820NWB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Ql820nwb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("QL_820NWB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java RJ_2030 becomes Rj2030.
			/// </summary>
			[global::Android.Runtime.Register ("RJ_2030")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj2030 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_2030.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_2050")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj2050 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_2050.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_2140")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj2140 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_2140.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_2150")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj2150 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_2150.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_3050")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj3050 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3050.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// RJ_3050Ai keeps its mixed case as RJ3050Ai, while the plain RJ_3050 above is Rj3050.
			/// The two are distinct constants.
			/// </summary>
			[global::Android.Runtime.Register ("RJ_3050Ai")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName RJ3050Ai {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3050Ai.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_3150")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj3150 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3150.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Likewise, RJ_3150Ai becomes RJ3150Ai, next to Rj3150.
			/// </summary>
			[global::Android.Runtime.Register ("RJ_3150Ai")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName RJ3150Ai {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3150Ai.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_3230B")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj3230b {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3230B.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_3250WB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj3250wb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_3250WB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_4030")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj4030 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_4030.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// RJ_4030Ai follows the same pattern as RJ3050Ai and is exposed as RJ4030Ai.
			/// </summary>
			[global::Android.Runtime.Register ("RJ_4030Ai")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName RJ4030Ai {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_4030Ai.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_4040")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj4040 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_4040.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_4230B")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj4230b {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_4230B.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("RJ_4250WB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Rj4250wb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("RJ_4250WB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java TD_2020 becomes Td2020.
			/// </summary>
			[global::Android.Runtime.Register ("TD_2020")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td2020 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_2020.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_2120N")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td2120n {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_2120N.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_2130N")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td2130n {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_2130N.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4000")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4000 {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4000.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4100N")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4100n {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4100N.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4410D")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4410d {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4410D.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4420DN")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4420dn {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4420DN.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Java TD_4510D becomes Td4510d.
			/// </summary>
			[global::Android.Runtime.Register ("TD_4510D")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4510d {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4510D.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("TD_4520DN")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4520dn {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4520DN.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// TD_4550DNWB becomes Td4550dnwb. The field id repeats the Java name before the type
			/// descriptor, so it must be updated whenever the Java constant is renamed.
			/// </summary>
			[global::Android.Runtime.Register ("TD_4550DNWB")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Td4550dnwb {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("TD_4550DNWB.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// ModelName's __Null constant, returned as an enum object rather than a C# null.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName Null {
				get {
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Class handle for ModelName's Java class, hiding the inherited one.
			/// </summary>
			internal static new IntPtr class_ref {
				get => _members.JniPeerType.PeerReference.Handle;
			}

			/// <summary>
			/// Returns ModelName's cache, so inherited Enum members work against this class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapping constructor for ModelName constants received from Java.
			/// </summary>
			internal ModelName (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Java's valueOf for ModelName. Pass the registered Java name, such as "QL_820NWB",
			/// not the C# property name Ql820nwb.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName ValueOf (string name)
			{
				// Local Java string for the name, deleted in the finally block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call on ModelName's class. A name valid in ModelMajor, such as "PJ",
					// is not a ModelName constant, so Java throws.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// Wraps the constant Java returned. For example, ValueOf("PT_P715eBT") gives
					// the same Java constant as the PTP715eBT property.
					return GetObject<global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name's local reference on both the normal and the exception exit.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Binds Java's values() for ModelName.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName [] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelDefinition$ModelName;";
				// Static call with no arguments. Each call asks Java for a new array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the Java array into a managed ModelName array, passing ownership of the
				// local reference to GetArray. Code that lists entries from this array and wants
				// to leave out Null can test each element with Equals against the Null property.
				return (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName []) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelDefinition.ModelName));
			}
		}
	}
}
