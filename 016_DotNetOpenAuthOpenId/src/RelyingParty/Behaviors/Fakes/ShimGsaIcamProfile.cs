/*
 * Lets tests replace the members of GsaIcamProfile through the Fakes shim runtime, for a single
 * object or for all objects of the type. Per-object setters wrap the supplied delegate and
 * register it against base.Instance. The AllInstances setters pass a null instance so that the
 * detour covers the whole type. The IRelyingPartyBehavior members are implemented explicitly, so
 * they are addressed by their fully qualified interface names through the non-public registration
 * call. Behavior, BehaveAs and Constructor act on the type, while Bind forwards this object's
 * interface members to another IRelyingPartyBehavior.
 */
namespace DotNetOpenAuth.OpenId.RelyingParty.Behaviors.Fakes
{
    
    using System;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Shims;
    
    
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplayAttribute("GsaIcamProfile 的填充码")]
    [Microsoft.QualityTools.Testing.Fakes.Shims.ShimClassAttribute(typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile))]
    public class ShimGsaIcamProfile : Microsoft.QualityTools.Testing.Fakes.Shims.ShimBase<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile>
    {
        
        /// <summary>
        /// ShimBase decides which GsaIcamProfile this shim holds; the per-object setters act on
        /// that base.Instance.
        /// </summary>
        public ShimGsaIcamProfile()
        {
        }
        
        /// <summary>
        /// Ties the shim to a GsaIcamProfile that already exists, so the per-object setters affect
        /// only that object.
        /// </summary>
        public ShimGsaIcamProfile(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile instance) : 
                base(instance)
        {
        }
        
        /// <summary>
        /// Gives members of GsaIcamProfile that have no detour the shim runtime's current proxy
        /// behavior.
        /// </summary>
        public static void BehaveAsCurrent()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.CurrentProxy;
        }
        
        /// <summary>
        /// Gives members of GsaIcamProfile that have no detour the NotImplemented behavior, so
        /// calling one raises an error instead of running the real body.
        /// </summary>
        public static void BehaveAsNotImplemented()
        {
            Behavior = Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.NotImplemented;
        }
        
        /// <summary>
        /// Static and write-only: the value is attached to the GsaIcamProfile type, not to this
        /// shim's object, so it affects every object of the type.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior
        {
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), value);
            }
        }
        
        /// <summary>
        /// Sends the IRelyingPartyBehavior calls of the shimmed object to target and returns this
        /// shim so that calls can be chained.
        /// </summary>
        public ShimGsaIcamProfile Bind(DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior target)
        {
            // A null target throws ArgumentNullException before any binding takes place.
            if ((target == null))
            {
                throw new System.ArgumentNullException("target");
            }
            Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.Bind<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, ShimGsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior>(this, target);
            return this;
        }
        
        /// <summary>
        /// Replaces the parameterless constructor for every new GsaIcamProfile. The null instance
        /// makes the detour type-wide, and the empty Type array picks the overload with no
        /// parameters.
        /// </summary>
        public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile> Constructor
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute(".ctor", 20)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), null, ".ctor", typeof(void), new System.Type[0]);
            }
        }
        
        /// <summary>
        /// Replaces ApplySecuritySettings on this shim's object alone.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorApplySecuritySettingsRelyingPartySecuritySettings
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", 36)]
            set
            {
                // Because the supplied delegate has no instance parameter, Uncurrify adapts it to
                // take the GsaIcamProfile first. Registering it with base.Instance keeps the
                // detour to that single object.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings)});
            }
        }
        
        /// <summary>
        /// Replaces OnIncomingPositiveAssertion on this object, matched by its one
        /// IAuthenticationResponse parameter and void return.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnIncomingPositiveAssertionIAuthenticationResponse
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse)});
            }
        }
        
        /// <summary>
        /// Replaces OnOutgoingAuthenticationRequest on this object, matched by its one
        /// IAuthenticationRequest parameter.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnOutgoingAuthenticationRequestIAuthenticationRequest
        {
            [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", 36)]
            set
            {
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(Microsoft.QualityTools.Testing.Fakes.FakesExtensions.Uncurrify<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>(value), typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), base.Instance, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", typeof(void), new System.Type[] {
                            typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest)});
            }
        }
        
        /// <summary>
        /// Detours for every GsaIcamProfile. Each delegate receives the called object as its first
        /// argument, so it can be registered directly without Uncurrify, with null as the instance.
        /// </summary>
        public static class AllInstances
        {
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorApplySecuritySettingsRelyingPartySecuritySettings
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", 36)]
                set
                {
                    // The single-entry Type array picks the ApplySecuritySettings overload that
                    // takes one RelyingPartySecuritySettings.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.ApplySecuritySettings", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.RelyingPartySecuritySettings)});
                }
            }
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnIncomingPositiveAssertionIAuthenticationResponse
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", 36)]
                set
                {
                    // One handler serves all objects, so it must use its first argument to tell
                    // which GsaIcamProfile received the positive assertion.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnIncomingPositiveAssertion", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationResponse)});
                }
            }
            
            public static Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile, DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest> DotNetOpenAuthOpenIdRelyingPartyIRelyingPartyBehaviorOnOutgoingAuthenticationRequestIAuthenticationRequest
            {
                [Microsoft.QualityTools.Testing.Fakes.Shims.ShimMethodAttribute("DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", 36)]
                set
                {
                    // Type-wide detour for outgoing authentication requests, registered the same
                    // way as the other two AllInstances members.
                    Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(DotNetOpenAuth.OpenId.RelyingParty.Behaviors.GsaIcamProfile), null, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyBehavior.OnOutgoingAuthenticationRequest", typeof(void), new System.Type[] {
                                typeof(DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest)});
                }
            }
        }
    }
}
