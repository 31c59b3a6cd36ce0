/*
 * Wraps a Java battery status with three readings: whether a battery is mounted and whether it is
 * charging, both given as a three-way Ternary (Yes, No, Unknown), plus a charge level given as a
 * Fraction with current and max integers. Each property getter calls the Java getter through the
 * shared `_members` table and wraps the returned reference. Each `n_` callback serves the reverse
 * path, where Java reads a managed override and gets back a new local reference. Fraction is an
 * inner Java class, so creating one needs a PrinterBatteryStatus as its outer instance. Ternary
 * wraps a Java enum and reads its constants as static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Sdk.Lmprinter
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus']"
	[Register ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus", DoNotGenerateAcw=true)]
	public class PrinterBatteryStatus : Java.Lang.Object {
			
			/// <summary>
			/// Built on first request and kept, so the JNI callback for getBatteryMounted is
			/// created only once.
			/// </summary>
			static Delegate? cb_getBatteryMounted;
#pragma warning disable 0169
			static Delegate GetGetBatteryMountedHandler ()
			{
				if (cb_getBatteryMounted == null)
					cb_getBatteryMounted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBatteryMounted);
				return cb_getBatteryMounted;
			}
	
			/// <summary>
			/// Called from Java. It finds the managed peer without owning the reference, reads the
			/// possibly overridden property and hands back a new local reference. A null Ternary
			/// becomes a null Java reference.
			/// </summary>
			static IntPtr n_GetBatteryMounted (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.BatteryMounted);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus']/method[@name='getBatteryMounted' and count(parameter)=0]"
			public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary? BatteryMounted {
				[Register ("getBatteryMounted", "()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;", "GetGetBatteryMountedHandler")]
				get {
					const string __id = "getBatteryMounted.()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;";
					// The Java getter returns an object reference, so the call uses the object
					// form. The wrapper then takes over that local reference.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Unlike the enum lookups, there is no `!` here: a null from Java passes
					// through as null, which is why the property type is nullable.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate? cb_getChargeLevel;
#pragma warning disable 0169
			static Delegate GetGetChargeLevelHandler ()
			{
				if (cb_getChargeLevel == null)
					cb_getChargeLevel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetChargeLevel);
				return cb_getChargeLevel;
			}
	
			static IntPtr n_GetChargeLevel (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// Same reverse path as for BatteryMounted, except that the object returned is a
				// Fraction.
				return JNIEnv.ToLocalJniHandle (__this.ChargeLevel);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus']/method[@name='getChargeLevel' and count(parameter)=0]"
			public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Fraction? ChargeLevel {
				[Register ("getChargeLevel", "()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Fraction;", "GetGetChargeLevelHandler")]
				get {
					const string __id = "getChargeLevel.()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Fraction;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// The Fraction wrapper reads current and max from the Java object on each
					// access; no numbers are copied here.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Fraction> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate? cb_getCharging;
#pragma warning disable 0169
			static Delegate GetGetChargingHandler ()
			{
				if (cb_getCharging == null)
					cb_getCharging = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCharging);
				return cb_getCharging;
			}
	
			static IntPtr n_GetCharging (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.Charging);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus']/method[@name='getCharging' and count(parameter)=0]"
			public virtual unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary? Charging {
				[Register ("getCharging", "()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;", "GetGetChargingHandler")]
				get {
					const string __id = "getCharging.()Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;";
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Uses the same Ternary wrapping as BatteryMounted; a null result means Java
					// returned no value.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// Lookup table for the outer PrinterBatteryStatus class; Fraction and Ternary each
			/// keep their own.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus", typeof (PrinterBatteryStatus));

		/// <summary>
		/// Raw JNI handle of the Java class, for code in this assembly that needs the class
		/// reference itself.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// These two overrides let the base class tell this exact wrapper type from a managed
		/// subclass, which has its own Java class.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java PrinterBatteryStatus, such as one returned
		/// from a Java method.
		/// </summary>
		protected PrinterBatteryStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus']/constructor[@name='PrinterBatteryStatus' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrinterBatteryStatus () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When a Java-side construction has already attached this peer, Handle is set and no
			// new Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// The "()V" signature takes no arguments, so null is passed for the argument buffer.
			// The create, bind and finish order is the same as in the other constructors.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Fraction']"
		[Register ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus$Fraction", DoNotGenerateAcw=true)]
		public class Fraction : global::Java.Lang.Object {
			
			/// <summary>
			/// Caches the delegate that lets Java call a managed override of Current.
			/// </summary>
			static Delegate? cb_getCurrent;
#pragma warning disable 0169
			static Delegate GetGetCurrentHandler ()
			{
				if (cb_getCurrent == null)
					cb_getCurrent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrent);
				return cb_getCurrent;
			}
	
			/// <summary>
			/// Reads Current from the managed peer found for the Java reference; the int goes back
			/// to Java unchanged.
			/// </summary>
			static int n_GetCurrent (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Fraction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.Current;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Fraction']/method[@name='getCurrent' and count(parameter)=0]"
			public virtual unsafe int Current {
				[Register ("getCurrent", "()I", "GetGetCurrentHandler")]
				get {
					const string __id = "getCurrent.()I";
					// Calls the Java getCurrent method, whose JNI signature returns an int (I).
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}
			
			static Delegate? cb_getMax;
#pragma warning disable 0169
			static Delegate GetGetMaxHandler ()
			{
				if (cb_getMax == null)
					cb_getMax = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMax);
				return cb_getMax;
			}
	
			static int n_GetMax (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Fraction> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.Max;
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Fraction']/method[@name='getMax' and count(parameter)=0]"
			public virtual unsafe int Max {
				[Register ("getMax", "()I", "GetGetMaxHandler")]
				get {
					const string __id = "getMax.()I";
					// Max comes from Java the same way; the shown code does not check it against
					// Current.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}
			/// <summary>
			/// Keyed to the inner Java class name with the `$` separator, which is how JNI names
			/// nested classes.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus$Fraction", typeof (PrinterBatteryStatus.Fraction));

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			protected Fraction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Fraction']/constructor[@name='PrinterBatteryStatus.Fraction' and count(parameter)=1 and parameter[1][@type='com.rendatix.sdk.lmprinter.PrinterBatteryStatus']]"
			[Register (".ctor", "(Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus;)V", "")]
			public unsafe Fraction (global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The signature is built at run time from the declaring type's JNI name, so with
				// this outer class it reads
				// "(Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus;)V"; the outer instance is
				// the Java inner-class constructor's hidden first argument.
				string __id = "(L" + JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";

				// Checked after the signature is built; when the Java object already exists, that
				// string is simply discarded.
				if (Handle != IntPtr.Zero)
					return;

				try {
					var __args = stackalloc JniArgumentValue [1];
					// A null outer instance is passed to Java as a null reference rather than
					// failing here.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the outer managed wrapper alive until the Java constructor has
					// returned, so its handle cannot be released mid-call, even when an exception
					// is thrown.
					GC.KeepAlive (__self);
				}
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']"
		[Register ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary", DoNotGenerateAcw=true)]
		public sealed class Ternary : global::Java.Lang.Enum {
			// Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']/field[@name='No']"
			[Register ("No")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary No {
				get {
					// Each access reads the Java static field afresh. The `!` treats the constant
					// as present, because a Java enum constant field is set once the class is
					// loaded.
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary>(_members.StaticFields.GetObjectValue("No.Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']/field[@name='Unknown']"
			[Register ("Unknown")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary Unknown {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary>(_members.StaticFields.GetObjectValue("Unknown.Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			
			// Metadata.xml XPath field reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']/field[@name='Yes']"
			[Register ("Yes")]
			public static global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary Yes {
				get {
					return global::Java.Lang.Object.GetObject<Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary>(_members.StaticFields.GetObjectValue("Yes.Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;").Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary", typeof (PrinterBatteryStatus.Ternary));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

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
			/// Internal, so Ternary values come only from Java: from the static fields, ValueOf or
			/// Values.
			/// </summary>
			internal Ternary (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary ValueOf (string name)
			{
				// The local reference for the Java string must be freed after the call; a null
				// name is passed to Java as null.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;";
					var __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Frees the string even when Java throws because no Ternary constant has that
					// name.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api//package[@name='com.rendatix.sdk.lmprinter']/class[@name='PrinterBatteryStatus.Ternary']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;", "")]
			public static unsafe global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary[] Values ()
			{
				const string __id = "values.()[Lcom/rendatix/sdk/lmprinter/PrinterBatteryStatus$Ternary;";
				// Returns a managed array holding every Ternary constant from Java's values(); the
				// Java array's local reference is released by GetArray.
				return (global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Sdk.Lmprinter.PrinterBatteryStatus.Ternary));
			}

		}

	}
}
