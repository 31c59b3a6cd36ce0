// java.util / java.io / java.nio / java.net の型（束縛のシグネチャに出るだけの型）の代役。Java VM の代役のオブジェクトを包む。
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Util {
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public partial class Date : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/Date", typeof (Date));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		/// <summary>
		/// Date has only this handle constructor and no methods here, while the Xamarin binding has
		/// public constructors and the java.util.Date methods.
		/// </summary>
		protected Date (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Vector", DoNotGenerateAcw = true)]
	public partial class Vector : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/util/Vector", typeof (Vector));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		/// <summary>
		/// Vector likewise has no public constructor or methods here, unlike the Xamarin binding.
		/// </summary>
		protected Vector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/util/Enumeration", "", "IEnumerationInvoker")]
	public partial interface IEnumeration : IJavaObject, IJavaPeerable {
		[Register ("hasMoreElements", "()Z", "")]
		bool HasMoreElements ();
		[Register ("nextElement", "()Ljava/lang/Object;", "")]
		global::Java.Lang.Object NextElement ();
	}
}

namespace Java.IO {
	[Register ("java/io/InputStream", DoNotGenerateAcw = true)]
	public partial class InputStream : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/io/InputStream", typeof (InputStream));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		/// <summary>
		/// InputStream here has no Read or Close and no public constructor, unlike the Xamarin
		/// binding.
		/// </summary>
		protected InputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/io/ByteArrayInputStream", DoNotGenerateAcw = true)]
	public partial class ByteArrayInputStream : global::Java.IO.InputStream {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/io/ByteArrayInputStream", typeof (ByteArrayInputStream));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		protected ByteArrayInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
	[Register ("java/io/Serializable", "", "ISerializableInvoker")]
	public partial interface ISerializable : IJavaObject, IJavaPeerable {
	}
}

namespace Java.Nio.Charset {
	[Register ("java/nio/charset/Charset", DoNotGenerateAcw = true)]
	public partial class Charset : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/nio/charset/Charset", typeof (Charset));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		protected Charset (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Java.Net {
	[Register ("java/net/InetAddress", DoNotGenerateAcw = true)]
	public partial class InetAddress : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/net/InetAddress", typeof (InetAddress));
		public override JniPeerMembers JniPeerMembers => _members;
		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
		protected override Type ThresholdType => _members.ManagedPeerType;
		protected InetAddress (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
