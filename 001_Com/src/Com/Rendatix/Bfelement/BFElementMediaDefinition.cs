/*
 * Exposes a Java class from the com.rendatix.bfelement package to C# through JNI, along with seven
 * Java enums nested in it and one Java inner class. Managed code can read the enum constants, look
 * them up by name, list them and create instances. Each wrapper type holds its own static
 * JniPeerMembers cache bound to its JNI class name. Every getter and static method passes an id
 * string (name, a dot, then a JNI signature) through that cache to read a Java static field or
 * call a Java static method. The local reference that comes back goes to
 * Java.Lang.Object.GetObject or JNIEnv.GetArray with TransferLocalRef, which take it over. No
 * getter stores its result, so each read crosses into Java again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Rendatix.Bfelement {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition']"
	[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition", DoNotGenerateAcw=true)]
	public class BFElementMediaDefinition : global::Java.Lang.Object {
		/// <summary>
		/// Hides the class_ref inherited from Java.Lang.Object, hence the new modifier. It returns
		/// the JNI class handle that _members holds for
		/// com/rendatix/bfelement/BFElementMediaDefinition, so code in this assembly that asks this
		/// type for its class gets this Java class rather than java/lang/Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Created once, before its first use, and shared by every instance. The JNI name must
		/// match the Java class exactly, because every field and method lookup in the outer class
		/// is resolved against it. A wrong name shows up only as a failure at run time, never at
		/// build time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition", typeof (BFElementMediaDefinition));

		/// <summary>
		/// Hands the base class the same static cache, so member lookups made by Java.Lang.Object
		/// code run against this Java class. The two attributes only keep this member out of
		/// debugger views and editor completion.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base runtime which Java class and managed type
		/// this wrapper sits at. An instance whose runtime type differs from ThresholdType is a
		/// managed subclass, and the runtime treats that case apart when it dispatches Java calls.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof passed to XAPeerMembers above, so for this class it is
		/// BFElementMediaDefinition itself.
		/// </summary>
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The runtime supplies the raw handle and a
		/// JniHandleOwnership value saying whether this wrapper takes over the reference, and no
		/// Java constructor runs.
		/// </summary>
		protected BFElementMediaDefinition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition']/constructor[@name='BFElementMediaDefinition' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BFElementMediaDefinition () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed a zero handle, so a nonzero Handle here means a Java object was
			// attached to this wrapper before the body ran, as when the Java side created the
			// object first. Returning early keeps a second Java object from being created for the
			// same wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() instead of a fixed type means a managed subclass gets a Java
			// object of its own registered Java class. "()V" picks the Java constructor that takes
			// no arguments and returns nothing, and null stands for the empty argument list.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// TransferLocalRef makes this wrapper the owner of the reference returned by the call.
			// The local reference is replaced by one the wrapper keeps, so no other code may
			// delete it afterwards.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction on this wrapper and therefore needs the handle set on the
			// line above. Moving it before SetHandle would leave it with no Java object to work
			// on.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Wraps a Java enum nested in BFElementMediaDefinition; the $ in the JNI name marks the
		/// nesting. The class is sealed and its only constructor is internal, so callers never
		/// build instances themselves. They obtain them from the static getters, ValueOf or Values,
		/// all of which wrap objects handed back by Java.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor", DoNotGenerateAcw=true)]
		public sealed class MediaBackgroundColor : global::Java.Lang.Enum {

			/// <summary>
			/// Key is a C# constant, so reading it costs no JNI call and the compiler copies its
			/// value into calling code. Register ties it to a Java member named key, and its value
			/// is the enum's simple name, MediaBackgroundColor.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaBackgroundColor";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='BerryPink']"
			[Register ("BerryPink")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? BerryPink {
				// Each constant getter in this enum makes the same three moves: build the field
				// id, read the Java static field through _members, and wrap the local reference it
				// gets. Nothing is kept in the property, so every read of BerryPink is a fresh JNI
				// field read. Code that reads a constant in a tight loop can hold it in a local
				// instead.
				get {
					// The id joins the Java field name and its JNI type descriptor with a dot. JNI
					// descriptors use slashes and never dots, so the first dot splits the string
					// cleanly into BerryPink and
					// Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;.
					const string __id = "BerryPink.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					// GetObjectValue returns a JNI local reference. It is not deleted here because
					// the next line takes it over.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// With TransferLocalRef, GetObject takes ownership of the local reference and
					// releases it once the wrapper is set up, so repeated reads do not pile up
					// local references. The nullable return type allows for a zero handle, for
					// which GetObject gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Black']"
			[Register ("Black")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Black {
				// Black also exists in MediaTextColor. The two ids differ only in the class named
				// after the L, so they read different fields and yield objects of different enum
				// types.
				get {
					const string __id = "Black.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					// _members caches the field ID under the id string, so after the first read of
					// Black only the field value itself has to be fetched from Java.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Blue']"
			[Register ("Blue")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Blue {
				// A Java enum constant is a single object, so every read of Blue refers to the
				// same Java object even though each read goes through JNI again.
				get {
					const string __id = "Blue.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='BlueWithWhiteInk']"
			[Register ("BlueWithWhiteInk")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? BlueWithWhiteInk {
				// The lookup is by exact name and descriptor. If the Java class had no field under
				// this name, the read would fail with an exception when the getter runs, not when
				// the code is built.
				get {
					const string __id = "BlueWithWhiteInk.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='CleaningWhite']"
			[Register ("CleaningWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? CleaningWhite {
				// CleaningWhite, like every constant here, is read without any
				// BFElementMediaDefinition instance; the nesting only shapes the JNI class name in
				// the id.
				get {
					const string __id = "CleaningWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Clear']"
			[Register ("Clear")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Clear {
				// JNI matches field names exactly and in full, so Clear and ClearWithWhiteInk
				// below are separate fields even though one name begins with the other.
				get {
					const string __id = "Clear.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='ClearWithWhiteInk']"
			[Register ("ClearWithWhiteInk")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? ClearWithWhiteInk {
				// A worked split of this id: everything before the first dot, ClearWithWhiteInk,
				// is the field name, and everything after it is the field's type, which is this
				// same enum class.
				get {
					const string __id = "ClearWithWhiteInk.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FabricBlue']"
			[Register ("FabricBlue")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FabricBlue {
				// FabricBlue also appears in MediaTextColor. Each class reads it through its own
				// _members, so the two never share a cached field ID.
				get {
					const string __id = "FabricBlue.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FabricPink']"
			[Register ("FabricPink")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FabricPink {
				// JNI allows only a limited number of live local references at a time, so each
				// getter hands its reference over at once instead of leaving it for later cleanup.
				get {
					const string __id = "FabricPink.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FabricYellow']"
			[Register ("FabricYellow")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FabricYellow {
				// _members is a static readonly field, so it is set before this getter first uses
				// it and is never replaced; the getter needs no other setup to run.
				get {
					const string __id = "FabricYellow.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FlexibleWhite']"
			[Register ("FlexibleWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FlexibleWhite {
				// The property is annotated as nullable, so the compiler warns callers that pass
				// the result on without checking it for null.
				get {
					const string __id = "FlexibleWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FlexibleYellow']"
			[Register ("FlexibleYellow")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FlexibleYellow {
				get {
					const string __id = "FlexibleYellow.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FluorescentOrange']"
			[Register ("FluorescentOrange")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FluorescentOrange {
				// FluorescentOrange and FluorescentYellow below share a prefix but are looked up
				// as whole names, each with its own cache entry in _members.
				get {
					const string __id = "FluorescentOrange.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='FluorescentYellow']"
			[Register ("FluorescentYellow")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? FluorescentYellow {
				get {
					const string __id = "FluorescentYellow.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Green']"
			[Register ("Green")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Green {
				// Green and LimeGreen below are distinct fields. The id must name the Java field
				// in full; there is no prefix or partial matching.
				get {
					const string __id = "Green.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Incompatible']"
			[Register ("Incompatible")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Incompatible {
				// Incompatible is an ordinary constant of this enum. The same Java name also
				// appears in MediaTextColor and MediaType, where each is a separate field of its
				// own class and type.
				get {
					const string __id = "Incompatible.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='LightBlue_Satin']"
			[Register ("LightBlue_Satin")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? LightBlueSatin {
				// The C# property name LightBlueSatin drops the underscore of the Java field
				// LightBlue_Satin. The id and the Register attribute keep the Java spelling, and
				// those strings, not the property name, decide which field is read.
				get {
					// ValueOf must also be given the Java spelling. ValueOf("LightBlue_Satin")
					// returns this constant, while ValueOf("LightBlueSatin") matches none of the
					// Java names bound here.
					const string __id = "LightBlue_Satin.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='LightGray']"
			[Register ("LightGray")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? LightGray {
				get {
					const string __id = "LightGray.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='LimeGreen']"
			[Register ("LimeGreen")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? LimeGreen {
				// LimeGreen is read the same way as Green above. Each property reaches exactly one
				// Java field, named by its id string.
				get {
					const string __id = "LimeGreen.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='MaskingOthers']"
			[Register ("MaskingOthers")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? MaskingOthers {
				// MaskingOthers, Others and PremiumOthers are three separate fields; the id must
				// name one of them in full.
				get {
					const string __id = "MaskingOthers.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='MatteClear']"
			[Register ("MatteClear")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? MatteClear {
				// The three Matte constants that start here are separate Java fields. Only the
				// part after Matte in each id tells them apart.
				get {
					const string __id = "MatteClear.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='MatteSilver']"
			[Register ("MatteSilver")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? MatteSilver {
				get {
					const string __id = "MatteSilver.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='MatteWhite']"
			[Register ("MatteWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? MatteWhite {
				get {
					const string __id = "MatteWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Mint_Satin']"
			[Register ("Mint_Satin")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? MintSatin {
				// MintSatin reads the Java field Mint_Satin. As with LightBlueSatin, the
				// underscore lives only in the id and the Register attribute.
				get {
					const string __id = "Mint_Satin.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Others']"
			[Register ("Others")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Others {
				// Others also exists in MediaTextColor. The class named in the descriptor decides
				// which of the two fields is read.
				get {
					const string __id = "Others.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='PastelPurple']"
			[Register ("PastelPurple")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? PastelPurple {
				get {
					const string __id = "PastelPurple.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='PremiumGold']"
			[Register ("PremiumGold")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? PremiumGold {
				// PremiumGold, PremiumOthers and PremiumSilver each read their own field. Their
				// values are distinct constants of the same enum type.
				get {
					const string __id = "PremiumGold.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='PremiumOthers']"
			[Register ("PremiumOthers")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? PremiumOthers {
				get {
					const string __id = "PremiumOthers.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='PremiumSilver']"
			[Register ("PremiumSilver")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? PremiumSilver {
				get {
					const string __id = "PremiumSilver.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Red']"
			[Register ("Red")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Red {
				// Red also appears in MediaTextColor. Here the descriptor names
				// MediaBackgroundColor, so the result is a background-color constant.
				get {
					const string __id = "Red.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='RedWithWhiteInk']"
			[Register ("RedWithWhiteInk")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? RedWithWhiteInk {
				// RedWithWhiteInk is matched as one whole field name, not as Red combined with
				// anything else.
				get {
					const string __id = "RedWithWhiteInk.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='SatinGold']"
			[Register ("SatinGold")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SatinGold {
				// SatinGold begins a run of four Satin constants. Each is a distinct Java field
				// looked up by its full name.
				get {
					const string __id = "SatinGold.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='SatinNavyBlue']"
			[Register ("SatinNavyBlue")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SatinNavyBlue {
				get {
					const string __id = "SatinNavyBlue.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='SatinSilver']"
			[Register ("SatinSilver")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SatinSilver {
				// SatinSilver is a different Java field from Silver_Satin, which is exposed
				// further down as SilverSatin.
				get {
					const string __id = "SatinSilver.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='SatinWineRed']"
			[Register ("SatinWineRed")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SatinWineRed {
				get {
					const string __id = "SatinWineRed.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='SelfLaminatedWhite']"
			[Register ("SelfLaminatedWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SelfLaminatedWhite {
				// SelfLaminatedWhite is read with the same three steps as every other constant.
				// Its only difference is the name before the dot.
				get {
					const string __id = "SelfLaminatedWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Silver_Satin']"
			[Register ("Silver_Satin")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? SilverSatin {
				// SilverSatin reads the Java field Silver_Satin, which is not the same field as
				// SatinSilver above. The two C# names differ only in word order, so any change
				// here must be checked against the id, not the name.
				get {
					const string __id = "Silver_Satin.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Standard']"
			[Register ("Standard")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Standard {
				// Standard also exists in MediaTextColor. The two are separate Java objects of
				// different enum types.
				get {
					const string __id = "Standard.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='StencilWhite']"
			[Register ("StencilWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? StencilWhite {
				// StencilWhite, TubeWhite and White below are three distinct fields; the shared
				// word in their names plays no part in the lookup.
				get {
					const string __id = "StencilWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='TubeWhite']"
			[Register ("TubeWhite")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? TubeWhite {
				get {
					const string __id = "TubeWhite.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='White']"
			[Register ("White")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? White {
				// White also exists in MediaTextColor. Its id here names MediaBackgroundColor, so
				// the result is of this type.
				get {
					const string __id = "White.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='Yellow']"
			[Register ("Yellow")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Yellow {
				get {
					const string __id = "Yellow.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? Null {
				// Reads the Java constant named __Null, which C# exposes as Null. It is an
				// ordinary enum object, not a C# null, so callers must keep a null return and this
				// constant apart. ValueOf("__Null") finds it, while ValueOf("Null") matches none
				// of the names bound here.
				get {
					// The two leading underscores are part of the Java field name and have to stay
					// in the id for the lookup to succeed.
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Inside this nested type, class_ref hides the outer class's member of the same name.
			/// It returns the handle of the $MediaBackgroundColor class rather than that of the
			/// outer class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Inside this type, this static _members shadows the outer class's field of the same
			/// name, so every getter and static method here resolves against the nested Java class.
			/// Without it, those lookups would silently use the outer cache and search the outer
			/// class for fields it does not declare.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor", typeof (MediaBackgroundColor));

			/// <summary>
			/// Returning the nested cache means base-class code that asks this enum for its members
			/// works against the nested Java class.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class is sealed, so an instance's runtime type always equals ThresholdType, and
			/// the managed-subclass case never arises for it.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used by the runtime when GetObject needs a new wrapper for a Java object of this
			/// enum. It only records the handle and never runs a Java constructor, which suits Java
			/// enums, whose constants cannot be created from outside the enum.
			/// </summary>
			internal MediaBackgroundColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor? ValueOf (string name)
			{
				// NewString makes a Java copy of name and returns a local reference owned by this
				// method. The finally block deletes that reference whether valueOf returns
				// normally or throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// The id names the static method valueOf, whose signature takes a
					// java.lang.String and returns this enum type. _members caches the method ID
					// under this string after the first call.
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
					// stackalloc puts the single argument slot on the stack, which is why the
					// method is marked unsafe. The slot only has to live for the synchronous call
					// below.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Java's valueOf compares the name exactly, case included, with the Java
					// constant names, so ValueOf("Black") matches and ValueOf("black") does not.
					// An unmatched name makes Java throw, and the exception reaches the caller as
					// a managed exception after the finally block has run.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The local reference to the found constant is taken over by GetObject, just
					// as in the getters.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The Java string must outlive the valueOf call, so it is freed here, in the
					// finally block, after that call and the wrapping are both done.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaBackgroundColor']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor[] Values ()
			{
				// values takes no arguments, so the next line passes null in place of an argument
				// array.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaBackgroundColor;";
				// Returns a local reference to a Java array holding every constant of the enum.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// GetArray builds a new managed array with a wrapper for each element and, through
				// TransferLocalRef, releases the Java array reference. The element order is
				// whatever order the Java array has; the alphabetical order of the properties
				// above does not tell it. Changing the managed array changes no Java state.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaBackgroundColor));
			}
		}

		/// <summary>
		/// A second nested Java enum, with Center, Left, Right and __Null bound here. It follows
		/// the same layout as MediaBackgroundColor but has its own JNI name and its own _members.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition", DoNotGenerateAcw=true)]
		public sealed class MediaPaperInsertionPosition : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds the enum's simple name, MediaPaperInsertionPosition. As a C# constant, it
			/// is compiled into callers and needs no JNI call.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaPaperInsertionPosition";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/field[@name='Center']"
			[Register ("Center")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition? Center {
				// A worked id: the field name is Center and the type is
				// Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;.
				// The $ form is required because JNI names nested classes with $, not with a dot.
				get {
					const string __id = "Center.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/field[@name='Left']"
			[Register ("Left")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition? Left {
				// Each read of Left goes back to Java, but all reads refer to the one Java object
				// that is the Left constant.
				get {
					const string __id = "Left.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/field[@name='Right']"
			[Register ("Right")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition? Right {
				// Right is looked up exactly like Left. A typo in either id would only show up as
				// an exception when the getter runs.
				get {
					const string __id = "Right.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition? Null {
				// __Null here is a real constant of MediaPaperInsertionPosition. It is distinct
				// from a null return and from the __Null constants of the other enums, which have
				// different types.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaPaperInsertionPosition class. Inside this type it
			/// hides both the outer class_ref and the one inherited from the base.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Gives this enum its own cache. Because it shadows the outer _members inside this
			/// class, the four getters and both static methods look up members of the nested Java
			/// class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition", typeof (MediaPaperInsertionPosition));

			/// <summary>
			/// Exposes the nested cache to the Java.Lang.Enum base, so base-class lookups use the
			/// right Java class.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so ThresholdClass and ThresholdType always describe the exact runtime type
			/// of any instance.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Only the runtime calls this, to wrap a Java enum object it received; no Java
			/// constructor runs and callers cannot create constants.
			/// </summary>
			internal MediaPaperInsertionPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition? ValueOf (string name)
			{
				// The Java string made from name belongs to this method until the finally block
				// deletes it.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					// The id's signature declares one java.lang.String parameter and a
					// MediaPaperInsertionPosition result, and it must agree with the single
					// argument built below.
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// ValueOf("Center") returns the Center constant, while ValueOf("center") makes
					// Java throw because the comparison is case-sensitive.
					__args [0] = new JniArgumentValue (native_name);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The found constant's local reference passes to GetObject, which wraps it and
					// frees the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deleting the reference in finally keeps it from leaking when valueOf throws
					// for an unknown name.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPaperInsertionPosition']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition[] Values ()
			{
				// The empty parameter list in the id is why the call on the next line passes null
				// for its arguments.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPaperInsertionPosition;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Each call builds a fresh managed array of wrappers; code that lists the
				// constants many times can keep one array instead of calling again.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPaperInsertionPosition));
			}
		}

		/// <summary>
		/// Unlike the enums beside it, this wraps a Java inner class that extends java.lang.Object.
		/// It is not sealed and has a public constructor. Apart from Key, it binds no fields or
		/// methods here, so an instance offers no Java calls of its own beyond those it inherits.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJForceStretchPrintableArea", DoNotGenerateAcw=true)]
		public class MediaPJForceStretchPrintableArea : global::Java.Lang.Object {

			/// <summary>
			/// Key holds MediaPJForceStretchPrintableArea, the simple name of this inner class, as
			/// a compile-time constant.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaPJForceStretchPrintableArea";

			/// <summary>
			/// Returns the JNI handle of the $MediaPJForceStretchPrintableArea class held by this
			/// type's own cache.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// A separate cache for the inner class. It shadows the outer _members inside this
			/// type, so the constructor below looks up the inner class's constructor and not the
			/// outer one's.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJForceStretchPrintableArea", typeof (MediaPJForceStretchPrintableArea));

			/// <summary>
			/// Base-class code that asks for JniPeerMembers gets this inner-class cache.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The class is not sealed, so a managed subclass can exist, and its runtime type would
			/// then differ from the threshold values given here.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// ManagedPeerType is typeof(MediaPJForceStretchPrintableArea), as given to
			/// XAPeerMembers.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected, so subclasses can wrap an existing Java object as well. No Java
			/// constructor runs and only the handle is recorded.
			/// </summary>
			protected MediaPJForceStretchPrintableArea (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJForceStretchPrintableArea']/constructor[@name='BFElementMediaDefinition.MediaPJForceStretchPrintableArea' and count(parameter)=1 and parameter[1][@type='com.rendatix.bfelement.BFElementMediaDefinition']]"
			[Register (".ctor", "(Lcom/rendatix/bfelement/BFElementMediaDefinition;)V", "")]
			public unsafe MediaPJForceStretchPrintableArea (global::Com.Rendatix.Bfelement.BFElementMediaDefinition __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The signature is built at run time because a Java inner class constructor takes
				// its enclosing instance as a hidden first parameter. For this type the string
				// comes out as "(Lcom/rendatix/bfelement/BFElementMediaDefinition;)V". GetType() is
				// the runtime type, so the enclosing class named in the signature is that of the
				// actual instance's type. The string is built before the handle check, so it is
				// computed even when the early return is taken.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// As in the outer constructor, a handle attached before this body ran means the
				// Java object already exists, so creation is skipped and __self is never used.
				if (Handle != IntPtr.Zero)
					return;

				// The try/finally exists for the KeepAlive call below. Any exception from the JNI
				// calls still propagates to the caller.
				try {
					// A single argument slot for the enclosing instance, which Java passes as the
					// hidden first constructor parameter of an inner class.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null __self is not rejected here. It goes to Java as a zero handle in the
					// enclosing-instance slot, and what happens next depends on the Java
					// constructor.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					// The runtime type goes to StartCreateInstance, so a managed subclass gets a
					// Java object of its own class, while the args carry the enclosing instance to
					// the constructor.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// The wrapper takes ownership of the new object's reference before
					// construction is finished, which FinishCreateInstance on the next line relies
					// on.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// FinishCreateInstance receives the same args, so any constructor work done in
					// this step sees the same enclosing instance as the first step.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Only __self's raw handle went into the argument slot. Without KeepAlive, the
					// garbage collector could reclaim __self and release its Java reference while
					// the JNI calls above were still using that handle.
					global::System.GC.KeepAlive (__self);
				}
			}
		}

		/// <summary>
		/// Nested Java enum with CutSheet, PerforatedRoll, Roll and __Null bound here. Its getters,
		/// cache and static methods follow the same layout as the other enums.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType", DoNotGenerateAcw=true)]
		public sealed class MediaPJPaperType : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds MediaPJPaperType, the enum's simple name, compiled into callers as a
			/// constant.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaPJPaperType";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/field[@name='CutSheet']"
			[Register ("CutSheet")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType? CutSheet {
				// Field CutSheet of type
				// Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;. The class
				// part must name this enum, or the descriptor would not match the field's declared
				// type.
				get {
					const string __id = "CutSheet.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/field[@name='PerforatedRoll']"
			[Register ("PerforatedRoll")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType? PerforatedRoll {
				// PerforatedRoll and Roll below are separate fields; JNI compares the whole name,
				// so one does not match the other as a suffix.
				get {
					const string __id = "PerforatedRoll.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/field[@name='Roll']"
			[Register ("Roll")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType? Roll {
				// Each read of Roll is a new JNI field read that always refers to the same Java
				// constant object.
				get {
					const string __id = "Roll.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType? Null {
				// __Null is a real MediaPJPaperType constant, distinct from a null return; its id
				// keeps both leading underscores.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaPJPaperType class, not that of the outer class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// This enum's own cache, which shadows the outer _members inside this class. The
			/// getters and static methods therefore resolve against $MediaPJPaperType.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType", typeof (MediaPJPaperType));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so every instance's runtime type is exactly ThresholdType.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal and used only to wrap Java objects of this enum; it never creates a new
			/// constant.
			/// </summary>
			internal MediaPJPaperType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType? ValueOf (string name)
			{
				// The Java copy of name is owned here and deleted in the finally block on every
				// path.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The single argument is the Java string, matching the one String parameter in
					// the id's signature.
					__args [0] = new JniArgumentValue (native_name);
					// ValueOf("CutSheet") returns that constant. A name outside the Java constants
					// makes Java throw, for example "cutsheet" because of its case.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs after both the call and the wrapping, so the string stays valid for as
					// long as Java needs it.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJPaperType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType[] Values ()
			{
				// values has no parameters, so there is no argument array; null is passed instead.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJPaperType;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The Java array reference is released by GetArray through TransferLocalRef, and
				// the managed array holds one wrapper per Java element.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJPaperType));
			}
		}

		/// <summary>
		/// Nested Java enum with KeepPrinterSetting, None, three PARC001 variants and __Null bound
		/// here, laid out like the other enums.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase", DoNotGenerateAcw=true)]
		public sealed class MediaPJRollCase : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds MediaPJRollCase, the enum's simple name, as a constant that needs no JNI
			/// call.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaPJRollCase";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='KeepPrinterSetting']"
			[Register ("KeepPrinterSetting")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? KeepPrinterSetting {
				// KeepPrinterSetting is read by its full Java name. The getter returns the wrapped
				// constant, or null for a zero handle.
				get {
					const string __id = "KeepPrinterSetting.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='None']"
			[Register ("None")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? None {
				// None is an ordinary constant of this enum. It differs from the __Null constant
				// below and from a C# null.
				get {
					const string __id = "None.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='PARC001']"
			[Register ("PARC001")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? Parc001 {
				// The Java field is PARC001, exposed in C# as Parc001, while the two variants
				// below keep the capitals in their C# names. ValueOf("PARC001") returns this
				// constant, and ValueOf("Parc001") matches none of the names bound here.
				get {
					const string __id = "PARC001.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='PARC001_NoAntiCurl']"
			[Register ("PARC001_NoAntiCurl")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? PARC001NoAntiCurl {
				// Reads the Java field PARC001_NoAntiCurl, exposed without the underscore. Only
				// the id keeps the Java spelling, and it decides the lookup.
				get {
					const string __id = "PARC001_NoAntiCurl.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='PARC001_ShortFeed']"
			[Register ("PARC001_ShortFeed")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? PARC001ShortFeed {
				// Reads PARC001_ShortFeed, exposed as PARC001ShortFeed. As with the other two, JNI
				// matches the full name, so the shared PARC001 prefix has no meaning to the
				// lookup.
				get {
					const string __id = "PARC001_ShortFeed.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? Null {
				// __Null is one more constant of MediaPJRollCase; callers must not confuse it with
				// a null result or with None.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaPJRollCase class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Shadows the outer _members inside this enum, so all six getters and both static
			/// methods here use the $MediaPJRollCase class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase", typeof (MediaPJRollCase));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so the runtime type of any instance always equals ThresholdType.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java constant; it runs no Java code and cannot add constants.
			/// </summary>
			internal MediaPJRollCase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase? ValueOf (string name)
			{
				// The local reference for the Java string is freed in the finally block even when
				// valueOf throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The name must use the Java spelling; for example "PARC001_ShortFeed"
					// succeeds, while the C# name "PARC001ShortFeed" matches none of the Java
					// names bound here.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java string only after the call and the wrapping have finished.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaPJRollCase']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase[] Values ()
			{
				// No parameters, hence no argument array on the next line.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaPJRollCase;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Builds a new managed array each time; the order of its elements comes from the
				// Java array, not from the property order here.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaPJRollCase));
			}
		}

		/// <summary>
		/// The largest nested Java enum here, with named sizes, a Custom constant and __Null. Its
		/// getters follow the same three-step pattern as the other enums.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaSize", DoNotGenerateAcw=true)]
		public sealed class MediaSize : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds MediaSize, the enum's simple name, as a compile-time constant.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaSize";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='A4']"
			[Register ("A4")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? A4 {
				// The id is passed to JNI as it stands, with no parsing of the name part, so names
				// that mix letters and digits such as A4 need no special handling.
				get {
					const string __id = "A4.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='A5']"
			[Register ("A5")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? A5 {
				// A5 is its own field; A4 and A5 differ only in one character of the name before
				// the dot.
				get {
					const string __id = "A5.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='Custom']"
			[Register ("Custom")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? Custom {
				// Custom is an ordinary constant of this enum, read like the named sizes around
				// it.
				get {
					const string __id = "Custom.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='FL21mmx45mm']"
			[Register ("FL21mmx45mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? FL21mmx45mm {
				// FL21mmx45mm keeps the same spelling in C# and Java, so here the property name,
				// the Register name and the id all agree.
				get {
					const string __id = "FL21mmx45mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='HS11_7mm']"
			[Register ("HS11_7mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? HS117mm {
				// The C# name drops the underscore, so HS117mm reads the Java field HS11_7mm.
				// Without the id string, the property name cannot be turned back into the Java
				// name.
				get {
					// Removing the underscore from this id would name a field the Java class is
					// not shown to have, and the read would fail when the getter runs.
					const string __id = "HS11_7mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='HS17_7mm']"
			[Register ("HS17_7mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? HS177mm {
				// HS177mm reads the Java field HS17_7mm; the same renaming rule as for HS11_7mm
				// applies.
				get {
					const string __id = "HS17_7mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='HS23_6mm']"
			[Register ("HS23_6mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? HS236mm {
				// HS236mm reads the Java field HS23_6mm. Only the id and the Register name carry
				// the underscore.
				get {
					const string __id = "HS23_6mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='HS5_8mm']"
			[Register ("HS5_8mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? HS58mm {
				// HS58mm reads the Java field HS5_8mm, so ValueOf needs "HS5_8mm" to find it.
				get {
					const string __id = "HS5_8mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='HS8_8mm']"
			[Register ("HS8_8mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? HS88mm {
				// HS88mm reads the Java field HS8_8mm. HS58mm and HS88mm stay distinct because the
				// digit before the underscore differs.
				get {
					const string __id = "HS8_8mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L102mm']"
			[Register ("L102mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L102mm {
				// L102mm and the two L102mm variants below are separate fields. JNI needs the
				// whole name, so an id shortened to a common prefix would find a different field
				// or none.
				get {
					const string __id = "L102mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L102mmx152mm']"
			[Register ("L102mmx152mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L102mmx152mm {
				// L102mmx152mm is matched as a whole; the part after the x is part of the field
				// name, not a separate value.
				get {
					const string __id = "L102mmx152mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L102mmx51mm']"
			[Register ("L102mmx51mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L102mmx51mm {
				get {
					const string __id = "L102mmx51mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L103mm']"
			[Register ("L103mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L103mm {
				// L103mm and L103mmx164mm below are two separate fields with their own cache
				// entries.
				get {
					const string __id = "L103mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L103mmx164mm']"
			[Register ("L103mmx164mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L103mmx164mm {
				get {
					const string __id = "L103mmx164mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L12mm']"
			[Register ("L12mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L12mm {
				// L12mm and L12mmDia below differ only in the suffix. Each is read by its full
				// name.
				get {
					const string __id = "L12mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L12mmDia']"
			[Register ("L12mmDia")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L12mmDia {
				// L12mmDia is read by its full name; the suffix is part of the field name.
				get {
					const string __id = "L12mmDia.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L17mmx54mm']"
			[Register ("L17mmx54mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L17mmx54mm {
				// L17mmx54mm and L17mmx87mm below share a prefix but are different fields and
				// different constants.
				get {
					const string __id = "L17mmx54mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L17mmx87mm']"
			[Register ("L17mmx87mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L17mmx87mm {
				get {
					const string __id = "L17mmx87mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L18mm']"
			[Register ("L18mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L18mm {
				get {
					const string __id = "L18mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L23mmx23mm']"
			[Register ("L23mmx23mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L23mmx23mm {
				// L23mmx23mm is matched as a whole name.
				get {
					const string __id = "L23mmx23mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L24mm']"
			[Register ("L24mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L24mm {
				get {
					const string __id = "L24mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L24mmDia']"
			[Register ("L24mmDia")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L24mmDia {
				// L24mmDia is a separate field from L24mm above; the two are distinct constants.
				get {
					const string __id = "L24mmDia.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L29mm']"
			[Register ("L29mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L29mm {
				// L29mm and the two L29mm variants below each have their own id and their own
				// cached field ID.
				get {
					const string __id = "L29mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L29mmx42mm']"
			[Register ("L29mmx42mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L29mmx42mm {
				get {
					const string __id = "L29mmx42mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L29mmx90mm']"
			[Register ("L29mmx90mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L29mmx90mm {
				get {
					const string __id = "L29mmx90mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L36mm']"
			[Register ("L36mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L36mm {
				get {
					const string __id = "L36mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L38mm']"
			[Register ("L38mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L38mm {
				// L38mm and L38mmx90mm below are separate fields read the same way.
				get {
					const string __id = "L38mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L38mmx90mm']"
			[Register ("L38mmx90mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L38mmx90mm {
				get {
					const string __id = "L38mmx90mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L39mmx48mm']"
			[Register ("L39mmx48mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L39mmx48mm {
				get {
					const string __id = "L39mmx48mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L3_5mm']"
			[Register ("L3_5mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L35mm {
				// L35mm reads the Java field L3_5mm. ValueOf("L3_5mm") returns this constant,
				// while ValueOf("L35mm") matches none of the Java names bound here.
				get {
					// The underscore must stay in the id; it is the only place besides the
					// Register attribute where the Java spelling is kept.
					const string __id = "L3_5mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L50mm']"
			[Register ("L50mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L50mm {
				get {
					const string __id = "L50mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L52mmx29mm']"
			[Register ("L52mmx29mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L52mmx29mm {
				get {
					const string __id = "L52mmx29mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L54mm']"
			[Register ("L54mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L54mm {
				// L54mm and L54mmx29mm below are distinct fields of this enum.
				get {
					const string __id = "L54mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L54mmx29mm']"
			[Register ("L54mmx29mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L54mmx29mm {
				get {
					const string __id = "L54mmx29mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L58mmDia']"
			[Register ("L58mmDia")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L58mmDia {
				// L58mmDia is read by its full name.
				get {
					const string __id = "L58mmDia.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L60mmx86mm']"
			[Register ("L60mmx86mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L60mmx86mm {
				get {
					const string __id = "L60mmx86mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L62mm']"
			[Register ("L62mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L62mm {
				// L62mm begins a run of five fields that share the L62mm prefix. Each one is
				// looked up by its complete name.
				get {
					const string __id = "L62mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L62mmx100mm']"
			[Register ("L62mmx100mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L62mmx100mm {
				get {
					const string __id = "L62mmx100mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L62mmx29mm']"
			[Register ("L62mmx29mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L62mmx29mm {
				get {
					const string __id = "L62mmx29mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L62mmx60mm']"
			[Register ("L62mmx60mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L62mmx60mm {
				get {
					const string __id = "L62mmx60mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L62mmx75mm']"
			[Register ("L62mmx75mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L62mmx75mm {
				get {
					const string __id = "L62mmx75mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L6mm']"
			[Register ("L6mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L6mm {
				// L6mm and L62mm above are separate fields; JNI does not treat one name as a
				// prefix of the other.
				get {
					const string __id = "L6mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='L9mm']"
			[Register ("L9mm")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? L9mm {
				get {
					const string __id = "L9mm.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='Legal']"
			[Register ("Legal")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? Legal {
				// Legal is read through the same cache as every other MediaSize constant.
				get {
					const string __id = "Legal.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='Letter']"
			[Register ("Letter")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? Letter {
				// Letter is looked up by name; its place in the Java values array is not implied
				// by its position here.
				get {
					const string __id = "Letter.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? Null {
				// __Null is a real MediaSize constant, not a C# null; code that treats a null
				// return as "no size" must handle this constant separately.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaSize class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// This enum's own cache, shadowing the outer _members inside this class, so every
			/// MediaSize getter looks up fields on $MediaSize. It grows by one cached field ID per
			/// distinct constant read.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaSize", typeof (MediaSize));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so an instance's runtime type always equals ThresholdType.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used only to wrap existing Java MediaSize objects.
			/// </summary>
			internal MediaSize (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize? ValueOf (string name)
			{
				// The Java string is owned by this method until the finally block frees it.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// ValueOf("A4") returns the A4 constant, while ValueOf("a4") makes Java throw
					// because names are compared exactly.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Always runs, so an unknown name does not leak the string reference.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaSize']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize[] Values ()
			{
				// No parameters for values, so null replaces the argument array on the next line.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaSize;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns one wrapper per Java element in a new managed array, in the Java array's
				// order.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaSize));
			}
		}

		/// <summary>
		/// Nested Java enum with text colors such as Black, Gold, White and __Null. Several of its
		/// names also occur in MediaBackgroundColor, but the two enums are separate Java types.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor", DoNotGenerateAcw=true)]
		public sealed class MediaTextColor : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds MediaTextColor, the enum's simple name, as a compile-time constant.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaTextColor";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Black']"
			[Register ("Black")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Black {
				// Same field name as MediaBackgroundColor.Black, but the descriptor names
				// $MediaTextColor, so this reads a different field and returns a MediaTextColor.
				get {
					const string __id = "Black.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Blue']"
			[Register ("Blue")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Blue {
				// Blue here and Blue in MediaBackgroundColor are different fields of different
				// classes, each cached in its own _members.
				get {
					const string __id = "Blue.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='CleaningBlack']"
			[Register ("CleaningBlack")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? CleaningBlack {
				// CleaningBlack is read by its full name, independently of Black above.
				get {
					const string __id = "CleaningBlack.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='FabricBlue']"
			[Register ("FabricBlue")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? FabricBlue {
				// FabricBlue also exists in MediaBackgroundColor; the descriptor's class decides
				// which one is read.
				get {
					const string __id = "FabricBlue.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Gold']"
			[Register ("Gold")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Gold {
				// Gold is its own field. It has no link to SatinGold or PremiumGold in
				// MediaBackgroundColor beyond the shared word.
				get {
					const string __id = "Gold.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Incompatible']"
			[Register ("Incompatible")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Incompatible {
				// Incompatible here is a MediaTextColor constant. The fields of the same name in
				// MediaBackgroundColor and MediaType are separate objects of other types.
				get {
					const string __id = "Incompatible.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Others']"
			[Register ("Others")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Others {
				// Others here is separate from Others in MediaBackgroundColor.
				get {
					const string __id = "Others.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Red']"
			[Register ("Red")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Red {
				get {
					const string __id = "Red.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='RedAndBlack']"
			[Register ("RedAndBlack")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? RedAndBlack {
				// RedAndBlack is a single field name. It is neither Red nor Black, and it is not
				// built from the two.
				get {
					const string __id = "RedAndBlack.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='Standard']"
			[Register ("Standard")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Standard {
				// Standard here is the MediaTextColor constant; the same name in
				// MediaBackgroundColor is another object of another type.
				get {
					const string __id = "Standard.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='StencilBlack']"
			[Register ("StencilBlack")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? StencilBlack {
				// StencilBlack is read like any other constant of this enum, by its exact Java
				// name.
				get {
					const string __id = "StencilBlack.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='White']"
			[Register ("White")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? White {
				// White here is a MediaTextColor constant, distinct from
				// MediaBackgroundColor.White.
				get {
					const string __id = "White.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? Null {
				// __Null of MediaTextColor is an ordinary constant, distinct from a null return
				// and from the __Null constants of the other enums.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaTextColor class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Shadows the outer _members inside this enum, so its getters resolve against
			/// $MediaTextColor and never against MediaBackgroundColor's fields of the same names.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor", typeof (MediaTextColor));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so no managed subclass can shift the threshold.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps existing Java MediaTextColor objects for the runtime; it never creates one.
			/// </summary>
			internal MediaTextColor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor? ValueOf (string name)
			{
				// The local reference made for name is freed in the finally block on both the
				// normal and the exception path.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// ValueOf("Black") on this type returns MediaTextColor.Black, not the
					// background constant, because the call goes to this enum's own valueOf.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the Java string after the call and the wrapping are done.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaTextColor']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor[] Values ()
			{
				// values takes no parameters, which is why the call below passes null arguments.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaTextColor;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Builds a new managed array of MediaTextColor wrappers from the Java array and
				// releases the array reference.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaTextColor));
			}
		}

		/// <summary>
		/// Nested Java enum of media kinds, with constants such as PTLaminate, QLDieCutLable,
		/// Unknown and __Null. Its layout matches the other enums.
		/// </summary>
		[global::Android.Runtime.Register ("com/rendatix/bfelement/BFElementMediaDefinition$MediaType", DoNotGenerateAcw=true)]
		public sealed class MediaType : global::Java.Lang.Enum {

			/// <summary>
			/// Key holds MediaType, the enum's simple name, as a compile-time constant.
			/// </summary>
			[Register ("key")]
			public const string Key = "MediaType";

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='Incompatible']"
			[Register ("Incompatible")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? Incompatible {
				// Incompatible here is the MediaType constant, separate from the fields of the
				// same name in the two color enums.
				get {
					const string __id = "Incompatible.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTFabric']"
			[Register ("PTFabric")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTFabric {
				// PTFabric is looked up by its full Java name within $MediaType.
				get {
					const string __id = "PTFabric.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTFLe']"
			[Register ("PTFLe")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTFLe {
				// PTFLe is read by that exact name; JNI names are case-sensitive, so PTFLe and
				// PTFlexibleID below are distinct fields.
				get {
					const string __id = "PTFLe.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTFlexibleID']"
			[Register ("PTFlexibleID")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTFlexibleID {
				// PTFlexibleID is a separate field from PTFLe; each is cached under its own id
				// string.
				get {
					const string __id = "PTFlexibleID.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTHeatShrink']"
			[Register ("PTHeatShrink")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTHeatShrink {
				// PTHeatShrink is read like any other MediaType constant.
				get {
					const string __id = "PTHeatShrink.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTLaminate']"
			[Register ("PTLaminate")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTLaminate {
				// PTLaminate, PTNonLaminate and PTSelfLaminate below are three separate fields,
				// each matched as a whole name.
				get {
					const string __id = "PTLaminate.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTNonLaminate']"
			[Register ("PTNonLaminate")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTNonLaminate {
				get {
					const string __id = "PTNonLaminate.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTSatin']"
			[Register ("PTSatin")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTSatin {
				// PTSatin is a MediaType constant, not related to the Satin colors of
				// MediaBackgroundColor beyond the word.
				get {
					const string __id = "PTSatin.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='PTSelfLaminate']"
			[Register ("PTSelfLaminate")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? PTSelfLaminate {
				get {
					const string __id = "PTSelfLaminate.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='QLDieCutLable']"
			[Register ("QLDieCutLable")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? QLDieCutLable {
				// The Java field is spelled QLDieCutLable, and the id has to keep that spelling
				// letter for letter, as must any name given to ValueOf. An id spelled any other
				// way would not find the field.
				get {
					const string __id = "QLDieCutLable.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='QLInfiniteLable']"
			[Register ("QLInfiniteLable")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? QLInfiniteLable {
				// QLInfiniteLable uses the same spelling of Lable as its Java field, and lookups
				// have to match it exactly.
				get {
					const string __id = "QLInfiniteLable.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='Unknown']"
			[Register ("Unknown")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? Unknown {
				// Unknown is an ordinary MediaType constant; it is different from __Null and from
				// a null return.
				get {
					const string __id = "Unknown.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/field[@name='__Null']"
			[Register ("__Null")]
			public static global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? Null {
				// __Null of MediaType is one more constant of this enum, so callers must tell it
				// apart from both Unknown and null.
				get {
					const string __id = "__Null.Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Returns the handle of the $MediaType class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// This enum's own cache; it shadows the outer _members inside this class, so every
			/// MediaType lookup goes to $MediaType.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/rendatix/bfelement/BFElementMediaDefinition$MediaType", typeof (MediaType));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Sealed, so ThresholdType always equals the runtime type of an instance.
			/// </summary>
			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Lets the runtime wrap Java MediaType objects. It records the handle only, with no
			/// Java call.
			/// </summary>
			internal MediaType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType? ValueOf (string name)
			{
				// The Java string made from name lives until the finally block deletes it.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// ValueOf("QLDieCutLable") returns that constant. A differently spelled or
					// differently cased name makes Java throw, and the exception reaches the
					// caller.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the string on every path, after GetObject has wrapped the result.
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.rendatix.bfelement']/class[@name='BFElementMediaDefinition.MediaType']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;", "")]
			public static unsafe global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType[] Values ()
			{
				// No arguments for values, hence the null passed below.
				const string __id = "values.()[Lcom/rendatix/bfelement/BFElementMediaDefinition$MediaType;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// Returns a new managed array with one MediaType wrapper per Java element. The
				// Java array reference is released by GetArray.
				return (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Rendatix.Bfelement.BFElementMediaDefinition.MediaType));
			}
		}
	}
}
