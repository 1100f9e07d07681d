/*
 * Binds a Java registration-manager interface, its nested Editor and its nested event listener for
 * use from C#. The manager exposes state as read-only properties: a string-to-string attribute
 * map, a contact key, a device id, a signed string, a system token and a tag set. Edit hands out
 * an Editor. Every Editor member except Commit returns an Editor, so calls chain, and Commit ends
 * the chain with a boolean result. A listener passed to RegisterForRegistrationEvents receives
 * Registration objects through OnRegistrationReceived.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Registration {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.registration']/interface[@name='RegistrationManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker")]
	public interface IRegistrationManager : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// A java.util.Map from getAttributes surfaces as IDictionary&lt;string, string&gt;. This
		/// interface declares no setter for it; the Editor's SetAttribute, ClearAttribute and
		/// ClearAttributes are the writers shown.
		/// </summary>
		IDictionary<string, string> Attributes {
			[global::Android.Runtime.Register ("getAttributes", "()Ljava/util/Map;", "GetGetAttributesHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// Bound to getContactKey with the signature ()Ljava/lang/String;. The matching writer is
		/// the Editor's SetContactKey.
		/// </summary>
		string ContactKey {
			[global::Android.Runtime.Register ("getContactKey", "()Ljava/lang/String;", "GetGetContactKeyHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// DeviceId and SystemToken have no writer on the Editor in this file, so managed code here
		/// can only read them.
		/// </summary>
		string DeviceId {
			[global::Android.Runtime.Register ("getDeviceId", "()Ljava/lang/String;", "GetGetDeviceIdHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// This is the read side of the Editor's SetSignedString.
		/// </summary>
		string SignedString {
			[global::Android.Runtime.Register ("getSignedString", "()Ljava/lang/String;", "GetGetSignedStringHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		string SystemToken {
			[global::Android.Runtime.Register ("getSystemToken", "()Ljava/lang/String;", "GetGetSystemTokenHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// A java.util.Set maps to ICollection&lt;string&gt;, and under the Java Set contract each
		/// tag appears at most once. The writers are AddTag, AddTags, RemoveTag, RemoveTags and
		/// ClearTags on the Editor.
		/// </summary>
		ICollection<string> Tags {
			[global::Android.Runtime.Register ("getTags", "()Ljava/util/Set;", "GetGetTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
			get;
		}

		/// <summary>
		/// Returns the nested Editor interface. Because every Editor member except Commit returns
		/// an Editor, a chain such as Edit().AddTag(x).SetContactKey(y).Commit() can start from
		/// this call.
		/// </summary>
		[global::Android.Runtime.Register ("edit", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetEditHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor Edit ();

		/// <summary>
		/// Pairs with UnregisterForRegistrationEvents, which takes the same nested listener type;
		/// both return void.
		/// </summary>
		[global::Android.Runtime.Register ("registerForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetRegisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void RegisterForRegistrationEvents (Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0);

		[global::Android.Runtime.Register ("unregisterForRegistrationEvents", "(Lcom/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener;)V", "GetUnregisterForRegistrationEvents_Lcom_salesforce_marketingcloud_registration_RegistrationManager_RegistrationEventListener_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void UnregisterForRegistrationEvents (Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListener p0);
	}

	/// <summary>
	/// The nested Java type RegistrationManager$Editor is bound as its own C# interface. Every
	/// method below except Commit has a JNI signature ending in ...RegistrationManager$Editor;, so
	/// it returns an Editor for chaining.
	/// </summary>
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager$Editor", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker")]
	public interface IRegistrationManagerEditor : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		/// <summary>
		/// AddTag takes one string. AddTags comes in two overloads below: one for a Java Iterable
		/// and one for a string array.
		/// </summary>
		[global::Android.Runtime.Register ("addTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTag (string p0);

		/// <summary>
		/// Takes Java.Lang.IIterable rather than IEnumerable&lt;string&gt;, so a .NET collection
		/// has to be a Java iterable first. The string-array overload avoids that step.
		/// </summary>
		[global::Android.Runtime.Register ("addTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTags (global::Java.Lang.IIterable p0);

		/// <summary>
		/// params lets a caller write AddTags("a", "b"), which passes a two-element array that maps
		/// to a Java String[] per ([Ljava/lang/String;). Called with no arguments, it passes an
		/// empty array.
		/// </summary>
		[global::Android.Runtime.Register ("addTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetAddTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor AddTags (params string[] p0);

		/// <summary>
		/// ClearAttribute takes a single string. ClearAttributes has the same Iterable and
		/// params-array pair of overloads as AddTags.
		/// </summary>
		[global::Android.Runtime.Register ("clearAttribute", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttribute_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttribute (string p0);

		[global::Android.Runtime.Register ("clearAttributes", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttributes (global::Java.Lang.IIterable p0);

		[global::Android.Runtime.Register ("clearAttributes", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearAttributes_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearAttributes (params string[] p0);

		/// <summary>
		/// ClearTags takes no arguments, while the attribute-clearing members all take strings.
		/// </summary>
		[global::Android.Runtime.Register ("clearTags", "()Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetClearTagsHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor ClearTags ();

		/// <summary>
		/// The signature ()Z returns a Java boolean as a C# bool rather than an Editor, so nothing
		/// can chain after Commit.
		/// </summary>
		[global::Android.Runtime.Register ("commit", "()Z", "GetCommitHandler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		bool Commit ();

		/// <summary>
		/// RemoveTag and the two RemoveTags overloads mirror AddTag and AddTags in the same three
		/// shapes: one string, a Java Iterable, or a params string array.
		/// </summary>
		[global::Android.Runtime.Register ("removeTag", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTag_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTag (string p0);

		[global::Android.Runtime.Register ("removeTags", "(Ljava/lang/Iterable;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_Ljava_lang_Iterable_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTags (global::Java.Lang.IIterable p0);

		[global::Android.Runtime.Register ("removeTags", "([Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetRemoveTags_arrayLjava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor RemoveTags (params string[] p0);

		/// <summary>
		/// Takes two strings, (Ljava/lang/String;Ljava/lang/String;), which matches the
		/// string-to-string shape of the Attributes map.
		/// </summary>
		[global::Android.Runtime.Register ("setAttribute", "(Ljava/lang/String;Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetAttribute_Ljava_lang_String_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetAttribute (string p0, string p1);

		/// <summary>
		/// This is the write side for ContactKey; like the other setters, it returns the Editor.
		/// </summary>
		[global::Android.Runtime.Register ("setContactKey", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetContactKey_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetContactKey (string p0);

		/// <summary>
		/// This is the write side for SignedString, with one string argument and an Editor result.
		/// </summary>
		[global::Android.Runtime.Register ("setSignedString", "(Ljava/lang/String;)Lcom/salesforce/marketingcloud/registration/RegistrationManager$Editor;", "GetSetSignedString_Ljava_lang_String_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditorInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerEditor SetSignedString (string p0);
	}

	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/registration/RegistrationManager$RegistrationEventListener", "", "Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListenerInvoker")]
	public interface IRegistrationManagerRegistrationEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{

		/// <summary>
		/// The signature (Lcom/salesforce/marketingcloud/registration/Registration;)V means Java
		/// passes one Registration object and expects nothing back.
		/// </summary>
		[global::Android.Runtime.Register ("onRegistrationReceived", "(Lcom/salesforce/marketingcloud/registration/Registration;)V", "GetOnRegistrationReceived_Lcom_salesforce_marketingcloud_registration_Registration_Handler:Com.Salesforce.Marketingcloud.Registration.IRegistrationManagerRegistrationEventListenerInvoker, CyleRa.Mobile.Salesforce.Bindings.Android")]
		void OnRegistrationReceived (Com.Salesforce.Marketingcloud.Registration.Registration p0);
	}
}
