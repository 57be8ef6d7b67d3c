/*
 * Lets tests replace what StandardRelyingPartyApplicationStore does for its GetKey, GetKeys,
 * RemoveKey, StoreKey and StoreNonce methods and its parameterless constructor, either for the one
 * instance this shim wraps or, through AllInstances, for every instance of the type. Each setter
 * takes a test delegate and registers it with the shim runtime under the target method's name,
 * return type and parameter types. Instance-level setters first adapt the delegate so it also
 * accepts the store instance, then limit the detour to base.Instance. AllInstances setters pass a
 * null instance so the detour reaches every object. Bind forwards one of three store interfaces to
 * another object, and Behavior, BehaveAsCurrent and BehaveAsNotImplemented set what unconfigured
 * members do across the whole type.
 */
using DotNetOpenAuth.Messaging.Bindings;
using DotNetOpenAuth.OpenId;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;

namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    /// <summary>Shim type for <see cref="StandardRelyingPartyApplicationStore" /></summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("StandardRelyingPartyApplicationStore 的填充码")]
    [ShimClass(typeof(StandardRelyingPartyApplicationStore))]
    public class ShimStandardRelyingPartyApplicationStore : ShimBase<StandardRelyingPartyApplicationStore> {

        /// <summary>Initializes a new runtime shim for all instances of <see cref="StandardRelyingPartyApplicationStore" />.</summary>
        public ShimStandardRelyingPartyApplicationStore() {
        }

        /// <summary>Initializes a new instance shim for a specific instance of <see cref="StandardRelyingPartyApplicationStore" />.</summary>
        public ShimStandardRelyingPartyApplicationStore(StandardRelyingPartyApplicationStore instance) : base(instance) {
        }

        /// <summary>Sets the current behavior for all methods of all instances to the standard behavior of <see cref="T:Microsoft.QualityTools.Testing.Fakes.ShimBehaviors.CurrentProxy" />.</summary>
        public static void BehaveAsCurrent() {
            // Goes through the Behavior setter, so the CurrentProxy behavior is attached to the
            // type as a whole rather than to the wrapped instance.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the current behavior for all methods of all instances to the standard behavior of <see cref="T:Microsoft.QualityTools.Testing.Fakes.ShimBehaviors.NotImplemented" />.</summary>
        public static void BehaveAsNotImplemented() {
            // Same type-wide path as BehaveAsCurrent; with NotImplemented attached, a member left
            // unconfigured throws when called instead of running the store's own code.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Gets or sets the behavior for all methods of all instances.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Only a setter exists, so a test cannot read back which behavior is attached and must
            // keep its own reference if it needs one.
            set {
                // Attaches the behavior to the StandardRelyingPartyApplicationStore type itself,
                // not to base.Instance, so one assignment changes the fallback for every instance
                // at once.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), value);
            }
        }

        /// <summary>Initializes a new instance of the <see cref="ShimStandardRelyingPartyApplicationStore" /> shim to configure the behavior of methods that are not explicitly configured.</summary>
        /// <param name="target">Target instance. Call methods of this instance.</param>
        public ShimStandardRelyingPartyApplicationStore Bind(global::DotNetOpenAuth.Messaging.Bindings.ICryptoKeyStore target) {
            // Comparing as object keeps this a plain reference check on the argument.
            if ((object)target == null) {
                // Throwing before ShimRuntime.Bind runs means a null target leaves the shim's
                // existing setup as it was.
                throw new global::System.ArgumentNullException("target");
            }
            // Binds the shimmed store's ICryptoKeyStore members to the matching members of target,
            // so calls to those members on the store run target's code unless a delegate has been
            // set for them.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, ShimStandardRelyingPartyApplicationStore, global::DotNetOpenAuth.Messaging.Bindings.ICryptoKeyStore>(this, target);
            // Returning the shim itself lets a test chain several Bind calls, for example one for
            // each store interface.
            return this;
        }

        /// <summary>Initializes a new instance of the <see cref="ShimStandardRelyingPartyApplicationStore" /> shim to configure the behavior of methods that are not explicitly configured.</summary>
        /// <param name="target">Target instance. Call methods of this instance.</param>
        public ShimStandardRelyingPartyApplicationStore Bind(global::DotNetOpenAuth.Messaging.Bindings.INonceStore target) {
            // Same null guard as the ICryptoKeyStore overload, checked before anything is bound.
            if ((object)target == null) {
                throw new global::System.ArgumentNullException("target");
            }
            // Binds the INonceStore members to target. If the argument's static type implements
            // more than one of the three interfaces, the call to Bind is ambiguous at compile
            // time, so cast the argument to the interface wanted.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, ShimStandardRelyingPartyApplicationStore, global::DotNetOpenAuth.Messaging.Bindings.INonceStore>(this, target);
            // Returns this, as the other Bind overloads do, so the calls can be chained in any
            // order.
            return this;
        }

        /// <summary>Initializes a new instance of the <see cref="ShimStandardRelyingPartyApplicationStore" /> shim to configure the behavior of methods that are not explicitly configured.</summary>
        /// <param name="target">Target instance. Call methods of this instance.</param>
        public ShimStandardRelyingPartyApplicationStore Bind(global::DotNetOpenAuth.OpenId.IOpenIdApplicationStore target) {
            // A null target throws here and nothing is bound.
            if ((object)target == null) {
                throw new global::System.ArgumentNullException("target");
            }
            // Binds the IOpenIdApplicationStore members of the shimmed store to target, using the
            // same runtime call as the other two overloads with a different interface type
            // argument.
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, ShimStandardRelyingPartyApplicationStore, global::DotNetOpenAuth.OpenId.IOpenIdApplicationStore>(this, target);
            return this;
        }

        /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.GetKey(System.String,System.String)" /> is called.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> GetKeyStringString {
            // The attribute ties this setter to the store's GetKey method for the shim runtime.
            [ShimMethod("GetKey", 20)]
            set {
                // Uncurrify turns the test's delegate, which takes only the two strings, into one
                // that also takes the store instance as its first argument, the shape the runtime
                // uses for instance methods.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> @delegate = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>(value);
                // Registers the detour only for base.Instance and finds the method by the name
                // "GetKey", a CryptoKey return type and a (string, string) parameter list; all
                // three must agree with the real method for the detour to match it.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), base.Instance, "GetKey", typeof(global::DotNetOpenAuth.Messaging.Bindings.CryptoKey), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String) });
            }
        }

        /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.GetKeys(System.String)" /> is called.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.String, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>> GetKeysString {
            // Ties this setter to the GetKeys method.
            [ShimMethod("GetKeys", 20)]
            set {
                // Same adaptation as for GetKey: the test delegate takes one string and returns
                // the key pairs, and the wrapper adds the ignored instance parameter in front.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>> @delegate = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>>(value);
                // The return type passed here is the full IEnumerable of KeyValuePair<string,
                // CryptoKey>, and the parameter list holds a single string; these pick out the
                // GetKeys overload to detour.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), base.Instance, "GetKeys", typeof(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>), new global::System.Type[] { typeof(global::System.String) });
            }
        }

        /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.RemoveKey(System.String,System.String)" /> is called.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.String, global::System.String> RemoveKeyStringString {
            // Ties this setter to RemoveKey.
            [ShimMethod("RemoveKey", 20)]
            set {
                // RemoveKey returns nothing, so the test supplies an Action of two strings, and
                // Uncurrify gives it the store instance as an extra first argument.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String> @delegate = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String>(value);
                // typeof(void) stands for the missing return value when the method is matched; the
                // two string types select the RemoveKey(string, string) signature.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), base.Instance, "RemoveKey", typeof(void), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String) });
            }
        }

        /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.StoreKey(System.String,System.String,DotNetOpenAuth.Messaging.Bindings.CryptoKey)" /> is called.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> StoreKeyStringStringCryptoKey {
            // Ties this setter to StoreKey.
            [ShimMethod("StoreKey", 20)]
            set {
                // The wrapped Action keeps the test's (string, string, CryptoKey) arguments in
                // order after the added instance parameter.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> @delegate = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>(value);
                // Matches StoreKey by name, void return and a (string, string, CryptoKey)
                // parameter list, for the wrapped instance only.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), base.Instance, "StoreKey", typeof(void), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::DotNetOpenAuth.Messaging.Bindings.CryptoKey) });
            }
        }

        /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.StoreNonce(System.String,System.String,System.DateTime)" /> is called.</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.String, global::System.String, global::System.DateTime, global::System.Boolean> StoreNonceStringStringDateTime {
            // Ties this setter to StoreNonce.
            [ShimMethod("StoreNonce", 20)]
            set {
                // The test's delegate returns a bool, so it is a Func rather than an Action;
                // Uncurrify puts the store instance ahead of the two strings and the DateTime.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::System.DateTime, global::System.Boolean> @delegate = Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::System.DateTime, global::System.Boolean>(value);
                // Registers the detour for base.Instance with a Boolean return type and a (string,
                // string, DateTime) parameter list.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), base.Instance, "StoreNonce", typeof(global::System.Boolean), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::System.DateTime) });
            }
        }

        /// <summary>Sets the shim behavior for all methods of all instances with a standard delegate to attach to the appropriate constructor or static constructor of the type</summary>
        /// <remarks>If the shim behavior for the constructor is set to default behavior, no constructor will be called.</remarks>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore> Constructor {
            // This property is static, unlike the instance-level setters above, because a
            // constructor detour cannot be tied to an object that does not yet exist.
            [ShimMethod(".ctor", 20)]
            set {
                // The value is passed without Uncurrify, since its one parameter is already the
                // new instance; the null instance makes it apply to every construction, and the
                // empty Type array selects only the parameterless constructor.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, ".ctor", typeof(void), new global::System.Type[0]);
            }
        }

        /// <summary>Includes types associated with all instances of this shim.</summary>
        public static class AllInstances {

            /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.GetKey(System.String,System.String)" /> is called.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> GetKeyStringString {
                // Ties this static setter to GetKey for every instance.
                [ShimMethod("GetKey", 20)]
                set {
                    // The delegate already takes the store as its first argument, so it is used as
                    // given, and the test can tell which instance was called.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> @delegate = value;
                    // Passing null in place of an instance registers GetKey's detour for all
                    // StoreRelyingParty instances, matched on the same name, return type and
                    // (string, string) parameters as the instance-level setter.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, "GetKey", typeof(global::DotNetOpenAuth.Messaging.Bindings.CryptoKey), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String) });
                }
            }

            /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.GetKeys(System.String)" /> is called.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>> GetKeysString {
                // Ties this static setter to GetKeys.
                [ShimMethod("GetKeys", 20)]
                set {
                    // The test's delegate receives the store and the string and returns the key
                    // pairs directly, with no adaptation.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>> @delegate = value;
                    // The null instance spreads the detour to every object; the single string in
                    // the Type array picks the GetKeys overload.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, "GetKeys", typeof(global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey>>), new global::System.Type[] { typeof(global::System.String) });
                }
            }

            /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.RemoveKey(System.String,System.String)" /> is called.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String> RemoveKeyStringString {
                // Ties this static setter to RemoveKey.
                [ShimMethod("RemoveKey", 20)]
                set {
                    // The delegate takes the store instance first, then the two strings.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String> @delegate = value;
                    // Registers RemoveKey with a void return for all instances, because null is
                    // passed where a specific instance would go.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, "RemoveKey", typeof(void), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String) });
                }
            }

            /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.StoreKey(System.String,System.String,DotNetOpenAuth.Messaging.Bindings.CryptoKey)" /> is called.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> StoreKeyStringStringCryptoKey {
                // Ties this static setter to StoreKey.
                [ShimMethod("StoreKey", 20)]
                set {
                    // The Action's first parameter is whichever store instance was called,
                    // followed by the two strings and the CryptoKey.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::DotNetOpenAuth.Messaging.Bindings.CryptoKey> @delegate = value;
                    // Registers StoreKey for every instance, matched by a void return and a
                    // (string, string, CryptoKey) parameter list.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, "StoreKey", typeof(void), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::DotNetOpenAuth.Messaging.Bindings.CryptoKey) });
                }
            }

            /// <summary>Sets the shim behavior when <see cref="StandardRelyingPartyApplicationStore.StoreNonce(System.String,System.String,System.DateTime)" /> is called.</summary>
            public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::System.DateTime, global::System.Boolean> StoreNonceStringStringDateTime {
                // Ties this static setter to StoreNonce.
                [ShimMethod("StoreNonce", 20)]
                set {
                    // The test's Func receives the called instance plus the two strings and the
                    // DateTime, and its bool result becomes StoreNonce's result.
                    Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore, global::System.String, global::System.String, global::System.DateTime, global::System.Boolean> @delegate = value;
                    // Registers StoreNonce for all instances, with a Boolean return type and a
                    // (string, string, DateTime) parameter list.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(@delegate, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore), null, "StoreNonce", typeof(global::System.Boolean), new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::System.DateTime) });
                }
            }
        }
    }
}
