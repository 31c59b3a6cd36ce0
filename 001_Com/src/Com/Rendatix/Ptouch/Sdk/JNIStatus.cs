/*
 * Exposes a Java status object to C#. Each field property reads or writes one field of the wrapped
 * Java instance through JNI, looking the field up by its name plus a JNI type code, so reads
 * reflect the Java object's current value rather than a managed copy. Int fields pass straight
 * through. The two BatteryTernary fields and the byte array cross as object references, which each
 * accessor creates and then releases. The nested BatteryTernary wraps a three-valued Java enum
 * whose constants, numeric value and lookups are all calls into Java. Both classes route every
 * field and method access through a static _members table bound to the Java class name.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Rendatix.Ptouch.Sdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']"
	[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/JNIStatus", DoNotGenerateAcw=true)]
	public class JNIStatus : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mBatteryResidualQuantityLevel']"
		[Register ("mBatteryResidualQuantityLevel")]
		public int MBatteryResidualQuantityLevel {
			get { return _members.InstanceFields.GetInt32Value ("mBatteryResidualQuantityLevel.I", this); }
			// Writes straight into the Java object; nothing on the managed side validates or
			// range-checks the value.
			set { _members.InstanceFields.SetValue ("mBatteryResidualQuantityLevel.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mErrorCode']"
		[Register ("mErrorCode")]
		public int MErrorCode {
			get { return _members.InstanceFields.GetInt32Value ("mErrorCode.I", this); }
			set { _members.InstanceFields.SetValue ("mErrorCode.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mIsACConnected']"
		[Register ("mIsACConnected")]
		public global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary MIsACConnected {
			get {
				// GetObjectValue returns a fresh JNI local reference to the enum constant.
				// TransferLocalRef hands that reference to the returned wrapper, which releases
				// it, so no reference leaks on each read. A null Java field gives a zero handle
				// and a null result.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.InstanceFields.GetObjectValue ("mIsACConnected.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// ToLocalJniHandle makes a new local reference for the value; a null value gives
				// zero, which stores null in the Java field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mIsACConnected.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", this, new JniObjectReference (native_value));
				} finally {
					// Once set, the field keeps its own reference to the object, so the temporary
					// local reference is deleted here. It sits in finally so it is also freed when
					// SetValue throws. Without it, repeated sets could fill the JNI local
					// reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mIsBatteryMounted']"
		[Register ("mIsBatteryMounted")]
		public global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary MIsBatteryMounted {
			get {
				// Reads follow the same ownership rules as MIsACConnected: the wrapper takes over
				// the local reference, and a null field gives null.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.InstanceFields.GetObjectValue ("mIsBatteryMounted.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// As in MIsACConnected, the temporary local reference exists only for the SetValue
				// call and is deleted in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mIsBatteryMounted.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mLabelColor']"
		[Register ("mLabelColor")]
		public int MLabelColor {
			get { return _members.InstanceFields.GetInt32Value ("mLabelColor.I", this); }
			set { _members.InstanceFields.SetValue ("mLabelColor.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mLabelFontColor']"
		[Register ("mLabelFontColor")]
		public int MLabelFontColor {
			get { return _members.InstanceFields.GetInt32Value ("mLabelFontColor.I", this); }
			set { _members.InstanceFields.SetValue ("mLabelFontColor.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mLabelId']"
		[Register ("mLabelId")]
		public int MLabelId {
			get { return _members.InstanceFields.GetInt32Value ("mLabelId.I", this); }
			set { _members.InstanceFields.SetValue ("mLabelId.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mLabelType']"
		[Register ("mLabelType")]
		public int MLabelType {
			get { return _members.InstanceFields.GetInt32Value ("mLabelType.I", this); }
			set { _members.InstanceFields.SetValue ("mLabelType.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mLegacyBatteryLevel']"
		[Register ("mLegacyBatteryLevel")]
		public int MLegacyBatteryLevel {
			get { return _members.InstanceFields.GetInt32Value ("mLegacyBatteryLevel.I", this); }
			set { _members.InstanceFields.SetValue ("mLegacyBatteryLevel.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mMaxOfBatteryResidualQuantityLevel']"
		[Register ("mMaxOfBatteryResidualQuantityLevel")]
		public int MMaxOfBatteryResidualQuantityLevel {
			// The int fields are independent: nothing here ties this maximum to
			// MBatteryResidualQuantityLevel or clamps one against the other.
			get { return _members.InstanceFields.GetInt32Value ("mMaxOfBatteryResidualQuantityLevel.I", this); }
			set { _members.InstanceFields.SetValue ("mMaxOfBatteryResidualQuantityLevel.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mStatusBytes']"
		[Register ("mStatusBytes")]
		public IList<byte> MStatusBytes {
			// The JNI code [B means byte[]. The Java array comes back wrapped as an IList<byte>,
			// and TransferLocalRef gives the wrapper ownership of the array reference. A null
			// field yields null.
			get { return JavaArray<byte>.FromJniHandle (_members.InstanceFields.GetObjectValue ("mStatusBytes.[B", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Turns the list into a Java byte array and returns a local reference to it.
				// Assigning replaces the array reference held by the field as a whole.
				IntPtr native_value = JavaArray<byte>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mStatusBytes.[B", this, new JniObjectReference (native_value));
				} finally {
					// Freed even if SetValue throws; the field holds its own reference to the new
					// array.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mTube']"
		[Register ("mTube")]
		public int MTube {
			get { return _members.InstanceFields.GetInt32Value ("mTube.I", this); }
			set { _members.InstanceFields.SetValue ("mTube.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mTubeRibbon']"
		[Register ("mTubeRibbon")]
		public int MTubeRibbon {
			get { return _members.InstanceFields.GetInt32Value ("mTubeRibbon.I", this); }
			set { _members.InstanceFields.SetValue ("mTubeRibbon.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mTubeRibbonColor']"
		[Register ("mTubeRibbonColor")]
		public int MTubeRibbonColor {
			get { return _members.InstanceFields.GetInt32Value ("mTubeRibbonColor.I", this); }
			set { _members.InstanceFields.SetValue ("mTubeRibbonColor.I", this, value); }
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus']/field[@name='mTubeRibbonLevel']"
		[Register ("mTubeRibbonLevel")]
		public int MTubeRibbonLevel {
			get { return _members.InstanceFields.GetInt32Value ("mTubeRibbonLevel.I", this); }
			set { _members.InstanceFields.SetValue ("mTubeRibbonLevel.I", this, value); }
		}
		/// <summary>
		/// JNI class reference of the Java class, taken from the shared _members table. The handle
		/// belongs to that table, so users of class_ref read it without releasing it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Naming", "CA1707", Justification = "This name is intentional to ensure parity between the Java and C# names.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the static table, so members inherited from Java.Lang.Object resolve fields
			// and methods against this Java class.
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and which managed
		/// type this wrapper stands for. Both must name JNIStatus for base-class calls to resolve
		/// against the right class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, where transfer says whether the wrapper takes over
		/// javaReference. The class declares no public constructor, so instances come from Java
		/// rather than being created in C#.
		/// </summary>
		protected JNIStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static and created once per type. Every accessor above looks up its field by string key
		/// against this table, which is bound to the Java class name and to JNIStatus.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/ptouch/sdk/JNIStatus", typeof (JNIStatus));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']"
		[global::Android.Runtime.Register ("com/rendatix/ptouch/sdk/JNIStatus$BatteryTernary", DoNotGenerateAcw=true)]
		public sealed class BatteryTernary : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/field[@name='No']"
			[Register ("No")]
			public static global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary No {
				// Each access reads the Java static constant again through JNI and wraps it; the
				// wrapper owns the returned local reference.
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.StaticFields.GetObjectValue ("No.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/field[@name='Unknown']"
			[Register ("Unknown")]
			public static global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary Unknown {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.StaticFields.GetObjectValue ("Unknown.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/field[@name='Yes']"
			[Register ("Yes")]
			public static global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary Yes {
				get {
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.StaticFields.GetObjectValue ("Yes.Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			/// <summary>
			/// new hides the class_ref inherited from Java.Lang.Enum, so this one returns the
			/// enum's own Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Naming", "CA1707", Justification = "This name is intentional to ensure parity between the Java and C# names.")]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Inside BatteryTernary, _members means the nested class's own table, which
				// shadows the outer JNIStatus table. Every call in this class therefore goes to
				// the enum's Java class.
				get { return _members; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never), global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// internal, so only code in this assembly wraps enum handles directly. Other code gets
			/// instances through No, Unknown, Yes, ValueOf or Values.
			/// </summary>
			internal BatteryTernary (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/method[@name='getValue' and count(parameter)=0]"
			public unsafe int Value {
				[Register ("getValue", "()I", "")]
				get {
					// Calls the Java getValue on this constant and returns its int. The call is
					// dispatched virtually on the object's actual Java class.
					return _members.InstanceMethods.InvokeAbstractInt32Method ("getValue.()I", this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("valueOf", "(I)Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary ValueOf (int n)
			{
				// One stack slot is enough for the single int argument. The stackalloc memory
				// lasts until the method returns, which is after the Java call has read it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (n);
				// The Java method decides which int maps to which constant and what an unmatched n
				// gives. The result is wrapped with ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (_members.StaticMethods.InvokeObjectMethod ("valueOf.(I)Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary ValueOf (string name)
			{
				// Converts name to a Java string local reference, which is zero for a null name.
				// The finally block below deletes it after the call.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					global::Java.Interop.JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether the call returns or throws, so lookups by name leave no string
					// references behind.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.ptouch.sdk']/class[@name='JNIStatus.BatteryTernary']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", "")]
			public static unsafe global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary[] Values ()
			{
				// The Java values() returns an array of the enum's constants. GetArray builds a
				// fresh managed array of wrappers from it and, through TransferLocalRef, releases
				// the Java array reference.
				return (global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/rendatix/ptouch/sdk/JNIStatus$BatteryTernary;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Ptouch.Sdk.JNIStatus.BatteryTernary));
			}

			/// <summary>
			/// The enum's own table, bound to the nested Java class name; the constants, Value,
			/// ValueOf and Values all resolve through it.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/rendatix/ptouch/sdk/JNIStatus$BatteryTernary", typeof (BatteryTernary));
		}
	}
}
