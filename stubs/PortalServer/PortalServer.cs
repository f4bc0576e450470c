// Stand-in for JalviVik's portal (registration, reflector lookup, heartbeat, description) and for
// the reflector server it names (folders, live and archive images, moves, settings sync). It runs
// on 127.0.0.1 at the port given as its argument, keeps all it is sent in memory and answers from
// that. GET /status?id= and GET /webcams/image?id= show what it holds, so a run can be checked.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace PortalServer
{
    public class Server
    {
        private class Camera
        {
            public string Folder;
            public string Ptz;
            public string LastBeat;
            public byte[] Latest;
            public int Images;
            public readonly List<byte[]> Archive = new List<byte[]>();
            public readonly Queue<string> Moves = new Queue<string>();
            public string Description;
            public string Synced;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        private readonly Dictionary<string, Camera> cameras = new Dictionary<string, Camera>();
        private readonly int port;

        public Server(int port)
        {
            this.port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            Server server = new Server(int.Parse(args[0]));
            server.Start();
            Console.WriteLine("Portal and reflector stand-in on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Listen()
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
                    return; // Stop closed the listener.
                }
                ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
            }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            byte[] body;
            using (MemoryStream copy = new MemoryStream())
            {
                request.InputStream.CopyTo(copy);
                body = copy.ToArray();
            }
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            string contentType = "text/plain";
            byte[] reply;
            lock (cameras)
            {
                object answer = Answer(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query, query, body);
                reply = answer as byte[];
                if (reply != null)
                    contentType = "image/jpeg";
                else if (answer == null)
                    context.Response.StatusCode = 404;
                else
                    reply = Encoding.UTF8.GetBytes((string)answer);
            }
            context.Response.ContentType = contentType;
            if (reply != null)
                context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private Camera For(string id)
        {
            Camera camera;
            if (!cameras.TryGetValue(id ?? "", out camera))
            {
                camera = new Camera();
                cameras[id ?? ""] = camera;
            }
            return camera;
        }

        /// <summary>
        /// The reply to one request: text, JPEG bytes, or null for an unknown path.
        /// </summary>
        private object Answer(string method, string path, string rawQuery, NameValueCollection query, byte[] body)
        {
            string id = query["id"];
            switch (method + " " + path)
            {
                case "GET /register.php":
                    string email = query["email"] ?? "";
                    if (email.IndexOf('@') <= 0)
                        return "Refused: not an email address";
                    if (!accounts.ContainsKey(email))
                        accounts[email] = "u" + (1000 + accounts.Count);
                    return "ID:" + accounts[email];
                case "GET /get_reflector.php":
                    // Four CRLF lines: host, port, the reflector's name, the id it serves.
                    return "127.0.0.1\r\n" + port + "\r\nstand-in reflector\r\n" + id;
                case "GET /heartbeat.php":
                    For(query["lic"]).LastBeat = rawQuery;
                    return "OK";
                case "GET /webcams/CheckFolderExists":
                    return "Exists: " + (For(id).Folder == query["path"] && query["path"] != null).ToString().ToLower();
                case "GET /webcams/Register":
                    For(id).Folder = query["path"];
                    For(id).Ptz = query["ptz"];
                    return "User Registered Successfully.";
                case "POST /webcams/Reflector":
                    For(id).Latest = body;
                    For(id).Images++;
                    return "Reflector:true";
                case "POST /webcams/Archive":
                    For(id).Archive.Add(body);
                    return "Archive:true";
                case "GET /webcams/Move":
                    For(id).Moves.Enqueue(query["cmd"]);
                    return "Queued " + query["cmd"];
                case "GET /webcams/MoveRouterProxy":
                    string moves = string.Join("\n", For(id).Moves.ToArray());
                    For(id).Moves.Clear();
                    return moves;
                case "POST /webcams/SyncWebcams":
                    NameValueCollection fields = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                    For(fields["id"]).Synced = fields.ToString();
                    return "Sync:true";
                case "POST /desc2.php":
                    NameValueCollection posted = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                    For(posted["id"]).Description = posted["desc"];
                    return "Description:true";
                case "GET /webcams/image":
                    return For(id).Latest;
                case "GET /status":
                    Camera c = For(id);
                    return "folder=" + c.Folder + "\nptz=" + c.Ptz + "\nbeat=" + c.LastBeat
                        + "\nimages=" + c.Images + "\nlatest=" + (c.Latest == null ? 0 : c.Latest.Length)
                        + "\narchive=" + c.Archive.Count + "\ndescription=" + c.Description + "\nsync=" + c.Synced + "\n";
            }
            return null;
        }
    }
}
