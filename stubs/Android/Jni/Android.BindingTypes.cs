// android.hardware.usb.UsbManager / UsbDevice と android.util.Pair（束縛のシグネチャに出るだけの型）の代役。Java VM の代役のオブジェクトを包む。
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Hardware.Usb {

	[Register ("android/hardware/usb/UsbManager", DoNotGenerateAcw = true)]
	public partial class UsbManager : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/hardware/usb/UsbManager", typeof (UsbManager));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		protected UsbManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/hardware/usb/UsbDevice", DoNotGenerateAcw = true)]
	public sealed partial class UsbDevice : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/hardware/usb/UsbDevice", typeof (UsbDevice));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		internal UsbDevice (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Util {

	[Register ("android/util/Pair", DoNotGenerateAcw = true)]
	[global::Java.Interop.JavaTypeParameters (new string [] { "F", "S" })]
	public partial class Pair : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("android/util/Pair", typeof (Pair));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		protected Pair (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>最初の値（Java のフィールド first）。</summary>
		public global::Java.Lang.Object First => (global::Java.Lang.Object) JavaVm.ToManaged (JavaVm.GetField (JavaVm.FromHandle (Handle), "first"), typeof (global::Java.Lang.Object));

		/// <summary>二つめの値（Java のフィールド second）。</summary>
		public global::Java.Lang.Object Second => (global::Java.Lang.Object) JavaVm.ToManaged (JavaVm.GetField (JavaVm.FromHandle (Handle), "second"), typeof (global::Java.Lang.Object));
	}
}
