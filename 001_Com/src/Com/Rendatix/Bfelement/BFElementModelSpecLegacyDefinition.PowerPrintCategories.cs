/*
 * Exposes four Java enums and one Java inner class, all nested in
 * BFElementModelSpecLegacyDefinition, to C# as wrapper types that hold a JNI handle to the real
 * Java object. Each wrapper keeps a static JniPeerMembers table keyed by the JNI class name.
 * Constant properties, valueOf and values all go through that table, so each access is a live JNI
 * call rather than a cached C# value. Results come back as local references that GetObject or
 * GetArray take over with TransferLocalRef. Any argument string a wrapper creates itself is freed
 * in a finally block. The inner class differs from the enums: its constructor creates a new Java
 * object bound to an outer BFElementModelSpecLegacyDefinition instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {
	
	public partial class BFElementModelSpecLegacyDefinition : global::Java.Lang.Object {
		public sealed partial class ModelSpecLegacyPrinterSettingCategoryNetwork : global::Java.Lang.Enum {


			/// <summary>
			/// Lookup table that binds this wrapper to its Java class. The name uses '$' because
			/// the Java type is nested. A wrong string here makes every later field or method
			/// lookup through _members fail at run time rather than at build time.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork", typeof (ModelSpecLegacyPrinterSettingCategoryNetwork));


			/// <summary>
			/// Wraps a Java object that already exists. transfer says whether the wrapper takes
			/// over the given reference or leaves it with the caller. Being internal, it cannot be
			/// called from outside this assembly, so callers obtain instances from calls such as
			/// ValueOf or Values.
			/// </summary>
			internal ModelSpecLegacyPrinterSettingCategoryNetwork (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork ValueOf (string name)
			{
				// The Java valueOf needs a Java string, so name is copied into a new JNI local
				// reference. That reference belongs to this method and is deleted in the finally
				// block.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// One slot is enough because valueOf takes exactly one parameter. The
					// stackalloc buffer lives on the stack, so nothing needs freeing after the
					// call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The id is the Java method name, a dot, then its JNI signature; _members uses
					// it to find and call the static method. As with any Java enum, valueOf needs
					// the exact constant name, case included. It throws IllegalArgumentException
					// for a name with no matching constant. That exception reaches the C# caller,
					// and the finally block still runs.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;", __args);
					// TransferLocalRef hands the returned local reference to the wrapper, so the
					// result needs no separate delete. The ! only silences the nullable warning
					// and adds no check.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Runs whether valueOf succeeded or threw, so a failed lookup does not leak
					// the string reference. JNI allows only a limited number of live local
					// references per frame.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork[] Values ()
			{
				// The signature ()[L...; means no parameters and an array of this enum type as the
				// result.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryNetwork;";
				try {
					// null is passed for the arguments because values takes none.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// GetArray turns the Java array into a managed array whose elements are
					// wrapped as this enum type. It takes ownership of the array's local
					// reference. Java's values lists the constants in declaration order.
					return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryNetwork));
				} finally {
				}
			}

		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrinterSettingCategoryPower : global::Java.Lang.Enum {

			/// <summary>
			/// Wraps a Java enum, so the class is sealed: a Java enum cannot be subclassed.
			/// DoNotGenerateAcw tells the build to use the existing Java class instead of creating
			/// a Java counterpart for this C# type. Key is a compile-time constant registered
			/// against the Java field 'key', so callers embed the text
			/// 'ModelSpecLegacyPrinterSettingCategoryPower' in their own code with no JNI call.
			/// Changing it means rebuilding those callers.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPrinterSettingCategoryPower";

			/// <summary>
			/// Each constant property reads the matching Java static field on every get, and
			/// nothing is kept on the C# side. Code that reads a constant inside a tight loop pays
			/// one JNI field read per access.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftime {
				get {
					// The id joins the Java field name and the field's JNI type descriptor with a
					// dot. Both halves must match the Java class exactly, or the lookup fails.
					const string __id = "PS_POWER_POWEROFFTIME.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						// GetObjectValue returns a local reference to the enum constant held in
						// that static field.
						var __rm = _members.StaticFields.GetObjectValue (__id);
						// The wrapper takes over that local reference. Java enum constants are
						// single instances, so two reads of this property refer to the same Java
						// object.
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// A Java constant distinct from PS_POWER_POWEROFFTIME. Each suffix variant is its own
			/// enum value, so matching one does not match the others.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_BATTERY")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeBattery {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_BATTERY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Same pattern as the constants above. The C# name is the Java name in Pascal case,
			/// with PJ8 written as Pj8.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_BATTERY_PJ8")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeBatteryPj8 {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_BATTERY_PJ8.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PS_POWER_POWEROFFTIME_BATTERY_QL8. The id string, not the C# property name,
			/// decides which Java field is read.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_BATTERY_QL8")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeBatteryQl8 {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_BATTERY_QL8.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// The Java name mixes cases, so the C# name keeps the capital prefix run together as
			/// PSPOWERPOWEROFFTIMEModelFilter. Searching for PsPowerPowerofftimeModelFilter finds
			/// nothing.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_ModelFilter")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PSPOWERPOWEROFFTIMEModelFilter {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_ModelFilter.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Same casing rule as the ModelFilter constant: the mixed-case suffix
			/// PowerSupplyFilter stays unchanged after the capital prefix.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_PowerSupplyFilter")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PSPOWERPOWEROFFTIMEPowerSupplyFilter {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_PowerSupplyFilter.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PS_POWER_POWEROFFTIME_QL1100. The digits carry through unchanged into
			/// PsPowerPowerofftimeQl1100.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_QL1100")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeQl1100 {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_QL1100.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Like its neighbours, this getter differs from the others only in the field name
			/// inside its id.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_QL8")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeQl8 {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_QL8.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PS_POWER_POWEROFFTIME_RJ2 through the shared _members table of this enum.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_RJ2")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PsPowerPowerofftimeRj2 {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_RJ2.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// The lower-case trailing 'a' in RJ4000a makes the Java name mixed case, so this
			/// property keeps the all-capitals prefix like the filter constants.
			/// </summary>
			[global::Android.Runtime.Register ("PS_POWER_POWEROFFTIME_RJ4000a")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower PSPOWERPOWEROFFTIMERJ4000a {
				get {
					const string __id = "PS_POWER_POWEROFFTIME_RJ4000a.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// __Null is a real Java enum constant, not an absent value. The Null property returns
			/// an object, so a check such as value == null does not detect it. Callers must compare
			/// against Null itself.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower Null {
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Raw JNI handle of the Java class, taken from the peer type in _members. That type
			/// holds the reference, so callers must not delete it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Serves this wrapper as the Network enum's table serves that one. Because it is
			/// static readonly, all instances and all static properties share one lookup table for
			/// the class, its fields and its methods.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower", typeof (ModelSpecLegacyPrinterSettingCategoryPower));

			/// <summary>
			/// Gives the base Java.Lang.Object this class's member table, so inherited instance
			/// calls resolve against this Java class. It is hidden from the debugger and
			/// IntelliSense because it is plumbing.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType tell the base class which Java class and managed
			/// type this wrapper stands for. The base class uses them to tell whether an object is
			/// exactly this type or a subclass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed counterpart recorded in _members, which is
			/// typeof(ModelSpecLegacyPrinterSettingCategoryPower).
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor, used when a Java value of this enum crosses into C#, for
			/// example from a constant getter or Values. Java creates every enum constant itself,
			/// so C# only wraps existing ones.
			/// </summary>
			internal ModelSpecLegacyPrinterSettingCategoryPower (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower ValueOf (string name)
			{
				// Works like the Network ValueOf: the Java string made here is deleted in finally,
				// whether or not the lookup succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Passing "PS_POWER_POWEROFFTIME" returns the same constant as the
					// PsPowerPowerofftime property. Passing "PsPowerPowerofftime" throws, because
					// Java matches only the Java constant name.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the argument string. The returned constant's reference was already
					// handed to the wrapper, so it is not touched here.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower[] Values ()
			{
				// values takes no arguments. The id is its name plus a signature that returns an
				// array of this enum.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPower;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// The array includes the __Null constant, so code that loops over Values sees
					// Null as an ordinary element.
					return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPower));
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrinterSettingCategoryPrint : global::Java.Lang.Enum {

			/// <summary>
			/// Print enum wrapper, laid out the same way as the Power enum. Key holds
			/// 'ModelSpecLegacyPrinterSettingCategoryPrint', the simple class name without a
			/// package, and needs no JNI call.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPrinterSettingCategoryPrint";

			/// <summary>
			/// Like the power constants, this getter reads the Java static field PS_PRINT_DENSITY
			/// on each access.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PRINT_DENSITY")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint PsPrintDensity {
				get {
					const string __id = "PS_PRINT_DENSITY.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// The id must name PS_PRINT_JPEG_HALFTONE exactly. Renaming the C# property leaves the
			/// lookup unchanged, but editing the id changes which Java field is read.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PRINT_JPEG_HALFTONE")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint PsPrintJpegHalftone {
				get {
					const string __id = "PS_PRINT_JPEG_HALFTONE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PS_PRINT_JPEG_SCALE through the same shared _members table as the other Print
			/// constants.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PRINT_JPEG_SCALE")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint PsPrintJpegScale {
				get {
					const string __id = "PS_PRINT_JPEG_SCALE.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PS_PRINT_SPEED. The returned wrapper owns its reference, and the caller has
			/// nothing to release.
			/// </summary>
			[global::Android.Runtime.Register ("PS_PRINT_SPEED")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint PsPrintSpeed {
				get {
					const string __id = "PS_PRINT_SPEED.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Print's own __Null constant. It belongs to a different Java enum from the Power
			/// enum's Null, and neither is a C# null.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint Null {
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Same class-handle accessor as in the Power wrapper, resolved through this class's
			/// own _members.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points at the Print enum's Java class. If this name were left pointing at another
			/// class, the Print fields and methods would be looked up there and fail.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint", typeof (ModelSpecLegacyPrinterSettingCategoryPrint));

			/// <summary>
			/// Supplies this class's member table to the base class, as in the Power wrapper.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class handle the base class compares against to decide whether an object is
			/// exactly this type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor. As with the other enums, Java creates the constants and C#
			/// only wraps them.
			/// </summary>
			internal ModelSpecLegacyPrinterSettingCategoryPrint (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint ValueOf (string name)
			{
				// Converts name to a Java string that this method owns and frees in finally.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Passing "PS_PRINT_SPEED" yields the same Java constant that the PsPrintSpeed
					// property returns.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Always runs, so an unknown name that makes valueOf throw still releases the
					// string.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint[] Values ()
			{
				// Signature for the no-argument values method of the Print enum.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrinterSettingCategoryPrint;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Returns the Print constants, __Null among them, as a managed array of
					// wrappers. The array's local reference is released by the transfer.
					return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrinterSettingCategoryPrint));
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType", DoNotGenerateAcw=true)]
		public sealed partial class ModelSpecLegacyPrintPageCommandType : global::Java.Lang.Enum {

			/// <summary>
			/// Page-command enum wrapper with the same layout as the settings enums. Key is
			/// 'ModelSpecLegacyPrintPageCommandType'.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPrintPageCommandType";

			/// <summary>
			/// PAGE_START_END and PAGE_START_NEXT_END are separate constants. The extra NEXT in the
			/// field name is the only difference between their ids.
			/// </summary>
			[global::Android.Runtime.Register ("PAGE_START_END")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType PageStartEnd {
				get {
					const string __id = "PAGE_START_END.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Reads PAGE_START_NEXT_END. Selecting a page command means comparing against one of
			/// these two properties or Null.
			/// </summary>
			[global::Android.Runtime.Register ("PAGE_START_NEXT_END")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType PageStartNextEnd {
				get {
					const string __id = "PAGE_START_NEXT_END.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// __Null of this enum. It is a real constant, so a value of this type obtained from
			/// Java may be Null rather than either page command.
			/// </summary>
			[global::Android.Runtime.Register ("__Null")]
			public unsafe static global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType Null {
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;";
					try {
						var __rm = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
					} finally {
					}
				}
			}

			/// <summary>
			/// Class handle for the page-command enum, held by its peer type.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member table for the page-command enum. Every getter and static call in this class
			/// goes through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType", typeof (ModelSpecLegacyPrintPageCommandType));

			/// <summary>
			/// Exposes _members to the base class for instance-level calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Java class that marks this wrapper's exact type for the base class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type paired with ThresholdClass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor for references that come from Java. C# code cannot create new
			/// constants.
			/// </summary>
			internal ModelSpecLegacyPrintPageCommandType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType ValueOf (string name)
			{
				// Creates the Java string argument owned by this call.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// "PAGE_START_END" returns the PageStartEnd constant. A name such as
					// "PageStartEnd" throws, because Java does not know the C# spelling.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Deletes the argument string after the call, including when valueOf threw.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType[] Values ()
			{
				// Signature of the parameterless values method for this enum.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintPageCommandType;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Converts the Java array of page-command constants into a managed array and
					// releases the Java array reference.
					return (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintPageCommandType));
				} finally {
				}
			}
		}

		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintShouldDensityCommand", DoNotGenerateAcw=true)]
		public partial class ModelSpecLegacyPrintShouldDensityCommand : global::Java.Lang.Object {
			/// <summary>
			/// Unlike the four enums, this is an ordinary Java class and is not sealed, so C# may
			/// subclass it. DoNotGenerateAcw still means its Java side already exists. Key holds
			/// 'ModelSpecLegacyPrintShouldDensityCommand'.
			/// </summary>
			[global::Android.Runtime.Register ("key")]
			public const string Key = "ModelSpecLegacyPrintShouldDensityCommand";

			/// <summary>
			/// new hides the inherited class_ref, so code in this type gets this Java class's
			/// handle instead of the base class's.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Member table for this inner class. Both the constructor and inherited instance calls
			/// look up Java members through it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementModelSpecLegacyDefinition$ModelSpecLegacyPrintShouldDensityCommand", typeof (ModelSpecLegacyPrintShouldDensityCommand));

			/// <summary>
			/// Hands this class's table to the base Java.Lang.Object.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Used with ThresholdType to tell an exact instance of this class from a C# subclass.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type registered with _members for this class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected rather than internal because the class is not sealed: a C# subclass must
			/// be able to pass an existing Java reference up to the base.
			/// </summary>
			protected ModelSpecLegacyPrintShouldDensityCommand (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintShouldDensityCommand']/constructor[@name='BFElementModelSpecLegacyDefinition.ModelSpecLegacyPrintShouldDensityCommand' and count(parameter)=1 and parameter[1][@type='com.rendatix.bfelement.BFElementModelSpecLegacyDefinition']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/rendatix/bfelement/BFElementModelSpecLegacyDefinition;)V", "")]
			public unsafe ModelSpecLegacyPrintShouldDensityCommand (global::Com.Rendatix.Bfelement.BFElementModelSpecLegacyDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Builds the constructor signature from the declaring type, which for this class
				// is BFElementModelSpecLegacyDefinition. The result has the form (L<outer class
				// JNI name>;)V: one outer-instance argument and a void return.
				string __id = "(L" + JNIEnv.GetJniName (((object) this).GetType ().DeclaringType) + ";)V";
				// A non-zero Handle means this wrapper already has a Java object, so creating
				// another would leave that one unused.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The try/finally exists only so __self stays reachable until every JNI step below
				// has finished.
				try {
					// One slot, because the Java constructor takes only the outer instance.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null outer instance is passed as a zero handle instead of being rejected
					// here, which leaves the Java side to handle it.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// StartCreateInstance allocates the Java object using the runtime type, so a
					// C# subclass gets an instance of its own Java class instead of this one.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Binding the handle before FinishCreateInstance lets the Java constructor,
					// which runs next, map back to this managed object. The wrapper takes over the
					// new local reference.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the object allocated above, with the same id
					// and arguments. The two calls must use matching ids.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps __self from being collected, and its Java reference from being
					// released, while its raw handle sits in __args during the calls above.
					global::System.GC.KeepAlive (__self);
				}
			}
		}
	}
}
