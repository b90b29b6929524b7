// Stand-in for WebActivator, which no registry here serves: System.Web's own PreApplicationStartMethod runs
// each WebActivator.PreApplicationStartMethod of this assembly, and each ApplicationShutdownMethod when the application ends.
[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivator.ActivationManager), "Run")]

namespace WebActivator
{
    using System;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class PreApplicationStartMethodAttribute : Attribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName)
        {
            Method = type.GetMethod(methodName);
        }

        public MethodInfo Method { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ApplicationShutdownMethodAttribute : PreApplicationStartMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName)
        {
        }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            // Reads attributes only from the assembly holding ActivationManager, whereas
            // WebActivator scans the assemblies in the application's bin folder.
            foreach (var attribute in typeof(ActivationManager).Assembly.GetCustomAttributes<PreApplicationStartMethodAttribute>())
            {
                if (attribute is ApplicationShutdownMethodAttribute)
                {
                    AppDomain.CurrentDomain.DomainUnload += (sender, e) => attribute.Method.Invoke(null, null);
                }
                else
                {
                    attribute.Method.Invoke(null, null);
                }
            }
        }
    }
}
