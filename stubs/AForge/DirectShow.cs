// Stand-in for AForge.Video.DirectShow and the webcams DirectShow would find. The cameras are
// named in the environment variable JALVIVIK_CAMERAS (names split by ';'): unset gives one plain
// camera, empty gives none. Each device draws its own frames showing its name, its pan/tilt
// position and the time, so a move or a time stamp can be seen in the pictures.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AForge.Video;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public readonly string Name;
        public readonly string MonikerString;

        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }
    }

    public class FilterInfoCollection
    {
        public static readonly string CAMERAS_VARIABLE = "JALVIVIK_CAMERAS";

        private readonly FilterInfo[] filters;

        public FilterInfoCollection(Guid category)
        {
            string names = Environment.GetEnvironmentVariable(CAMERAS_VARIABLE);
            if (names == null)
                names = "Stand-in Webcam";
            if (category != FilterCategory.VideoInputDevice)
                names = "";

            string[] list = names.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            filters = new FilterInfo[list.Length];
            for (int i = 0; i < list.Length; i++)
                filters[i] = new FilterInfo(list[i], "@device:stand-in:" + i + ":" + list[i]);
        }

        public int Count
        {
            get { return filters.Length; }
        }

        public FilterInfo this[int index]
        {
            get { return filters[index]; }
        }
    }

    public class VideoCapabilities
    {
        public readonly Size FrameSize;
        public readonly int MaxFrameRate;

        public VideoCapabilities(Size frameSize, int maxFrameRate)
        {
            FrameSize = frameSize;
            MaxFrameRate = maxFrameRate;
        }
    }

    public class VideoCaptureDevice : IVideoSource
    {
        private static readonly int PAN_MIN = -100, PAN_MAX = 100, PAN_STEP = 20;
        private static readonly int TILT_MIN = -50, TILT_MAX = 50, TILT_STEP = 10;

        private readonly string name;
        /// <summary>
        /// This stub has a fixed pair of modes, whereas AForge's device reads its capabilities from
        /// the camera.
        /// </summary>
        private readonly VideoCapabilities[] capabilities = new VideoCapabilities[]
        {
            new VideoCapabilities(new Size(640, 480), 15),
            new VideoCapabilities(new Size(320, 240), 30)
        };

        private Thread thread;
        private volatile bool stopping;
        private int pan;
        private int tilt;

        public event NewFrameEventHandler NewFrame;

        public VideoCaptureDevice(string deviceMoniker)
        {
            string[] parts = deviceMoniker.Split(new char[] { ':' }, 4);
            // An unknown moniker throws here, whereas AForge's constructor only stores the moniker
            // and a bad one fails once capture starts.
            if (parts.Length != 4 || parts[1] != "stand-in")
                throw new ArgumentException("No such video device: " + deviceMoniker);
            name = parts[3];
            DesiredFrameSize = capabilities[0].FrameSize;
            DesiredFrameRate = capabilities[0].MaxFrameRate;
        }

        public VideoCapabilities[] VideoCapabilities
        {
            get { return capabilities; }
        }

        public int DesiredFrameRate { get; set; }

        public Size DesiredFrameSize { get; set; }

        public bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        public void Start()
        {
            if (IsRunning)
                return;
            stopping = false;
            thread = new Thread(Capture);
            thread.IsBackground = true;
            thread.Start();
        }

        public void SignalToStop()
        {
            stopping = true;
        }

        public void WaitForStop()
        {
            if (thread != null)
                thread.Join();
            thread = null;
        }

        public void GetPanRange(ref int minimum, ref int maximum, ref int step, ref int defaultValue)
        {
            minimum = PAN_MIN;
            maximum = PAN_MAX;
            step = PAN_STEP;
            defaultValue = 0;
        }

        public void GetTiltRange(ref int minimum, ref int maximum, ref int step, ref int defaultValue)
        {
            minimum = TILT_MIN;
            maximum = TILT_MAX;
            step = TILT_STEP;
            defaultValue = 0;
        }

        public int GetPan()
        {
            return pan;
        }

        public int GetTilt()
        {
            return tilt;
        }

        public void SetPan(int value)
        {
            pan = Math.Max(PAN_MIN, Math.Min(PAN_MAX, value));
        }

        public void SetTilt(int value)
        {
            tilt = Math.Max(TILT_MIN, Math.Min(TILT_MAX, value));
        }

        public void DisplayPropertyPage(IntPtr parentWindow)
        {
            // This stub shows a message box with the name and the pan/tilt position, whereas
            // AForge opens the device's own DirectShow property page.
            MessageBox.Show(Control.FromHandle(parentWindow), Describe(), name + " Properties");
        }

        private string Describe()
        {
            return name + "\npan " + pan + "  tilt " + tilt;
        }

        private void Capture()
        {
            int rate = Math.Max(1, DesiredFrameRate);
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                while (!stopping)
                {
                    Size size = DesiredFrameSize;
                    using (Bitmap frame = new Bitmap(size.Width, size.Height))
                    {
                        using (Graphics g = Graphics.FromImage(frame))
                        {
                            g.Clear(Color.SteelBlue);
                            // A cross that follows the pan/tilt position across the picture.
                            int x = (pan - PAN_MIN) * (size.Width - 1) / (PAN_MAX - PAN_MIN);
                            int y = (TILT_MAX - tilt) * (size.Height - 1) / (TILT_MAX - TILT_MIN);
                            g.DrawLine(Pens.Yellow, x, 0, x, size.Height);
                            g.DrawLine(Pens.Yellow, 0, y, size.Width, y);
                            g.DrawString(Describe() + "\n" + DateTime.Now.ToString("HH:mm:ss.fff"), font, Brushes.White, 5, size.Height - 60);
                        }
                        NewFrameEventHandler handler = NewFrame;
                        if (handler != null)
                            handler(this, new NewFrameEventArgs(frame));
                    }
                    Thread.Sleep(1000 / rate);
                }
            }
        }
    }
}
