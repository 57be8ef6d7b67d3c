namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes {
    using System;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    using Microsoft.QualityTools.Testing.Fakes;
    

    /// <summary>Shim type for OpenIdRelyingParty</summary>
    [ShimClass(typeof(OpenIdRelyingParty))]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplay("OpenIdRelyingParty 的填充码")]
    public class ShimOpenIdRelyingParty : ShimBase<OpenIdRelyingParty> {
        
        /// <summary>
        /// Takes no object, so the per-object setters below pass whatever Instance the base class
        /// holds. The static members and AllInstances work without one.
        /// </summary>
        public ShimOpenIdRelyingParty()
        {
        }

        /// <summary>
        /// Wraps an existing object. The per-object setters then change only that object's calls
        /// and leave other OpenIdRelyingParty objects untouched.
        /// </summary>
        public ShimOpenIdRelyingParty(OpenIdRelyingParty instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Sets the static behavior to CurrentProxy
        /// </summary>
        public static void BehaveAsCurrent() {
            // Sets the fallback used by OpenIdRelyingParty members that have no delegate of their
            // own, for the whole type.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        /// Sets the static behavior to NotImplemented
        /// </summary>
        public static void BehaveAsNotImplemented() {
            // Same as BehaveAsCurrent, but with the NotImplemented fallback. It is still
            // type-wide, so it also reaches objects wrapped by other shims.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>
        /// Sets the static behavior for the shim type.
        /// </summary>
        public static IShimBehavior Behavior {
            set {
                // AttachToType sets the fallback for the whole OpenIdRelyingParty type, not just
                // the object this shim wraps, so it reaches every instance in the test. The
                // property has no getter, so the current behaviour cannot be read back here.
                ShimBehaviors.AttachToType(typeof(OpenIdRelyingParty), value);
            }
        }

        /// <summary>Sets the delegate implementation of the Behaviors property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Collections.Generic.ICollection<IRelyingPartyBehavior>> BehaviorsGet {
            // In this file 20 always pairs with a public instance setter, 36 with a non-public
            // instance setter, 24 with a public static setter and 40 with a non-public static
            // setter.
            [ShimMethod("get_Behaviors", 20)]
            set {
                 // The test's delegate takes no receiver. Uncurrify adds the OpenIdRelyingParty
                 // parameter the runtime passes, and Instance limits the detour to the object this
                 // shim wraps.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_Behaviors" , typeof(System.Collections.Generic.ICollection<IRelyingPartyBehavior>));
            }
        }

        /// <summary>Binds the members of the interface to the shim.</summary>
        public ShimOpenIdRelyingParty Bind(IDisposable target) {
            // A null target is rejected before the runtime is touched, so a failed call leaves
            // nothing bound.
            if (target == null) throw new ArgumentNullException("target");
            ShimRuntime.Bind(this, target);
            // Returns this so a test can chain further setters after binding.
            return this;
        }
        /// <summary>Sets the delegate implementation of the CanSignCallbackArguments property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Boolean> CanSignCallbackArgumentsGet {
            [ShimMethod("get_CanSignCallbackArguments", 36)]
            set {
                 // The CanSignCallbackArguments getter is non-public, so it uses the non-public
                 // setter even though the setter names a public property.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_CanSignCallbackArguments" , typeof(System.Boolean));
            }
        }

        /// <summary>Sets the delegate implementation of the Channel property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.Messaging.Channel> ChannelGet {
            [ShimMethod("get_Channel", 20)]
            set {
                 // A property's getter and setter are separate methods. Replacing get_Channel does
                 // not intercept values written through set_Channel, and the reverse also holds.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_Channel" , typeof(DotNetOpenAuth.Messaging.Channel));
            }
        }

        /// <summary>Sets the delegate implementation of the Channel property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<DotNetOpenAuth.Messaging.Channel> ChannelSetChannel {
            [ShimMethod("set_Channel", 20)]
            set {
                 // The void return type comes first and the Channel parameter follows, matching
                 // the setter's signature.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "set_Channel" , typeof(void), typeof(DotNetOpenAuth.Messaging.Channel));
            }
        }

        /// <summary>Sets the delegate implementation of the .ctor method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Action<OpenIdRelyingParty> Constructor {
            [ShimMethod(".ctor", 20)]
            set {
                 // Constructor shims are static and skip Uncurrify. The delegate already receives
                 // the object under construction as its first parameter, and the null instance
                 // applies the detour to every construction through this overload. This overload
                 // takes no further arguments.
                 ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, ".ctor" , typeof(void));
            }
        }

        /// <summary>Sets the delegate implementation of the .ctor method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Action<OpenIdRelyingParty, DotNetOpenAuth.Messaging.Bindings.ICryptoKeyStore, DotNetOpenAuth.Messaging.Bindings.INonceStore> ConstructorICryptoKeyStoreINonceStore {
            [ShimMethod(".ctor", 36)]
            set {
                 // This constructor is non-public, hence the non-public setter. Its two store
                 // parameter types tell it apart from the other two ".ctor" entries.
                 ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, ".ctor" , typeof(void), typeof(DotNetOpenAuth.Messaging.Bindings.ICryptoKeyStore), typeof(DotNetOpenAuth.Messaging.Bindings.INonceStore));
            }
        }

        /// <summary>Sets the delegate implementation of the .ctor method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Action<OpenIdRelyingParty, DotNetOpenAuth.OpenId.IOpenIdApplicationStore> ConstructorIOpenIdApplicationStore {
            [ShimMethod(".ctor", 20)]
            set {
                 // Shares the name ".ctor" with the other two constructor shims. Only the single
                 // IOpenIdApplicationStore parameter type picks this overload.
                 ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, ".ctor" , typeof(void), typeof(DotNetOpenAuth.OpenId.IOpenIdApplicationStore));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateNonVerifying method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Func<OpenIdRelyingParty> CreateNonVerifying {
            [ShimMethod("CreateNonVerifying", 40)]
            set {
                 // A static member has no receiver, so the delegate goes in as it is and no
                 // instance argument is passed. The method is non-public, hence the non-public
                 // static setter.
                 ShimRuntime.SetShimNonPublicStatic(value, typeof(OpenIdRelyingParty), "CreateNonVerifying" , typeof(OpenIdRelyingParty));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, IAuthenticationRequest> CreateRequestIdentifier {
            [ShimMethod("CreateRequest", 20)]
            set {
                 // The three CreateRequest setters share one method name, and the trailing
                 // parameter types decide which overload each one detours. Shimming one overload
                 // leaves the other two running their real code.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, IAuthenticationRequest> CreateRequestIdentifierRealm {
            [ShimMethod("CreateRequest", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Uri, IAuthenticationRequest> CreateRequestIdentifierRealmUri {
            [ShimMethod("CreateRequest", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm), typeof(System.Uri));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifier {
            [ShimMethod("CreateRequests", 20)]
            set {
                 // As with CreateRequest, the parameter types select one of three CreateRequests
                 // overloads, and each must be shimmed separately.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifierRealm {
            [ShimMethod("CreateRequests", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm));
            }
        }

        /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Uri, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifierRealmUri {
            [ShimMethod("CreateRequests", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm), typeof(System.Uri));
            }
        }

        /// <summary>Sets the delegate implementation of the DefaultEndpointOrder property, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Func<System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> DefaultEndpointOrderGet {
            [ShimMethod("get_DefaultEndpointOrder", 24)]
            set {
                 // Static getter: no Instance and no Uncurrify, so the delegate supplies the value
                 // to every caller rather than to one object.
                 ShimRuntime.SetShimPublicStatic(value, typeof(OpenIdRelyingParty), "get_DefaultEndpointOrder" , typeof(System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>));
            }
        }

        /// <summary>Sets the delegate implementation of the Discover method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> DiscoverIdentifier {
            [ShimMethod("Discover", 36)]
            set {
                 // Discover is non-public, so it takes the non-public instance setter. The return
                 // and parameter types must match its real signature.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "Discover" , typeof(System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>), typeof(DotNetOpenAuth.OpenId.Identifier));
            }
        }

        /// <summary>Sets the delegate implementation of the DiscoveryServices property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Collections.Generic.IList<DotNetOpenAuth.OpenId.IIdentifierDiscoveryService>> DiscoveryServicesGet {
            [ShimMethod("get_DiscoveryServices", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_DiscoveryServices" , typeof(System.Collections.Generic.IList<DotNetOpenAuth.OpenId.IIdentifierDiscoveryService>));
            }
        }

        /// <summary>Sets the delegate implementation of the Dispose method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action Dispose {
            [ShimMethod("Dispose", 20)]
            set {
                 // Dispose() and Dispose(bool) are separate methods. Shimming this public one
                 // leaves the non-public Dispose(bool) with its real body, and the reverse also
                 // holds.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "Dispose" , typeof(void));
            }
        }

        /// <summary>Sets the delegate implementation of the Dispose method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<bool> DisposeBoolean {
            [ShimMethod("Dispose", 36)]
            set {
                 // The bool overload is non-public, so it uses the non-public setter even though
                 // the parameterless Dispose is public.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "Dispose" , typeof(void), typeof(bool));
            }
        }

        /// <summary>Sets the delegate implementation of the EndpointFilter property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<EndpointSelector> EndpointFilterGet {
            [ShimMethod("get_EndpointFilter", 20)]
            set {
                 // Replaces only the getter. Code that assigns EndpointFilter still reaches the
                 // real setter unless EndpointFilterSetEndpointSelector is also set.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_EndpointFilter" , typeof(EndpointSelector));
            }
        }

        /// <summary>Sets the delegate implementation of the EndpointFilter property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<EndpointSelector> EndpointFilterSetEndpointSelector {
            [ShimMethod("set_EndpointFilter", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "set_EndpointFilter" , typeof(void), typeof(EndpointSelector));
            }
        }

        /// <summary>Sets the delegate implementation of the EndpointOrder property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> EndpointOrderGet {
            [ShimMethod("get_EndpointOrder", 20)]
            set {
                 // Same split as EndpointFilter: get_EndpointOrder and set_EndpointOrder are
                 // shimmed separately.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_EndpointOrder" , typeof(System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>));
            }
        }

        /// <summary>Sets the delegate implementation of the EndpointOrder property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> EndpointOrderSetComparisonOfIdentifierDiscoveryResult {
            [ShimMethod("set_EndpointOrder", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "set_EndpointOrder" , typeof(void), typeof(System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>));
            }
        }

        /// <summary>Sets the delegate implementation of the ExtensionFactories property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Collections.Generic.IList<DotNetOpenAuth.OpenId.ChannelElements.IOpenIdExtensionFactory>> ExtensionFactoriesGet {
            [ShimMethod("get_ExtensionFactories", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_ExtensionFactories" , typeof(System.Collections.Generic.IList<DotNetOpenAuth.OpenId.ChannelElements.IOpenIdExtensionFactory>));
            }
        }

        /// <summary>Sets the delegate implementation of the FilterEndpoint method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<IProviderEndpoint, System.Boolean> FilterEndpointIProviderEndpoint {
            [ShimMethod("FilterEndpoint", 36)]
            set {
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "FilterEndpoint" , typeof(System.Boolean), typeof(IProviderEndpoint));
            }
        }

        /// <summary>Sets the delegate implementation of the GetResponse method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<IAuthenticationResponse> GetResponse {
            [ShimMethod("GetResponse", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "GetResponse" , typeof(IAuthenticationResponse));
            }
        }

        /// <summary>Sets the delegate implementation of the GetResponse method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Web.HttpRequestBase, IAuthenticationResponse> GetResponseHttpRequestBase {
            [ShimMethod("GetResponse", 20)]
            set {
                 // This overload is chosen by its HttpRequestBase parameter. The parameterless
                 // GetResponse above is a different method with its own setter.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "GetResponse" , typeof(IAuthenticationResponse), typeof(System.Web.HttpRequestBase));
            }
        }

        /// <summary>Sets the delegate implementation of the HttpApplicationStore property, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Func<DotNetOpenAuth.OpenId.IOpenIdApplicationStore> HttpApplicationStoreGet {
            [ShimMethod("get_HttpApplicationStore", 24)]
            set {
                 // Public static getter, so one delegate answers for all callers and no Instance
                 // is involved.
                 ShimRuntime.SetShimPublicStatic(value, typeof(OpenIdRelyingParty), "get_HttpApplicationStore" , typeof(DotNetOpenAuth.OpenId.IOpenIdApplicationStore));
            }
        }

        /// <summary>Sets the delegate implementation of the InvokeParentPageScript method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Func<System.String, DotNetOpenAuth.Messaging.OutgoingWebResponse> InvokeParentPageScriptString {
            [ShimMethod("InvokeParentPageScript", 40)]
            set {
                 // Non-public static: no receiver and no Uncurrify, and the string parameter type
                 // picks the method.
                 ShimRuntime.SetShimNonPublicStatic(value, typeof(OpenIdRelyingParty), "InvokeParentPageScript" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse), typeof(System.String));
            }
        }

        /// <summary>Sets the delegate implementation of the IsOpenIdSupportingParameter method, allowing it to be replaced in a test.</summary>
        public static FakesDelegates.Func<System.String, System.Boolean> IsOpenIdSupportingParameterString {
            [ShimMethod("IsOpenIdSupportingParameter", 40)]
            set {
                 // Non-public static like InvokeParentPageScript. The detour applies to every
                 // call, not to one object.
                 ShimRuntime.SetShimNonPublicStatic(value, typeof(OpenIdRelyingParty), "IsOpenIdSupportingParameter" , typeof(System.Boolean), typeof(System.String));
            }
        }

        /// <summary>Sets the delegate implementation of the NonVerifyingRelyingParty property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<OpenIdRelyingParty> NonVerifyingRelyingPartyGet {
            [ShimMethod("get_NonVerifyingRelyingParty", 36)]
            set {
                 // Non-public getter. Only this shim's Instance is affected, so the
                 // OpenIdRelyingParty it returns is not covered by this detour unless it is that
                 // same object.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_NonVerifyingRelyingParty" , typeof(OpenIdRelyingParty));
            }
        }

        /// <summary>Sets the delegate implementation of the OnBehaviorsChanged method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<System.Object, System.Collections.Specialized.NotifyCollectionChangedEventArgs> OnBehaviorsChangedObjectNotifyCollectionChangedEventArgs {
            [ShimMethod("OnBehaviorsChanged", 36)]
            set {
                 // The delegate receives the sender and the collection-change arguments. The
                 // runtime adds the receiver in front through Uncurrify.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "OnBehaviorsChanged" , typeof(void), typeof(System.Object), typeof(System.Collections.Specialized.NotifyCollectionChangedEventArgs));
            }
        }

        /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopup {
            [ShimMethod("ProcessResponseFromPopup", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse));
            }
        }

        /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Web.HttpRequestBase, DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopupHttpRequestBase {
            [ShimMethod("ProcessResponseFromPopup", 20)]
            set {
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse), typeof(System.Web.HttpRequestBase));
            }
        }

        /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<System.Web.HttpRequestBase, System.Action<AuthenticationStatus>, DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopupHttpRequestBaseActionOfAuthenticationStatus {
            [ShimMethod("ProcessResponseFromPopup", 36)]
            set {
                 // Unlike the other two ProcessResponseFromPopup overloads, this one is
                 // non-public, so it takes the non-public setter. Its callback parameter type is
                 // part of the match.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse), typeof(System.Web.HttpRequestBase), typeof(System.Action<AuthenticationStatus>));
            }
        }

        /// <summary>Sets the delegate implementation of the RegisterClientScriptExtension method, allowing it to be replaced in a test.</summary>
        [ShimMethod("RegisterClientScriptExtension", 20)]
        public void RegisterClientScriptExtensionOf1String<T>(FakesDelegates.Action<string> shim)
        where T:DotNetOpenAuth.OpenId.Extensions.IClientScriptExtensionResponse {
            // The type argument is captured because the detour is registered for one closed form
            // of the generic method. A shim set with T bound to one response type is recorded with
            // that type argument only, and every other T needs its own call.
            var typeArgsT = new[] {
            typeof(T)};
            // Uncurrify turns the Action<string> the test supplies into an
            // Action<OpenIdRelyingParty, string>, so the runtime can pass in the receiver. The
            // test's delegate never sees which object it was called on.
            FakesDelegates.Action<OpenIdRelyingParty, string> call = shim.Uncurrify();
            Type type = typeof(OpenIdRelyingParty);
            // Instance ties this detour to the one object this shim wraps. The AllInstances
            // version passes null instead.
            OpenIdRelyingParty instance = Instance;
            string name = "RegisterClientScriptExtension";
            Type[] typeArguments = typeArgsT;
            Type returnType = typeof(void);
            Type[] parameterTypes = new Type[] {
                typeof(System.String)};
            // The name, type argument, return type and parameter types together single out the
            // method, with the return type listed before the parameters.
            ShimRuntime.SetGenericShimPublicInstance(call, type, instance, name, typeArguments, returnType, parameterTypes);
        }

        /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.SecuritySettings> SecuritySettingsDotNetOpenAuthOpenIdIOpenIdHostget {
            [ShimMethod("DotNetOpenAuth.OpenId.IOpenIdHost.get_SecuritySettings", 36)]
            set {
                 // C# names an explicit interface implementation after the interface's full name
                 // and makes it private, so this member is detoured by that full name through the
                 // non-public setter. Calls made through an IOpenIdHost reference reach this
                 // member rather than get_SecuritySettings, so a test that wants both paths
                 // covered sets both.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "DotNetOpenAuth.OpenId.IOpenIdHost.get_SecuritySettings" , typeof(DotNetOpenAuth.OpenId.SecuritySettings));
            }
        }

        /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<RelyingPartySecuritySettings> SecuritySettingsGet {
            [ShimMethod("get_SecuritySettings", 20)]
            set {
                 // The public getter returns RelyingPartySecuritySettings, while the explicit
                 // IOpenIdHost getter returns SecuritySettings. They are separate methods with
                 // separate setters.
                 ShimRuntime.SetShimPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_SecuritySettings" , typeof(RelyingPartySecuritySettings));
            }
        }

        /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Action<RelyingPartySecuritySettings> SecuritySettingsSetRelyingPartySecuritySettings {
            [ShimMethod("set_SecuritySettings", 36)]
            set {
                 // The setter is non-public even though the getter is public, so it uses the
                 // non-public variant.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "set_SecuritySettings" , typeof(void), typeof(RelyingPartySecuritySettings));
            }
        }

        /// <summary>Sets the delegate implementation of the WebRequestHandler property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.Messaging.IDirectWebRequestHandler> WebRequestHandlerDotNetOpenAuthOpenIdIOpenIdHostget {
            [ShimMethod("DotNetOpenAuth.OpenId.IOpenIdHost.get_WebRequestHandler", 36)]
            set {
                 // Explicit IOpenIdHost implementation, named in full and private like the
                 // SecuritySettings one. Calls through the interface land here, not on
                 // get_WebRequestHandler.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "DotNetOpenAuth.OpenId.IOpenIdHost.get_WebRequestHandler" , typeof(DotNetOpenAuth.Messaging.IDirectWebRequestHandler));
            }
        }

        /// <summary>Sets the delegate implementation of the WebRequestHandler property, allowing it to be replaced in a test.</summary>
        public FakesDelegates.Func<DotNetOpenAuth.Messaging.IDirectWebRequestHandler> WebRequestHandlerGet {
            [ShimMethod("get_WebRequestHandler", 36)]
            set {
                 // Even the ordinary WebRequestHandler getter is non-public, so both
                 // WebRequestHandler shims use the non-public setter.
                 ShimRuntime.SetShimNonPublicInstance(value.Uncurrify(), typeof(OpenIdRelyingParty), Instance, "get_WebRequestHandler" , typeof(DotNetOpenAuth.Messaging.IDirectWebRequestHandler));
            }
        }
            
        /// <summary>Defines shims for all instance members of OpenIdRelyingParty.</summary>
        public static class AllInstances {
            /// <summary>Sets the delegate implementation of the Behaviors property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Collections.Generic.ICollection<IRelyingPartyBehavior>> BehaviorsGet {
                [ShimMethod("get_Behaviors", 20)]
                set {
                     // AllInstances delegates already take the OpenIdRelyingParty as their first
                     // argument, so there is no Uncurrify. The null instance applies the detour to
                     // every object of the type, including ones a test did not create itself.
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_Behaviors" , typeof(System.Collections.Generic.ICollection<IRelyingPartyBehavior>));
                }
            }
            /// <summary>Sets the delegate implementation of the CanSignCallbackArguments property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Boolean> CanSignCallbackArgumentsGet {
                [ShimMethod("get_CanSignCallbackArguments", 36)]
                set {
                     // Non-public getter, shimmed for every object because the instance is null.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_CanSignCallbackArguments" , typeof(System.Boolean));
                }
            }
            /// <summary>Sets the delegate implementation of the Channel property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.Messaging.Channel> ChannelGet {
                [ShimMethod("get_Channel", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_Channel" , typeof(DotNetOpenAuth.Messaging.Channel));
                }
            }
            /// <summary>Sets the delegate implementation of the Channel property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, DotNetOpenAuth.Messaging.Channel> ChannelSetChannel {
                [ShimMethod("set_Channel", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "set_Channel" , typeof(void), typeof(DotNetOpenAuth.Messaging.Channel));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, IAuthenticationRequest> CreateRequestIdentifier {
                [ShimMethod("CreateRequest", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, IAuthenticationRequest> CreateRequestIdentifierRealm {
                [ShimMethod("CreateRequest", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequest method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Uri, IAuthenticationRequest> CreateRequestIdentifierRealmUri {
                [ShimMethod("CreateRequest", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequest" , typeof(IAuthenticationRequest), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm), typeof(System.Uri));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifier {
                [ShimMethod("CreateRequests", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifierRealm {
                [ShimMethod("CreateRequests", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm));
                }
            }
            /// <summary>Sets the delegate implementation of the CreateRequests method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, System.Uri, System.Collections.Generic.IEnumerable<IAuthenticationRequest>> CreateRequestsIdentifierRealmUri {
                [ShimMethod("CreateRequests", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "CreateRequests" , typeof(System.Collections.Generic.IEnumerable<IAuthenticationRequest>), typeof(DotNetOpenAuth.OpenId.Identifier), typeof(DotNetOpenAuth.OpenId.Realm), typeof(System.Uri));
                }
            }
            /// <summary>Sets the delegate implementation of the Discover method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.Identifier, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> DiscoverIdentifier {
                [ShimMethod("Discover", 36)]
                set {
                     // Non-public, for every object. The receiver arrives as the delegate's first
                     // argument.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "Discover" , typeof(System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>), typeof(DotNetOpenAuth.OpenId.Identifier));
                }
            }
            /// <summary>Sets the delegate implementation of the DiscoveryServices property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Collections.Generic.IList<DotNetOpenAuth.OpenId.IIdentifierDiscoveryService>> DiscoveryServicesGet {
                [ShimMethod("get_DiscoveryServices", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_DiscoveryServices" , typeof(System.Collections.Generic.IList<DotNetOpenAuth.OpenId.IIdentifierDiscoveryService>));
                }
            }
            /// <summary>Sets the delegate implementation of the Dispose method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty> Dispose {
                [ShimMethod("Dispose", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "Dispose" , typeof(void));
                }
            }
            /// <summary>Sets the delegate implementation of the Dispose method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, bool> DisposeBoolean {
                [ShimMethod("Dispose", 36)]
                set {
                     // Dispose(bool) is shimmed apart from the public Dispose above. Setting one
                     // leaves the other's real body in place for every object.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "Dispose" , typeof(void), typeof(bool));
                }
            }
            /// <summary>Sets the delegate implementation of the EndpointFilter property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, EndpointSelector> EndpointFilterGet {
                [ShimMethod("get_EndpointFilter", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_EndpointFilter" , typeof(EndpointSelector));
                }
            }
            /// <summary>Sets the delegate implementation of the EndpointFilter property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, EndpointSelector> EndpointFilterSetEndpointSelector {
                [ShimMethod("set_EndpointFilter", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "set_EndpointFilter" , typeof(void), typeof(EndpointSelector));
                }
            }
            /// <summary>Sets the delegate implementation of the EndpointOrder property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> EndpointOrderGet {
                [ShimMethod("get_EndpointOrder", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_EndpointOrder" , typeof(System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>));
                }
            }
            /// <summary>Sets the delegate implementation of the EndpointOrder property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>> EndpointOrderSetComparisonOfIdentifierDiscoveryResult {
                [ShimMethod("set_EndpointOrder", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "set_EndpointOrder" , typeof(void), typeof(System.Comparison<DotNetOpenAuth.OpenId.IdentifierDiscoveryResult>));
                }
            }
            /// <summary>Sets the delegate implementation of the ExtensionFactories property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Collections.Generic.IList<DotNetOpenAuth.OpenId.ChannelElements.IOpenIdExtensionFactory>> ExtensionFactoriesGet {
                [ShimMethod("get_ExtensionFactories", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_ExtensionFactories" , typeof(System.Collections.Generic.IList<DotNetOpenAuth.OpenId.ChannelElements.IOpenIdExtensionFactory>));
                }
            }
            /// <summary>Sets the delegate implementation of the FilterEndpoint method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, IProviderEndpoint, System.Boolean> FilterEndpointIProviderEndpoint {
                [ShimMethod("FilterEndpoint", 36)]
                set {
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "FilterEndpoint" , typeof(System.Boolean), typeof(IProviderEndpoint));
                }
            }
            /// <summary>Sets the delegate implementation of the GetResponse method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, IAuthenticationResponse> GetResponse {
                [ShimMethod("GetResponse", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "GetResponse" , typeof(IAuthenticationResponse));
                }
            }
            /// <summary>Sets the delegate implementation of the GetResponse method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Web.HttpRequestBase, IAuthenticationResponse> GetResponseHttpRequestBase {
                [ShimMethod("GetResponse", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "GetResponse" , typeof(IAuthenticationResponse), typeof(System.Web.HttpRequestBase));
                }
            }
            /// <summary>Sets the delegate implementation of the NonVerifyingRelyingParty property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, OpenIdRelyingParty> NonVerifyingRelyingPartyGet {
                [ShimMethod("get_NonVerifyingRelyingParty", 36)]
                set {
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_NonVerifyingRelyingParty" , typeof(OpenIdRelyingParty));
                }
            }
            /// <summary>Sets the delegate implementation of the OnBehaviorsChanged method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, System.Object, System.Collections.Specialized.NotifyCollectionChangedEventArgs> OnBehaviorsChangedObjectNotifyCollectionChangedEventArgs {
                [ShimMethod("OnBehaviorsChanged", 36)]
                set {
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "OnBehaviorsChanged" , typeof(void), typeof(System.Object), typeof(System.Collections.Specialized.NotifyCollectionChangedEventArgs));
                }
            }
            /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopup {
                [ShimMethod("ProcessResponseFromPopup", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse));
                }
            }
            /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Web.HttpRequestBase, DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopupHttpRequestBase {
                [ShimMethod("ProcessResponseFromPopup", 20)]
                set {
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse), typeof(System.Web.HttpRequestBase));
                }
            }
            /// <summary>Sets the delegate implementation of the ProcessResponseFromPopup method, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, System.Web.HttpRequestBase, System.Action<AuthenticationStatus>, DotNetOpenAuth.Messaging.OutgoingWebResponse> ProcessResponseFromPopupHttpRequestBaseActionOfAuthenticationStatus {
                [ShimMethod("ProcessResponseFromPopup", 36)]
                set {
                     // The only non-public ProcessResponseFromPopup overload. The callback
                     // parameter type separates it from the other two.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "ProcessResponseFromPopup" , typeof(DotNetOpenAuth.Messaging.OutgoingWebResponse), typeof(System.Web.HttpRequestBase), typeof(System.Action<AuthenticationStatus>));
                }
            }
            /// <summary>Sets the delegate implementation of the RegisterClientScriptExtension method, allowing it to be replaced in a test.</summary>
            [ShimMethod("RegisterClientScriptExtension", 20)]
            public static void RegisterClientScriptExtensionOf1String<T>(FakesDelegates.Action<OpenIdRelyingParty, string> shim)
            where T:DotNetOpenAuth.OpenId.Extensions.IClientScriptExtensionResponse {
                // As in the per-object version, each T gets its own registration, so a test using
                // two response types calls this once per type.
                var typeArgsT = new[] {
            typeof(T)};
                Type type = typeof(OpenIdRelyingParty);
                string name = "RegisterClientScriptExtension";
                Type[] typeArguments = typeArgsT;
                Type returnType = typeof(void);
                Type[] parameterTypes = new Type[] {
                    typeof(System.String)};
                // No Uncurrify and a null instance: the delegate already takes the
                // OpenIdRelyingParty, and null applies the detour to every object, for this T
                // only.
                ShimRuntime.SetGenericShimPublicInstance(shim, type, null, name, typeArguments, returnType, parameterTypes);
            }
            /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.OpenId.SecuritySettings> SecuritySettingsDotNetOpenAuthOpenIdIOpenIdHostget {
                [ShimMethod("DotNetOpenAuth.OpenId.IOpenIdHost.get_SecuritySettings", 36)]
                set {
                     // Explicit interface member, private and named in full. It applies to every
                     // object and covers only calls made through IOpenIdHost.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "DotNetOpenAuth.OpenId.IOpenIdHost.get_SecuritySettings" , typeof(DotNetOpenAuth.OpenId.SecuritySettings));
                }
            }
            /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, RelyingPartySecuritySettings> SecuritySettingsGet {
                [ShimMethod("get_SecuritySettings", 20)]
                set {
                     // The public getter is a separate method from the IOpenIdHost one above, so
                     // both need setting to cover every call path.
                     ShimRuntime.SetShimPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_SecuritySettings" , typeof(RelyingPartySecuritySettings));
                }
            }
            /// <summary>Sets the delegate implementation of the SecuritySettings property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Action<OpenIdRelyingParty, RelyingPartySecuritySettings> SecuritySettingsSetRelyingPartySecuritySettings {
                [ShimMethod("set_SecuritySettings", 36)]
                set {
                     // The setter is non-public while the matching getter is public.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "set_SecuritySettings" , typeof(void), typeof(RelyingPartySecuritySettings));
                }
            }
            /// <summary>Sets the delegate implementation of the WebRequestHandler property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.Messaging.IDirectWebRequestHandler> WebRequestHandlerDotNetOpenAuthOpenIdIOpenIdHostget {
                [ShimMethod("DotNetOpenAuth.OpenId.IOpenIdHost.get_WebRequestHandler", 36)]
                set {
                     // Explicit IOpenIdHost implementation, shimmed by its full name for every
                     // object.
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "DotNetOpenAuth.OpenId.IOpenIdHost.get_WebRequestHandler" , typeof(DotNetOpenAuth.Messaging.IDirectWebRequestHandler));
                }
            }
            /// <summary>Sets the delegate implementation of the WebRequestHandler property, allowing it to be replaced in a test.</summary>
            public static FakesDelegates.Func<OpenIdRelyingParty, DotNetOpenAuth.Messaging.IDirectWebRequestHandler> WebRequestHandlerGet {
                [ShimMethod("get_WebRequestHandler", 36)]
                set {
                     ShimRuntime.SetShimNonPublicInstance(value, typeof(OpenIdRelyingParty), null, "get_WebRequestHandler" , typeof(DotNetOpenAuth.Messaging.IDirectWebRequestHandler));
                }
            }
        }
    }
}
