/*
 * Sends one batch of log records to Firestore as a single document. The batch's start date, end
 * date and channel id go under field names supplied by the base class, and the records go in as a
 * Java list of string maps built by ToHashMap. Add stores the document in the base class's
 * collection and lets Firestore assign its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Firebase.Firestore;
using CyleRa.Business.Firestore;
using Java.Lang;
using Java.Util;

namespace CyleRa.Droid.Firestore
{
    public class FirestoreEventReporter : BaseFirestoreEventReporter
    {
        protected FirebaseFirestore FirestoreInstance => FirebaseFirestore.Instance;

        protected override void ReportPmpLogs(PmpLogsBatch batch)
        {
            var logs = batch.Records;
            var doc = new HashMap();

            doc.Put(BatchStartFieldName, batch.StartFormattedDate);
            doc.Put(BatchEndFieldName, batch.EndFormattedDate);
            doc.Put(BatchChannelIdFieldName, batch.ChannelId);
            doc.Put(CollectionEventsName, new Java.Util.ArrayList(logs.Select(ToHashMap).ToList()));

            FirestoreInstance.Collection(CollectionName).Add(doc);
        }

        protected virtual HashMap ToHashMap(IDictionary<string, string> keyValues)
        {
            var mapReturned = new HashMap();

            foreach (var (key, value) in keyValues)
            {
                // Keys and values are wrapped as Java strings so the Firestore SDK receives Java
                // objects rather than .NET strings.
                mapReturned.Put(new Java.Lang.String(key), new Java.Lang.String(value));
            }

            return mapReturned;
        }
    }
}
