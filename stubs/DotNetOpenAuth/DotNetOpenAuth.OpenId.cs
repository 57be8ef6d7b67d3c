// Stand-in for the DotNetOpenAuth sign-in library (not served here): only the types and members that the
// OpenID fakes of folder 016 name, so that they compile and run. It does no sign-in, discovery or messaging.
using System;
using System.Collections.Generic;

namespace DotNetOpenAuth.Messaging
{
    public class Channel { }
    public interface IDirectWebRequestHandler { }
    public class IncomingWebResponse { }
    public class OutgoingWebResponse { }
}

namespace DotNetOpenAuth.Messaging.Bindings
{
    public class CryptoKey { }
    public interface ICryptoKeyStore { }
    public interface INonceStore { }
}

namespace DotNetOpenAuth.OpenId
{
    using DotNetOpenAuth.Messaging.Bindings;

    public class Identifier { }
    public class UriIdentifier : Identifier { }
    public class Realm { }
    public class SecuritySettings { }
    public class Association { }
    public class AuthenticationResponseShim { }
    public class IdentifierDiscoveryResult { }
    public interface IIdentifierDiscoveryService { }
    public interface IOpenIdApplicationStore : ICryptoKeyStore, INonceStore { }

    public class HostMetaDiscoveryService : IIdentifierDiscoveryService
    {
        public class HostMetaProxy { }
    }
}

namespace DotNetOpenAuth.OpenId.ChannelElements
{
    public interface IOpenIdExtensionFactory { }
}

namespace DotNetOpenAuth.OpenId.Extensions
{
    public interface IClientScriptExtensionResponse { }
}

namespace DotNetOpenAuth.OpenId.Extensions.AttributeExchange
{
    public class FetchResponse { }
    public enum AXAttributeFormats { }
}

namespace DotNetOpenAuth.OpenId.Extensions.SimpleRegistration
{
    public class ClaimsResponse { }
}

namespace DotNetOpenAuth.OpenId.Interop
{
    public interface IOpenIdRelyingParty
    {
        string CreateRequest(string userSuppliedIdentifier, string realm, string returnToUrl);
        string CreateRequestWithSimpleRegistration(string userSuppliedIdentifier, string realm, string returnToUrl, string optionalSreg, string requiredSreg);
        AuthenticationResponseShim ProcessAuthentication(string url, string form);
    }
}

namespace DotNetOpenAuth.OpenId.RelyingParty
{
    public interface IAuthenticationRequest { }
    public interface IAuthenticationResponse { }
    public interface IProviderEndpoint { }
    public interface IRelyingPartyBehavior { }
    public class RelyingPartySecuritySettings : SecuritySettings { }
    public enum AuthenticationStatus { }
    public delegate bool EndpointSelector(IProviderEndpoint endpoint);

    public interface ISetupRequiredAuthenticationResponse
    {
        Identifier UserSuppliedIdentifier { get; }
    }

    public interface IRelyingPartyAssociationStore
    {
        Association GetAssociation(Uri providerEndpoint, SecuritySettings securityRequirements);
        Association GetAssociation(Uri providerEndpoint, string handle);
        bool RemoveAssociation(Uri providerEndpoint, string handle);
        void StoreAssociation(Uri providerEndpoint, Association association);
    }

    public class StandardRelyingPartyApplicationStore : IOpenIdApplicationStore { }

    public class WellKnownProviders
    {
        private WellKnownProviders() { }
    }

    public class OpenIdRelyingParty : IDisposable
    {
        public OpenIdRelyingParty() { }

        public OpenIdRelyingParty(IOpenIdApplicationStore applicationStore) { }

        /// <summary>No discovery runs here, so no provider is found and no request is made.</summary>
        public virtual IEnumerable<IAuthenticationRequest> CreateRequests(Identifier userSuppliedIdentifier, Realm realm, Uri returnToUrl)
        {
            return new IAuthenticationRequest[0];
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}

namespace DotNetOpenAuth.OpenId.RelyingParty.Behaviors
{
    public class AXFetchAsSregTransform : IRelyingPartyBehavior { }
    public class GsaIcamProfile : IRelyingPartyBehavior { }
}

namespace DotNetOpenAuth.OpenId.RelyingParty.Extensions
{
    public static class ExtensionsInteropHelper { }
}
