/*
 * Binds a Java annotation type as a C# interface deriving from IAnnotation. Its one member's
 * registered JNI signature, ()Ljava/lang/String;, gives it no arguments and a String result.
 */
using Android.Runtime;

namespace IO.Sethclark.Auto.Value.Json {

	// Metadata.xml XPath interface reference: path="/api/package[@name='io.sethclark.auto.value.json']/interface[@name='DefaultValue']"
	[global::Android.Runtime.Register ("io/sethclark/auto/value/json/DefaultValue", "", "IO.Sethclark.Auto.Value.Json.IDefaultValueInvoker")]
	public interface IDefaultValue : global::Java.Lang.Annotation.IAnnotation, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		[global::Android.Runtime.Register ("a", "()Ljava/lang/String;", "GetAHandler:IO.Sethclark.Auto.Value.Json.IDefaultValueInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		string A ();
	}
}
