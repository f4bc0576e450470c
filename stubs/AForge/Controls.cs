// Stand-in for AForge.Controls.VideoSourcePlayer: a control that runs a video source, lets its
// owner change each frame through NewFrame, keeps the last frame and paints it.
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;

namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);

        public event NewFrameHandler NewFrame;

        private readonly object frameLock = new object();
        private IVideoSource videoSource;
        private Bitmap currentFrame;

        public VideoSourcePlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null)
                    videoSource.NewFrame -= OnSourceFrame;
                videoSource = value;
                if (videoSource != null)
                    videoSource.NewFrame += OnSourceFrame;
            }
        }

        public bool IsRunning
        {
            get { return videoSource != null && videoSource.IsRunning; }
        }

        public void Start()
        {
            if (videoSource != null)
                videoSource.Start();
        }

        public void SignalToStop()
        {
            if (videoSource != null)
                videoSource.SignalToStop();
        }

        public void WaitForStop()
        {
            if (videoSource != null)
                videoSource.WaitForStop();
        }

        /// <summary>
        /// A copy of the last frame, which the caller owns; null before the first frame.
        /// </summary>
        public Bitmap GetCurrentVideoFrame()
        {
            lock (frameLock)
            {
                return currentFrame == null ? null : new Bitmap(currentFrame);
            }
        }

        private void OnSourceFrame(object sender, NewFrameEventArgs eventArgs)
        {
            Bitmap image = new Bitmap(eventArgs.Frame);
            NewFrameHandler handler = NewFrame;
            if (handler != null)
                handler(this, ref image);

            lock (frameLock)
            {
                if (currentFrame != null)
                    currentFrame.Dispose();
                currentFrame = image;
            }
            try
            {
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(Invalidate));
            }
            catch (InvalidOperationException)
            {
                // The window went away while this frame was on its way.
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (frameLock)
            {
                // With no frame, this stub only clears to BackColor, whereas AForge's player also
                // draws its border and a "Not connected" or "Connecting" text.
                if (currentFrame == null)
                    e.Graphics.Clear(BackColor);
                else
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                VideoSource = null;
                lock (frameLock)
                {
                    if (currentFrame != null)
                        currentFrame.Dispose();
                    currentFrame = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
