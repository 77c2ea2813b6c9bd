// Stand-in for the Nancy package (not served by the package registry here): a module registers
// its routes in its constructor, and NancyHost (Nancy.Hosting.Self) runs them for each request.
using System;
using System.Collections.Generic;

namespace Nancy
{
    public abstract class NancyModule
    {
        internal readonly List<(string Method, string Path, Func<dynamic, object> Action)> Routes = new();

        public Request Request { get; internal set; }

        public ResponseFormatter Response { get; } = new ResponseFormatter();

        public void Get(string path, Func<dynamic, object> action)
        {
            Routes.Add(("GET", path, action));
        }

        public void Post(string path, Func<dynamic, object> action)
        {
            Routes.Add(("POST", path, action));
        }
    }
}
