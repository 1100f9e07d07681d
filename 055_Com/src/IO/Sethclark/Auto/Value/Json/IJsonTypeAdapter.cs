/*
 * Binds a generic Java interface whose type parameter T is recorded only by the JavaTypeParameters
 * attribute. The C# interface is not generic, so any T value crosses as Java.Lang.Object. Both
 * members take an org.json JSONObject and a string.
 */
using System;
using Android.Runtime;

namespace IO.Sethclark.Auto.Value.Json {

	// Metadata.xml XPath interface reference: path="/api/package[@name='io.sethclark.auto.value.json']/interface[@name='JsonTypeAdapter']"
	[Register ("io/sethclark/auto/value/json/JsonTypeAdapter", "", "IO.Sethclark.Auto.Value.Json.IJsonTypeAdapterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IJsonTypeAdapter : IJavaObject, IDisposable
	{

		// The Object parameter lets this non-generic C# signature carry a value of any type, and
		// the Java method returns void.
		[global::Android.Runtime.Register ("a", "(Lorg/json/JSONObject;Ljava/lang/String;Ljava/lang/Object;)V", "GetA_Lorg_json_JSONObject_Ljava_lang_String_Ljava_lang_Object_Handler:IO.Sethclark.Auto.Value.Json.IJsonTypeAdapterInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void A (global::Org.Json.JSONObject p0, string p1, global::Java.Lang.Object p2);

		// The result comes back as Java.Lang.Object, so callers must cast it to the concrete type
		// they expect.
		[global::Android.Runtime.Register ("b", "(Lorg/json/JSONObject;Ljava/lang/String;)Ljava/lang/Object;", "GetB_Lorg_json_JSONObject_Ljava_lang_String_Handler:IO.Sethclark.Auto.Value.Json.IJsonTypeAdapterInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		global::Java.Lang.Object B (global::Org.Json.JSONObject p0, string p1);
	}
}
