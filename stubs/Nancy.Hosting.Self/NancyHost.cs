// Stand-in for the Nancy.Hosting.Self package (not served by the package registry here): serves
// the routes of the NancyModule subclasses in the loaded assemblies with System.Net.HttpListener.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Nancy.Hosting.Self
{
    public class HostConfiguration
    {
        public UrlReservations UrlReservations { get; set; }
    }

    public class UrlReservations
    {
        public bool CreateAutomatically { get; set; }
    }

    public class NancyHost
    {
        private readonly HttpListener _listener = new HttpListener();

        public NancyHost(HostConfiguration configuration, params Uri[] baseUris)
        {
            foreach (var baseUri in baseUris)
                _listener.Prefixes.Add(baseUri.ToString());
        }

        /// <summary>
        /// Listens on a background thread, so it does not keep the process alive.
        /// </summary>
        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        Handle(_listener.GetContext());
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    // Stop has closed the listener.
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private static void Handle(HttpListenerContext context)
        {
            Response answer;
            try
            {
                answer = Run(context.Request);
            }
            catch (Exception)
            {
                answer = new Response { StatusCode = HttpStatusCode.InternalServerError };
            }

            try
            {
                context.Response.StatusCode = (int)answer.StatusCode;
                context.Response.ContentType = answer.ContentType;
                context.Response.Close(answer.Contents, false);
            }
            catch (HttpListenerException)
            {
                // The client has gone; nothing is left to answer.
            }
        }

        /// <summary>
        /// Makes a new module for the request and runs the first route whose method and path match.
        /// </summary>
        private static Response Run(HttpListenerRequest request)
        {
            var segments = request.Url.AbsolutePath.Trim('/').Split('/');
            foreach (var moduleType in ModuleTypes())
            {
                var module = (NancyModule)Activator.CreateInstance(moduleType);
                foreach (var (method, path, action) in module.Routes)
                {
                    var args = Match(path, segments);
                    if (method != request.HttpMethod || args == null) continue;

                    module.Request = new Request { Body = request.InputStream };
                    switch (action(args))
                    {
                        case Response response:
                            return response;
                        case HttpStatusCode statusCode:
                            return new Response { StatusCode = statusCode };
                        case var text:
                            return new Response { StatusCode = HttpStatusCode.OK, Contents = Encoding.UTF8.GetBytes(Convert.ToString(text)) };
                    }
                }
            }

            return new Response { StatusCode = HttpStatusCode.NotFound };
        }

        /// <summary>
        /// Literal segments match regardless of case; a "{name}" segment is handed on as args.name.
        /// </summary>
        private static ExpandoObject Match(string path, string[] segments)
        {
            var parts = path.Trim('/').Split('/');
            if (parts.Length != segments.Length) return null;

            var args = new ExpandoObject();
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].StartsWith("{") && parts[i].EndsWith("}"))
                    ((IDictionary<string, object>)args)[parts[i].Trim('{', '}')] = Uri.UnescapeDataString(segments[i]);
                else if (!string.Equals(parts[i], segments[i], StringComparison.OrdinalIgnoreCase))
                    return null;
            }

            return args;
        }

        private static IEnumerable<Type> ModuleTypes()
        {
            string nancyName = typeof(NancyModule).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(a => a.Name == nancyName)) continue;

                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    // Types whose base cannot load here (WPF on Linux) are left out.
                    types = e.Types;
                }

                foreach (var type in types)
                    if (type != null && !type.IsAbstract && type.IsSubclassOf(typeof(NancyModule)))
                        yield return type;
            }
        }
    }
}
