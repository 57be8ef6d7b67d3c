/*
 * Holds the Fakes stub settings for a test double of HostMetaDiscoveryService: a call-base flag,
 * an instance behavior and an instance observer. Each setting is kept in a private field and
 * exposed through a property. The behavior and observer getters fall back to the framework's
 * current defaults while their fields are unset.
 */
namespace DotNetOpenAuth.OpenId.Fakes
{
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplayAttribute("Stub of HostMetaDiscoveryService")]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(DotNetOpenAuth.OpenId.HostMetaDiscoveryService))]
    public class StubHostMetaDiscoveryService : DotNetOpenAuth.OpenId.HostMetaDiscoveryService, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub<DotNetOpenAuth.OpenId.HostMetaDiscoveryService>, Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable, Microsoft.QualityTools.Testing.Fakes.Stubs.IPartialStub, Microsoft.QualityTools.Testing.Fakes.Stubs.IStub
    {
        
        /// <summary>
        /// Holds the CallBase value and starts false; within this class only the CallBase property
        /// reads or writes it.
        /// </summary>
        private bool ___callBase;
        
        private IStubBehavior ___instanceBehavior;
        
        private IStubObserver ___instanceObserver;
        
        public StubHostMetaDiscoveryService()
        {
            // InitializeStub has an empty body, so construction leaves all three fields at their
            // default values.
            this.InitializeStub();
        }
        
        public bool CallBase
        {
            get
            {
                return this.___callBase;
            }
            set
            {
                this.___callBase = value;
            }
        }
        
        private void InitializeStub()
        {
        }
        
        public IStubBehavior InstanceBehavior
        {
            get
            {
                // Returns the assigned behavior, or the framework's current default behavior while
                // the field is still null.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubBehaviors.GetValueOrCurrent(this.___instanceBehavior);
            }
            set
            {
                this.___instanceBehavior = value;
            }
        }
        
        public IStubObserver InstanceObserver
        {
            get
            {
                // Same fallback as InstanceBehavior, but against the framework's current default
                // observer.
                return Microsoft.QualityTools.Testing.Fakes.Stubs.StubObservers.GetValueOrCurrent(this.___instanceObserver);
            }
            set
            {
                this.___instanceObserver = value;
            }
        }
    }
}
