// Stand-in server for the services the library talks to and that cannot be had here. It listens on
// 127.0.0.1 only and computes every answer from what it is given. Each service is one route
// (a path prefix) handled by its own class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace StandInServer
{
    public interface IRoute
    {
        /// <summary>Answers one request whose path starts with the route's prefix.</summary>
        void Handle(HttpListenerContext context, string subPath);
    }

    public sealed class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly SortedDictionary<string, IRoute> routes = new SortedDictionary<string, IRoute>(StringComparer.Ordinal);
        private readonly Thread thread;

        public Server(int port)
        {
            Port = port;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "stand-in server" };
            thread.Start();
        }

        public int Port { get; }

        public Server Add(string prefix, IRoute route)
        {
            lock (routes)
            {
                routes[prefix] = route;
            }

            return this;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
        }

        private void Dispatch(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            KeyValuePair<string, IRoute> route;
            lock (routes)
            {
                route = routes.Where(r => path.StartsWith(r.Key, StringComparison.Ordinal)).OrderByDescending(r => r.Key.Length).FirstOrDefault();
            }

            try
            {
                if (route.Value == null)
                {
                    Respond(context, 404, "text/plain", "no such service");
                }
                else
                {
                    route.Value.Handle(context, path.Substring(route.Key.Length));
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { Respond(context, 500, "text/plain", e.Message); } catch (Exception) { }
            }
        }

        public static string ReadBody(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static void Respond(HttpListenerContext context, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
