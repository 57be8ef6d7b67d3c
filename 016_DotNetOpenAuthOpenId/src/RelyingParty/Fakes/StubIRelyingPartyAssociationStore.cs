/*
 * Provides a test double for IRelyingPartyAssociationStore whose four methods each take their
 * result from a public delegate field the test assigns. Each call first reports itself to the
 * instance observer, if there is one, passing a delegate to the same interface method and the
 * arguments. Then the matching delegate field runs if it is set. Otherwise the stub's
 * InstanceBehavior produces the result or handles the void call. The two GetAssociation overloads
 * have separate fields, one taking SecuritySettings and one taking a handle string, so a test
 * configures them separately.
 */
using DotNetOpenAuth.OpenId;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Security.Cryptography;

namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    /// <summary>Stub type of DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore</summary>
    [DebuggerNonUserCode]
    [DebuggerDisplay("Stub of IRelyingPartyAssociationStore")]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore))]
    public class StubIRelyingPartyAssociationStore : StubBase<global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore>, global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore {
        /// <summary>Sets the stub of IRelyingPartyAssociationStore.GetAssociation(Uri providerEndpoint, SecuritySettings securityRequirements)</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::DotNetOpenAuth.OpenId.SecuritySettings, global::DotNetOpenAuth.OpenId.Association> GetAssociationUriSecuritySettings;
        /// <summary>Sets the stub of IRelyingPartyAssociationStore.GetAssociation(Uri providerEndpoint, String handle)</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::DotNetOpenAuth.OpenId.Association> GetAssociationUriString;
        /// <summary>Sets the stub of IRelyingPartyAssociationStore.RemoveAssociation(Uri providerEndpoint, String handle)</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::System.Boolean> RemoveAssociationUriString;
        /// <summary>Sets the stub of IRelyingPartyAssociationStore.StoreAssociation(Uri providerEndpoint, Association association)</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Uri, global::DotNetOpenAuth.OpenId.Association> StoreAssociationUriAssociation;
        /// <summary>Initializes a new instance of the <see cref="StubIRelyingPartyAssociationStore"/> class.</summary>
        public StubIRelyingPartyAssociationStore() {
        }

        /// <summary>Sets the stub of IRelyingPartyAssociationStore.GetAssociation(Uri providerEndpoint, SecuritySettings securityRequirements)</summary>
        global::DotNetOpenAuth.OpenId.Association global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.GetAssociation(global::System.Uri providerEndpoint, global::DotNetOpenAuth.OpenId.SecuritySettings securityRequirements) {
            // The observer is read once into a local, so the null check and the Enter call use the
            // same object.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((object)observer != null) {
                // The callback is bound to this interface method itself; invoking it runs this
                // whole path again, observer step included.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::DotNetOpenAuth.OpenId.SecuritySettings, global::DotNetOpenAuth.OpenId.Association> callback = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::DotNetOpenAuth.OpenId.SecuritySettings, global::DotNetOpenAuth.OpenId.Association>(((global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore)this).GetAssociation);
                // Reporting happens before the interceptor or fallback runs, so the observer
                // records the call even when a later step throws.
                observer.Enter(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore), callback, providerEndpoint, securityRequirements);
            }
            // Copying the field to a local means a reassignment on another thread between the
            // check and the call cannot make the invoked delegate null.
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::DotNetOpenAuth.OpenId.SecuritySettings, global::DotNetOpenAuth.OpenId.Association> interceptor = GetAssociationUriSecuritySettings;
            // A set delegate fully decides the result, and the fallback behavior is not consulted
            // at all.
            if ((object)interceptor != null)
                return interceptor(providerEndpoint, securityRequirements);
            // Reached only when GetAssociationUriSecuritySettings is null.
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior fallback = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The behavior gets the stub and a method name and returns the Association to hand
            // back; what it does, such as returning a default or throwing, depends on the behavior
            // the stub was given.
            return (global::DotNetOpenAuth.OpenId.Association)fallback.Result<global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore, global::DotNetOpenAuth.OpenId.Association>((global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore)this, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.GetAssociation");
        }

        /// <summary>Sets the stub of IRelyingPartyAssociationStore.GetAssociation(Uri providerEndpoint, String handle)</summary>
        global::DotNetOpenAuth.OpenId.Association global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.GetAssociation(global::System.Uri providerEndpoint, global::System.String handle) {
            // Same observer, interceptor and fallback sequence as the SecuritySettings overload,
            // applied to the overload that looks up by handle.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((object)observer != null) {
                // Casting to the interface selects this (Uri, string) overload, because the
                // delegate type's parameters pick it out from the two GetAssociation methods.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::DotNetOpenAuth.OpenId.Association> callback = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::DotNetOpenAuth.OpenId.Association>(((global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore)this).GetAssociation);
                observer.Enter(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore), callback, providerEndpoint, handle);
            }
            // Uses its own field, GetAssociationUriString, so setting the SecuritySettings
            // overload's field has no effect here.
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::DotNetOpenAuth.OpenId.Association> interceptor = GetAssociationUriString;
            if ((object)interceptor != null)
                return interceptor(providerEndpoint, handle);
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior fallback = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // The name passed is the same string as in the other GetAssociation overload, so a
            // behavior that looks only at the name sees both overloads alike.
            return (global::DotNetOpenAuth.OpenId.Association)fallback.Result<global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore, global::DotNetOpenAuth.OpenId.Association>((global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore)this, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.GetAssociation");
        }

        /// <summary>Sets the stub of IRelyingPartyAssociationStore.RemoveAssociation(Uri providerEndpoint, String handle)</summary>
        global::System.Boolean global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.RemoveAssociation(global::System.Uri providerEndpoint, global::System.String handle) {
            // RemoveAssociation follows the same three steps and returns the bool chosen by
            // whichever step handles the call.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((object)observer != null) {
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::System.Boolean> callback = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::System.Boolean>(((global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore)this).RemoveAssociation);
                observer.Enter(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore), callback, providerEndpoint, handle);
            }
            // The test's delegate supplies the bool result directly when set.
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::System.Uri, global::System.String, global::System.Boolean> interceptor = RemoveAssociationUriString;
            if ((object)interceptor != null)
                return interceptor(providerEndpoint, handle);
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior fallback = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // Without an interceptor, the bool comes from the fallback behavior under the
            // RemoveAssociation name.
            return (global::System.Boolean)fallback.Result<global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore, global::System.Boolean>((global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore)this, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.RemoveAssociation");
        }

        /// <summary>Sets the stub of IRelyingPartyAssociationStore.StoreAssociation(Uri providerEndpoint, Association association)</summary>
        void global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.StoreAssociation(global::System.Uri providerEndpoint, global::DotNetOpenAuth.OpenId.Association association) {
            // StoreAssociation returns nothing, so each step only has to handle the call rather
            // than produce a value.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
            if ((object)observer != null) {
                // An Action delegate to the same interface method is handed to the observer, since
                // there is no return value.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Uri, global::DotNetOpenAuth.OpenId.Association> callback = new global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Uri, global::DotNetOpenAuth.OpenId.Association>(((global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore)this).StoreAssociation);
                observer.Enter(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore), callback, providerEndpoint, association);
            }
            global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Action<global::System.Uri, global::DotNetOpenAuth.OpenId.Association> interceptor = StoreAssociationUriAssociation;
            // The braces hold both the call and the return.
            if ((object)interceptor != null) {
                interceptor(providerEndpoint, association);
                // Without this return, a call handled by the test's delegate would also reach the
                // fallback behavior below.
                return;
            }
            global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior fallback = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
            // VoidResult lets the behavior handle a call that has no result, for example by doing
            // nothing or throwing, depending on the behavior set.
            fallback.VoidResult<global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore>((global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubIRelyingPartyAssociationStore)this, "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.StoreAssociation");
        }
    }
}
