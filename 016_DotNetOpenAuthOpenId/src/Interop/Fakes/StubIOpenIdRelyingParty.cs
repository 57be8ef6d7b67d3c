/*
 * Implements IOpenIdRelyingParty for tests by routing each of its three methods through a delegate
 * field that a test can assign. Each call first reports itself to the instance observer if one is
 * set. It then invokes the matching delegate, and only when that delegate is null does it ask the
 * instance behavior for a result keyed by the method's full interface name. The methods are
 * explicit interface implementations, so a caller must hold an IOpenIdRelyingParty reference to
 * reach them.
 */
namespace DotNetOpenAuth.OpenId.Interop.Fakes
{
    
    using System;
    using Microsoft.QualityTools.Testing.Fakes;
    using Microsoft.QualityTools.Testing.Fakes.Stubs;
    
    
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerDisplayAttribute("Stub of IOpenIdRelyingParty")]
    [Microsoft.QualityTools.Testing.Fakes.Stubs.StubClassAttribute(typeof(DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty))]
    public class StubIOpenIdRelyingParty : Microsoft.QualityTools.Testing.Fakes.Stubs.StubBase<DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty>, DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty
    {
        
        /// <summary>
        /// Handles CreateRequest(userSuppliedIdentifier, realm, returnToUrl). For example,
        /// assigning (id, r, u) =&gt; "req" makes every CreateRequest call return "req", and the
        /// instance behavior is never consulted.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string> CreateRequestStringStringString;
        
        /// <summary>
        /// Handles CreateRequestWithSimpleRegistration. The five string arguments arrive in
        /// parameter order, ending with optionalSreg and then requiredSreg, and the last type
        /// argument is the returned string.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string, string, string> CreateRequestWithSimpleRegistrationStringStringStringStringString;
        
        /// <summary>
        /// Handles ProcessAuthentication(url, form) and supplies the AuthenticationResponseShim it
        /// returns.
        /// </summary>
        public Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, DotNetOpenAuth.OpenId.AuthenticationResponseShim> ProcessAuthenticationStringString;
        
        public StubIOpenIdRelyingParty()
        {
        }
        
        /// <summary>
        /// Explicit implementation, so it is invisible on a StubIOpenIdRelyingParty reference and
        /// runs only through the interface.
        /// </summary>
        string DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.CreateRequest(string userSuppliedIdentifier, string realm, string returnToUrl)
        {
            // The observer is told of the call before any delegate runs, so the call is recorded
            // even when the delegate then throws.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)(this)).InstanceObserver;
            if ((observer != null))
            {
                // The observer receives a delegate to this same interface method, which lets it
                // identify which member was entered.
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string> observer_CreateRequestStringStringString = ((DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty)(this)).CreateRequest;
                observer.Enter(typeof(DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty), observer_CreateRequestStringStringString, userSuppliedIdentifier, realm, returnToUrl);
            }
            // The field is copied to a local before the null check, so the check and the
            // invocation use the same delegate even if the field is reassigned in between.
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string> CreateRequestStringStringStringDelegate = this.CreateRequestStringStringString;
            if ((CreateRequestStringStringStringDelegate != null))
            {
                return CreateRequestStringStringStringDelegate(userSuppliedIdentifier, realm, returnToUrl);
            }
            // Reached only when no delegate is assigned. The result is whatever the configured
            // behavior produces for this stub and the method name passed below.
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior;
            return behavior.Result<StubIOpenIdRelyingParty, string>(this, "DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.CreateRequest");
        }
        
        string DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.CreateRequestWithSimpleRegistration(string userSuppliedIdentifier, string realm, string returnToUrl, string optionalSreg, string requiredSreg)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)(this)).InstanceObserver;
            if ((observer != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string, string, string> observer_CreateRequestWithSimpleRegistrationStringStringStringStringString = ((DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty)(this)).CreateRequestWithSimpleRegistration;
                // With five arguments, the values are passed to the observer in an object array,
                // in the same order as the method's parameters.
                observer.Enter(typeof(DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty), observer_CreateRequestWithSimpleRegistrationStringStringStringStringString, new object[] {
                        userSuppliedIdentifier,
                        realm,
                        returnToUrl,
                        optionalSreg,
                        requiredSreg});
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, string, string, string, string> CreateRequestWithSimpleRegistrationStringStringStringStringStringDelegate = this.CreateRequestWithSimpleRegistrationStringStringStringStringString;
            if ((CreateRequestWithSimpleRegistrationStringStringStringStringStringDelegate != null))
            {
                return CreateRequestWithSimpleRegistrationStringStringStringStringStringDelegate(userSuppliedIdentifier, realm, returnToUrl, optionalSreg, requiredSreg);
            }
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior;
            return behavior.Result<StubIOpenIdRelyingParty, string>(this, "DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.CreateRequestWithSimpleRegistration");
        }
        
        /// <summary>
        /// Follows the same observer, delegate and behavior order as the two CreateRequest methods,
        /// but returns an AuthenticationResponseShim.
        /// </summary>
        DotNetOpenAuth.OpenId.AuthenticationResponseShim DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.ProcessAuthentication(string url, string form)
        {
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObserver observer = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStubObservable)(this)).InstanceObserver;
            if ((observer != null))
            {
                Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, DotNetOpenAuth.OpenId.AuthenticationResponseShim> observer_ProcessAuthenticationStringString = ((DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty)(this)).ProcessAuthentication;
                observer.Enter(typeof(DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty), observer_ProcessAuthenticationStringString, url, form);
            }
            Microsoft.QualityTools.Testing.Fakes.FakesDelegates.Func<string, string, DotNetOpenAuth.OpenId.AuthenticationResponseShim> ProcessAuthenticationStringStringDelegate = this.ProcessAuthenticationStringString;
            if ((ProcessAuthenticationStringStringDelegate != null))
            {
                // Whatever the delegate returns, including null, goes straight back to the caller.
                return ProcessAuthenticationStringStringDelegate(url, form);
            }
            Microsoft.QualityTools.Testing.Fakes.Stubs.IStubBehavior behavior = ((Microsoft.QualityTools.Testing.Fakes.Stubs.IStub)(this)).InstanceBehavior;
            // Same fallback as the other methods, with the result typed as
            // AuthenticationResponseShim.
            return behavior.Result<StubIOpenIdRelyingParty, DotNetOpenAuth.OpenId.AuthenticationResponseShim>(this, "DotNetOpenAuth.OpenId.Interop.IOpenIdRelyingParty.ProcessAuthentication");
        }
    }
}
