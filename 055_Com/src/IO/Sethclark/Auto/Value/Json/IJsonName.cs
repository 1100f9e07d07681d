/*
 * Binds a Java annotation type as a C# interface deriving from IAnnotation. Its single member has
 * the JNI signature ()Ljava/lang/String;, so it takes no arguments and returns a string.
 */
using Android.Runtime;

namespace IO.Sethclark.Auto.Value.Json {

	// Metadata.xml XPath interface reference: path="/api/package[@name='io.sethclark.auto.value.json']/interface[@name='JsonName']"
	[global::Android.Runtime.Register ("io/sethclark/auto/value/json/JsonName", "", "IO.Sethclark.Auto.Value.Json.IJsonNameInvoker")]
	public interface IJsonName : global::Java.Lang.Annotation.IAnnotation, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		[global::Android.Runtime.Register ("a", "()Ljava/lang/String;", "GetAHandler:IO.Sethclark.Auto.Value.Json.IJsonNameInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		string A ();
	}
}
