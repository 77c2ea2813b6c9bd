// Stand-in for the Nancy package (not served by the package registry here): the request a route
// reads, the response it returns, and the status codes the program uses.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Nancy
{
    public enum HttpStatusCode
    {
        OK = 200,
        Unauthorized = 401,
        NotFound = 404,
        InternalServerError = 500
    }

    public class Request
    {
        public Stream Body { get; internal set; }
    }

    public class Response
    {
        public HttpStatusCode StatusCode { get; set; }
        public string ContentType { get; set; } = "text/plain; charset=utf-8";
        public byte[] Contents { get; set; } = Array.Empty<byte>();
    }

    public class ResponseFormatter
    {
        /// <summary>
        /// Writes the model with XmlSerializer, so its public properties become elements.
        /// </summary>
        public Response AsXml<TModel>(TModel model, HttpStatusCode statusCode)
        {
            using var contents = new MemoryStream();
            new XmlSerializer(typeof(TModel)).Serialize(contents, model);
            return new Response { StatusCode = statusCode, ContentType = "application/xml", Contents = contents.ToArray() };
        }
    }
}
