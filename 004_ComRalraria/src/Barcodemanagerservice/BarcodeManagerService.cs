/*
 * Declares the integer codes of a Java scanner interface as C# constants, so callers can compare
 * results and pass arguments by name. BarcodeScanner holds every constant: the claim priorities,
 * the error codes and the scanner types. Each constant's Register attribute ties it to the Java
 * field with the same upper-case name. BarcodeScannerConsts inherits all of them and is marked
 * obsolete in favour of BarcodeScanner, so both names resolve to the same values. Neither class
 * can be created, because both are abstract and their constructors are closed to outside code.
 */
using Android.Runtime;
using System;

namespace Com.Ralraria.Barcodemanagerservice {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']"
	[Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'BarcodeScanner' type. This type will be removed in a future release.")]
	public abstract class BarcodeScannerConsts : global::Com.Ralraria.Barcodemanagerservice.BarcodeScanner {

		/// <summary>
		/// The constructor is private, so no class can derive from BarcodeScannerConsts, and
		/// because the class is abstract it can't be created either. Its only use is reaching the
		/// inherited constants through this name, which the compiler then flags with the Obsolete
		/// message. The private constructor can still chain to the internal base constructor
		/// because both are in the same assembly.
		/// </summary>
		private BarcodeScannerConsts ()
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']"
	[Register ("com/ralraria/barcodemanagerservice/IBarcodeScanner", DoNotGenerateAcw=true)]
	public abstract class BarcodeScanner : Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='CLAIM_PRIORITY_BELOW_NORMAL']"
		[Register ("CLAIM_PRIORITY_BELOW_NORMAL")]
		public const int ClaimPriorityBelowNormal = -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='CLAIM_PRIORITY_NORMAL']"
		[Register ("CLAIM_PRIORITY_NORMAL")]
		public const int ClaimPriorityNormal = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_FILE_IO']"
		[Register ("ERROR_FILE_IO")]
		public const int ErrorFileIo = 5;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_NULL_POINTER']"
		[Register ("ERROR_NULL_POINTER")]
		public const int ErrorNullPointer = 7;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SCANNER_ALREADY_CLAIMED']"
		[Register ("ERROR_SCANNER_ALREADY_CLAIMED")]
		public const int ErrorScannerAlreadyClaimed = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SCANNER_LOW_PRIORITY']"
		[Register ("ERROR_SCANNER_LOW_PRIORITY")]
		public const int ErrorScannerLowPriority = 4;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SCANNER_NOT_CLAIMED']"
		[Register ("ERROR_SCANNER_NOT_CLAIMED")]
		public const int ErrorScannerNotClaimed = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SCANNER_NOT_OWNER']"
		[Register ("ERROR_SCANNER_NOT_OWNER")]
		public const int ErrorScannerNotOwner = 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SERVICE_HAS_BEEN_DESTROYED']"
		[Register ("ERROR_SERVICE_HAS_BEEN_DESTROYED")]
		public const int ErrorServiceHasBeenDestroyed = 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_SUCCESS']"
		[Register ("ERROR_SUCCESS")]
		public const int ErrorSuccess = -1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='ERROR_UNKNOWN']"
		[Register ("ERROR_UNKNOWN")]
		public const int ErrorUnknown = 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='SCANNER_TYPE_1D']"
		[Register ("SCANNER_TYPE_1D")]
		public const int ScannerType1d = 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='SCANNER_TYPE_2D']"
		[Register ("SCANNER_TYPE_2D")]
		public const int ScannerType2d = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='SCANNER_TYPE_2D_LONG']"
		[Register ("SCANNER_TYPE_2D_LONG")]
		public const int ScannerType2dLong = 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.ralraria.barcodemanagerservice']/interface[@name='IBarcodeScanner']/field[@name='SCANNER_TYPE_UNKNOW']"
		[Register ("SCANNER_TYPE_UNKNOW")]
		public const int ScannerTypeUnknow = 0;

		/// <summary>
		/// Because this constructor is internal, only types in this assembly, such as
		/// BarcodeScannerConsts, can derive from BarcodeScanner. The values are const, so each use
		/// is copied into the calling code at compile time. Success is ErrorSuccess, which is -1,
		/// while 0 is ErrorUnknown, so a result of 0 does not mean success. The value -1 is also
		/// ClaimPriorityBelowNormal, so an error code and a priority can't be told apart by value
		/// alone.
		/// </summary>
		internal BarcodeScanner ()
		{
		}
	}
}
