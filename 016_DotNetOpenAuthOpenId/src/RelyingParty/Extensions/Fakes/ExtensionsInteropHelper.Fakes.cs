/*
 * Lets tests replace the static methods of ExtensionsInteropHelper with their own delegates
 * through the Fakes shim runtime, which honours them only while a ShimsContext is open. Each
 * delegate-typed property is write-only: setting it registers the delegate against one method,
 * found by name, return type and exact parameter types. Behavior, BehaveAsCurrent and
 * BehaveAsNotImplemented set the fallback for calls on the type that have no delegate registered.
 */
namespace DotNetOpenAuth.OpenId.RelyingParty.Extensions.Fakes {
    using System;
    using Microsoft.QualityTools.Testing.Fakes;
    
    
    /// <summary>
    ///ExtensionsInteropHelper 的填充码
    ///</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.DebuggerDisplayAttribute("ExtensionsInteropHelper 的填充码")]
    [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper))]
    public sealed class ShimExtensionsInteropHelper : global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase {

        /// <summary>
        /// Private, so the class is used only through its static members; the base receives the
        /// target type that all shims here apply to.
        /// </summary>
        private ShimExtensionsInteropHelper() 
            : base(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper)) {
        }

        /// <summary>
        ///使用 <see cref="P:Microsoft.QualityTools.Testing.Fakes.Shims.ShimContext.CurrentBehavior"/> 的当前上下文作为填充码的目标。
        ///</summary>
        public static void BehaveAsCurrent() {
            // Calls on the type that have no delegate registered follow whatever behavior
            // ShimBehaviors.CurrentProxy resolves to.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }

        /// <summary>
        ///重置此填充类的所有填充码行为。
        ///由于填充程序委托对于每个测试都是不同的，工具连接会在此 shim 类上静态岔开它们。
        ///</summary>
        public static void BehaveAsNotImplemented() {
            // With this behavior, a call to a method that has no delegate registered throws
            // instead of running the real code.
            Behavior = global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }

        /// <summary>
        ///设置此填充类的所有填充行为。
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Setter only: the behavior is handed to the runtime and cannot be read back through
            // this property.
            set {
                // The behavior is attached to the ExtensionsInteropHelper type as a whole, not to
                // a single method.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), value);
            }
        }

        /// <summary>
        ///填充静态方法“GetAttributeValue”
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.FetchResponse, string, global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats, string> GetAttributeValueFetchResponseStringAXAttributeFormats {
            // The attribute links this setter to the target method's name.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("GetAttributeValue", 40)]
            set {
                // The Type array must match the target's parameters exactly, in order, so this
                // resolves only the (FetchResponse, string, AXAttributeFormats) overload; the
                // NonPublic call means the target is not public.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), "GetAttributeValue", typeof(string), new global::System.Type[] {
                                typeof(global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.FetchResponse),
                                typeof(string),
                                typeof(global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats)});
            }
        }

        /// <summary>
        ///填充静态方法“SpreadSregToAX”
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest, global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats> SpreadSregToAXIAuthenticationRequestAXAttributeFormats {
            // Because the target returns void, the shim is an Action and its return is not used.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("SpreadSregToAX", 24)]
            set {
                // The target is looked up as a public static method returning void with these two
                // parameter types.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), "SpreadSregToAX", typeof(void), new global::System.Type[] {
                                typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest),
                                typeof(global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats)});
            }
        }

        /// <summary>
        ///填充静态方法“TryDetectOPAttributeFormat”
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.OutFunc<global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest, global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats, bool> TryDetectOPAttributeFormatIAuthenticationRequestAXAttributeFormatsOut {
            // OutFunc matches the target's out parameter, so the delegate must assign the
            // AXAttributeFormats value as well as return the bool.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("TryDetectOPAttributeFormat", 40)]
            set {
                // MakeByRefType makes the lookup match the by-reference AXAttributeFormats
                // parameter; a plain typeof would not match the out parameter.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), "TryDetectOPAttributeFormat", typeof(bool), new global::System.Type[] {
                                typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest),
                                typeof(global::DotNetOpenAuth.OpenId.Extensions.AttributeExchange.AXAttributeFormats).MakeByRefType()});
            }
        }

        /// <summary>
        ///填充静态方法“UnifyExtensionsAsSreg”
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse, bool, global::DotNetOpenAuth.OpenId.Extensions.SimpleRegistration.ClaimsResponse> UnifyExtensionsAsSregIAuthenticationResponseBoolean {
            // The delegate receives the response and the bool argument and returns the
            // ClaimsResponse that callers of UnifyExtensionsAsSreg get back.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("UnifyExtensionsAsSreg", 24)]
            set {
                // The target is looked up as a public static method returning ClaimsResponse,
                // taking an IAuthenticationResponse and a bool.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), "UnifyExtensionsAsSreg", typeof(global::DotNetOpenAuth.OpenId.Extensions.SimpleRegistration.ClaimsResponse), new global::System.Type[] {
                                typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse),
                                typeof(bool)});
            }
        }

        /// <summary>
        ///填充静态方法“&lt;GetAttributeValue&gt;b__1”
        ///</summary>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, bool> _GetAttributeValueb__1String {
            // The name keeps its angle brackets as they stand, since the runtime finds the method
            // by this exact string.
            [global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethod("<GetAttributeValue>b__1", 40)]
            set {
                // The target is a non-public static method taking one string and returning bool; a
                // delegate set here answers each call with its own bool result.
                global::Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.Extensions.ExtensionsInteropHelper), "<GetAttributeValue>b__1", typeof(bool), new global::System.Type[] {
                                typeof(string)});
            }
        }
    }
}
