/*
 * Holds one typed remote setting as an observable value. The constructor resolves the key string
 * once and seeds a BehaviorSubject with the default, so subscribers and GetValue see the default
 * until the first Refresh. Refresh reads through the located service, passing the same default,
 * and pushes the result. Every Refresh therefore emits, even when the value has not changed.
 */
using System;
using System.Reactive.Subjects;

namespace CyleRa.Business.RemoteConfigs
{
        public class RemoteConfigField<T> : IRemoteConfig
        {
                protected string key;
                protected T defaultValue;

                /// <summary>
                /// The service is looked up on each access rather than stored, so constructing a
                /// field does not need it; only Refresh does.
                /// </summary>
                protected virtual IFirebaseRemoteConfigService FirebaseRemoteConfigService => Locator.Get<IFirebaseRemoteConfigService>();

                public BehaviorSubject<T> Subject { get; }

                #region constructor 
                /// <summary>
                /// Constructor with default value
                /// </summary>
                public RemoteConfigField( RemoteConfigKey key, T defaultValue )
                {
                        this.defaultValue = defaultValue;
                        this.key = key.GetKey();
                        Subject = new BehaviorSubject<T>( defaultValue );
                }
                #endregion constructor

                #region IRemoteConfig implementation 
                public virtual void Refresh()
                {
                        // The field's own default is passed down, so a null string from the remote
                        // source publishes the default, not null.
                        T value = FirebaseRemoteConfigService.GetValue( key, defaultValue );

                        Subject.OnNext( value );
                }

                public virtual T GetValue()
                {
                        try
                        {
                                // BehaviorSubject.Value throws once the subject is disposed or has
                                // errored. The catch turns that into the default value.
                                return Subject.Value;
                        }
                        catch ( Exception ex )
                        {
                                LogException( ex );
                        }

                        return defaultValue;
                }

                protected virtual void LogException( Exception ex )
                {
                }
                #endregion IRemoteConfig implementation
        }
}
