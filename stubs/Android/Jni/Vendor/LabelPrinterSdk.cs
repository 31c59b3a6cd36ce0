// ラベルプリンター SDK（com/rendatix/sdk/lmprinter の Java クラス）と Bluetooth ラベルプリンター本体の代役。
// プリンター検索・チャンネルを開く・テンプレート印刷の設定・テンプレート一覧・置換つきテンプレート印刷・状態・閉じるを、
// 代役のプリンター（LabelPrinterDevice）に対して行う。プリンターは印刷した内容を記録し、エラー状態を返せる。
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Vendor {

	/// <summary>代役のプリンターの状態（カバー開き・用紙切れ）。</summary>
	public enum LabelPrinterError {
		NoError,
		CoverOpen,
		NoPaper,
	}

	/// <summary>代役のプリンターが記録した 1 回の印刷。</summary>
	public sealed class LabelPrintJob {
		/// <summary>テンプレートのキー。</summary>
		public int TemplateKey { get; internal set; }
		/// <summary>印刷枚数。</summary>
		public int Copies { get; internal set; }
		/// <summary>印刷設定に渡された機種（PrinterModel の定数名）。</summary>
		public string PrinterModel { get; internal set; }
		/// <summary>テンプレートのオブジェクト名と置き換えた値（渡された順）。</summary>
		public IReadOnlyList<KeyValuePair<string, string>> Replacers { get; internal set; }
		/// <summary>置き換えた値の文字コード（Encode の定数名）。</summary>
		public IReadOnlyList<string> Encodes { get; internal set; }

		/// <summary>オブジェクト名に置き換えた値（無ければ null）。</summary>
		public string this [string objectName] => Replacers.Where (r => r.Key == objectName).Select (r => r.Value).LastOrDefault ();
	}

	/// <summary>ペアリング済みの Bluetooth ラベルプリンター（代役）。</summary>
	public sealed class LabelPrinterDevice {
		readonly List<LabelPrintJob> prints = new List<LabelPrintJob> ();

		public LabelPrinterDevice (string modelName, string macAddress)
		{
			ModelName = modelName;
			MacAddress = macAddress;
		}

		/// <summary>機種名（Bluetooth の名前。例 "RJ-3150Ai"）。</summary>
		public string ModelName { get; }
		/// <summary>Bluetooth の MAC アドレス。</summary>
		public string MacAddress { get; }
		/// <summary>プリンターの状態。NoError 以外なら印刷せずにエラーを返す。</summary>
		public LabelPrinterError Error { get; set; }
		/// <summary>プリンターに入っているテンプレートのキー。</summary>
		public List<int> TemplateKeys { get; } = new List<int> ();
		/// <summary>チャンネルが開いているか。</summary>
		public bool IsOpen { get; internal set; }

		/// <summary>印刷した内容（古い順）。</summary>
		public IReadOnlyList<LabelPrintJob> Prints {
			get { lock (prints) return prints.ToList (); }
		}

		internal void Record (LabelPrintJob job)
		{
			lock (prints)
				prints.Add (job);
		}
	}

	/// <summary>端末とペアリングされたラベルプリンターの一覧（ホストやテストが置く）。</summary>
	public static class LabelPrinters {
		static readonly List<LabelPrinterDevice> paired = new List<LabelPrinterDevice> ();

		public static IReadOnlyList<LabelPrinterDevice> Paired {
			get { lock (paired) return paired.ToList (); }
		}

		/// <summary>プリンターをペアリングする。</summary>
		public static LabelPrinterDevice Pair (string modelName, string macAddress)
		{
			var d = new LabelPrinterDevice (modelName, macAddress);
			lock (paired) {
				paired.RemoveAll (p => p.MacAddress == macAddress);
				paired.Add (d);
			}
			return d;
		}

		/// <summary>ペアリングをすべて外す。</summary>
		public static void Clear ()
		{
			lock (paired)
				paired.Clear ();
		}

		internal static LabelPrinterDevice Find (string macAddress)
		{
			lock (paired)
				return paired.FirstOrDefault (p => p.MacAddress == macAddress);
		}
	}

	/// <summary>ラベルプリンター SDK の Java クラスを Java VM の代役に登録する。</summary>
	[JavaClassLibrary]
	static class LabelPrinterSdk {
		const string P = "com/rendatix/sdk/lmprinter/";
		const string S = "com/rendatix/sdk/lmprinter/setting/";

		static readonly string[] Models = {
			"Rj2030", "Rj2050", "Rj2150", "RJ3050Ai", "RJ3150Ai", "Rj3150", "Rj3230b", "Rj3250wb", "RJ4030Ai",
			"Rj4230b", "Rj4250wb", "Td2135nwb", "Td4550dnwb", "Ql820nwb", "Ql1115nwb", "PtP910bt",
		};

		static void Register ()
		{
			var model = JavaVm.DefineEnum (P + "PrinterModel", Models);
			JavaVm.DefineEnum (P + "Channel$ChannelType", "Bluetooth", "BluetoothLowEnergy", "USB", "Wifi");
			var extraKey = JavaVm.DefineEnum (P + "Channel$ExtraInfoKey", "ModelName", "SerialNubmer", "MACAddress", "NodeName", "Location");
			var printErrorCode = JavaVm.DefineEnum (P + "PrintError$ErrorCode", "NoError", "PrinterStatusErrorCoverOpen", "PrinterStatusErrorPaperEmpty");
			var statusErrorCode = JavaVm.DefineEnum (P + "GetStatusError$ErrorCode", "NoError", "PrinterNotFound", "Timeout");
			var printerErrorCode = JavaVm.DefineEnum (P + "PrinterStatus$ErrorCode", "NoError", "CoverOpen", "NoPaper");
			JavaVm.DefineEnum (P + "TemplateObjectReplacer$Encode", "ShiftJis");

			// 検索：ペアリング済みのプリンターごとに Bluetooth のチャンネルを返す
			JavaVm.DefineClass (P + "PrinterSearcher")
				.Method ("startBluetoothSearch", "(Landroid/content/Context;)L" + P + "PrinterSearchResult;", (s, a) => {
					var result = new JavaObject (JavaVm.FindClass (P + "PrinterSearchResult"));
					result ["channels"] = JavaVmCollections.NewArrayList (LabelPrinters.Paired.Select (d => (object) NewChannel (d, extraKey)));
					return result;
				});
			JavaVm.DefineClass (P + "PrinterSearchResult")
				.Method ("getChannels", "()Ljava/util/ArrayList;", (s, a) => s ["channels"]);

			JavaVm.DefineClass (P + "Channel")
				.Method ("getChannelInfo", "()Ljava/lang/String;", (s, a) => s ["channelInfo"])
				.Method ("getExtraInfo", "()Ljava/util/HashMap;", (s, a) => s ["extraInfo"])
				.Method ("getChannelType", "()L" + P + "Channel$ChannelType;", (s, a) => s ["channelType"]);

			// チャンネルを開く：プリンターが（まだ）ペアリングされていればドライバーを返す
			JavaVm.DefineClass (P + "PrinterDriverGenerator")
				.Method ("openChannel", "(L" + P + "Channel;)L" + P + "PrinterDriverGenerateResult;", (s, a) => {
					var channel = (JavaObject) a [0];
					var device = channel == null ? null : LabelPrinters.Find ((string) channel ["channelInfo"]);
					var result = new JavaObject (JavaVm.FindClass (P + "PrinterDriverGenerateResult"));
					if (device != null) {
						var driver = new JavaObject (JavaVm.FindClass (P + "PrinterDriver")) { State = device };
						device.IsOpen = true;
						result ["driver"] = driver;
					}
					return result;
				});
			JavaVm.DefineClass (P + "PrinterDriverGenerateResult")
				.Method ("getDriver", "()L" + P + "PrinterDriver;", (s, a) => s ["driver"]);

			JavaVm.DefineClass (P + "PrinterDriver")
				.Method ("getPrinterStatus", "()L" + P + "GetStatusResult;", (s, a) => {
					var device = OpenDevice (s);
					var status = new JavaObject (JavaVm.FindClass (P + "PrinterStatus"));
					status ["errorCode"] = JavaVm.GetStatic (printerErrorCode, device.Error.ToString ());
					var error = new JavaObject (JavaVm.FindClass (P + "GetStatusError"));
					error ["code"] = JavaVm.GetStatic (statusErrorCode, "NoError");
					var result = new JavaObject (JavaVm.FindClass (P + "GetStatusResult"));
					result ["printerStatus"] = status;
					result ["error"] = error;
					return result;
				})
				.Method ("requestTemplateInfoList", "()L" + P + "RequestPrinterInfoResult;", (s, a) => {
					var device = OpenDevice (s);
					var result = new JavaObject (JavaVm.FindClass (P + "RequestPrinterInfoResult"));
					result ["allInfo"] = JavaVmCollections.NewArrayList (device.TemplateKeys.Select (k => (object) JavaVmCollections.NewInteger (k)));
					return result;
				})
				.Method ("printTemplate", "(Ljava/lang/Integer;L" + S + "ITemplatePrintSettings;Ljava/util/ArrayList;)L" + P + "PrintError;", (s, a) => {
					var device = OpenDevice (s);
					var error = new JavaObject (JavaVm.FindClass (P + "PrintError"));
					string code = device.Error switch {
						LabelPrinterError.CoverOpen => "PrinterStatusErrorCoverOpen",
						LabelPrinterError.NoPaper => "PrinterStatusErrorPaperEmpty",
						_ => "NoError",
					};
					error ["code"] = JavaVm.GetStatic (printErrorCode, code);
					if (device.Error != LabelPrinterError.NoError)
						return error;
					var key = (JavaObject) a [0] ?? throw JavaVm.Throw ("java/lang/NullPointerException", "key");
					var settings = (JavaObject) a [1] ?? throw JavaVm.Throw ("java/lang/NullPointerException", "settings");
					var replacers = JavaVmCollections.Items (a [2]) ?? new List<object> ();
					device.Record (new LabelPrintJob {
						TemplateKey = (int) key ["value"],
						Copies = settings ["numCopies"] is int n ? n : 1,
						PrinterModel = (string) ((JavaObject) settings ["printerModel"])? ["name"],
						Replacers = replacers.Cast<JavaObject> ().Select (r => new KeyValuePair<string, string> ((string) r ["objectName"], (string) r ["value"])).ToList (),
						Encodes = replacers.Cast<JavaObject> ().Select (r => (string) ((JavaObject) r ["encode"])? ["name"]).ToList (),
					});
					return error;
				})
				.Method ("closeChannel", "()V", (s, a) => {
					((LabelPrinterDevice) s.State).IsOpen = false;
					return null;
				});

			JavaVm.DefineClass (P + "GetStatusResult")
				.Method ("getError", "()L" + P + "GetStatusError;", (s, a) => s ["error"])
				.Method ("getPrinterStatus", "()L" + P + "PrinterStatus;", (s, a) => s ["printerStatus"]);
			JavaVm.DefineClass (P + "GetStatusError")
				.Method ("getCode", "()L" + P + "GetStatusError$ErrorCode;", (s, a) => s ["code"]);
			JavaVm.DefineClass (P + "PrinterStatus")
				.Method ("getErrorCode", "()L" + P + "PrinterStatus$ErrorCode;", (s, a) => s ["errorCode"]);
			JavaVm.DefineClass (P + "PrintError")
				.Method ("getCode", "()L" + P + "PrintError$ErrorCode;", (s, a) => s ["code"]);
			JavaVm.DefineClass (P + "RequestPrinterInfoResult");

			JavaVm.DefineClass (P + "TemplateObjectReplacer")
				.Ctor ("(Ljava/lang/String;Ljava/lang/String;L" + P + "TemplateObjectReplacer$Encode;)V", (s, a) => {
					s ["objectName"] = a [0];
					s ["value"] = a [1];
					s ["encode"] = a [2];
				});

			// テンプレート印刷の設定（機種と枚数）
			foreach (var name in new [] { "RJ", "TD", "QL", "PT" }) {
				JavaVm.DefineClass (S + name + "TemplatePrintSettings", "java/lang/Object", S + "TemplatePrintSettings")
					.Ctor ("(L" + P + "PrinterModel;)V", (s, a) => {
						s ["printerModel"] = a [0];
						s ["numCopies"] = 1;
					})
					.Method ("getPrinterModel", "()L" + P + "PrinterModel;", (s, a) => s ["printerModel"])
					.Method ("getNumCopies", "()I", (s, a) => s ["numCopies"])
					.Method ("setNumCopies", "(I)V", (s, a) => { s ["numCopies"] = a [0]; return null; });
			}
		}

		static JavaObject NewChannel (LabelPrinterDevice device, JavaClass extraKey)
		{
			var channel = new JavaObject (JavaVm.FindClass (P + "Channel"));
			channel ["channelInfo"] = device.MacAddress;
			channel ["channelType"] = JavaVm.GetStatic (JavaVm.FindClass (P + "Channel$ChannelType"), "Bluetooth");
			channel ["extraInfo"] = JavaVmCollections.NewHashMap (new [] {
				new KeyValuePair<object, object> (JavaVm.GetStatic (extraKey, "ModelName"), device.ModelName),
				new KeyValuePair<object, object> (JavaVm.GetStatic (extraKey, "MACAddress"), device.MacAddress),
			});
			return channel;
		}

		/// <summary>ドライバーのプリンター。チャンネルが閉じていれば Java の例外。</summary>
		static LabelPrinterDevice OpenDevice (JavaObject driver)
		{
			var device = (LabelPrinterDevice) driver.State;
			if (!device.IsOpen)
				throw JavaVm.Throw ("java/lang/IllegalStateException", "channel is closed");
			return device;
		}
	}
}
