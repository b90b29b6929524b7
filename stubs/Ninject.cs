// Stand-in for Ninject, Ninject.Web.Common and Ninject.MVC3's resolver, none of which a registry here serves:
// a kernel with Bind<T>().To<TImpl>() / ToMethod(...) and constructor injection, set as MVC's DependencyResolver.
namespace Ninject
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IKernel
    {
        BindingTo<T> Bind<T>();
        object TryGet(Type type);
    }

    public class BindingTo<T>
    {
        private readonly StandardKernel kernel;

        public BindingTo(StandardKernel kernel)
        {
            this.kernel = kernel;
        }

        public void To<TImpl>() where TImpl : T
        {
            kernel.Bindings[typeof(T)] = () => kernel.TryGet(typeof(TImpl));
        }

        public void ToMethod(Func<IKernel, T> method)
        {
            kernel.Bindings[typeof(T)] = () => method(kernel);
        }
    }

    public class StandardKernel : IKernel
    {
        internal readonly Dictionary<Type, Func<object>> Bindings = new Dictionary<Type, Func<object>>();

        public BindingTo<T> Bind<T>()
        {
            return new BindingTo<T>(this);
        }

        public object TryGet(Type type)
        {
            Func<object> make;
            if (Bindings.TryGetValue(type, out make))
            {
                return make();
            }
            if (type.IsAbstract)
            {
                return null;
            }
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            return constructor == null ? null : constructor.Invoke(constructor.GetParameters().Select(p => TryGet(p.ParameterType)).ToArray());
        }
    }
}

namespace Ninject.Web.Common
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;

    public class Bootstrapper
    {
        private static IKernel kernel;

        public IKernel Kernel
        {
            get { return kernel; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernel = createKernelCallback();
            // GetServices always yields an empty sequence here, whereas Ninject's MVC resolver
            // returns every instance bound to the requested type.
            DependencyResolver.SetResolver(kernel.TryGet, type => Enumerable.Empty<object>());
        }

        public void ShutDown()
        {
            // Only drops the kernel here, whereas Ninject's bootstrapper disposes it on shutdown.
            kernel = null;
        }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        /// <summary>
        /// Does nothing here, whereas Ninject's module hooks the end of each request to release
        /// request-scoped objects.
        /// </summary>
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }

    public class NinjectHttpModule : OnePerRequestHttpModule
    {
    }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule
    {
    }
}
