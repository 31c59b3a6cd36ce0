/*
 * Wraps a Java margin class and a Java enum of printer models so that managed code can create and
 * read them through JNI. The margin constructors create the Java object from managed code unless
 * the runtime has already bound a Java object to this peer, and they go through one static
 * peer-member table shared by every margin instance. Each model property reads one static enum
 * field from the Java class on every access and wraps the returned reference as a managed object.
 * No state is kept on the managed side apart from the JNI handle of each wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using Java.Interop;
using Android.Runtime;

namespace Com.Rendatix.Ptouch.Sdk {
	public partial class PrinterInfo : global::Java.Lang.Object {

		public partial class Margin : global::Java.Lang.Object {
		
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Margin']/constructor[@name='PrinterInfo.Margin' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public unsafe Margin ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The base call starts the peer with no handle. A non-zero handle here means the
				// runtime is building this managed peer for a Java object that already exists, so
				// creating a second Java instance would leave two objects for one peer.
				if (Handle != IntPtr.Zero)
					return;
		
				// JNI constructor descriptor: no parameters, void return. It must match a
				// constructor in the Java class exactly, or the lookup fails when the instance is
				// created.
				const string __id = "()V";
				// Passing the runtime type rather than the declared one lets a managed subclass
				// get its own Java-side class created. For a plain margin this returns a local
				// reference to a Java object whose constructor has not run yet.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The peer has to own the handle before the Java constructor runs, so that
				// callbacks made during construction can find this managed object.
				// TransferLocalRef hands the local reference to the peer, which then releases it.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object that was just allocated. Swapping this
				// with SetHandle would run Java code against a peer that is not registered yet.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}
		
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Margin']/constructor[@name='PrinterInfo.Margin' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
			[Register (".ctor", "(II)V", "")]
			public unsafe Margin (int left, int top)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the parameterless constructor. When Java activates this peer, left
				// and top are ignored here because the Java object was already constructed by its
				// own code.
				if (Handle != IntPtr.Zero)
					return;
		
				// Two int parameters and a void return. The order of the JniArgumentValue slots
				// below has to follow this descriptor.
				const string __id = "(II)V";
				// The argument block lives on the stack of this call only. It is valid through
				// FinishCreateInstance and gone once the constructor returns, so it must not be
				// stored anywhere.
				var __args = stackalloc JniArgumentValue [2];
				// Slot 0 is the first int in the descriptor, so new Margin(5, 10) sends left = 5
				// as the first Java argument.
				__args [0] = new JniArgumentValue (left);
				// Slot 1 carries the second int; new Margin(5, 10) sends top = 10 here.
				__args [1] = new JniArgumentValue (top);
				// The same argument block goes to both the allocation step and the constructor
				// call, so both steps see the same two values.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Attaches the new Java object before its constructor runs, for the same reason as
				// in the parameterless constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Invokes the (II)V constructor with left and top. If the Java constructor throws,
				// the exception comes out of this call after the handle is already set.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			}
		
			/// <summary>
			/// One table per class, built once and shared by every margin instance. It maps the JNI
			/// class name to this managed type and caches the constructor and member IDs looked up
			/// through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/ptouch/sdk/PrinterInfo$Margin", typeof (PrinterInfo.Margin));
		
			/// <summary>
			/// ThresholdClass is the Java class this wrapper was generated against. The binding
			/// runtime compares it with the object's real class to choose between a direct call and
			/// virtual dispatch to a Java subclass.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "<Pending>")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Comes straight from the shared table, so every instance reports the same class
				// reference and no new JNI lookup is made per call.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}
		
			/// <summary>
			/// ThresholdType is the managed counterpart of ThresholdClass. If GetType() differs
			/// from it, the object is a managed subclass and calls are dispatched virtually.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:DynamicallyAccessedMemberTypes.PublicParameterlessConstructor is required by parameter 'type' of method 'JNIEnv.CreateInstance(String, ConstructorInfo, JValue*)'.", Justification = "<Pending>")]
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				// Returns typeof(PrinterInfo.Margin) as registered in the shared table, not the
				// runtime type of the instance.
				get { return _members.ManagedPeerType; }
			}
		
			/// <summary>
			/// Activation constructor: the runtime calls it to wrap an existing Java reference, and
			/// transfer tells it whether to take ownership of that reference. No Java constructor
			/// runs on this path.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2072:UnrecognizedReflectionPattern", Justification = "<Pending>")]
			protected Margin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']"
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/PrinterInfo$Model", DoNotGenerateAcw=true)]
		public sealed partial class Model : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_140BT']"
			[Register ("MW_140BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Mw140bt {
				// Java enum constants are static fields, so this getter reads the MW_140BT field
				// instead of holding a managed copy. Every access is a JNI call, so keep the
				// result in a local when it is used in a loop.
				get {
					// The id is the Java field name, a dot, then the JNI type descriptor. The
					// lookup uses this string, not the C# property name, so renaming Mw140bt is
					// harmless but editing this text breaks the lookup.
					const string __id = "MW_140BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					// The peer-member table resolves the field ID for this id on first use and
					// reuses it afterwards. The value comes back as a local reference to the enum
					// constant.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef gives the local reference to GetObject, which releases it
					// after wrapping, so the caller gets a managed object and no JNI reference to
					// free.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_145BT']"
			[Register ("MW_145BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Mw145bt {
				get {
					// The descriptor names the nested class as PrinterInfo$Model, with $
					// separating the outer and inner class as JVM class names do, and the trailing
					// semicolon ends the object type.
					const string __id = "MW_145BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Whether two reads return the same managed wrapper depends on the runtime
					// reusing a registered peer. Equals compares the underlying Java objects,
					// which is the dependable test for enum identity.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_145MFi']"
			[Register ("MW_145MFi")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model MW145MFi {
				// The C# name here uses different casing from Mw145bt, but the Register attribute
				// and the id both use MW_145MFi, and only those must match the Java field.
				get {
					const string __id = "MW_145MFi.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					// If the loaded Java class has no field with this name and type, the field
					// lookup fails when this getter runs, not when the assembly loads.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_170']"
			[Register ("MW_170")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Mw170 {
				// Read-only static property: there is no setter because Java enum constants are
				// final, and writing the field through JNI is never attempted.
				get {
					const string __id = "MW_170.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					// The wrapper returned here shares the Java object with every other read of
					// MW_170. Disposing it releases only this managed handle, not the enum
					// constant itself.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_260']"
			[Register ("MW_260")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Mw260 {
				get {
					// Java field MW_260 paired with the enum's own type descriptor. The descriptor
					// must be the field's declared type, or JNI will not find it.
					const string __id = "MW_260.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_260MFi']"
			[Register ("MW_260MFi")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model MW260MFi {
				// Same lookup pattern as MW_260, with the MFi suffix carried in the Java field
				// name exactly as written.
				get {
					const string __id = "MW_260MFi.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='MW_270']"
			[Register ("MW_270")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Mw270 {
				get {
					const string __id = "MW_270.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					// Values read here can be handed back to Java methods that take a Model,
					// because the wrapper's handle points at the real enum constant.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_520']"
			[Register ("PJ_520")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj520 {
				// Each getter reads one Java static field; PJ_520 is read the same way as every
				// other constant, by name and descriptor.
				get {
					const string __id = "PJ_520.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Ownership of the local reference passes to GetObject here, so the getter
					// needs no try/finally to clean up JNI references.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_522']"
			[Register ("PJ_522")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj522 {
				get {
					// Field name PJ_522 followed by the enum descriptor. A wrong descriptor fails
					// the lookup just as a wrong name does.
					const string __id = "PJ_522.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_523']"
			[Register ("PJ_523")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj523 {
				// A read made before the Java class is usable from JNI fails inside
				// GetObjectValue, because the class has to be found before the static field can be
				// read.
				get {
					const string __id = "PJ_523.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_560']"
			[Register ("PJ_560")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj560 {
				// The id for PJ_560 is a compile-time constant, so the field-ID cache keys on the
				// same string on every call.
				get {
					const string __id = "PJ_560.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_562']"
			[Register ("PJ_562")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj562 {
				// A property reads a new reference on each call; caching the result in a static
				// field is up to the caller.
				get {
					const string __id = "PJ_562.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_563']"
			[Register ("PJ_563")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj563 {
				get {
					// PJ_563's id follows the same "NAME.descriptor" layout; only the part before
					// the dot differs between the constants.
					const string __id = "PJ_563.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_622']"
			[Register ("PJ_622")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj622 {
				// Same field-read-then-wrap sequence as the constants above, applied to PJ_622.
				get {
					const string __id = "PJ_622.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_623']"
			[Register ("PJ_623")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj623 {
				get {
					// The Java field is PJ_623 with an underscore, while the C# name is Pj623; the
					// mapping is carried by this string and the Register attribute, not by any
					// naming rule at runtime.
					const string __id = "PJ_623.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_662']"
			[Register ("PJ_662")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj662 {
				// This getter has no side effects on the Java side: reading a static enum field
				// does not change any state.
				get {
					const string __id = "PJ_662.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_663']"
			[Register ("PJ_663")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj663 {
				get {
					// The object descriptor wraps the class path in L and ;, which JNI requires
					// for reference-typed fields.
					const string __id = "PJ_663.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_722']"
			[Register ("PJ_722")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj722 {
				// Reading PJ_722 gives the same Java constant each time. Only the managed wrapper
				// may or may not be reused.
				get {
					const string __id = "PJ_722.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_723']"
			[Register ("PJ_723")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj723 {
				// To add a constant, copy one of these blocks and keep the Register name and the
				// text before the dot equal to the Java field name.
				get {
					const string __id = "PJ_723.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_762']"
			[Register ("PJ_762")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj762 {
				// Same static-field read as the other constants, for PJ_762.
				get {
					const string __id = "PJ_762.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_763']"
			[Register ("PJ_763")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj763 {
				// PJ_763 and PJ_763MFi below are separate Java fields and so separate constants;
				// neither getter falls back to the other.
				get {
					const string __id = "PJ_763.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_763MFi']"
			[Register ("PJ_763MFi")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PJ763MFi {
				// Mixed-case C# name here, but the lookup uses PJ_763MFi exactly as spelled in the
				// id string.
				get {
					const string __id = "PJ_763MFi.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_773']"
			[Register ("PJ_773")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj773 {
				// A Java enum constant, fetched by name from the enum class and wrapped as a
				// Model.
				get {
					const string __id = "PJ_773.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_822']"
			[Register ("PJ_822")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj822 {
				// This returns the typed Model wrapper, because GetObject is asked for the generic
				// Model type rather than a plain Java object.
				get {
					const string __id = "PJ_822.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_823']"
			[Register ("PJ_823")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj823 {
				// PJ_823's id; the part after the dot is identical for every constant because all
				// of them have the enum's own type.
				get {
					const string __id = "PJ_823.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_862']"
			[Register ("PJ_862")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj862 {
				// Each access goes through JNI, so repeated reads of PJ_862 in a loop pay the call
				// cost each time.
				get {
					const string __id = "PJ_862.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_863']"
			[Register ("PJ_863")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj863 {
				// Field PJ_863, same lookup and wrapping as the rest of the enum.
				get {
					const string __id = "PJ_863.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PJ_883']"
			[Register ("PJ_883")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Pj883 {
				// GetObjectValue returns a JNI object reference, and the handle passed to
				// GetObject is that reference.
				get {
					const string __id = "PJ_883.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_D410']"
			[Register ("PT_D410")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtD410 {
				// Java field PT_D410; the C# name PtD410 drops the underscore, but that has no
				// effect on the lookup.
				get {
					const string __id = "PT_D410.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_D460BT']"
			[Register ("PT_D460BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtD460bt {
				// Same pattern for PT_D460BT: read the static field, then wrap it with ownership
				// of the local reference transferred.
				get {
					const string __id = "PT_D460BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_D610BT']"
			[Register ("PT_D610BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtD610bt {
				// The field ID for PT_D610BT is looked up on first access; later reads reuse the
				// cached ID.
				get {
					const string __id = "PT_D610BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_D800W']"
			[Register ("PT_D800W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtD800w {
				// PT_D800W's id string; the descriptor after the dot is the enum's own class.
				get {
					const string __id = "PT_D800W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_E500']"
			[Register ("PT_E500")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtE500 {
				// Reading this getter does not construct a Java object; it returns the existing
				// enum constant for PT_E500.
				get {
					const string __id = "PT_E500.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_E550W']"
			[Register ("PT_E550W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtE550w {
				get {
					// Field PT_E550W; the name must match the Java declaration character for
					// character, including case.
					const string __id = "PT_E550W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_E800W']"
			[Register ("PT_E800W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtE800w {
				// Read of PT_E800W through the same shared peer-member table as the other
				// constants.
				get {
					const string __id = "PT_E800W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_E850TKW']"
			[Register ("PT_E850TKW")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtE850tkw {
				// The Java name PT_E850TKW is all upper case, while the C# name PtE850tkw lowers
				// the suffix; only the string here is used by JNI.
				get {
					const string __id = "PT_E850TKW.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P300BT']"
			[Register ("PT_P300BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP300bt {
				// Static enum field PT_P300BT, read on every call and never cached by this class.
				get {
					const string __id = "PT_P300BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P710BT']"
			[Register ("PT_P710BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP710bt {
				// Field PT_P710BT with the enum descriptor; a mismatch in either part makes the
				// getter fail instead of returning null.
				get {
					const string __id = "PT_P710BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P715eBT']"
			[Register ("PT_P715eBT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PTP715eBT {
				// The Java field name PT_P715eBT has a lower-case e, and the lookup needs that
				// exact casing.
				get {
					const string __id = "PT_P715eBT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P750W']"
			[Register ("PT_P750W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP750w {
				// Same read-and-wrap for PT_P750W, which returns a Model wrapper around the Java
				// constant.
				get {
					const string __id = "PT_P750W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P900W']"
			[Register ("PT_P900W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP900w {
				// PT_P900W's id; the dot is the boundary the peer-member table uses between field
				// name and type signature.
				get {
					const string __id = "PT_P900W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P910BT']"
			[Register ("PT_P910BT")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP910bt {
				// Reading PT_P910BT transfers the returned local reference to the wrapper, like
				// every constant in this class.
				get {
					const string __id = "PT_P910BT.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='PT_P950NW']"
			[Register ("PT_P950NW")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model PtP950nw {
				// Field PT_P950NW, looked up by this string on first use and then served from the
				// cached field ID.
				get {
					const string __id = "PT_P950NW.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_1100']"
			[Register ("QL_1100")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql1100 {
				// Java field QL_1100; compare the result with Equals, not by managed reference,
				// when checking a configured model.
				get {
					const string __id = "QL_1100.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_1110NWB']"
			[Register ("QL_1110NWB")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql1110nwb {
				get {
					// QL_1110NWB and QL_1115NWB below are distinct fields that differ only in
					// digits, so each keeps its own id string.
					const string __id = "QL_1110NWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_1115NWB']"
			[Register ("QL_1115NWB")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql1115nwb {
				// Separate Java constant QL_1115NWB; a typo in the digits would read the wrong
				// field or fail the lookup.
				get {
					const string __id = "QL_1115NWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_580N']"
			[Register ("QL_580N")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql580n {
				// Same static-field pattern for QL_580N.
				get {
					const string __id = "QL_580N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_710W']"
			[Register ("QL_710W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql710w {
				get {
					// The id for QL_710W follows the shared "NAME.descriptor" layout.
					const string __id = "QL_710W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_720NW']"
			[Register ("QL_720NW")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql720nw {
				// Constant QL_720NW, fetched and wrapped on each get with no managed cache.
				get {
					const string __id = "QL_720NW.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_800']"
			[Register ("QL_800")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql800 {
				// Java field QL_800, with the enum's own type as the descriptor.
				get {
					const string __id = "QL_800.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_810W']"
			[Register ("QL_810W")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql810w {
				// Each call to this getter makes a JNI static-field read for QL_810W.
				get {
					const string __id = "QL_810W.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='QL_820NWB']"
			[Register ("QL_820NWB")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Ql820nwb {
				// QL_820NWB; the C# name lowers the suffix, but the lookup uses the upper-case
				// Java name.
				get {
					const string __id = "QL_820NWB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_2030']"
			[Register ("RJ_2030")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj2030 {
				// Field RJ_2030, read through the same table as every other constant in this enum.
				get {
					const string __id = "RJ_2030.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_2050']"
			[Register ("RJ_2050")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj2050 {
				// Same read-then-wrap sequence for RJ_2050.
				get {
					const string __id = "RJ_2050.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_2140']"
			[Register ("RJ_2140")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj2140 {
				get {
					// RJ_2140's id string; renaming the property is safe, changing this text is
					// not.
					const string __id = "RJ_2140.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_2150']"
			[Register ("RJ_2150")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj2150 {
				// Static enum field RJ_2150, returned as a typed Model wrapper.
				get {
					const string __id = "RJ_2150.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3050']"
			[Register ("RJ_3050")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj3050 {
				// RJ_3050 and RJ_3050Ai below are separate constants; the getter for one never
				// returns the other.
				get {
					const string __id = "RJ_3050.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3050Ai']"
			[Register ("RJ_3050Ai")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model RJ3050Ai {
				get {
					// The mixed-case Ai suffix in RJ_3050Ai is part of the Java field name and
					// must stay as written.
					const string __id = "RJ_3050Ai.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3150']"
			[Register ("RJ_3150")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj3150 {
				// Field RJ_3150, same access pattern as the rest.
				get {
					const string __id = "RJ_3150.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3150Ai']"
			[Register ("RJ_3150Ai")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model RJ3150Ai {
				get {
					// RJ_3150Ai follows the same casing rule as RJ_3050Ai: the lookup is
					// case-sensitive.
					const string __id = "RJ_3150Ai.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3230B']"
			[Register ("RJ_3230B")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj3230b {
				// Java field RJ_3230B, with its local reference handed to GetObject for release.
				get {
					const string __id = "RJ_3230B.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_3250WB']"
			[Register ("RJ_3250WB")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj3250wb {
				// Constant RJ_3250WB, read on every access.
				get {
					const string __id = "RJ_3250WB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_4030']"
			[Register ("RJ_4030")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj4030 {
				// Field RJ_4030, with the enum descriptor after the dot.
				get {
					const string __id = "RJ_4030.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_4030Ai']"
			[Register ("RJ_4030Ai")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model RJ4030Ai {
				get {
					// RJ_4030Ai keeps its lower-case i in the Java name; the C# name RJ4030Ai
					// differs only by the missing underscore.
					const string __id = "RJ_4030Ai.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_4040']"
			[Register ("RJ_4040")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj4040 {
				// Same read-and-wrap for RJ_4040.
				get {
					const string __id = "RJ_4040.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_4230B']"
			[Register ("RJ_4230B")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj4230b {
				// Field RJ_4230B, looked up by name and type through the shared table.
				get {
					const string __id = "RJ_4230B.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='RJ_4250WB']"
			[Register ("RJ_4250WB")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Rj4250wb {
				// Constant RJ_4250WB; like every getter here it returns the existing Java constant
				// rather than creating one.
				get {
					const string __id = "RJ_4250WB.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='TD_2020']"
			[Register ("TD_2020")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2020 {
				// Java field TD_2020, read through JNI on each access.
				get {
					const string __id = "TD_2020.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='TD_2030A']"
			[Register ("TD_2030A")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2030a {
				// TD_2030A's id, in the same "NAME.descriptor" form as the other constants.
				get {
					const string __id = "TD_2030A.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='TD_2120N']"
			[Register ("TD_2120N")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2120n {
				// Field TD_2120N; TD_2125N below is a separate constant with its own lookup.
				get {
					const string __id = "TD_2120N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='PrinterInfo.Model']/field[@name='TD_2125N']"
			[Register ("TD_2125N")]
			public static global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model Td2125n {
				// Last constant, TD_2125N, read and wrapped like every other field: a static-field
				// read returns a local reference, and GetObject takes it over and returns the
				// Model wrapper.
				get {
					const string __id = "TD_2125N.Lcom/rendatix/ptouch/sdk/PrinterInfo$Model;";
				
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.PrinterInfo.Model> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
