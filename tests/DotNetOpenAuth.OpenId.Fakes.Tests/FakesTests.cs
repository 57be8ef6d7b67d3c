using System;
using System.Collections.Generic;
using DotNetOpenAuth.Messaging.Bindings;
using DotNetOpenAuth.OpenId;
using DotNetOpenAuth.OpenId.Interop;
using DotNetOpenAuth.OpenId.Interop.Fakes;
using DotNetOpenAuth.OpenId.RelyingParty;
using DotNetOpenAuth.OpenId.RelyingParty.Fakes;
using Microsoft.QualityTools.Testing.Fakes.Stubs;
using Xunit;

namespace DotNetOpenAuth.OpenId.Fakes.Tests
{
    public class FakesTests
    {
        private sealed class RecordingBehavior : IStubBehavior
        {
            public readonly List<string> Names = new List<string>();
            public TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub { Names.Add(name); return (TResult)(object)true; }
            public void VoidResult<TStub>(TStub target, string name) where TStub : IStub { Names.Add(name); }
        }

        private sealed class RecordingObserver : IStubObserver
        {
            public readonly List<Tuple<Type, Delegate, object[]>> Calls = new List<Tuple<Type, Delegate, object[]>>();
            public void Enter(Type stubbedType, Delegate stubCall, params object[] args) { Calls.Add(Tuple.Create(stubbedType, stubCall, args)); }
        }

        [Fact]
        public void CreateRequest_through_the_interface_returns_what_the_delegate_returns()
        {
            var stub = new StubIOpenIdRelyingParty();
            stub.CreateRequestStringStringString = (id, realm, returnTo) => id + " " + realm + " " + returnTo;
            IOpenIdRelyingParty rp = stub;
            Assert.Equal("me http://rp/ http://rp/back", rp.CreateRequest("me", "http://rp/", "http://rp/back"));
        }

        [Fact]
        public void Member_without_delegate_falls_back_to_the_instance_behavior()
        {
            IOpenIdRelyingParty rp = new StubIOpenIdRelyingParty();
            Assert.Throws<NotImplementedException>(() => rp.ProcessAuthentication("http://rp/back", ""));

            var behavior = new RecordingBehavior();
            IRelyingPartyAssociationStore store = new StubIRelyingPartyAssociationStore { InstanceBehavior = behavior };
            Assert.True(store.RemoveAssociation(new Uri("http://op/"), "h1"));
            store.StoreAssociation(new Uri("http://op/"), new Association());
            Assert.Equal(new[] {
                "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.RemoveAssociation",
                "DotNetOpenAuth.OpenId.RelyingParty.IRelyingPartyAssociationStore.StoreAssociation" }, behavior.Names);
        }

        [Fact]
        public void Observer_sees_each_call_with_its_member_and_arguments_before_the_delegate_answers()
        {
            var observer = new RecordingObserver();
            var stub = new StubIOpenIdRelyingParty { InstanceObserver = observer };
            int seenBeforeDelegate = -1;
            stub.CreateRequestWithSimpleRegistrationStringStringStringStringString = (a, b, c, d, e) => { seenBeforeDelegate = observer.Calls.Count; return "url"; };
            Assert.Equal("url", ((IOpenIdRelyingParty)stub).CreateRequestWithSimpleRegistration("me", "realm", "back", "nickname", "email"));
            Assert.Equal(1, seenBeforeDelegate);
            Assert.Equal(typeof(IOpenIdRelyingParty), observer.Calls[0].Item1);
            Assert.EndsWith("CreateRequestWithSimpleRegistration", observer.Calls[0].Item2.Method.Name);
            Assert.Equal(new object[] { "me", "realm", "back", "nickname", "email" }, observer.Calls[0].Item3);

            var identifier = new UriIdentifier();
            var setup = new StubISetupRequiredAuthenticationResponse { InstanceObserver = observer, UserSuppliedIdentifierGet = () => identifier };
            Assert.Same(identifier, ((ISetupRequiredAuthenticationResponse)setup).UserSuppliedIdentifier);
            Assert.EndsWith("get_UserSuppliedIdentifier", observer.Calls[1].Item2.Method.Name);
            Assert.Empty(observer.Calls[1].Item3);
        }

        [Fact]
        public void Stub_of_a_class_takes_the_delegate_then_CallBase_then_the_behavior()
        {
            var stub = new StubOpenIdRelyingParty();
            Assert.Throws<NotImplementedException>(() => stub.Dispose());
            Assert.Throws<NotImplementedException>(() => stub.CreateRequests(new Identifier(), new Realm(), new Uri("http://rp/back")));

            stub.CallBase = true;
            stub.Dispose();
            Assert.Empty(stub.CreateRequests(new Identifier(), new Realm(), new Uri("http://rp/back")));

            bool? disposing = null;
            stub.DisposeBoolean = d => disposing = d;
            stub.Dispose();
            Assert.True(disposing);
        }

        [Fact]
        public void Shims_take_their_delegates_and_Bind_rejects_a_null_target()
        {
            var store = new StandardRelyingPartyApplicationStore();
            var shim = new ShimStandardRelyingPartyApplicationStore(store);
            shim.GetKeyStringString = (bucket, handle) => new CryptoKey();
            ShimStandardRelyingPartyApplicationStore.AllInstances.StoreNonceStringStringDateTime = (s, context, nonce, time) => true;
            new ShimOpenIdRelyingParty().RegisterClientScriptExtensionOf1String<DotNetOpenAuth.OpenId.Extensions.IClientScriptExtensionResponse>(script => { });
            ShimOpenIdRelyingParty.BehaveAsNotImplemented();

            Assert.Same(shim, shim.Bind((INonceStore)store));
            Assert.Equal("target", Assert.Throws<ArgumentNullException>(() => shim.Bind((INonceStore)null)).ParamName);
        }
    }
}
