/*
 * Abstract base for reading remote configuration. Subclasses supply the fetch and the four typed
 * getters, and GetValue<T> sends a generic request to the getter that matches T exactly. Only
 * string, bool, double and long are routed. Any other T returns the caller's default without
 * calling a getter.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Business.Util;

namespace CyleRa.Business.RemoteConfigs
{
        public abstract class FirebaseRemoteConfigService : IFirebaseRemoteConfigService
        {
                public abstract Task<bool> FetchAndActivateAsync(long minimumFetchIntervalInSeconds = 60 );
                public abstract string GetString(string key);
                public abstract bool GetBool(string key);
                public abstract double GetDouble(string key);
                public abstract long GetLong(string key);

                public virtual T GetValue<T>(string key, T defaultValue = default )
                {
                        object value;

                        // The comparison is by exact type, so T of int or long? does not match
                        // long and falls through to the default.
                        if ( typeof( T ) == typeof( string ) )
                        {
                                value = GetString( key );
                        }
                        else if ( typeof( T ) == typeof( bool ) )
                        {
                                value = GetBool( key );
                        }
                        else if ( typeof( T ) == typeof( double ) )
                        {
                                value = GetDouble( key );
                        }
                        else if ( typeof( T ) == typeof( long ) )
                        {
                                value = GetLong( key );
                        }
                        else
                        {
                                return defaultValue;
                        }

                        // Boxed bool, double and long results are never null, so in practice only
                        // a null string from GetString falls back to defaultValue.
                        if ( value != null )
                        {
                                return (T)value;
                        }

                        return defaultValue;
                }


                protected virtual void LogException( Exception ex )
                {
                }
        }
}
