// Stand-in for PostSharp's aspect types (PostSharp.Aspects), which are not to be had here. There
// is no build-time weaving: the aspect's methods run only when called.
using System;
using System.Reflection;

namespace PostSharp.Aspects
{
    public class AspectInfo
    {
    }

    public class MethodExecutionArgs
    {
        public MethodBase Method { get; set; }
        public object[] Arguments { get; set; }
        public object ReturnValue { get; set; }
        public Exception Exception { get; set; }
        public object MethodExecutionTag { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Class)]
    public abstract class OnMethodBoundaryAspect : Attribute
    {
        public virtual void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo) { }
        public virtual void OnEntry(MethodExecutionArgs args) { }
        public virtual void OnExit(MethodExecutionArgs args) { }
        public virtual void OnException(MethodExecutionArgs args) { }
    }
}

namespace PostSharp.Extensibility
{
}
