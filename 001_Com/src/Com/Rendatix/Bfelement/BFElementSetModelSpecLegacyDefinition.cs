/*
 * Exposes a Java class and its nested Java enum to managed code through JNI. The outer class has
 * no members of its own beyond peer plumbing and a no-argument constructor that creates the
 * matching Java object. The nested enum reads a constant from a Java static field on every
 * property access. It does this through one shared helper that appends the field type signature to
 * the name and wraps the returned local reference as a managed peer. Its ValueOf and Values
 * methods call the Java enum's static methods of the same names, so constant lookups and
 * conversions happen on the Java side.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Com.Rendatix.Bfelement;

namespace Com.Rendatix.Bfelement
{
    /// <summary>
    /// The Register attribute ties this managed type to the Java class name given. DoNotGenerateAcw
    /// means no Java wrapper class is generated for it, so the Java class must already exist at run
    /// time.
    /// </summary>
    [Register("com/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition", DoNotGenerateAcw = true)]
    public class BFElementSetModelSpecLegacyDefinition : Java.Lang.Object
    {
        /// <summary>
        /// Per-type JNI member cache that every method, field and constructor lookup below goes
        /// through. It is keyed by the Java class name, so that string must match the Register
        /// attribute exactly.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition", typeof(BFElementSetModelSpecLegacyDefinition));

        /// <summary>
        /// Raw JNI class handle for the Java class, read through the member cache on each access.
        /// It is internal so other binding code in the same assembly can pass it to JNI calls.
        /// </summary>
        internal static nint class_ref => _members.JniPeerType.PeerReference.Handle;

        /// <summary>
        /// Hands the base class this type's member cache, so inherited JNI calls resolve against
        /// this Java class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// Java class handle the base class treats as this binding's own class. It is hidden from
        /// the debugger and editor because it is plumbing, not API.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        /// <summary>
        /// Managed type paired with the class handle above, reported to the base class alongside
        /// it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used when a Java object already exists and needs a managed wrapper. The transfer
        /// argument says whether this peer takes ownership of javaReference or only borrows it; the
        /// constructor is protected so subclasses can chain to it.
        /// </summary>
        protected BFElementSetModelSpecLegacyDefinition(nint javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Binds to the Java no-argument constructor, whose JNI signature is ()V.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe BFElementSetModelSpecLegacyDefinition()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call leaves Handle at zero, so a non-zero value means a Java object is
            // already bound to this peer. Returning early keeps a second Java instance from being
            // created and overwriting it.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() rather than the declared type lets creation follow the actual
            // managed type when this constructor runs as part of a subclass.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Ownership of the new local reference moves into this object here, so the peer and
            // its Java object are linked before FinishCreateInstance runs. The reference must not
            // be used or deleted separately after this.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Completes creation with the same ()V signature used to start it. The start,
            // SetHandle and finish steps must stay paired and in this order.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Managed peer for the Java enum nested in the outer class, as the $ in the Java name
        /// marks. It has only an internal constructor, and its values are obtained by wrapping Java
        /// references rather than by constructing them in managed code.
        /// </summary>
        [Register("com/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy", DoNotGenerateAcw = true)]
        public sealed class ModelSpecLegacy : Java.Lang.Enum
        {
            /// <summary>
            /// The leading dot is required because the member lookup key is "name.signature". For
            /// example, GetField("ModelMajor") looks up
            /// "ModelMajor.Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;".
            /// </summary>
            private const string TypeSignature = ".Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;";

            /// <summary>
            /// Separate member cache for the enum's Java class. It hides the outer field of the
            /// same name, so code inside this nested type uses the enum's own cache.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy", typeof(ModelSpecLegacy));

            /// <summary>
            /// Registered under the Java name key. Because it is a compile-time constant, callers
            /// get the string value directly without any JNI call.
            /// </summary>
            [Register("key")]
            public const string Key = "ModelSpecLegacy";

            /// <summary>
            /// Shared by every constant property below. Each call reads the Java static field
            /// afresh over JNI and wraps the result, and nothing is cached on the managed side. A
            /// name that does not exist on the Java enum makes the lookup throw at the first
            /// property access, not at compile time.
            /// </summary>
            private static ModelSpecLegacy GetField(string fieldName)
            {
                // Builds the "name.signature" key described on TypeSignature, for example
                // "ModelSpecLegacyXdpi" followed by that signature. The value comes back as a JNI
                // local reference.
                JniObjectReference value = _members.StaticFields.GetObjectValue(fieldName + TypeSignature);
                // TransferLocalRef hands that local reference to the wrapper, so it is not deleted
                // here. Each property call therefore creates one local reference and passes its
                // ownership on.
                return GetObject<ModelSpecLegacy>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Each property below is a one-line read through GetField. The string passed must
            /// equal the Java constant's name, which is also the name its Register attribute
            /// records.
            /// </summary>
            [Register("ModelInterface")]
            public static ModelSpecLegacy ModelInterface => GetField("ModelInterface");

            [Register("ModelMajor")]
            public static ModelSpecLegacy ModelMajor => GetField("ModelMajor");

            [Register("ModelSpecLegacyBatteryCommandType")]
            public static ModelSpecLegacy ModelSpecLegacyBatteryCommandType => GetField("ModelSpecLegacyBatteryCommandType");

            [Register("ModelSpecLegacyBitOrderOfBitmapIsLittle")]
            public static ModelSpecLegacy ModelSpecLegacyBitOrderOfBitmapIsLittle => GetField("ModelSpecLegacyBitOrderOfBitmapIsLittle");

            [Register("ModelSpecLegacyChangeStatusMode")]
            public static ModelSpecLegacy ModelSpecLegacyChangeStatusMode => GetField("ModelSpecLegacyChangeStatusMode");

            [Register("ModelSpecLegacyFirmUpdateShouldChangeCommandMode")]
            public static ModelSpecLegacy ModelSpecLegacyFirmUpdateShouldChangeCommandMode => GetField("ModelSpecLegacyFirmUpdateShouldChangeCommandMode");

            [Register("ModelSpecLegacyGraphicCommandType")]
            public static ModelSpecLegacy ModelSpecLegacyGraphicCommandType => GetField("ModelSpecLegacyGraphicCommandType");

            [Register("ModelSpecLegacyHeadPin")]
            public static ModelSpecLegacy ModelSpecLegacyHeadPin => GetField("ModelSpecLegacyHeadPin");

            [Register("ModelSpecLegacyHeadPinWhenPrintTube")]
            public static ModelSpecLegacy ModelSpecLegacyHeadPinWhenPrintTube => GetField("ModelSpecLegacyHeadPinWhenPrintTube");

            [Register("ModelSpecLegacyIgnorePaperEmptyWhenPrintEnd")]
            public static ModelSpecLegacy ModelSpecLegacyIgnorePaperEmptyWhenPrintEnd => GetField("ModelSpecLegacyIgnorePaperEmptyWhenPrintEnd");

            [Register("ModelSpecLegacyImageHalftoneShouldGammaAdjust")]
            public static ModelSpecLegacy ModelSpecLegacyImageHalftoneShouldGammaAdjust => GetField("ModelSpecLegacyImageHalftoneShouldGammaAdjust");

            [Register("ModelSpecLegacyMainVersionCommandType")]
            public static ModelSpecLegacy ModelSpecLegacyMainVersionCommandType => GetField("ModelSpecLegacyMainVersionCommandType");

            [Register("ModelSpecLegacyMediaSizeShouldCheck")]
            public static ModelSpecLegacy ModelSpecLegacyMediaSizeShouldCheck => GetField("ModelSpecLegacyMediaSizeShouldCheck");

            [Register("ModelSpecLegacyMinPrintMerginPerTenthMM")]
            public static ModelSpecLegacy ModelSpecLegacyMinPrintMerginPerTenthMM => GetField("ModelSpecLegacyMinPrintMerginPerTenthMM");

            [Register("ModelSpecLegacyMinPrintPaperLengthPerTenthMM")]
            public static ModelSpecLegacy ModelSpecLegacyMinPrintPaperLengthPerTenthMM => GetField("ModelSpecLegacyMinPrintPaperLengthPerTenthMM");

            [Register("ModelSpecLegacyMode9CompressionMaxByteSize")]
            public static ModelSpecLegacy ModelSpecLegacyMode9CompressionMaxByteSize => GetField("ModelSpecLegacyMode9CompressionMaxByteSize");

            [Register("ModelSpecLegacyMode9ShouldFlipHorizontal")]
            public static ModelSpecLegacy ModelSpecLegacyMode9ShouldFlipHorizontal => GetField("ModelSpecLegacyMode9ShouldFlipHorizontal");

            [Register("ModelSpecLegacyModelCode")]
            public static ModelSpecLegacy ModelSpecLegacyModelCode => GetField("ModelSpecLegacyModelCode");

            [Register("ModelSpecLegacyModelName")]
            public static ModelSpecLegacy ModelSpecLegacyModelName => GetField("ModelSpecLegacyModelName");

            [Register("ModelSpecLegacyNullCommandLength")]
            public static ModelSpecLegacy ModelSpecLegacyNullCommandLength => GetField("ModelSpecLegacyNullCommandLength");

            [Register("ModelSpecLegacyPageEndCommandType")]
            public static ModelSpecLegacy ModelSpecLegacyPageEndCommandType => GetField("ModelSpecLegacyPageEndCommandType");

            [Register("ModelSpecLegacyPaperListKind")]
            public static ModelSpecLegacy ModelSpecLegacyPaperListKind => GetField("ModelSpecLegacyPaperListKind");

            [Register("ModelSpecLegacyPrintCompressType")]
            public static ModelSpecLegacy ModelSpecLegacyPrintCompressType => GetField("ModelSpecLegacyPrintCompressType");

            [Register("ModelSpecLegacyPrinterSettingCategoryBluetooth")]
            public static ModelSpecLegacy ModelSpecLegacyPrinterSettingCategoryBluetooth => GetField("ModelSpecLegacyPrinterSettingCategoryBluetooth");

            [Register("ModelSpecLegacyPrinterSettingCategoryNetwork")]
            public static ModelSpecLegacy ModelSpecLegacyPrinterSettingCategoryNetwork => GetField("ModelSpecLegacyPrinterSettingCategoryNetwork");

            [Register("ModelSpecLegacyPrinterSettingCategoryPower")]
            public static ModelSpecLegacy ModelSpecLegacyPrinterSettingCategoryPower => GetField("ModelSpecLegacyPrinterSettingCategoryPower");

            [Register("ModelSpecLegacyPrinterSettingCategoryPrint")]
            public static ModelSpecLegacy ModelSpecLegacyPrinterSettingCategoryPrint => GetField("ModelSpecLegacyPrinterSettingCategoryPrint");

            [Register("ModelSpecLegacyPrintPageCommandType")]
            public static ModelSpecLegacy ModelSpecLegacyPrintPageCommandType => GetField("ModelSpecLegacyPrintPageCommandType");

            [Register("ModelSpecLegacyPrintShouldDensityCommand")]
            public static ModelSpecLegacy ModelSpecLegacyPrintShouldDensityCommand => GetField("ModelSpecLegacyPrintShouldDensityCommand");

            [Register("ModelSpecLegacyPrintShouldPrinterInfoCommand")]
            public static ModelSpecLegacy ModelSpecLegacyPrintShouldPrinterInfoCommand => GetField("ModelSpecLegacyPrintShouldPrinterInfoCommand");

            [Register("ModelSpecLegacyPrintShouldSpaceCommand")]
            public static ModelSpecLegacy ModelSpecLegacyPrintShouldSpaceCommand => GetField("ModelSpecLegacyPrintShouldSpaceCommand");

            [Register("ModelSpecLegacySeriesCode")]
            public static ModelSpecLegacy ModelSpecLegacySeriesCode => GetField("ModelSpecLegacySeriesCode");

            [Register("ModelSpecLegacyStatusIndexOfPaperBackgroundColor")]
            public static ModelSpecLegacy ModelSpecLegacyStatusIndexOfPaperBackgroundColor => GetField("ModelSpecLegacyStatusIndexOfPaperBackgroundColor");

            [Register("ModelSpecLegacyStatusIndexOfPaperTextColor")]
            public static ModelSpecLegacy ModelSpecLegacyStatusIndexOfPaperTextColor => GetField("ModelSpecLegacyStatusIndexOfPaperTextColor");

            [Register("ModelSpecLegacyStatusIndexOfTubeRibbon")]
            public static ModelSpecLegacy ModelSpecLegacyStatusIndexOfTubeRibbon => GetField("ModelSpecLegacyStatusIndexOfTubeRibbon");

            [Register("ModelSpecLegacySupportAdjustPaperPosition")]
            public static ModelSpecLegacy ModelSpecLegacySupportAdjustPaperPosition => GetField("ModelSpecLegacySupportAdjustPaperPosition");

            [Register("ModelSpecLegacySupportAdvanceModeCommand")]
            public static ModelSpecLegacy ModelSpecLegacySupportAdvanceModeCommand => GetField("ModelSpecLegacySupportAdvanceModeCommand");

            [Register("ModelSpecLegacySupportChangeDpi")]
            public static ModelSpecLegacy ModelSpecLegacySupportChangeDpi => GetField("ModelSpecLegacySupportChangeDpi");

            [Register("ModelSpecLegacySupportCommandProtocolVersion")]
            public static ModelSpecLegacy ModelSpecLegacySupportCommandProtocolVersion => GetField("ModelSpecLegacySupportCommandProtocolVersion");

            [Register("ModelSpecLegacySupportFunc")]
            public static ModelSpecLegacy ModelSpecLegacySupportFunc => GetField("ModelSpecLegacySupportFunc");

            [Register("ModelSpecLegacySupportGetBatteryWeak")]
            public static ModelSpecLegacy ModelSpecLegacySupportGetBatteryWeak => GetField("ModelSpecLegacySupportGetBatteryWeak");

            [Register("ModelSpecLegacySupportGetMediaInfoVersion")]
            public static ModelSpecLegacy ModelSpecLegacySupportGetMediaInfoVersion => GetField("ModelSpecLegacySupportGetMediaInfoVersion");

            [Register("ModelSpecLegacySupportGetSerialNumber")]
            public static ModelSpecLegacy ModelSpecLegacySupportGetSerialNumber => GetField("ModelSpecLegacySupportGetSerialNumber");

            [Register("ModelSpecLegacySupportMode9Compression")]
            public static ModelSpecLegacy ModelSpecLegacySupportMode9Compression => GetField("ModelSpecLegacySupportMode9Compression");

            [Register("ModelSpecLegacySupportMultiColorLabel")]
            public static ModelSpecLegacy ModelSpecLegacySupportMultiColorLabel => GetField("ModelSpecLegacySupportMultiColorLabel");

            [Register("ModelSpecLegacySupportPJFeedMode")]
            public static ModelSpecLegacy ModelSpecLegacySupportPJFeedMode => GetField("ModelSpecLegacySupportPJFeedMode");

            [Register("ModelSpecLegacySupportPJRollCase")]
            public static ModelSpecLegacy ModelSpecLegacySupportPJRollCase => GetField("ModelSpecLegacySupportPJRollCase");

            [Register("ModelSpecLegacySupportPJSpeedCommand")]
            public static ModelSpecLegacy ModelSpecLegacySupportPJSpeedCommand => GetField("ModelSpecLegacySupportPJSpeedCommand");

            [Register("ModelSpecLegacySupportTube")]
            public static ModelSpecLegacy ModelSpecLegacySupportTube => GetField("ModelSpecLegacySupportTube");

            [Register("ModelSpecLegacySupportVariousModeCommand")]
            public static ModelSpecLegacy ModelSpecLegacySupportVariousModeCommand => GetField("ModelSpecLegacySupportVariousModeCommand");

            [Register("ModelSpecLegacyTemplateLimited")]
            public static ModelSpecLegacy ModelSpecLegacyTemplateLimited => GetField("ModelSpecLegacyTemplateLimited");

            [Register("ModelSpecLegacyTemplateLimitedFirmName")]
            public static ModelSpecLegacy ModelSpecLegacyTemplateLimitedFirmName => GetField("ModelSpecLegacyTemplateLimitedFirmName");

            [Register("ModelSpecLegacyTemplateLimitedFirmType")]
            public static ModelSpecLegacy ModelSpecLegacyTemplateLimitedFirmType => GetField("ModelSpecLegacyTemplateLimitedFirmType");

            [Register("ModelSpecLegacyTemplateMaxObjectSize")]
            public static ModelSpecLegacy ModelSpecLegacyTemplateMaxObjectSize => GetField("ModelSpecLegacyTemplateMaxObjectSize");

            [Register("ModelSpecLegacyTemplateShouldChangeCommandMode")]
            public static ModelSpecLegacy ModelSpecLegacyTemplateShouldChangeCommandMode => GetField("ModelSpecLegacyTemplateShouldChangeCommandMode");

            [Register("ModelSpecLegacyUSBDeviceProductID")]
            public static ModelSpecLegacy ModelSpecLegacyUSBDeviceProductID => GetField("ModelSpecLegacyUSBDeviceProductID");

            [Register("ModelSpecLegacyValidCommunicationBidirectional")]
            public static ModelSpecLegacy ModelSpecLegacyValidCommunicationBidirectional => GetField("ModelSpecLegacyValidCommunicationBidirectional");

            [Register("ModelSpecLegacyValidResponseAfterFirmUpdate")]
            public static ModelSpecLegacy ModelSpecLegacyValidResponseAfterFirmUpdate => GetField("ModelSpecLegacyValidResponseAfterFirmUpdate");

            [Register("ModelSpecLegacyWaitForPaperInsertionWhenPaperEmpty")]
            public static ModelSpecLegacy ModelSpecLegacyWaitForPaperInsertionWhenPaperEmpty => GetField("ModelSpecLegacyWaitForPaperInsertionWhenPaperEmpty");

            [Register("ModelSpecLegacyXdpi")]
            public static ModelSpecLegacy ModelSpecLegacyXdpi => GetField("ModelSpecLegacyXdpi");

            [Register("ModelSpecLegacyYdpi")]
            public static ModelSpecLegacy ModelSpecLegacyYdpi => GetField("ModelSpecLegacyYdpi");

            /// <summary>
            /// The managed name Null differs from the Java field __Null, so this property passes
            /// the Java name to GetField rather than its own name.
            /// </summary>
            [Register("__Null")]
            public static ModelSpecLegacy Null => GetField("__Null");

            /// <summary>
            /// Class handle of the enum's Java class, not the outer class's, because it reads the
            /// nested cache.
            /// </summary>
            internal static nint class_ref => _members.JniPeerType.PeerReference.Handle;

            /// <summary>
            /// Same plumbing as the outer class, but pointed at the enum's member cache.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers => _members;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override nint ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType => _members.ManagedPeerType;

            /// <summary>
            /// Wraps the Java references returned from GetField, ValueOf and Values. Because it is
            /// internal, code outside this assembly cannot create instances.
            /// </summary>
            internal ModelSpecLegacy(nint javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Maps a constant name to its value by calling the Java enum's static valueOf, so
            /// matching is exact and a name with no matching constant makes the Java side throw.
            /// For example, ValueOf("ModelMajor") refers to the same Java constant the ModelMajor
            /// property reads.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;", "")]
            public static unsafe ModelSpecLegacy ValueOf(string name)
            {
                // The managed string is copied into a new Java string whose local reference this
                // method owns, which is why a try/finally follows.
                nint nativeName = JNIEnv.NewString(name);
                try
                {
                    // Allocates one JNI argument slot on the stack, which is why the method is
                    // unsafe. The slot is valid only until the method returns.
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeName);
                    // The lookup key is again "name.signature", here the method name followed by
                    // its JNI descriptor.
                    JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;", args);
                    // Ownership of the returned local reference passes to the wrapper, unlike the
                    // string argument, which this method still has to release.
                    return GetObject<ModelSpecLegacy>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // Runs whether valueOf returned or threw, so the argument string's local
                    // reference is released on both paths. Without it, repeated calls would pile
                    // up local references while the thread stays in managed code.
                    JNIEnv.DeleteLocalRef(nativeName);
                }
            }

            /// <summary>
            /// Returns every constant in Java declaration order as a new managed array, so changing
            /// the returned array does not affect later calls.
            /// </summary>
            [Register("values", "()[Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;", "")]
            public static unsafe ModelSpecLegacy[] Values()
            {
                // The method takes no arguments, so null is passed in place of an argument
                // pointer.
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/rendatix/bfelement/BFElementSetModelSpecLegacyDefinition$ModelSpecLegacy;", null);
                // Converts the Java array into a managed ModelSpecLegacy array and takes ownership
                // of the array's local reference, wrapping each element as a managed peer.
                return (ModelSpecLegacy[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(ModelSpecLegacy));
            }
        }
    }
}
