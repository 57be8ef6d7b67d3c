// Stand-in for the Microsoft Fakes runtime (Microsoft.QualityTools.Testing.Fakes, not served here): only what the
// fakes of folder 016 call. Stubs work: a stub's delegate, behaviour, observer and CallBase slots act as the
// generated code uses them. Shims only register their delegates and behaviours here: they cannot detour any call,
// since that needs the Fakes profiler hosting the test run, which no machine here has.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.QualityTools.Testing.Fakes
{
    /// <summary>The delegate types of the fakes; parameters are contravariant, so a delegate taking any receiver
    /// (object) stands where one taking a particular receiver is asked for.</summary>
    public static class FakesDelegates
    {
        public delegate void Action();
        public delegate void Action<in T1>(T1 arg1);
        public delegate void Action<in T1, in T2>(T1 arg1, T2 arg2);
        public delegate void Action<in T1, in T2, in T3>(T1 arg1, T2 arg2, T3 arg3);
        public delegate void Action<in T1, in T2, in T3, in T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        public delegate TResult Func<out TResult>();
        public delegate TResult Func<in T1, out TResult>(T1 arg1);
        public delegate TResult Func<in T1, in T2, out TResult>(T1 arg1, T2 arg2);
        public delegate TResult Func<in T1, in T2, in T3, out TResult>(T1 arg1, T2 arg2, T3 arg3);
        public delegate TResult Func<in T1, in T2, in T3, in T4, out TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
        public delegate TResult Func<in T1, in T2, in T3, in T4, in T5, out TResult>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);
        public delegate TResult OutFunc<in T1, T2, out TResult>(T1 arg1, out T2 arg2);
        public delegate TResult OutFunc<in T1, in T2, T3, out TResult>(T1 arg1, T2 arg2, out T3 arg3);
        public delegate TResult OutFunc<in T1, in T2, in T3, T4, out TResult>(T1 arg1, T2 arg2, T3 arg3, out T4 arg4);
    }

    /// <summary>Uncurrify: a delegate without the receiver becomes one that takes the receiver first and ignores it.
    /// Without type arguments the receiver is typed object.</summary>
    public static class FakesExtensions
    {
        public static FakesDelegates.Action<object> Uncurrify(this FakesDelegates.Action f) { return self => f(); }
        public static FakesDelegates.Action<object, T1> Uncurrify<T1>(this FakesDelegates.Action<T1> f) { return (self, a) => f(a); }
        public static FakesDelegates.Action<object, T1, T2> Uncurrify<T1, T2>(this FakesDelegates.Action<T1, T2> f) { return (self, a, b) => f(a, b); }
        public static FakesDelegates.Func<object, TResult> Uncurrify<TResult>(this FakesDelegates.Func<TResult> f) { return self => f(); }
        public static FakesDelegates.Func<object, T1, TResult> Uncurrify<T1, TResult>(this FakesDelegates.Func<T1, TResult> f) { return (self, a) => f(a); }
        public static FakesDelegates.Func<object, T1, T2, TResult> Uncurrify<T1, T2, TResult>(this FakesDelegates.Func<T1, T2, TResult> f) { return (self, a, b) => f(a, b); }
        public static FakesDelegates.Func<object, T1, T2, T3, TResult> Uncurrify<T1, T2, T3, TResult>(this FakesDelegates.Func<T1, T2, T3, TResult> f) { return (self, a, b, c) => f(a, b, c); }

        public static FakesDelegates.Action<TThis, T1> Uncurrify<TThis, T1>(this FakesDelegates.Action<T1> f) { return (self, a) => f(a); }
        public static FakesDelegates.Action<TThis, T1, T2> Uncurrify<TThis, T1, T2>(this FakesDelegates.Action<T1, T2> f) { return (self, a, b) => f(a, b); }
        public static FakesDelegates.Action<TThis, T1, T2, T3> Uncurrify<TThis, T1, T2, T3>(this FakesDelegates.Action<T1, T2, T3> f) { return (self, a, b, c) => f(a, b, c); }
        public static FakesDelegates.Func<TThis, TResult> Uncurrify<TThis, TResult>(this FakesDelegates.Func<TResult> f) { return self => f(); }
        public static FakesDelegates.Func<TThis, T1, TResult> Uncurrify<TThis, T1, TResult>(this FakesDelegates.Func<T1, TResult> f) { return (self, a) => f(a); }
        public static FakesDelegates.Func<TThis, T1, T2, TResult> Uncurrify<TThis, T1, T2, TResult>(this FakesDelegates.Func<T1, T2, TResult> f) { return (self, a, b) => f(a, b); }
        public static FakesDelegates.Func<TThis, T1, T2, T3, TResult> Uncurrify<TThis, T1, T2, T3, TResult>(this FakesDelegates.Func<T1, T2, T3, TResult> f) { return (self, a, b, c) => f(a, b, c); }
        public static FakesDelegates.OutFunc<TThis, T1, T2, T3, TResult> Uncurrify<TThis, T1, T2, T3, TResult>(this FakesDelegates.OutFunc<T1, T2, T3, TResult> f)
        {
            return (TThis self, T1 a, T2 b, out T3 c) => f(a, b, out c);
        }
    }
}

namespace Microsoft.QualityTools.Testing.Fakes.Stubs
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StubClassAttribute : Attribute
    {
        public StubClassAttribute(Type stubbedType) { this.StubbedType = stubbedType; }
        public Type StubbedType { get; private set; }
    }

    /// <summary>Decides what a stub member does when the test set no delegate for it.</summary>
    public interface IStubBehavior
    {
        TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub;
        void VoidResult<TStub>(TStub target, string name) where TStub : IStub;
    }

    /// <summary>Is told of every call to a stub member before it is answered.</summary>
    public interface IStubObserver
    {
        void Enter(Type stubbedType, Delegate stubCall, params object[] args);
    }

    public interface IStub
    {
        IStubBehavior InstanceBehavior { get; set; }
    }

    public interface IStub<T> : IStub where T : class { }

    public interface IStubObservable
    {
        IStubObserver InstanceObserver { get; set; }
    }

    /// <summary>A stub of a class: with CallBase set, members without a delegate run the base class's code.</summary>
    public interface IPartialStub
    {
        bool CallBase { get; set; }
    }

    /// <summary>Base of the stubs of interfaces.</summary>
    public abstract class StubBase<T> : IStub<T>, IStubObservable where T : class
    {
        private IStubBehavior instanceBehavior;
        private IStubObserver instanceObserver;

        public IStubBehavior InstanceBehavior
        {
            get { return StubBehaviors.GetValueOrCurrent(this.instanceBehavior); }
            set { this.instanceBehavior = value; }
        }

        public IStubObserver InstanceObserver
        {
            get { return StubObservers.GetValueOrCurrent(this.instanceObserver); }
            set { this.instanceObserver = value; }
        }
    }

    public static class StubBehaviors
    {
        private sealed class NotImplementedBehavior : IStubBehavior
        {
            public TResult Result<TStub, TResult>(TStub target, string name) where TStub : IStub
            {
                throw new NotImplementedException(typeof(TStub).FullName + ": no delegate is set for " + name);
            }

            public void VoidResult<TStub>(TStub target, string name) where TStub : IStub
            {
                throw new NotImplementedException(typeof(TStub).FullName + ": no delegate is set for " + name);
            }
        }

        /// <summary>The behaviour of every stub that was given none: by default a member without a delegate throws
        /// NotImplementedException.</summary>
        public static IStubBehavior Current { get; set; } = new NotImplementedBehavior();

        public static IStubBehavior GetValueOrCurrent(IStubBehavior behavior)
        {
            return behavior ?? Current;
        }
    }

    public static class StubObservers
    {
        /// <summary>The observer of every stub that was given none (none by default).</summary>
        public static IStubObserver Current { get; set; }

        public static IStubObserver GetValueOrCurrent(IStubObserver observer)
        {
            return observer ?? Current;
        }
    }

    public static class StubRuntime
    {
        /// <summary>A delegate of the given type bound to the target's property getter (or setter).</summary>
        public static Delegate BindProperty(Type delegateType, object target, Type declaringType, string propertyName, bool getter, Type propertyType)
        {
            PropertyInfo property = declaringType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, propertyType, Type.EmptyTypes, null);
            MethodInfo accessor = getter ? property.GetGetMethod(true) : property.GetSetMethod(true);
            return Delegate.CreateDelegate(delegateType, target, accessor);
        }
    }
}

namespace Microsoft.QualityTools.Testing.Fakes.Shims
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ShimClassAttribute : Attribute
    {
        public ShimClassAttribute(Type shimmedType) { this.ShimmedType = shimmedType; }
        public Type ShimmedType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ShimMethodAttribute : Attribute
    {
        public ShimMethodAttribute(string name, int flags) { this.Name = name; this.Flags = flags; }
        public string Name { get; private set; }
        public int Flags { get; private set; }
    }

    /// <summary>What the members of a shimmed type without a detour of their own would do.</summary>
    public interface IShimBehavior { }

    public static class ShimBehaviors
    {
        private sealed class Named : IShimBehavior { }

        /// <summary>Members without a detour run their own code.</summary>
        public static readonly IShimBehavior CurrentProxy = new Named();

        /// <summary>Members without a detour would throw NotImplementedException.</summary>
        public static readonly IShimBehavior NotImplemented = new Named();

        public static void AttachToType(Type type, IShimBehavior behavior)
        {
            ShimRuntime.Register(type, null, "*", behavior);
        }
    }

    /// <summary>Base of the shims of static classes (no instance).</summary>
    public abstract class ShimBase
    {
        protected ShimBase(Type shimmedType) { this.ShimmedType = shimmedType; }
        public Type ShimmedType { get; private set; }
    }

    /// <summary>Base of the shims of a type: with an instance its setters cover that object, without one every object.</summary>
    public abstract class ShimBase<T> : ShimBase
    {
        protected ShimBase() : base(typeof(T)) { }
        protected ShimBase(T instance) : base(typeof(T)) { this.Instance = instance; }
        public T Instance { get; private set; }
    }

    /// <summary>Keeps what the shims register: a detour per type, object (null: all objects) and member
    /// signature, a behaviour per type, a bound object per interface. Nothing reads it to detour a call: that needs
    /// the Fakes profiler.</summary>
    public static class ShimRuntime
    {
        private static readonly Dictionary<string, object> registered = new Dictionary<string, object>();
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object> ids = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object>();
        private static int lastId;

        internal static void Register(Type type, object instance, string member, object what)
        {
            lock (registered)
            {
                string who = instance == null ? "*" : ids.GetValue(instance, o => ++lastId).ToString();
                registered[type.AssemblyQualifiedName + "|" + who + "|" + member] = what;
            }
        }

        private static string Signature(string name, Type[] typeArguments, Type returnType, Type[] parameterTypes)
        {
            string s = name + (typeArguments == null ? "" : "<" + string.Join<Type>(",", typeArguments) + ">");
            return s + "(" + string.Join<Type>(",", parameterTypes) + "):" + returnType;
        }

        public static void SetShimPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, params Type[] parameterTypes)
        {
            Register(type, instance, Signature(name, null, returnType, parameterTypes), shim);
        }

        public static void SetShimNonPublicInstance(Delegate shim, Type type, object instance, string name, Type returnType, params Type[] parameterTypes)
        {
            Register(type, instance, Signature(name, null, returnType, parameterTypes), shim);
        }

        public static void SetShimPublicStatic(Delegate shim, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            Register(type, null, "static " + Signature(name, null, returnType, parameterTypes), shim);
        }

        public static void SetShimNonPublicStatic(Delegate shim, Type type, string name, Type returnType, params Type[] parameterTypes)
        {
            Register(type, null, "static " + Signature(name, null, returnType, parameterTypes), shim);
        }

        public static void SetGenericShimPublicInstance(Delegate shim, Type type, object instance, string name, Type[] typeArguments, Type returnType, Type[] parameterTypes)
        {
            Register(type, instance, Signature(name, typeArguments, returnType, parameterTypes), shim);
        }

        /// <summary>Members of TInterface on the shimmed object (every object when the shim has none) go to target.</summary>
        public static void Bind<TShimmed, TShim, TInterface>(TShim shim, TInterface target) where TShim : ShimBase<TShimmed>
        {
            Register(typeof(TShimmed), shim.Instance, "bind " + typeof(TInterface).FullName, target);
        }

        public static void Bind<TShimmed, TInterface>(ShimBase<TShimmed> shim, TInterface target)
        {
            Bind<TShimmed, ShimBase<TShimmed>, TInterface>(shim, target);
        }
    }
}
