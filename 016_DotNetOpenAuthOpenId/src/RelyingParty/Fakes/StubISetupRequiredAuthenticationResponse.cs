/*
 * Provides a test double for ISetupRequiredAuthenticationResponse whose one read-only property,
 * UserSuppliedIdentifier, returns what the UserSuppliedIdentifierGet delegate gives. Each read is
 * first reported to the instance observer if one is set. When the delegate is null, the stub's
 * InstanceBehavior supplies the Identifier instead.
 */
using DotNetOpenAuth.OpenId;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Security.Cryptography;

namespace DotNetOpenAuth.OpenId.RelyingParty.Fakes
{
    /// <summary>Stub type of DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse</summary>
    [DebuggerDisplay("Stub of ISetupRequiredAuthenticationResponse")]
    [DebuggerNonUserCode]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClass(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse))]
    public class StubISetupRequiredAuthenticationResponse : StubBase<global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse>, global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse {
        /// <summary>Sets the stub of ISetupRequiredAuthenticationResponse.get_UserSuppliedIdentifier()</summary>
        public global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Identifier> UserSuppliedIdentifierGet;
        /// <summary>Initializes a new instance of the <see cref="StubISetupRequiredAuthenticationResponse"/> class.</summary>
        public StubISetupRequiredAuthenticationResponse() {
        }

        /// <summary>Sets the stub of ISetupRequiredAuthenticationResponse.get_UserSuppliedIdentifier()</summary>
        global::DotNetOpenAuth.OpenId.Identifier global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse.UserSuppliedIdentifier {
            // Every read takes the observer, then interceptor, then fallback path; the stub stores
            // no value of its own, so each read calls the delegate again.
            get {
                Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)this).InstanceObserver;
                if ((object)observer != null) {
                    // A property getter cannot be turned into a delegate by naming it, so
                    // StubRuntime.BindProperty builds a Func bound to this stub's
                    // UserSuppliedIdentifier getter for the observer.
                    global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Identifier> callback = (global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Identifier>)global::Microsoft.QualityTools.Testing.Fakes.Stubs.StubRuntime.BindProperty(typeof(global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Identifier>), this, typeof(global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse), "UserSuppliedIdentifier", true, typeof(global::DotNetOpenAuth.OpenId.Identifier));
                    observer.Enter(typeof(global::DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse), callback);
                }
                // The field is copied to a local before the null check, so a concurrent
                // reassignment cannot change which delegate is checked and which is called.
                global::Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<global::DotNetOpenAuth.OpenId.Identifier> interceptor = UserSuppliedIdentifierGet;
                if ((object)interceptor != null)
                    return interceptor();
                global::Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior fallback = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)this).InstanceBehavior;
                // With no delegate set, the behavior decides the Identifier under the
                // get_UserSuppliedIdentifier name, which is the getter's method name rather than
                // the property name.
                return (global::DotNetOpenAuth.OpenId.Identifier)fallback.Result<global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubISetupRequiredAuthenticationResponse, global::DotNetOpenAuth.OpenId.Identifier>((global::DotNetOpenAuth.OpenId.RelyingParty.Fakes.StubISetupRequiredAuthenticationResponse)this, "DotNetOpenAuth.OpenId.RelyingParty.ISetupRequiredAuthenticationResponse.get_UserSuppliedIdentifier");
            }
        }
    }
}
