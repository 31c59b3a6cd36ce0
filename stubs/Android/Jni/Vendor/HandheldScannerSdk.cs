// ハンディターミナルのスキャナー SDK（com/ralraria/bhtsdk/barcode の Java クラス）と内蔵スキャナー本体の代役。
// スキャナーの取得・占有（claim）・設定・データと状態のリスナー・読み取ったデータとシンボル体系・解放を、
// 代役のスキャナー（HandheldScannerDevice）に対して行う。ホストやテストが Scan でバーコードを読ませる。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Java.Interop;

namespace Vendor {

	/// <summary>端末の内蔵スキャナー（代役）。</summary>
	public sealed class HandheldScannerDevice {
		internal readonly List<object> DataListeners = new List<object> ();
		internal readonly List<object> StatusListeners = new List<object> ();
		internal JavaObject Peer;

		/// <summary>アプリがスキャナーを占有しているか（占有中だけ読み取ったデータが渡る）。</summary>
		public bool IsClaimed { get; internal set; }

		/// <summary>SDK の destroy でサービスから切り離されたか。</summary>
		public bool IsDestroyed { get; internal set; }

		/// <summary>
		/// バーコードを読ませる。占有中ならデータリスナーに渡して true、占有されていなければ何もせず false。
		/// symbology はシンボル体系の識別文字（例 "M" は Code 39、"A" は UPC-A）。
		/// </summary>
		public bool Scan (string data, string symbology, string symbologyAim = null)
		{
			object[] listeners;
			lock (this) {
				if (!IsClaimed || IsDestroyed)
					return false;
				listeners = DataListeners.ToArray ();
			}
			var item = new JavaObject (JavaVm.FindClass (HandheldScannerSdk.B + "BarcodeDataReceivedEvent$BarcodeData"));
			item ["data"] = data;
			item ["symbologyValderia"] = symbology;
			item ["symbologyAim"] = symbologyAim;
			item ["rawData"] = Encoding.UTF8.GetBytes (data ?? "");
			var evt = new JavaObject (JavaVm.FindClass (HandheldScannerSdk.B + "BarcodeDataReceivedEvent"));
			evt ["barcodeData"] = JavaVmCollections.NewArrayList (new object [] { item });
			foreach (var l in listeners)
				JavaVm.CallMethod (l, "onBarcodeDataReceived", "(L" + HandheldScannerSdk.B + "BarcodeDataReceivedEvent;)V", evt);
			return listeners.Length > 0;
		}
	}

	/// <summary>端末のスキャナーの一覧（ホストやテストが置く。空ならスキャナーのサービスが無い端末）。</summary>
	public static class HandheldScanners {
		static readonly List<HandheldScannerDevice> devices = new List<HandheldScannerDevice> ();

		public static IReadOnlyList<HandheldScannerDevice> Devices {
			get { lock (devices) return devices.ToList (); }
		}

		/// <summary>スキャナーを端末に付ける。</summary>
		public static HandheldScannerDevice Install ()
		{
			var d = new HandheldScannerDevice ();
			lock (devices)
				devices.Add (d);
			return d;
		}

		/// <summary>スキャナーをすべて外す。</summary>
		public static void Clear ()
		{
			lock (devices)
				devices.Clear ();
		}
	}

	/// <summary>スキャナー SDK の Java クラスを Java VM の代役に登録する。</summary>
	[JavaClassLibrary]
	static class HandheldScannerSdk {
		internal const string B = "com/ralraria/bhtsdk/barcode/";

		static void Register ()
		{
			JavaVm.DefineEnum (B + "BarcodeException$ErrorCode",
				"ANOTHER_SCANNER_CLAIMED", "FILE_IO", "ON_MAIN_THREAD", "SCANNER_ALREADY_CLAIMED", "SCANNER_LOW_PRIORITY", "SCANNER_NOT_CLAIMED",
				"SDK_VERSION_TOO_OLD", "SERVICE_HAS_STOPPED", "SERVICE_NOT_INSTALLED", "SERVICE_VERSION_TOO_OLD", "UNKNOWN");
			var status = JavaVm.DefineEnum (B + "ScannerStatusChangedEvent$ScannerStatus", "CLAIMED", "CLOSED", "UNKNOWN");

			JavaVm.DefineClass (B + "BarcodeException", "java/lang/Exception")
				.Method ("getErrorCode", "()L" + B + "BarcodeException$ErrorCode;", (s, a) => s ["errorCode"]);

			// 入口：スキャナーのサービスが無い端末では SERVICE_NOT_INSTALLED
			JavaVm.DefineClass (B + "BarcodeManager")
				.Method ("create", "(Landroid/content/Context;)L" + B + "BarcodeManager;", (s, a) => {
					var devices = HandheldScanners.Devices;
					if (devices.Count == 0)
						throw Error ("SERVICE_NOT_INSTALLED");
					var manager = new JavaObject (JavaVm.FindClass (B + "BarcodeManager"));
					manager ["scanners"] = JavaVmCollections.NewArrayList (devices.Select (d => (object) ScannerOf (d)));
					return manager;
				})
				.Method ("getBarcodeScanners", "()Ljava/util/List;", (s, a) => s ["scanners"])
				.Method ("destroy", "()V", (s, a) => {
					foreach (JavaObject sc in JavaVmCollections.Items (s ["scanners"]))
						Destroy ((HandheldScannerDevice) sc.State);
					return null;
				});

			JavaVm.DefineClass (B + "BarcodeScanner")
				.Method ("claim", "()V", (s, a) => Claim (s))
				.Method ("claim", "(I)V", (s, a) => Claim (s))
				.Method ("close", "()V", (s, a) => {
					var d = Live (s);
					if (d.IsClaimed) {
						d.IsClaimed = false;
						NotifyStatus (d, JavaVm.GetStatic (status, "CLOSED"));
					}
					return null;
				})
				.Method ("destroy", "()V", (s, a) => { Destroy ((HandheldScannerDevice) s.State); return null; })
				.Method ("addDataListener", "(L" + B + "BarcodeScanner$BarcodeDataListener;)V", (s, a) => Add (Live (s).DataListeners, a [0]))
				.Method ("removeDataListener", "(L" + B + "BarcodeScanner$BarcodeDataListener;)V", (s, a) => Remove (Live (s).DataListeners, a [0]))
				.Method ("addStatusListener", "(L" + B + "BarcodeScanner$ScannerStatusListener;)V", (s, a) => Add (Live (s).StatusListeners, a [0]))
				.Method ("removeStatusListener", "(L" + B + "BarcodeScanner$ScannerStatusListener;)V", (s, a) => Remove (Live (s).StatusListeners, a [0]))
				.Method ("getSettings", "()L" + B + "BarcodeScannerSettings;", (s, a) => { Live (s); return s ["settings"]; })
				.Method ("setSettings", "(L" + B + "BarcodeScannerSettings;)V", (s, a) => {
					Live (s);
					s ["settings"] = a [0] ?? throw JavaVm.Throw ("java/lang/NullPointerException", "settings");
					return null;
				});

			JavaVm.DefineClass (B + "BarcodeScannerSettings")
				.Ctor ("()V", (s, a) => InitSettings (s));

			JavaVm.DefineClass (B + "BarcodeDataReceivedEvent")
				.Method ("getBarcodeData", "()Ljava/util/List;", (s, a) => s ["barcodeData"]);
			JavaVm.DefineClass (B + "BarcodeDataReceivedEvent$BarcodeData")
				.Method ("getData", "()Ljava/lang/String;", (s, a) => s ["data"])
				.Method ("getSymbologyValderia", "()Ljava/lang/String;", (s, a) => s ["symbologyValderia"])
				.Method ("getSymbologyAim", "()Ljava/lang/String;", (s, a) => s ["symbologyAim"])
				.Method ("getRawData", "()[B", (s, a) => s ["rawData"]);
			JavaVm.DefineClass (B + "ScannerStatusChangedEvent")
				.Method ("getStatus", "()L" + B + "ScannerStatusChangedEvent$ScannerStatus;", (s, a) => s ["status"]);
		}

		/// <summary>BarcodeException（エラーコードつき）。</summary>
		static JavaThrown Error (string code)
		{
			var e = new JavaObject (JavaVm.FindClass (B + "BarcodeException"));
			e ["errorCode"] = JavaVm.GetStatic (JavaVm.FindClass (B + "BarcodeException$ErrorCode"), code);
			e ["message"] = code;
			return new JavaThrown (e);
		}

		static JavaObject ScannerOf (HandheldScannerDevice d)
		{
			lock (d) {
				if (d.Peer == null || d.IsDestroyed) {
					d.IsDestroyed = false;
					d.Peer = new JavaObject (JavaVm.FindClass (B + "BarcodeScanner")) { State = d };
					var settings = new JavaObject (JavaVm.FindClass (B + "BarcodeScannerSettings"));
					InitSettings (settings);
					d.Peer ["settings"] = settings;
				}
				return d.Peer;
			}
		}

		static void InitSettings (JavaObject s)
		{
			s ["decode"] = new JavaObject (JavaVm.FindClass (B + "DecodeSettings"));
			s ["editing"] = new JavaObject (JavaVm.FindClass (B + "DataEditingSettings"));
			s ["notification"] = new JavaObject (JavaVm.FindClass (B + "NotificationSettings"));
			s ["scan"] = new JavaObject (JavaVm.FindClass (B + "ScanSettings"));
		}

		/// <summary>スキャナーの装置。destroy の後なら SERVICE_HAS_STOPPED。</summary>
		static HandheldScannerDevice Live (JavaObject scanner)
		{
			var d = (HandheldScannerDevice) scanner.State;
			if (d.IsDestroyed || d.Peer != scanner)
				throw Error ("SERVICE_HAS_STOPPED");
			return d;
		}

		static object Claim (JavaObject scanner)
		{
			var d = Live (scanner);
			if (!d.IsClaimed) {
				d.IsClaimed = true;
				NotifyStatus (d, JavaVm.GetStatic (JavaVm.FindClass (B + "ScannerStatusChangedEvent$ScannerStatus"), "CLAIMED"));
			}
			return null;
		}

		static void Destroy (HandheldScannerDevice d)
		{
			lock (d) {
				d.IsClaimed = false;
				d.IsDestroyed = true;
				d.DataListeners.Clear ();
				d.StatusListeners.Clear ();
			}
		}

		static object Add (List<object> listeners, object listener)
		{
			if (listener == null)
				throw JavaVm.Throw ("java/lang/NullPointerException", "listener");
			lock (listeners) {
				if (!listeners.Contains (listener))
					listeners.Add (listener);
			}
			return null;
		}

		static object Remove (List<object> listeners, object listener)
		{
			lock (listeners)
				listeners.Remove (listener);
			return null;
		}

		static void NotifyStatus (HandheldScannerDevice d, JavaObject status)
		{
			object[] listeners;
			lock (d.StatusListeners)
				listeners = d.StatusListeners.ToArray ();
			var evt = new JavaObject (JavaVm.FindClass (B + "ScannerStatusChangedEvent"));
			evt ["status"] = status;
			foreach (var l in listeners)
				JavaVm.CallMethod (l, "onScannerStatusChanged", "(L" + B + "ScannerStatusChangedEvent;)V", evt);
		}
	}
}
