// Stand-in for the GS1 barcode catalogue: a loopback HTTP server that answers
// GET /api/v1/products/{barcode}/ with {"name": ...} for the barcodes given to it and 404 for others.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Stubs
{
    public sealed class Gs1Catalogue : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        /// <summary>
        /// The name of each barcode; a null name is answered with a body that has none.
        /// </summary>
        public Dictionary<string, string> Names { get; } = new Dictionary<string, string>();

        public Gs1Catalogue(string prefix)
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            Serve();
        }

        private async void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                var match = Regex.Match(context.Request.Url.AbsolutePath, "^/api/v1/products/([^/]+)/$");
                var barcode = Uri.UnescapeDataString(match.Groups[1].Value);
                if (match.Success && Names.TryGetValue(barcode, out var name))
                {
                    var body = Encoding.UTF8.GetBytes(name == null ? "{}" : "{\"name\":\"" + name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
