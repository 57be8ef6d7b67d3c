/*
 * Lets tests replace the members of AXFetchAsSregTransform through the Fakes shim runtime, either
 * for one object or for every object of the type. Instance-level setters register a detour against
 * base.Instance. The AllInstances setters register the same kind of detour with a null instance,
 * so it covers the whole type. The three IRelyingPartyBehavior members are explicit interface
 * implementations, which is why they are named by fully qualified interface method names and
 * registered as non-public. Behavior and Constructor act on the type as a whole, and Bind forwards
 * the interface members of the shimmed object to another IRelyingPartyBehavior.
 */
namespace DotNetOpenAuth.OpenId.RelyingParty.Behaviors.Fakes
{
    
    using System;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplayAttribute("AXFetchAsSregTransform 的填充码")]
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform))]
    public class ShimAXFetchAsSregTransform : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform>
    {
        
        /// <summary>
        /// Leaves the choice of shimmed object to ShimBase; the instance setters below act on
        /// whatever base.Instance it holds.
        /// </summary>
        public ShimAXFetchAsSregTransform()
        {
        }
        
        /// <summary>
        /// Wraps an existing AXFetchAsSregTransform, so the instance setters below detour only that
        /// object.
        /// </summary>
        public ShimAXFetchAsSregTransform(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Makes members of the type that have no detour use the shim runtime's current proxy
        /// behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Makes members of the type that have no detour use the NotImplemented behavior, so
        /// calling such a member raises an error rather than running its body.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Write-only and static, because setting it attaches the behavior to the
        /// AXFetchAsSregTransform type as a whole, not to this shim's object.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), value);
            }
        }
        
        /// <summary>
        /// Redirects the IRelyingPartyBehavior members of the shimmed object to target and returns
        /// this shim so that calls can be chained.
        /// </summary>
        public ShimAXFetchAsSregTransform Bind(DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior target)
        {
            // The null check runs before the runtime is touched, so a null target throws
            // ArgumentNullException and binds nothing.
            if ((target == null))
            {
                throw new System.ArgumentNullException("target");
            }
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, ShimAXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior>(this, target);
            return this;
        }
        
        /// <summary>
        /// Detours the parameterless constructor: the empty Type array selects the overload with no
        /// parameters, the void return type matches a constructor, and the null instance makes the
        /// detour apply to every new object.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform> Constructor
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), null, ".ctor", typeof(void), new System.Type[0]);
            }
        }
        
        /// <summary>
        /// Detours ApplySecuritySettings for this shim's object only.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorApplySecuritySettingsRelyingPartySecuritySettings
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", 36)]
            set
            {
                // The value has no instance parameter. Uncurrify turns it into a delegate that
                // also takes the AXFetchAsSregTransform as its first argument, the shape the
                // runtime registers, and base.Instance limits the detour to that one object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings)});
            }
        }
        
        /// <summary>
        /// Detours OnIncomingPositiveAssertion for this object, using the same registration as
        /// ApplySecuritySettings but matched by the IAuthenticationResponse parameter type.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnIncomingPositiveAssertionIAuthenticationResponse
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse)});
            }
        }
        
        /// <summary>
        /// Detours OnOutgoingAuthenticationRequest for this object, matched by its single
        /// IAuthenticationRequest parameter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnOutgoingAuthenticationRequestIAuthenticationRequest
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest)});
            }
        }
        
        /// <summary>
        /// Type-wide detours. Each delegate already takes the called object as its first argument,
        /// so no Uncurrify step is needed, and passing null as the instance applies the detour to
        /// every AXFetchAsSregTransform.
        /// </summary>
        public static class AllInstances
        {
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorApplySecuritySettingsRelyingPartySecuritySettings
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", 36)]
                set
                {
                    // The Type array must match the interface method's signature: one
                    // RelyingPartySecuritySettings argument and a void return.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings)});
                }
            }
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnIncomingPositiveAssertionIAuthenticationResponse
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", 36)]
                set
                {
                    // Registered for the whole type, so a single handler sees every object's
                    // incoming positive assertions and tells them apart by its first argument.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse)});
                }
            }
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnOutgoingAuthenticationRequestIAuthenticationRequest
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", 36)]
                set
                {
                    // Same type-wide registration, here for outgoing authentication requests.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.AXFetchAsSregTransform), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest)});
                }
            }
        }
    }
}
