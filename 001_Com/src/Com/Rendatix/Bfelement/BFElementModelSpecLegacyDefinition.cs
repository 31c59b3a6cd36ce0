/*
 * Exposes a Java class's nested types to managed code as peer wrappers. Each nested type keeps one
 * static JniPeerMembers tied to its JNI class name, and every member goes through it. The string
 * constants and static enum properties read Java static fields. ValueOf and Values call the Java
 * enum's static methods. The public constructors build a new Java inner-class instance from an
 * outer BFElementModelSpecLegacyDefinition and then bind this managed object to it. The protected
 * and internal constructors wrap a Java object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {

	public partial class BFElementModelSpecLegacyDefinition : global::Java.Lang.Object {

		public partial class ModelSpecLegacyMode9ShouldFlipHorizontal : global::Java.Lang.Object {

			/// <summary>
			/// Pairs the JNI class name with this managed type so that field and method lookups on
			/// this type resolve against that Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyMode9ShouldFlipHorizontal", typeof (ModelSpecLegacyMode9ShouldFlipHorizontal));
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyModelCode", DoNotGenerateAcw=true)]
		public partial class ModelSpecLegacyModelCode : global::Java.Lang.Object {

			/// <summary>
			/// Maps to the Java static field "key". Being a C# const, the string is copied into
			/// calling assemblies when they compile, so changing it here has no effect on them
			/// until they are rebuilt.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyModelCode";

			/// <summary>
			/// Shared by every member of this type. Lookups made through it run against the Java
			/// class named in the string, so the string must match the Java binary name exactly,
			/// including the '$' separator.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyModelCode", typeof (ModelSpecLegacyModelCode));

			/// <summary>
			/// Hides the base class_ref and returns this nested class's JNI reference instead of
			/// the base one, so callers get the inner class's handle.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returning this type's members makes inherited Java.Lang.Object plumbing resolve
			/// fields and methods on the inner class instead of java.lang.Object.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares this class handle and ThresholdType with the object's actual
			/// type to tell whether it is a managed subclass, which decides between virtual and
			/// non-virtual Java calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Pairs with ThresholdClass: the managed side of the same comparison, taken from the
			/// type registered in _members.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java object and creates none. The transfer value says whether the
			/// wrapper takes over the given reference or leaves it with the caller.
			/// </summary>
			protected ModelSpecLegacyModelCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The registered signature takes one argument, the outer instance, which ties each new
			/// Java object to a specific BFElementModelSpecLegacyDefinition.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacyModelCode (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A non-static Java inner class takes its enclosing instance as a hidden first
				// constructor argument, so the JNI signature is built from the declaring type's
				// Java name. For example,
				// "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V".
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// If Handle is already set, a Java object is already bound to this peer, so
				// returning early avoids creating a second Java object for it.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// The Java constructor takes exactly one argument, so one stack slot is
					// enough. It is freed when the constructor returns, with no heap allocation.
					var __args = stackalloc JniArgumentValue [1];
					// A null outer instance is passed to Java as a null reference instead of
					// throwing here. Whatever Java does with a null enclosing instance then
					// applies.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Passing the runtime type, not the declared one, lets a managed subclass be
					// created against its own Java class. The call returns a local reference to
					// the new object.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// TransferLocalRef hands the local reference to this peer, which takes
					// ownership of it. Releasing or reusing __r.Handle after this would act on a
					// reference the peer now owns.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// This must run after SetHandle, because it completes construction against the
					// handle that is now bound to this peer.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the outer wrapper reachable until JNI is done with its raw handle.
					// Otherwise the collector could finalize it while Java still depends on the
					// reference passed above.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyModelName", DoNotGenerateAcw=true)]
		public partial class ModelSpecLegacyModelName : global::Java.Lang.Object {

			/// <summary>
			/// Same const behaviour as the other Key constants: callers hold a compiled-in copy of
			/// "ModelSpecLegacyModelName".
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyModelName";

			/// <summary>
			/// The JNI name must stay identical to the Register attribute above the class, or
			/// lookups and the registered peer type will disagree.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyModelName", typeof (ModelSpecLegacyModelName));

			/// <summary>
			/// Returns the JNI class handle held by this type's _members, not the outer or base
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes inherited member lookups to the ModelSpecLegacyModelName Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Used with ThresholdType to decide whether calls on an instance may be dispatched
			/// virtually.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed type registered in _members, compared with GetType() for managed
			/// subclasses.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when a Java object of this class already exists and only needs a managed
			/// wrapper.
			/// </summary>
			protected ModelSpecLegacyModelName (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Same construction path as ModelSpecLegacyModelCode: the outer instance is the only
			/// Java argument.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacyModelName (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The signature string comes from the declaring type's JNI name, so it must match
				// the Register attribute above.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// An already bound peer skips creation, so no second Java object is built for it.
				if (Handle != IntPtr.Zero)
					return;

				// The try/finally guarantees that KeepAlive is reached even when creation throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null outer instance becomes a zero handle and does not throw on the
					// managed side.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Builds the Java object against the runtime type and returns a local
					// reference.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Ownership of the local reference passes to this peer at this point.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes construction for the handle bound just above, so it must come
					// after SetHandle.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Holds the outer peer alive until the JNI call that uses its handle has
					// returned.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyNullCommandLength", DoNotGenerateAcw=true)]
		public partial class ModelSpecLegacyNullCommandLength : global::Java.Lang.Object {

			/// <summary>
			/// Compiled-in copy of "ModelSpecLegacyNullCommandLength" in any caller that reads it.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyNullCommandLength";

			/// <summary>
			/// The JNI class name used to resolve every member of this nested type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyNullCommandLength", typeof (ModelSpecLegacyNullCommandLength));

			/// <summary>
			/// The JNI class handle for this nested type.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Directs base-class JNI lookups to this nested class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class half of the subclass check the runtime performs before dispatching calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed half of the same check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor for Java objects that already exist.
			/// </summary>
			protected ModelSpecLegacyNullCommandLength (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Takes the outer instance, matching the registered one-argument signature.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacyNullCommandLength (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The same descriptor is used by both StartCreateInstance and FinishCreateInstance
				// below.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// Skips creation once a Java object is bound.
				if (Handle != IntPtr.Zero)
					return;

				// The finally block runs whether creation succeeds or throws.
				try {
					// Room for the single outer-instance argument.
					var __args = stackalloc JniArgumentValue [1];
					// Passes the outer handle, or zero when __self is null.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// Creates the Java object for the runtime type.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The peer takes over the returned local reference.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Must follow SetHandle so construction finishes on the bound handle.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// The outer wrapper stays reachable through the native call.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPageEndCommandType : global::Java.Lang.Enum {

			/// <summary>
			/// Compiled-in string constant copied into callers when they compile.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPageEndCommandType";

			/// <summary>
			/// Links this enum wrapper to its Java enum class for the static field and method
			/// lookups below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType", typeof (ModelSpecLegacyPageEndCommandType));

			/// <summary>
			/// Each read fetches the Java static field through JNI and wraps the result in a peer,
			/// so code that reads it often may keep the value in a local.
			/// </summary>
			[global::Android.Runtime.Register ("END_NORMAL")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType EndNormal {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType> (_members.StaticFields.GetObjectValue ("END_NORMAL.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup as EndNormal against the END_PJCODE field. The field descriptor must
			/// match the Java enum type exactly, or the lookup fails.
			/// </summary>
			[global::Android.Runtime.Register ("END_PJCODE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType EndPjcode {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType> (_members.StaticFields.GetObjectValue ("END_PJCODE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Reads a Java constant named "__Null". This is a real enum value and not C# null, so
			/// null checks will not detect it.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType Null {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle of the enum type.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes inherited lookups, including those of Java.Lang.Enum, to this enum class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class handle used in the runtime's subclass check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// The managed enum type compared with the runtime type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so only the binding layer wraps existing constants. Managed callers obtain
			/// values through the static properties, ValueOf or Values.
			/// </summary>
			internal ModelSpecLegacyPageEndCommandType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Looks up a constant by its Java name, for example "END_NORMAL". An unknown name
			/// makes the Java valueOf throw instead of returning null.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType? ValueOf (string? name)
			{
				// Converts the managed string to a Java string local reference, which this method
				// owns and must release.
				IntPtr native_name = JNIEnv.NewString (name);
				// The try/finally releases the Java string even when valueOf throws.
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Calls the static valueOf with the single string argument. The result arrives
					// as a local reference.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;", __args);
					// Wraps the result and takes over its local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the argument string's local reference. Without this step, repeated
					// calls on one thread would use up JNI local reference slots.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// Returns every constant in Java declaration order, including __Null.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType? []? Values ()
			{
				// A const descriptor, because the method takes no arguments and its signature
				// never varies.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPageEndCommandType;";
				// Passes null because values() takes no parameters.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Copies the Java array into a managed array of peers and takes over the array's
				// local reference. Each call makes a fresh array.
				return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPageEndCommandType));
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPaperListKind : global::Java.Lang.Enum {

			/// <summary>
			/// Compiled-in string constant, as with the other Key fields.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPaperListKind";

			/// <summary>
			/// Ties this enum wrapper to its Java class for every field read and static call below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind", typeof (ModelSpecLegacyPaperListKind));

			/// <summary>
			/// Each property below performs its own JNI static field read on every access. The
			/// field name and type descriptor must match the Java enum.
			/// </summary>
			[global::Android.Runtime.Register ("PAPER_UNSUPPORT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PaperUnsupport {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PAPER_UNSUPPORT.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup pattern against PS_A6.
			/// </summary>
			[global::Android.Runtime.Register ("PS_A6")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsA6 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_A6.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_A7")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsA7 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_A7.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup pattern against PS_BIN.
			/// </summary>
			[global::Android.Runtime.Register ("PS_BIN")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsBin {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_BIN.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_FLE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsFle {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_FLE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup pattern against PS_PJ.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PJ")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsPj {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PJ.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_PT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsPt {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_PT3")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsPt3 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT3.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Reads PS_PT9000. The managed name is in Pascal case and the registered Java name
			/// keeps its original form.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PT9000")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsPt9000 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT9000.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The Java name PS_PT_18mm and the managed name PSPT18mm differ. Lookups always use
			/// the Java name in the descriptor string.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PT_18mm")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PSPT18mm {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT_18mm.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_PT_36mm")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PSPT36mm {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT_36mm.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The managed name drops the underscores and keeps the Java suffix, and the lookup
			/// uses the full Java name.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PT_3_5mmUNSUPPORT")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PSPT35mmUNSUPPORT {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT_3_5mmUNSUPPORT.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_PT_CUBE3")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsPtCube3 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_PT_CUBE3.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup pattern against PS_QL.
			/// </summary>
			[global::Android.Runtime.Register ("PS_QL")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsQl {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_QL.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("PS_QL1000")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsQl1000 {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_QL1000.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same lookup pattern against PS_TUBE.
			/// </summary>
			[global::Android.Runtime.Register ("PS_TUBE")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind PsTube {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("PS_TUBE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The "__Null" constant is a real Java enum value, distinct from a C# null reference.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind Null {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (_members.StaticFields.GetObjectValue ("__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// JNI class handle for this enum.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes inherited enum members such as name and ordinal lookups to this class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Class half of the runtime's subclass check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed half of that check.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapper constructor. Constants come only from the Java side.
			/// </summary>
			internal ModelSpecLegacyPaperListKind (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Resolves a constant from its Java name. An unknown or null name makes the Java call
			/// throw.
			/// </summary>
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind? ValueOf (string? name)
			{
				// Creates a local Java string, released in the finally block below.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call with one string argument, returning a local reference.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;", __args);
					// The wrapper takes over the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs on both success and failure, so the argument reference is never left
					// behind.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			/// <summary>
			/// All constants in Java declaration order, including __Null.
			/// </summary>
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind? []? Values ()
			{
				// Fixed descriptor for the parameterless values() method.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPaperListKind;";
				// Passes no arguments, as values() takes none.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Converts the returned Java array into a new managed array on each call.
				return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind?[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPaperListKind));
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrintCompressType : global::Java.Lang.Enum {

			/// <summary>
			/// Compiled-in copy of "ModelSpecLegacyPrintCompressType" in any caller that reads it.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPrintCompressType";

			/// <summary>
			/// Reads the COM_RAW static field through this type's _members on every access and
			/// wraps the result.
			/// </summary>
			[global::Android.Runtime.Register ("COM_RAW")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType ComRaw {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType> (_members.StaticFields.GetObjectValue ("COM_RAW.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same per-access JNI read against COM_RAW_TIFF.
			/// </summary>
			[global::Android.Runtime.Register ("COM_RAW_TIFF")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType ComRawTiff {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType> (_members.StaticFields.GetObjectValue ("COM_RAW_TIFF.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same per-access JNI read against COM_TIFF.
			/// </summary>
			[global::Android.Runtime.Register ("COM_TIFF")]
			public static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType ComTiff {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintCompressType> (_members.StaticFields.GetObjectValue ("COM_TIFF.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintCompressType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

		}
	}
}
