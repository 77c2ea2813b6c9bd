/*
 * Serves a small HTTP interface through Nancy: a version query, an echo test, and two upload
 * routes that pass the request body to the window side. Uploads read the body as UTF-8 and assign
 * it to App.GlobalEventClass.MyData, whose setter raises NewDataArrived. Responses are Result
 * objects serialized as XML.
 */
using Nancy;
using System;
using System.IO;
using System.Text;

namespace Small_DisplayTS
{
    public class NancyWeb : NancyModule
    {
        public NancyWeb()
        {
            Get("/version", _ =>
            {
                // The logged address is fixed text and is not taken from the request.
                Console.WriteLine("Aufgerufen: GET http://203.0.113.10:3371/version");
                return "v1.1";
            });

            Post("/test", args =>
            {
                string body;
                using (var rdr = new StreamReader(Request.Body, Encoding.UTF8))
                {
                    body = rdr.ReadToEnd();
                }

                var result = new Result
                {
                    Success = true,
                    ErrorMessage = body
                };

                return Response.AsXml(result, HttpStatusCode.OK);
            });

            Post("/upload", args => {
                string body;
                using (var rdr = new StreamReader(Request.Body, Encoding.UTF8))
                {
                    body = rdr.ReadToEnd();
                    // The assignment raises NewDataArrived at once, so subscribers run on the
                    // thread handling this request, and an empty body still raises it.
                    App.GlobalEventClass.MyData = body;
                }

                var result = new Result
                {
                    Success = true
                };
                return Response.AsXml(result, HttpStatusCode.OK);
            });

            Post("/upload/{name}", args => {
                string name = args.name;
                // The comparison is exact and case-sensitive, so "Wawi1" gets 401 and its body is
                // never read.
                if (name != "wawi1")
                    return HttpStatusCode.Unauthorized;

                string body;
                using (var rdr = new StreamReader(Request.Body, Encoding.UTF8))
                {
                    body = rdr.ReadToEnd();
                    App.GlobalEventClass.MyData = body;
                }
                var result = new Result
                {
                    Success = true
                };

                return Response.AsXml(result, HttpStatusCode.OK);
            });
        }

    }

    public class Result
    {
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
