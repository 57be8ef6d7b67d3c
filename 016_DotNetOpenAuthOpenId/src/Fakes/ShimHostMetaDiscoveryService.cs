/*
 * Lets tests running under Microsoft Fakes swap members of HostMetaDiscoveryService and its nested
 * HostMetaProxy for delegates. Each property setter hands the assigned delegate to ShimRuntime,
 * which finds the target member by its type, name, return type and parameter types. Setters on a
 * shim object pass its bound Instance, so only that object is detoured. Setters in AllInstances
 * pass null, so every object of the type is detoured, and static and constructor setters need no
 * object at all. Instance-scoped delegates have no receiver parameter, so Uncurrify adapts them
 * before registration, while Behavior and its two helpers decide what members without a delegate
 * do.
 */
using Microsoft.QualityTools.Testing.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System;
using DotNetOpenAuth.Messaging;

namespace DotNetOpenAuth.OpenId.Fakes
{
    /// <summary>
    ///Shim 类型 <see cref="HostMetaDiscoveryService"/> 的填充码。
    ///</summary>
    [ShimClassAttribute(typeof(HostMetaDiscoveryService))]
    [System.Diagnostics.DebuggerDisplay("HostMetaDiscoveryService 的填充码")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class ShimHostMetaDiscoveryService : ShimBase<HostMetaDiscoveryService>
    {
        /// <summary>
        ///ShimHostMetaDiscoveryService 构造函数。
        ///</summary>
        public ShimHostMetaDiscoveryService()
        { }
        /// <summary>
        ///ShimHostMetaDiscoveryService 构造函数。
        ///</summary>
        public ShimHostMetaDiscoveryService(HostMetaDiscoveryService instance)
            : base(instance)
        {
        }
        
        /// <summary>
        ///行为设置为当前实现调用。
        ///</summary>
        public static void BehaveAsCurrent()
        {
            // Goes through the Behavior setter below, so CurrentProxy is attached to the whole
            // HostMetaDiscoveryService type and covers each of its members that has no delegate of
            // its own.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        ///行为设置为未实现调用。
        ///</summary>
        public static void BehaveAsNotImplemented()
        {
            // Same route with NotImplemented, so a call to any member of the type that has no
            // delegate fails instead of running its real code, which shows up calls a test did not
            // expect.
            Behavior = ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        ///将行为设置为指定行为。
        ///</summary>
        public static IShimBehavior Behavior
        {
            // Write-only: there is no getter, so the attached behavior cannot be read back through
            // this class.
            set 
            {
                // Attached to the type rather than to Instance, so the behavior covers every
                // HostMetaDiscoveryService object, including ones never wrapped by a
                // ShimHostMetaDiscoveryService.
                ShimBehaviors.AttachToType(typeof (HostMetaDiscoveryService), value);
            }
        }

        /// <summary>
        ///Binds the specified instance of shim to a target instance.
        ///</summary>
        public ShimHostMetaDiscoveryService Bind(IIdentifierDiscoveryService target)
        {
            // A null target is rejected here with an ArgumentNullException that names the
            // parameter, before anything is handed to ShimRuntime.
            if(target == null)
            { throw new System.ArgumentNullException("target"); }

            // Binds the IIdentifierDiscoveryService members of the shimmed object to target, so
            // calls made through that interface on the wrapped object are answered by target.
            ShimRuntime.Bind<HostMetaDiscoveryService, ShimHostMetaDiscoveryService, IIdentifierDiscoveryService>(this, target);
            // Returning this lets the binding be written in the same expression that creates the
            // shim.
            return this;
        }        

        /// <summary>
        ///.ctor 的填充码。
        ///</summary>
        public static FakesDelegates.Action<HostMetaDiscoveryService> Constructor
        {
            // 20 is BindingFlags.Public (16) plus BindingFlags.Instance (4), which matches the
            // SetShimPublicInstance call below.
            [ShimMethodAttribute(".ctor", 20)]
            set
            {
                // A null instance makes the delegate replace every construction of the type. The
                // delegate gets the new object, and because no parameter types are listed, only
                // the parameterless constructor matches.
                ShimRuntime.SetShimPublicInstance(value, typeof(HostMetaDiscoveryService), null, ".ctor", typeof(void));
            }
        }

        /// <summary>
        ///Discover 的填充码。
        ///</summary>
        public FakesDelegates.OutFunc<Identifier, IDirectWebRequestHandler, bool, System.Collections.Generic.IEnumerable<IdentifierDiscoveryResult>> DiscoverIdentifierIDirectWebRequestHandlerBooleanOut
        {
            // OutFunc is used instead of Func because Discover's third parameter is an out bool,
            // which an ordinary Func delegate cannot carry.
            [ShimMethodAttribute("Discover", 20)]
            set
            {
                // Uncurrify turns this receiver-less delegate into one whose first parameter is
                // HostMetaDiscoveryService, the form an instance method needs. The receiver it
                // adds never reaches the test's delegate, because that delegate has no parameter
                // for it.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, Identifier, IDirectWebRequestHandler, bool, System.Collections.Generic.IEnumerable<IdentifierDiscoveryResult>>();
                // The lookup uses the return type and each parameter type, so the out bool has to
                // be given as typeof(bool).MakeByRefType(). A plain typeof(bool) would describe
                // another signature.
                ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "Discover", typeof(System.Collections.Generic.IEnumerable<IdentifierDiscoveryResult>), typeof(Identifier), typeof(IDirectWebRequestHandler), typeof(bool).MakeByRefType());
            }
        }

        /// <summary>
        ///GetHostMetaLocations 的填充码。
        ///</summary>
        public FakesDelegates.Func<UriIdentifier, System.Collections.Generic.IEnumerable<HostMetaDiscoveryService.HostMetaProxy>> GetHostMetaLocationsUriIdentifier
        {
            // 36 is NonPublic (32) plus Instance (4). GetHostMetaLocations is not public, which is
            // why the NonPublic registration call follows.
            [ShimMethodAttribute("GetHostMetaLocations", 36)]
            set
            {
                // With no out parameter, a plain Func is enough, and Uncurrify only prepends the
                // receiver: Func<UriIdentifier, IEnumerable<HostMetaProxy>> becomes
                // Func<HostMetaDiscoveryService, UriIdentifier, IEnumerable<HostMetaProxy>>.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, UriIdentifier, System.Collections.Generic.IEnumerable<HostMetaDiscoveryService.HostMetaProxy>>();
                // UriIdentifier is the only parameter type listed, so this detours the
                // one-argument GetHostMetaLocations that returns a sequence of HostMetaProxy.
                ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "GetHostMetaLocations", typeof(System.Collections.Generic.IEnumerable<HostMetaDiscoveryService.HostMetaProxy>), typeof(UriIdentifier));
            }
        }

        /// <summary>
        ///GetHostMeta 的填充码。
        ///</summary>
        public FakesDelegates.OutFunc<UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse> GetHostMetaUriIdentifierIDirectWebRequestHandlerStringOut
        {
            // GetHostMeta's last parameter is an out string, so the OutFunc's third type argument
            // is string and the registration below lists it by reference.
            [ShimMethodAttribute("GetHostMeta", 36)]
            set
            {
                // The same adaptation as for Discover: the delegate gains a
                // HostMetaDiscoveryService first parameter so the runtime can call it for an
                // instance method.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse>();
                // IncomingWebResponse as the return type, and UriIdentifier,
                // IDirectWebRequestHandler and a by-ref string as the parameter types, together
                // pick out the method to detour.
                ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "GetHostMeta", typeof(IncomingWebResponse), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
            }
        }

        /// <summary>
        ///GetXrdsLocation 的填充码。
        ///</summary>
        public FakesDelegates.OutFunc<UriIdentifier, IDirectWebRequestHandler, string, System.Uri> GetXrdsLocationUriIdentifierIDirectWebRequestHandlerStringOut
        {
            // GetXrdsLocation has the same parameter shape as GetHostMeta but returns a Uri, and
            // the delegate's last type argument must say so.
            [ShimMethodAttribute("GetXrdsLocation", 36)]
            set
            {
                var value_ = value.Uncurrify<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, System.Uri>();
                // Only the return type separates this registration from the GetHostMeta one above.
                // The name and the rest of the signature line up in the same way.
                ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "GetXrdsLocation", typeof(System.Uri), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
            }
        }

        /// <summary>
        ///GetXrdsResponse 的填充码。
        ///</summary>
        public FakesDelegates.OutFunc<UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse> GetXrdsResponseUriIdentifierIDirectWebRequestHandlerStringOut
        {
            // This is the instance overload of GetXrdsResponse, the one with an out string. A
            // static overload of the same name is shimmed by the next property.
            [ShimMethodAttribute("GetXrdsResponse", 36)]
            set
            {
                var value_ = value.Uncurrify<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse>();
                // The parameter list UriIdentifier, IDirectWebRequestHandler and by-ref string is
                // what tells this overload apart from the static one that takes a Uri as its third
                // argument.
                ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "GetXrdsResponse", typeof(IncomingWebResponse), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
            }
        }

        /// <summary>
        ///GetXrdsResponse 的填充码。
        ///</summary>
        public static FakesDelegates.Func<UriIdentifier, IDirectWebRequestHandler, System.Uri, IncomingWebResponse> GetXrdsResponseUriIdentifierIDirectWebRequestHandlerUri
        {
            // 40 is NonPublic (32) plus Static (8), so this targets a non-public static method.
            // The property is static because no object is involved.
            [ShimMethodAttribute("GetXrdsResponse", 40)]
            set
            {
                // No Uncurrify is needed: a static method has no receiver, so the delegate's three
                // parameters already match the target's.
                var value_ = value;
                // SetShimNonPublicStatic takes no instance argument at all, unlike the instance
                // registrations that pass Instance or null.
                ShimRuntime.SetShimNonPublicStatic(value_, typeof(HostMetaDiscoveryService), "GetXrdsResponse", typeof(IncomingWebResponse), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(System.Uri));
            }
        }

        /// <summary>
        ///.cctor 的填充码。
        ///</summary>
        public static FakesDelegates.Action StaticConstructor
        {
            // The type initializer is also registered as non-public static (40), and its delegate
            // takes no arguments because .cctor has none.
            [ShimMethodAttribute(".cctor", 40)]
            set
            {
                // The delegate stands in for the type initializer's body, so any static state that
                // initializer would set up is left to the delegate.
                ShimRuntime.SetShimNonPublicStatic(value, typeof(HostMetaDiscoveryService), ".cctor", typeof(void));
            }
        }

        #region All Instance Shims on DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService
        /// <summary>
        ///get_TrustedHostMetaProxies 的填充码。
        ///</summary>
        public FakesDelegates.Func<System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>> TrustedHostMetaProxiesGet
        {
            // Properties are detoured through their accessor methods, so the getter is named
            // get_TrustedHostMetaProxies. It is public (20).
            [ShimMethodAttribute("get_TrustedHostMetaProxies", 20)]
            set
            {
                // Func<IList<HostMetaProxy>> becomes Func<HostMetaDiscoveryService,
                // IList<HostMetaProxy>> so it fits the instance getter.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>>();
                // No parameter types follow the return type, which matches a getter with no
                // arguments.
                ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "get_TrustedHostMetaProxies", typeof(System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>));
            }
        }

        /// <summary>
        ///set_TrustedHostMetaProxies 的填充码。
        ///</summary>
        public FakesDelegates.Action<System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>> TrustedHostMetaProxiesSetIListOfHostMetaDiscoveryServiceHostMetaProxy
        {
            // This setter is registered as non-public (36) while its getter was public (20), so
            // the two accessors go through different ShimRuntime calls.
            [ShimMethodAttribute("set_TrustedHostMetaProxies", 36)]
            set
            {
                // Action<IList<HostMetaProxy>> gains the receiver as its first parameter and
                // becomes Action<HostMetaDiscoveryService, IList<HostMetaProxy>>.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>>();
                // typeof(void) is passed as the return type because a property setter returns
                // nothing, followed by the value's list type as its single parameter.
                ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "set_TrustedHostMetaProxies", typeof(void), typeof(System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>));
            }
        }

        /// <summary>
        ///get_UseGoogleHostedHostMeta 的填充码。
        ///</summary>
        public FakesDelegates.Func<bool> UseGoogleHostedHostMetaGet
        {
            // A public instance getter (20) returning bool, detoured under its accessor name.
            [ShimMethodAttribute("get_UseGoogleHostedHostMeta", 20)]
            set
            {
                // Uncurrify needs the receiver type and the return type, which here is bool.
                var value_ = value.Uncurrify<HostMetaDiscoveryService, bool>();
                ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "get_UseGoogleHostedHostMeta", typeof(bool));
            }
        }

        /// <summary>
        ///set_UseGoogleHostedHostMeta 的填充码。
        ///</summary>
        public FakesDelegates.Action<bool> UseGoogleHostedHostMetaSetBoolean
        {
            // Unlike TrustedHostMetaProxies, both accessors of this bool property are public, so
            // the setter is also registered with 20.
            [ShimMethodAttribute("set_UseGoogleHostedHostMeta", 20)]
            set
            {
                var value_ = value.Uncurrify<HostMetaDiscoveryService, bool>();
                // typeof(bool) here is the parameter type of the setter, while typeof(void) is its
                // return type.
                ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), Instance, "set_UseGoogleHostedHostMeta", typeof(void), typeof(bool));
            }
        }
        #endregion

        #region All Static Shims on DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService
        /// <summary>
        ///VerifyCertChain 的填充码。
        ///</summary>
        public static FakesDelegates.Action<System.Collections.Generic.IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2>> VerifyCertChainIEnumerableOfX509Certificate2
        {
            // VerifyCertChain takes IEnumerable<X509Certificate2> and VerifyCertificateChain below
            // takes IList<X509Certificate2>. Both return nothing, so both are shimmed with Action
            // delegates.
            [ShimMethodAttribute("VerifyCertChain", 40)]
            set
            {
                var value_ = value;
                // The parameter type must be exactly IEnumerable<X509Certificate2>, as written in
                // the target, for the lookup to find this method.
                ShimRuntime.SetShimNonPublicStatic(value_, typeof(HostMetaDiscoveryService), "VerifyCertChain", typeof(void), typeof(System.Collections.Generic.IEnumerable<System.Security.Cryptography.X509Certificates.X509Certificate2>));
            }
        }

        /// <summary>
        ///VerifyCertificateChain 的填充码。
        ///</summary>
        public static FakesDelegates.Action<System.Collections.Generic.IList<System.Security.Cryptography.X509Certificates.X509Certificate2>> VerifyCertificateChainIListOfX509Certificate2
        {
            // Non-public static (40), just like VerifyCertChain, but under another name and with
            // an IList parameter.
            [ShimMethodAttribute("VerifyCertificateChain", 40)]
            set
            {
                var value_ = value;
                // The delegate is passed as assigned because a static method has no receiver to
                // add.
                ShimRuntime.SetShimNonPublicStatic(value_, typeof(HostMetaDiscoveryService), "VerifyCertificateChain", typeof(void), typeof(System.Collections.Generic.IList<System.Security.Cryptography.X509Certificates.X509Certificate2>));
            }
        }

        /// <summary>
        ///&lt;ValidateXmlDSig&gt;b__a 的填充码。
        ///</summary>
        public static FakesDelegates.Func<System.Xml.XPath.XPathNavigator, System.Security.Cryptography.X509Certificates.X509Certificate2> _ValidateXmlDSigb__aXPathNavigator
        {
            // The member name is taken as it stands, angle brackets included. The registration
            // below uses this exact string to find a non-public static method from XPathNavigator
            // to X509Certificate2.
            [ShimMethodAttribute("<ValidateXmlDSig>b__a", 40)]
            set
            {
                var value_ = value;
                // X509Certificate2 is the return type and XPathNavigator the single parameter
                // type, the same order as the Func's type arguments reversed.
                ShimRuntime.SetShimNonPublicStatic(value_, typeof(HostMetaDiscoveryService), "<ValidateXmlDSig>b__a", typeof(System.Security.Cryptography.X509Certificates.X509Certificate2), typeof(System.Xml.XPath.XPathNavigator));
            }
        }

        /// <summary>
        ///&lt;VerifyCertChain&gt;b__c 的填充码。
        ///</summary>
        public static FakesDelegates.Func<System.Security.Cryptography.X509Certificates.X509ChainStatus, string> _VerifyCertChainb__cX509ChainStatus
        {
            // Same pattern as the member above: a non-public static method found by its exact
            // bracketed name. This one maps an X509ChainStatus to a string.
            [ShimMethodAttribute("<VerifyCertChain>b__c", 40)]
            set
            {
                var value_ = value;
                // X509ChainStatus is a struct, and it is given by value here, not with
                // MakeByRefType.
                ShimRuntime.SetShimNonPublicStatic(value_, typeof(HostMetaDiscoveryService), "<VerifyCertChain>b__c", typeof(string), typeof(System.Security.Cryptography.X509Certificates.X509ChainStatus));
            }
        }
        #endregion
        
        /// <summary>
        ///DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService 的所有实例的填充码。
        ///</summary>
        public static class AllInstances
        {
            #region All Instance Shims on DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService
            /// <summary>
            ///Discover 的填充码。
            ///</summary>
            public static FakesDelegates.OutFunc<HostMetaDiscoveryService, Identifier, IDirectWebRequestHandler, bool, System.Collections.Generic.IEnumerable<IdentifierDiscoveryResult>> DiscoverIdentifierIDirectWebRequestHandlerBooleanOut
            {
                // In AllInstances, every delegate takes the HostMetaDiscoveryService receiver
                // explicitly as its first parameter, so one delegate can serve all objects and
                // still tell them apart.
                [ShimMethodAttribute("Discover", 20)]
                set
                {
                    // No Uncurrify here: the delegate already has the receiver parameter the
                    // runtime expects for an instance method.
                    var value_ = value;
                    // A null instance makes the detour apply to every HostMetaDiscoveryService
                    // object, not to one wrapped object. The out bool still has to be given by
                    // reference.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "Discover", typeof(System.Collections.Generic.IEnumerable<IdentifierDiscoveryResult>), typeof(Identifier), typeof(IDirectWebRequestHandler), typeof(bool).MakeByRefType());
                }
            }

            /// <summary>
            ///GetHostMetaLocations 的填充码。
            ///</summary>
            public static FakesDelegates.Func<HostMetaDiscoveryService, UriIdentifier, System.Collections.Generic.IEnumerable<HostMetaDiscoveryService.HostMetaProxy>> GetHostMetaLocationsUriIdentifier
            {
                // Non-public instance (36), like the per-object version, but registered for all
                // objects.
                [ShimMethodAttribute("GetHostMetaLocations", 36)]
                set
                {
                    var value_ = value;
                    // The signature matches the per-object GetHostMetaLocations registration, and
                    // only the null instance differs.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "GetHostMetaLocations", typeof(System.Collections.Generic.IEnumerable<HostMetaDiscoveryService.HostMetaProxy>), typeof(UriIdentifier));
                }
            }

            /// <summary>
            ///GetHostMeta 的填充码。
            ///</summary>
            public static FakesDelegates.OutFunc<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse> GetHostMetaUriIdentifierIDirectWebRequestHandlerStringOut
            {
                // The delegate sees the receiver first, then UriIdentifier and
                // IDirectWebRequestHandler, and sets the out string.
                [ShimMethodAttribute("GetHostMeta", 36)]
                set
                {
                    var value_ = value;
                    // The by-ref string in the lookup must match the delegate's out parameter.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "GetHostMeta", typeof(IncomingWebResponse), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
                }
            }

            /// <summary>
            ///GetXrdsLocation 的填充码。
            ///</summary>
            public static FakesDelegates.OutFunc<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, System.Uri> GetXrdsLocationUriIdentifierIDirectWebRequestHandlerStringOut
            {
                [ShimMethodAttribute("GetXrdsLocation", 36)]
                set
                {
                    var value_ = value;
                    // The Uri return type is what separates this from GetHostMeta, as in the
                    // per-object version.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "GetXrdsLocation", typeof(System.Uri), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
                }
            }

            /// <summary>
            ///GetXrdsResponse 的填充码。
            ///</summary>
            public static FakesDelegates.OutFunc<HostMetaDiscoveryService, UriIdentifier, IDirectWebRequestHandler, string, IncomingWebResponse> GetXrdsResponseUriIdentifierIDirectWebRequestHandlerStringOut
            {
                // Only the instance overload with the out string is offered for all objects. The
                // static overload has no receiver, so the static property above covers it.
                [ShimMethodAttribute("GetXrdsResponse", 36)]
                set
                {
                    var value_ = value;
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "GetXrdsResponse", typeof(IncomingWebResponse), typeof(UriIdentifier), typeof(IDirectWebRequestHandler), typeof(string).MakeByRefType());
                }
            }

            /// <summary>
            ///get_TrustedHostMetaProxies 的填充码。
            ///</summary>
            public static FakesDelegates.Func<HostMetaDiscoveryService, System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>> TrustedHostMetaProxiesGet
            {
                // The delegate receives the object whose property is read and returns the list
                // that object should report.
                [ShimMethodAttribute("get_TrustedHostMetaProxies", 20)]
                set
                {
                    var value_ = value;
                    // A public getter with no parameters, registered for every object.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "get_TrustedHostMetaProxies", typeof(System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>));
                }
            }

            /// <summary>
            ///set_TrustedHostMetaProxies 的填充码。
            ///</summary>
            public static FakesDelegates.Action<HostMetaDiscoveryService, System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>> TrustedHostMetaProxiesSetIListOfHostMetaDiscoveryServiceHostMetaProxy
            {
                // The non-public setter (36) for all objects. The delegate gets the receiver and
                // the list being assigned.
                [ShimMethodAttribute("set_TrustedHostMetaProxies", 36)]
                set
                {
                    var value_ = value;
                    // typeof(void) followed by the list type, the same signature as the per-object
                    // setter registration.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "set_TrustedHostMetaProxies", typeof(void), typeof(System.Collections.Generic.IList<HostMetaDiscoveryService.HostMetaProxy>));
                }
            }

            /// <summary>
            ///get_UseGoogleHostedHostMeta 的填充码。
            ///</summary>
            public static FakesDelegates.Func<HostMetaDiscoveryService, bool> UseGoogleHostedHostMetaGet
            {
                // The delegate gets the receiver and returns the bool value reported for it.
                [ShimMethodAttribute("get_UseGoogleHostedHostMeta", 20)]
                set
                {
                    var value_ = value;
                    // Registered for all objects of the type, because the instance is null.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "get_UseGoogleHostedHostMeta", typeof(bool));
                }
            }

            /// <summary>
            ///set_UseGoogleHostedHostMeta 的填充码。
            ///</summary>
            public static FakesDelegates.Action<HostMetaDiscoveryService, bool> UseGoogleHostedHostMetaSetBoolean
            {
                // Both the receiver and the new bool reach the delegate, so it can record which
                // object was set to what.
                [ShimMethodAttribute("set_UseGoogleHostedHostMeta", 20)]
                set
                {
                    var value_ = value;
                    // A public setter (20), matching the per-object registration apart from the
                    // null instance.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService), null, "set_UseGoogleHostedHostMeta", typeof(void), typeof(bool));
                }
            }
            #endregion
        }

        /// <summary>
        ///Shim 类型 <see cref="HostMetaDiscoveryService.HostMetaProxy"/> 的填充码。
        ///</summary>
        [ShimClassAttribute(typeof(HostMetaDiscoveryService.HostMetaProxy))]
        [System.Diagnostics.DebuggerDisplay("HostMetaProxy 的填充码")]
        public class ShimHostMetaProxy : ShimBase<HostMetaDiscoveryService.HostMetaProxy>
        {
            /// <summary>
            ///ShimHostMetaProxy 构造函数。
            ///</summary>
            public ShimHostMetaProxy()
            { }
            /// <summary>
            ///ShimHostMetaProxy 构造函数。
            ///</summary>
            public ShimHostMetaProxy(HostMetaDiscoveryService.HostMetaProxy instance)
                : base(instance)
            {
            }
            
            /// <summary>
            ///行为设置为当前实现调用。
            ///</summary>
            public static void BehaveAsCurrent()
            {
                // HostMetaProxy has its own behavior. Calling this does not change what the outer
                // HostMetaDiscoveryService does with members that have no delegate.
                Behavior = ShimBehaviors.CurrentProxy;
            }
    
            /// <summary>
            ///行为设置为未实现调用。
            ///</summary>
            public static void BehaveAsNotImplemented()
            {
                // Makes any HostMetaProxy member without a delegate fail when called,
                // independently of the outer type.
                Behavior = ShimBehaviors.NotImplemented;
            }
            
            /// <summary>
            ///将行为设置为指定行为。
            ///</summary>
            public static IShimBehavior Behavior
            {
                // Also write-only, like the outer Behavior property.
                set 
                {
                    // The behavior is attached to the nested type
                    // HostMetaDiscoveryService.HostMetaProxy only.
                    ShimBehaviors.AttachToType(typeof (HostMetaDiscoveryService.HostMetaProxy), value);
                }
            }

            /// <summary>
            ///.ctor 的填充码。
            ///</summary>
            public static FakesDelegates.Action<HostMetaDiscoveryService.HostMetaProxy, string, string> ConstructorStringString
            {
                // Detours the public two-string constructor for every new HostMetaProxy. The
                // delegate receives the object being built and both strings in order.
                [ShimMethodAttribute(".ctor", 20)]
                set
                {
                    var value_ = value;
                    // The two typeof(string) entries pick out the two-string constructor, so
                    // constructors with other parameter lists are not affected.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, ".ctor", typeof(void), typeof(string), typeof(string));
                }
            }

            #region All Instance Shims on DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService+ShimHostMetaProxy
            /// <summary>
            ///Equals 的填充码。
            ///</summary>
            public FakesDelegates.Func<object, bool> EqualsObject
            {
                // Equals is detoured only for the wrapped proxy, so comparisons involving other
                // HostMetaProxy objects still use their own Equals.
                [ShimMethodAttribute("Equals", 20)]
                set
                {
                    // Func<object, bool> becomes Func<HostMetaProxy, object, bool>. The argument
                    // being compared stays second.
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, object, bool>();
                    // typeof(object) as the parameter type selects the Equals(object) override
                    // rather than any other Equals overload.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "Equals", typeof(bool), typeof(object));
                }
            }

            /// <summary>
            ///GetHashCode 的填充码。
            ///</summary>
            public FakesDelegates.Func<int> GetHashCode
            {
                // The property name matches the method it detours, so on this shim GetHashCode is
                // assigned, not called.
                [ShimMethodAttribute("GetHashCode", 20)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, int>();
                    // No parameter types are listed, matching the parameterless GetHashCode.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "GetHashCode", typeof(int));
                }
            }

            /// <summary>
            ///GetProxy 的填充码。
            ///</summary>
            public FakesDelegates.Func<UriIdentifier, System.Uri> GetProxyUriIdentifier
            {
                // The delegate maps a UriIdentifier to the Uri that GetProxy should return for the
                // wrapped proxy.
                [ShimMethodAttribute("GetProxy", 20)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, UriIdentifier, System.Uri>();
                    // A public instance method (20) with a Uri result and one UriIdentifier
                    // parameter.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "GetProxy", typeof(System.Uri), typeof(UriIdentifier));
                }
            }

            /// <summary>
            ///GetSigningHost 的填充码。
            ///</summary>
            public FakesDelegates.Func<UriIdentifier, string> GetSigningHostUriIdentifier
            {
                // The delegate returns the string GetSigningHost should give back for a
                // UriIdentifier, for this proxy only.
                [ShimMethodAttribute("GetSigningHost", 20)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, UriIdentifier, string>();
                    // string as the return type and UriIdentifier as the only parameter select the
                    // method.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "GetSigningHost", typeof(string), typeof(UriIdentifier));
                }
            }

            /// <summary>
            ///get_ProxyFormat 的填充码。
            ///</summary>
            public FakesDelegates.Func<string> ProxyFormatGet
            {
                // ProxyFormat has a public getter (20) and a non-public setter (36), so its two
                // accessors go through different calls.
                [ShimMethodAttribute("get_ProxyFormat", 20)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, string>();
                    // The getter takes no parameters, so only the string return type follows the
                    // name.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "get_ProxyFormat", typeof(string));
                }
            }

            /// <summary>
            ///set_ProxyFormat 的填充码。
            ///</summary>
            public FakesDelegates.Action<string> ProxyFormatSetString
            {
                // The non-public setter (36) of ProxyFormat, detoured for the wrapped proxy alone.
                [ShimMethodAttribute("set_ProxyFormat", 36)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, string>();
                    // typeof(void) for the setter's result and string for the value it receives.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "set_ProxyFormat", typeof(void), typeof(string));
                }
            }

            /// <summary>
            ///get_SigningHostFormat 的填充码。
            ///</summary>
            public FakesDelegates.Func<string> SigningHostFormatGet
            {
                // SigningHostFormat follows the same accessor pattern as ProxyFormat: public get,
                // non-public set.
                [ShimMethodAttribute("get_SigningHostFormat", 20)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, string>();
                    // Registered with Instance, so other HostMetaProxy objects keep their real
                    // getter.
                    ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "get_SigningHostFormat", typeof(string));
                }
            }

            /// <summary>
            ///set_SigningHostFormat 的填充码。
            ///</summary>
            public FakesDelegates.Action<string> SigningHostFormatSetString
            {
                // The setter is non-public, hence 36 and the SetShimNonPublicInstance call below.
                [ShimMethodAttribute("set_SigningHostFormat", 36)]
                set
                {
                    var value_ = value.Uncurrify<HostMetaDiscoveryService.HostMetaProxy, string>();
                    // The delegate gets the wrapped proxy as its receiver through Uncurrify, then
                    // the string being assigned.
                    ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), Instance, "set_SigningHostFormat", typeof(void), typeof(string));
                }
            }
            #endregion
            
            /// <summary>
            ///DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService+ShimHostMetaProxy 的所有实例的填充码。
            ///</summary>
            public static class AllInstances
            {
                #region All Instance Shims on DotNetOpenAuth.OpenId.Fakes.ShimHostMetaDiscoveryService+ShimHostMetaProxy
                /// <summary>
                ///Equals 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, object, bool> EqualsObject
                {
                    // The delegate for all proxies receives the receiver first and the object
                    // compared against second.
                    [ShimMethodAttribute("Equals", 20)]
                    set
                    {
                        var value_ = value;
                        // A null instance detours Equals(object) on every HostMetaProxy.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "Equals", typeof(bool), typeof(object));
                    }
                }

                /// <summary>
                ///GetHashCode 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, int> GetHashCode01
                {
                    // The delegate takes the proxy and returns the hash code to report for it.
                    [ShimMethodAttribute("GetHashCode", 20)]
                    set
                    {
                        var value_ = value;
                        // Registered for all proxies, so hash-based collections that call
                        // GetHashCode on any proxy hit this delegate.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "GetHashCode", typeof(int));
                    }
                }

                /// <summary>
                ///GetProxy 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, UriIdentifier, System.Uri> GetProxyUriIdentifier
                {
                    // The receiver comes first, then the UriIdentifier, and the result is the Uri
                    // GetProxy returns.
                    [ShimMethodAttribute("GetProxy", 20)]
                    set
                    {
                        var value_ = value;
                        // The same signature as the per-object GetProxy registration, apart from
                        // the null instance.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "GetProxy", typeof(System.Uri), typeof(UriIdentifier));
                    }
                }

                /// <summary>
                ///GetSigningHost 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, UriIdentifier, string> GetSigningHostUriIdentifier
                {
                    // The delegate gets the proxy and a UriIdentifier and returns the signing host
                    // string.
                    [ShimMethodAttribute("GetSigningHost", 20)]
                    set
                    {
                        var value_ = value;
                        // A public instance method (20), detoured across all proxies.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "GetSigningHost", typeof(string), typeof(UriIdentifier));
                    }
                }

                /// <summary>
                ///get_ProxyFormat 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, string> ProxyFormatGet
                {
                    // Returns the ProxyFormat string to report for whichever proxy is passed in.
                    [ShimMethodAttribute("get_ProxyFormat", 20)]
                    set
                    {
                        var value_ = value;
                        // A getter with no parameters, registered for every proxy.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "get_ProxyFormat", typeof(string));
                    }
                }

                /// <summary>
                ///set_ProxyFormat 的填充码。
                ///</summary>
                public static FakesDelegates.Action<HostMetaDiscoveryService.HostMetaProxy, string> ProxyFormatSetString
                {
                    // The non-public setter (36) for all proxies. The delegate receives the proxy
                    // and the new format string.
                    [ShimMethodAttribute("set_ProxyFormat", 36)]
                    set
                    {
                        var value_ = value;
                        // typeof(void) and typeof(string) match a setter, as in the per-object
                        // registration.
                        ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "set_ProxyFormat", typeof(void), typeof(string));
                    }
                }

                /// <summary>
                ///get_SigningHostFormat 的填充码。
                ///</summary>
                public static FakesDelegates.Func<HostMetaDiscoveryService.HostMetaProxy, string> SigningHostFormatGet
                {
                    // Returns the SigningHostFormat string for the proxy passed as the first
                    // argument.
                    [ShimMethodAttribute("get_SigningHostFormat", 20)]
                    set
                    {
                        var value_ = value;
                        // A public getter (20) with a null instance, so it covers every proxy.
                        ShimRuntime.SetShimPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "get_SigningHostFormat", typeof(string));
                    }
                }

                /// <summary>
                ///set_SigningHostFormat 的填充码。
                ///</summary>
                public static FakesDelegates.Action<HostMetaDiscoveryService.HostMetaProxy, string> SigningHostFormatSetString
                {
                    // The last accessor: a non-public setter (36) for SigningHostFormat, applied
                    // to all proxies.
                    [ShimMethodAttribute("set_SigningHostFormat", 36)]
                    set
                    {
                        var value_ = value;
                        // The delegate is registered as assigned because it already takes the
                        // proxy as its first parameter.
                        ShimRuntime.SetShimNonPublicInstance(value_, typeof(HostMetaDiscoveryService.HostMetaProxy), null, "set_SigningHostFormat", typeof(void), typeof(string));
                    }
                }
                #endregion
            }
        }

    }
}
