// Stand-in for the C# web server library (namespace HttpServer) that Form1's local server uses:
// a small HTTP/1.x server on the framework's own sockets, with only the members JalviVik calls.
// Each connection carries one request; the handler answers it with an HttpResponse.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HttpServer
{
    public interface IHttpClientContext
    {
        /// <summary>
        /// Writes raw bytes to the client.
        /// </summary>
        void Send(byte[] buffer);
    }

    public interface IHttpRequest
    {
        string HttpVersion { get; }
    }

    public class RequestEventArgs : EventArgs
    {
        private readonly IHttpRequest request;

        public RequestEventArgs(IHttpRequest request)
        {
            this.request = request;
        }

        public IHttpRequest Request
        {
            get { return request; }
        }
    }

    public class HttpListener
    {
        public event EventHandler<RequestEventArgs> RequestReceived;

        private readonly TcpListener listener;
        private Thread acceptThread;

        private HttpListener(IPAddress address, int port)
        {
            listener = new TcpListener(address, port);
            // A restart binds the same port again while earlier connections linger in TIME_WAIT.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        public static HttpListener Create(IPAddress address, int port)
        {
            return new HttpListener(address, port);
        }

        public void Start(int backlog)
        {
            listener.Start(backlog);
            acceptThread = new Thread(AcceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // Stop closed the listening socket.
                }
                Thread worker = new Thread(() => Serve(client));
                worker.IsBackground = true;
                worker.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    ClientContext context = new ClientContext(stream);
                    HttpRequest request = HttpRequest.Read(stream);
                    EventHandler<RequestEventArgs> handler = RequestReceived;
                    if (request != null && handler != null)
                        handler(context, new RequestEventArgs(request));
                }
                catch (IOException)
                {
                    // The client went away; there is no one left to answer.
                }
            }
        }
    }

    internal class ClientContext : IHttpClientContext
    {
        private readonly Stream stream;

        public ClientContext(Stream stream)
        {
            this.stream = stream;
        }

        public void Send(byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
            stream.Flush();
        }
    }

    internal class HttpRequest : IHttpRequest
    {
        public string HttpVersion { get; private set; }

        /// <summary>
        /// Reads the request line and the headers; null when the client sent no request.
        /// </summary>
        public static HttpRequest Read(Stream stream)
        {
            string line = ReadLine(stream);
            if (string.IsNullOrEmpty(line))
                return null;
            string[] parts = line.Split(' ');
            if (parts.Length != 3)
                return null;
            while (!string.IsNullOrEmpty(ReadLine(stream)))
            {
                // Headers are not needed by any caller.
            }
            return new HttpRequest { HttpVersion = parts[2] };
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != '\n')
            {
                if (b != '\r')
                    line.Append((char)b);
            }
            return b == -1 && line.Length == 0 ? null : line.ToString();
        }
    }

    public class HttpResponse
    {
        private readonly IHttpClientContext context;
        private readonly IHttpRequest request;
        private readonly MemoryStream body = new MemoryStream();

        public HttpResponse(IHttpClientContext context, IHttpRequest request)
        {
            this.context = context;
            this.request = request;
            Status = HttpStatusCode.OK;
            ContentType = "text/html";
            ContentLength = -1;
        }

        public string ContentType { get; set; }

        /// <summary>
        /// The length sent in the header; when it is not set, the length of Body.
        /// </summary>
        public long ContentLength { get; set; }

        public Stream Body
        {
            get { return body; }
        }

        public HttpStatusCode Status { get; set; }

        public void Send()
        {
            byte[] content = body.ToArray();
            long length = ContentLength < 0 ? content.Length : ContentLength;
            string head = request.HttpVersion + " " + (int)Status + " " + Status + "\r\n"
                + "Content-Type: " + ContentType + "\r\n"
                + "Content-Length: " + length + "\r\n"
                + "Connection: close\r\n\r\n";
            context.Send(Encoding.ASCII.GetBytes(head));
            context.Send(content);
        }
    }
}
