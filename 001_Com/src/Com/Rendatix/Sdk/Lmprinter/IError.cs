/*
 * Binds a Java error interface as two read-only properties, mapped to the Java getters for a
 * recovery-suggestion string and a user-info map. Both properties are declared nullable.
 */
namespace Com.Rendatix.Sdk.Lmprinter;

[global::Android.Runtime.Register("com/rendatix/sdk/lmprinter/Error", "", "Com.Rendatix.Sdk.Lmprinter.IErrorInvoker")]
public interface IError : global::Android.Runtime.IJavaObject
{
	string? ErrorRecoverySuggestion {
		[global::Android.Runtime.Register ("getErrorRecoverySuggestion", "()Ljava/lang/String;", "GetGetErrorRecoverySuggestionHandler:Com.Rendatix.Sdk.Lmprinter.IErrorInvoker, FenriLix.Android")] get;
	}

	/// <summary>
	/// The Java Map comes across as an IDictionary keyed by Java objects. The dictionary and its
	/// values are declared nullable.
	/// </summary>
	global::System.Collections.Generic.IDictionary<global::Java.Lang.Object, global::Java.Lang.Object?>? ErrorUserInfo {
		[global::Android.Runtime.Register ("getErrorUserInfo", "()Ljava/util/Map;", "GetGetErrorUserInfoHandler:Com.Rendatix.Sdk.Lmprinter.IErrorInvoker, FenriLix.Android")]
		get;
	}
}
