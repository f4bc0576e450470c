// Stand-in for AForge.Video: the contract between a video source and the player that shows it.
// Only what JalviVik and the stand-in player use.
using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    /// <summary>
    /// Carries one frame; the frame belongs to the source and is disposed once the event returns.
    /// </summary>
    public class NewFrameEventArgs : EventArgs
    {
        public readonly Bitmap Frame;

        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }
    }

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;

        bool IsRunning { get; }

        void Start();

        void SignalToStop();

        void WaitForStop();
    }
}
