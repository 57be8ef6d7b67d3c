/*
 * Provides a test double of StandardRelyingPartyApplicationStore that overrides no members, so
 * every call on it runs the base store's code. It carries the same per-instance CallBase,
 * InstanceBehavior and InstanceObserver settings as the relying-party stub, so both can be
 * configured the same way, though nothing in this class reads them.
 */
namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    using System.Diagnostics;
    using DotNetOpenAuth.OpenId;
    using DotNetOpenAuth.OpenId.RelyingParty;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of DotNetOpenAuth.OpenId.RelyingParty.StandardRelyingPartyApplicationStore</summary>
    [StubClass(typeof(StandardRelyingPartyApplicationStore))]
    [DebuggerDisplay("Stub of StandardRelyingPartyApplicationStore")]
    [DebuggerNonUserCode()]
    public class StubStandardRelyingPartyApplicationStore : StandardRelyingPartyApplicationStore, IStub<StandardRelyingPartyApplicationStore>, IStubObservable, IPartialStub, IStub {
        /// <summary>
        /// Only stored and returned by CallBase; no method in this class consults it.
        /// </summary>
        private bool ___callBase;
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;
        /// <summary>Initializes a new instance of type StubStandardRelyingPartyApplicationStore</summary>
        public StubStandardRelyingPartyApplicationStore()  {
            // InitializeStub is empty, so construction just runs the base parameterless
            // constructor.
            this.InitializeStub();
        }
        private void InitializeStub() {
        }
        /// <summary>Gets or sets a value indicating whether the original method should be invoked.</summary>
        public bool CallBase {
            get {
                return this.___callBase;
            }
            set {
                this.___callBase = value;
            }
        }
        /// <summary>Gets or sets the stub behavior.</summary>
        public IStubBehavior InstanceBehavior {
            get {
                // A null field is handed to StubBehaviors.GetValueOrCurrent, so what an unset
                // behavior yields is decided by that helper.
                return StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set {
                this.___instanceBehavior = value;
            }
        }
        /// <summary>Gets or sets the stub observer.</summary>
        public IStubObserver InstanceObserver {
            get {
                return StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set {
                this.___instanceObserver = value;
            }
        }
    }
}
