/*
 * Provides a test double of OpenIdRelyingParty whose CreateRequests and Dispose(bool) overrides
 * can be redirected for each instance. Each override first reports the call to the instance
 * observer when one is present. It then runs the matching public delegate field if a test assigned
 * one, otherwise calls the base implementation when CallBase is true, and otherwise asks the
 * instance behavior for the outcome. The three private fields hold the settings that the CallBase,
 * InstanceBehavior and InstanceObserver properties expose, and they can be changed between calls.
 */
namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using DotNetOpenAuth.OpenId;
    using DotNetOpenAuth.OpenId.RelyingParty;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    /// <summary>Stub type of DotNetOpenAuth.OpenId.RelyingParty.OpenIdRelyingParty</summary>
    [StubClass(typeof(OpenIdRelyingParty))]
    [DebuggerDisplay("Stub of OpenIdRelyingParty")]
    [DebuggerNonUserCode()]
    public class StubOpenIdRelyingParty : OpenIdRelyingParty, IStub<OpenIdRelyingParty>, IStubObservable, IPartialStub, IStub {
        /// <summary>Sets the stub of OpenIdRelyingParty.CreateRequests(Identifier userSuppliedIdentifier, Realm realm, Uri returnToUrl)</summary>
        public FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, global::System.Uri, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>> CreateRequestsIdentifierRealmUri;
        /// <summary>Sets the stub of OpenIdRelyingParty.Dispose(Boolean disposing)</summary>
        public FakesDelegates.Action<bool> DisposeBoolean;
        /// <summary>
        /// Defaults to false, so unless a test sets CallBase, a call with no delegate assigned
        /// falls through to the behavior rather than to the base method.
        /// </summary>
        private bool ___callBase;
        /// <summary>
        /// Both fields stay null until assigned; their getters pass them to the StubBehaviors and
        /// StubObservers helpers, so what an unset field yields is decided there rather than here.
        /// </summary>
        private IStubBehavior ___instanceBehavior;
        private IStubObserver ___instanceObserver;
        /// <summary>Initializes a new instance of type StubOpenIdRelyingParty</summary>
        public StubOpenIdRelyingParty()  {
            this.InitializeStub();
        }
        /// <summary>Initializes a new instance of type StubOpenIdRelyingParty</summary>
        public StubOpenIdRelyingParty(IOpenIdApplicationStore applicationStore)  : 
                base(applicationStore) {
            // The store goes to the base constructor before InitializeStub runs, and
            // InitializeStub is empty, so the delegates, CallBase and the observer all start
            // unset.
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
        /// <summary>Sets the stub of OpenIdRelyingParty.CreateRequests(Identifier userSuppliedIdentifier, Realm realm, Uri returnToUrl)</summary>
        public override System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest> CreateRequests(DotNetOpenAuth.OpenId.Identifier userSuppliedIdentifier, DotNetOpenAuth.OpenId.Realm realm, System.Uri returnToUrl) {
            // The observer is read through the interface property rather than the field, so a null
            // field still goes through StubObservers.GetValueOrCurrent; only a non-null result is
            // notified.
            IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
            if ((observer != null)) {
                // The delegate bound to this instance's CreateRequests names the called method to
                // the observer, and the three arguments are passed along as received.
                FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, global::System.Uri, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>> callInfo = new FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, global::System.Uri, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>>(this.CreateRequests);
                observer.Enter(typeof(OpenIdRelyingParty), ((global::System.Delegate)(callInfo)), userSuppliedIdentifier, realm, returnToUrl);
            }
            // Copying the field to a local means the null check and the call see the same delegate
            // even if the field is reassigned in between; an assigned delegate also wins over
            // CallBase, so with both set the base CreateRequests is not called.
            FakesDelegates.Func<DotNetOpenAuth.OpenId.Identifier, DotNetOpenAuth.OpenId.Realm, global::System.Uri, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>> evaluator = this.CreateRequestsIdentifierRealmUri;
            if ((evaluator != null)) {
                return evaluator(userSuppliedIdentifier, realm, returnToUrl);
            }
            if (this.___callBase) {
                return base.CreateRequests(userSuppliedIdentifier, realm, returnToUrl);
            }
            IStubBehavior behavior = ((IStub)(this)).InstanceBehavior;
            // The last option: the behavior supplies the return value, given this stub and the
            // method name.
            return behavior.Result<StubOpenIdRelyingParty, System.Collections.Generic.IEnumerable<DotNetOpenAuth.OpenId.RelyingParty.IAuthenticationRequest>>(this, "CreateRequests");
        }
        /// <summary>Sets the stub of OpenIdRelyingParty.Dispose(Boolean disposing)</summary>
        protected override void Dispose(bool disposing) {
            IStubObserver observer = ((IStubObservable)(this)).InstanceObserver;
            if ((observer != null)) {
                FakesDelegates.Action<bool> callInfo = new FakesDelegates.Action<bool>(this.Dispose);
                observer.Enter(typeof(OpenIdRelyingParty), ((global::System.Delegate)(callInfo)), disposing);
            }
            FakesDelegates.Action<bool> evaluator = this.DisposeBoolean;
            if ((evaluator != null)) {
                // When a delegate is assigned, base.Dispose is not called, whatever CallBase
                // holds.
                evaluator(disposing);
                return;
            }
            if (this.___callBase) {
                base.Dispose(disposing);
                return;
            }
            IStubBehavior behavior = ((IStub)(this)).InstanceBehavior;
            // With no delegate and CallBase false, the behavior decides what the call does, keyed
            // by the name Dispose.
            behavior.VoidResult<StubOpenIdRelyingParty>(this, "Dispose");
        }
    }
}
