using DotNetOpenAuth.OpenId;
using Microsoft.QualityTools.Testing.Fakes.Shims;
using System;
using System.Diagnostics;

namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    /// <summary>Shim type for <see cref="WellKnownProviders" /></summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("WellKnownProviders 的填充码")]
    [ShimClass(typeof(WellKnownProviders))]
    public class ShimWellKnownProviders : ShimBase<WellKnownProviders> {

        /// <summary>Initializes a new runtime shim for all instances of <see cref="WellKnownProviders" />.</summary>
        public ShimWellKnownProviders() {
        }

        /// <summary>Initializes a new instance shim for a specific instance of <see cref="WellKnownProviders" />.</summary>
        public ShimWellKnownProviders(WellKnownProviders instance) : base(instance) {
        }

        /// <summary>Sets the current behavior for all methods of all instances to the standard behavior of <see cref="T:Microsoft.QualityTools.Testing.Fakes.ShimBehaviors.CurrentProxy" />.</summary>
        public static void BehaveAsCurrent() {
            // Type-wide: unconfigured members of every WellKnownProviders instance follow the
            // current proxy from now on.
            Behavior = ShimBehaviors.CurrentProxy;
        }

        /// <summary>Sets the current behavior for all methods of all instances to the standard behavior of <see cref="T:Microsoft.QualityTools.Testing.Fakes.ShimBehaviors.NotImplemented" />.</summary>
        public static void BehaveAsNotImplemented() {
            // Type-wide: members without a delegate fail when called instead of running.
            Behavior = ShimBehaviors.NotImplemented;
        }

        /// <summary>Gets or sets the behavior for all methods of all instances.</summary>
        public static Microsoft.QualityTools.Testing.Fakes.Shims.IShimBehavior Behavior {
            // Setter only, so the behavior cannot be read back through this class.
            set {
                // The behavior is attached by type, so it affects all instances and the static
                // members alike.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimBehaviors.AttachToType(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.WellKnownProviders), value);
            }
        }

        /// <summary>Sets the shim behavior for all methods of all instances with a standard delegate to attach to the appropriate constructor or static constructor of the type</summary>
        /// <remarks>If the shim behavior for the constructor is set to default behavior, no constructor will be called.</remarks>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::DotNetOpenAuth.OpenId.RelyingParty.WellKnownProviders> Constructor {
            [ShimMethod(".ctor", 36)]
            set {
                // The constructor is not public, so the non-public setter is used. The empty Type
                // array targets the parameterless constructor.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicInstance(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.WellKnownProviders), null, ".ctor", typeof(void), new global::System.Type[0]);
            }
        }

        /// <summary>Sets the shim behavior for all methods of all instances with a standard delegate to attach to the appropriate constructor or static constructor of the type</summary>
        /// <remarks>If the shim behavior for the constructor is set to default behavior, no constructor will be called.</remarks>
        public static global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action StaticConstructor {
            [ShimMethod(".cctor", 40)]
            set {
                // The static constructor is detoured separately from the instance constructor.
                // Setting it replaces the type's static initialization with the delegate, which
                // must then do any setup that tests rely on.
                Microsoft.QualityTools.Testing.Fakes.Shims.ShimRuntime.SetShimNonPublicStatic(value, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.WellKnownProviders), ".cctor", typeof(void), new global::System.Type[0]);
            }
        }
    }
}
