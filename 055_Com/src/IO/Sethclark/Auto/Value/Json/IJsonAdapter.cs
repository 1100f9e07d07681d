/*
 * Binds a Java annotation type as a C# interface deriving from IAnnotation. Its one member's JNI
 * signature, ()Ljava/lang/Class;, returns Java.Lang.Class rather than System.Type.
 */
using Android.Runtime;

namespace IO.Sethclark.Auto.Value.Json {

	// Metadata.xml XPath interface reference: path="/api/package[@name='io.sethclark.auto.value.json']/interface[@name='JsonAdapter']"
	[global::Android.Runtime.Register ("io/sethclark/auto/value/json/JsonAdapter", "", "IO.Sethclark.Auto.Value.Json.IJsonAdapterInvoker")]
	public interface IJsonAdapter : global::Java.Lang.Annotation.IAnnotation, global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		[global::Android.Runtime.Register ("a", "()Ljava/lang/Class;", "GetAHandler:IO.Sethclark.Auto.Value.Json.IJsonAdapterInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		global::Java.Lang.Class A ();
	}
}
