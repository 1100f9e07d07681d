// Stand-in for Cloud Firestore's Android SDK (Xamarin.Firebase.Firestore): collections keep the
// documents added to them for the run, each under a generated id.
using System;
using System.Collections.Generic;

namespace Firebase.Firestore
{
    public class FirebaseFirestore : Java.Lang.Object
    {
        readonly Dictionary<string, CollectionReference> collections = new Dictionary<string, CollectionReference> ();

        public static FirebaseFirestore Instance { get; } = new FirebaseFirestore ();

        public CollectionReference Collection (string collectionPath)
        {
            lock (collections)
            {
                if (!collections.TryGetValue (collectionPath, out var collection))
                {
                    collection = new CollectionReference (collectionPath);
                    collections [collectionPath] = collection;
                }
                return collection;
            }
        }
    }

    public class CollectionReference : Java.Lang.Object
    {
        readonly Dictionary<string, Java.Lang.Object> documents = new Dictionary<string, Java.Lang.Object> ();

        public CollectionReference (string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>The documents added so far, by their generated id.</summary>
        public IReadOnlyDictionary<string, Java.Lang.Object> Documents
        {
            get { lock (documents) return new Dictionary<string, Java.Lang.Object> (documents); }
        }

        /// <summary>Adds the document under a new id and gives back its reference.</summary>
        public DocumentReference Add (Java.Lang.Object data)
        {
            var id = Guid.NewGuid ().ToString ("N");
            lock (documents)
                documents [id] = data;
            return new DocumentReference (this, id);
        }
    }

    public class DocumentReference : Java.Lang.Object
    {
        public DocumentReference (CollectionReference parent, string id)
        {
            Parent = parent;
            Id = id;
        }

        public CollectionReference Parent { get; }

        public string Id { get; }
    }
}
