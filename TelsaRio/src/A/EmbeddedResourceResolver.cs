/*
 * Serves an assembly carried as a manifest resource of the running assembly, and that assembly's
 * resources, through AppDomain resolve events. The static constructor subscribes both handlers,
 * then loads the simple name plus '&', which the normal probe does not find, so OnAssemblyResolve
 * builds it from the resource stream. The result stays in resourceAssembly for later
 * ResourceResolve requests.
 */
namespace A
{
    using System;
    using System.IO;
    using System.Reflection;

    internal class EmbeddedResourceResolver
    {
        private static readonly Assembly resourceAssembly;

        /// <summary>
        /// The handlers are attached before Assembly.Load because that load depends on
        /// OnAssemblyResolve; in the other order it would fail.
        /// </summary>
        static EmbeddedResourceResolver()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(EmbeddedResourceResolver.OnResourceResolve);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(EmbeddedResourceResolver.OnAssemblyResolve);
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string str = EmbeddedResourceResolver.GetResourceAssemblyName(executingAssembly);
            EmbeddedResourceResolver.resourceAssembly = Assembly.Load(str);
        }

        public EmbeddedResourceResolver()
        {
        }

        /// <summary>
        /// Has no body; calling it runs the static constructor, if it has not run yet.
        /// </summary>
        internal static void Initialize()
        {
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceAssemblyName(executingAssembly);
            if (args.Name.StartsWith(resourceName))
            {
                Stream stream = executingAssembly.GetManifestResourceStream(resourceName);
                byte[] rawAssembly = cb118b61bcd37c7dac7b3b2a1f1758b22.cef65714812a7b821f9060056218360c7(97L, stream);
                return Assembly.Load(rawAssembly);
            }
            return null;
        }

        private static string GetResourceAssemblyName(Assembly assembly)
        {
            string name = assembly.FullName;
            int index = name.IndexOf(',');
            if (index >= 0)
            {
                name = name.Substring(0, index);
            }
            return name + '&';
        }

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (resourceAssembly == null)
            {
                return null;
            }
            foreach (string name in resourceAssembly.GetManifestResourceNames())
            {
                if (name == args.Name)
                {
                    return resourceAssembly;
                }
            }
            return null;
        }
    }
}
