using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display, one settings store and port 8081, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalviVik.Tests
{
    /// <summary>
    /// Runs a form with Application.Run, as Program does, and answers what it opens: message
    /// boxes with Answer (their text goes to Messages), other dialogs through OnDialog. All forms
    /// run one after another on one UI thread, as in the program: Mono posts BackgroundWorker's
    /// completions to the first UI thread of the process.
    /// </summary>
    sealed class Ui : IDisposable
    {
        private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly BlockingCollection<Action> Runs = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action run in Runs.GetConsumingEnumerable())
                    run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Dialogs = new List<Form>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnDialog = dialog => dialog.Close();
        public Form Form;
        public Exception Error;
        private ApplicationContext context;
        private Form quitWindow;
        private readonly ManualResetEvent ended = new ManualResetEvent(false);

        public Ui(Func<Form> create, Action<Form> onDialog = null)
        {
            OnDialog = onDialog ?? OnDialog;
            ManualResetEvent shown = new ManualResetEvent(false);
            Runs.Add(() =>
            {
                System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 100 };
                answering.Tick += (s, e) => AnswerDialogs();
                answering.Start();
                try
                {
                    Form = create();
                    Form.Shown += (s, e) => shown.Set();
                    context = new ApplicationContext(Form);
                    // A quit left in this thread's queue by an earlier run ends a loop whose form
                    // is still open; the loop is taken up again until the form itself has closed.
                    do
                        Application.Run(context);
                    while (!Form.IsDisposed && Form.Visible);
                }
                catch (Exception ex)
                {
                    Error = ex;
                }
                answering.Dispose();
                if (quitWindow != null)
                    quitWindow.Dispose();
                Release(Form as Form1);
                ended.Set();
            });
            // The test takes over once Load is done and the window is up, or the run has ended.
            WaitHandle.WaitAny(new WaitHandle[] { shown, ended }, 30000);
        }

        public static Ui Form1(Action<Form> onDialog = null)
        {
            return new Ui(() => new Form1(), onDialog);
        }

        private void AnswerDialogs()
        {
            // Mono posts the quit that ends a loop to the window of the loop's form; when that
            // window is gone before the loop saw it closing, the quit goes nowhere and the loop
            // runs on. A hidden window of this thread then takes the form's place for the quit.
            if (Form != null && Form.IsDisposed && quitWindow == null)
            {
                quitWindow = new Form();
                quitWindow.Handle.ToString();
                context.MainForm = quitWindow;
                Application.ExitThread();
            }
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                if (dialog == Form || !dialog.Visible || Opened(d => d == dialog))
                    continue;
                lock (Dialogs)
                    Dialogs.Add(dialog);
                if (dialog.GetType() == MessageText.DeclaringType)
                {
                    lock (Messages)
                        Messages.Add((string)MessageText.GetValue(dialog));
                    dialog.DialogResult = Answer;
                }
                else
                    dialog.BeginInvoke(OnDialog, dialog); // after this tick: a timer does not tick inside its own tick
            }
        }

        /// <summary>
        /// A Form1 hooks Application.ThreadException and holds its log open for the life of the
        /// process; once its loop has ended, both are let go, so the next Form1 starts clean.
        /// </summary>
        private static void Release(Form1 form)
        {
            if (form == null)
                return;
            Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), form, "OnThreadException");
            foreach (TextWriterTraceListener listener in Trace.Listeners.OfType<TextWriterTraceListener>().ToList())
            {
                Trace.Listeners.Remove(listener);
                listener.Close();
            }
        }

        /// <summary>
        /// A Form1 that is created but not shown, so it starts nothing until a test calls it.
        /// </summary>
        public Form1 Unloaded()
        {
            return Call(() =>
            {
                Form1 form = new Form1();
                form.Handle.ToString();
                return form;
            });
        }

        public bool Opened(Predicate<Form> dialog)
        {
            lock (Dialogs)
                return Dialogs.Exists(dialog);
        }

        public bool Saw(string message)
        {
            return Wait(() => { lock (Messages) return Messages.Any(m => m.Contains(message)); });
        }

        /// <summary>
        /// Runs on the form's UI thread and gives back the result.
        /// </summary>
        public T Call<T>(Func<T> action)
        {
            try
            {
                return (T)Form.Invoke(action);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public void Do(Action action)
        {
            Call(() => { action(); return 0; });
        }

        public bool Ended()
        {
            return ended.WaitOne(20000);
        }

        public static bool Wait(Func<bool> condition, int seconds = 20)
        {
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
            {
                if (condition())
                    return true;
            }
            return condition();
        }

        public void Dispose()
        {
            // Now and then a Close posted here is lost under Mono, so it is asked again.
            for (int attempt = 0; attempt < 20 && !ended.WaitOne(0); attempt++)
            {
                if (Form.IsHandleCreated)
                    Form.BeginInvoke(new MethodInvoker(Form.Close));
                ended.WaitOne(1000);
            }
            Assert.True(ended.WaitOne(0), "the form did not close");
        }
    }

    /// <summary>
    /// Reaches members of the program that are private to it.
    /// </summary>
    static class Private
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            try
            {
                return type.GetMethod(method, All).Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, All).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, All).SetValue(target, value);
        }
    }

    /// <summary>
    /// The portal and reflector stand-in from stubs/, on a free port of 127.0.0.1.
    /// </summary>
    sealed class Portal : IDisposable
    {
        public readonly int Port = FreePort();
        public readonly string Host;
        private readonly PortalServer.Server server;

        public Portal()
        {
            Host = "127.0.0.1:" + Port;
            server = new PortalServer.Server(Port);
            server.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public string Get(string pathAndQuery)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString("http://" + Host + pathAndQuery);
        }

        /// <summary>
        /// One line of what the stand-in holds for the id, such as "images".
        /// </summary>
        public string Status(string id, string key)
        {
            string line = Get("/status?id=" + id).Split('\n').First(l => l.StartsWith(key + "="));
            return line.Substring(key.Length + 1);
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    /// <summary>
    /// A web server on a free port of 127.0.0.1 that answers every request with Reply and keeps
    /// what it was sent.
    /// </summary>
    sealed class Listener : IDisposable
    {
        public readonly int Port = Portal.FreePort();
        public string Reply = "";
        public readonly List<string> Urls = new List<string>();
        public byte[] Body;
        public string ContentType;
        private readonly HttpListener listener = new HttpListener();

        public Listener()
        {
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        MemoryStream body = new MemoryStream();
                        context.Request.InputStream.CopyTo(body);
                        lock (Urls)
                        {
                            Body = body.ToArray();
                            ContentType = context.Request.ContentType;
                            Urls.Add(context.Request.Url.PathAndQuery);
                        }
                        byte[] reply = System.Text.Encoding.UTF8.GetBytes(Reply);
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // Dispose closed the listener.
                }
            }) { IsBackground = true }.Start();
        }

        public int Count
        {
            get { lock (Urls) return Urls.Count; }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    static class Setup
    {
        public static readonly string BrowserLog = Path.Combine(Path.GetTempPath(), "jalvivik-tests-browser.log");

        static Setup()
        {
            // A browser stand-in on PATH, named as the program's fallback, records the URLs it gets.
            string bin = Path.Combine(Path.GetTempPath(), "jalvivik-tests-bin");
            Directory.CreateDirectory(bin);
            string browser = Path.Combine(bin, "IExplore.exe");
            File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> '" + BrowserLog + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// Settings as shipped, then registered and named, the portal settings pointed at the
        /// stand-in, and the stand-in cameras named.
        /// </summary>
        public static Properties.Settings Fresh(Portal portal, string cameras = "Stand-in Webcam")
        {
            Properties.Settings settings = Properties.Settings.Default;
            // Mono resets only values it has loaded: load them first, else a saved user.config stays.
            GC.KeepAlive(settings.ID);
            settings.Reset();
            settings.REGISTERED = true;
            settings.ID = "u1";
            settings.CAM_NAME = "Porch";
            settings["RENRIRO_CO_UK"] = portal == null ? "127.0.0.1:1" : portal.Host;
            settings["RENRIRO_COM"] = portal == null ? "127.0.0.1:1" : portal.Host;
            Environment.SetEnvironmentVariable("JALVIVIK_CAMERAS", cameras);
            File.Delete(BrowserLog);
            return settings;
        }

        public static void Browsed(string url)
        {
            Func<string> opened = () => File.Exists(BrowserLog) ? File.ReadAllText(BrowserLog) : "";
            Assert.True(Ui.Wait(() => opened().Split('\n').Contains(url), 10), "the browser did not get " + url + ", only: " + opened());
        }
    }
}
