/*
 * Polls a web address on a background thread and reports each reply. Each beat joins the prefix,
 * host, path and current query into one URL and fetches it with a 10-second timeout. It then
 * raises NewBeatResponse with the body, or with a fixed failure text. Start stores the interval
 * and launches the thread only when none is running. Stop clears the running flag and aborts the
 * thread, and Dispose and the finalizer call Stop once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

namespace Heartbeat
{
	public class HeartbeatService : IDisposable
	{
		private static readonly string HTTP = "http://";
		private static readonly string ERROR_RESULT = "No Heartbeat";

		public event NewBeatResponseHandler NewBeatResponse;

		public delegate void NewBeatResponseHandler(Object sender, HeartbeatEventArgs e);

		private Thread beatThread;

		private bool running;
		private bool disposed;

		private string domain;
		private string uri;
		private string query;

		private int beatInterval;

		public HeartbeatService(string domain, string uri, string query)
		{
			this.domain = domain;
			this.uri = uri;
			this.query = query;
			// One minute in milliseconds, used until Start supplies an interval.
			this.beatInterval = 60000;
			this.disposed = false;
			this.running = false;
		}

		#region IDisposable Members
		public void Dispose()
		{
			if (!disposed)
			{
				Stop();
				disposed = true;
			}
		}

		~HeartbeatService()
		{
			Dispose();
		}
		#endregion

		protected virtual void BeatResponse(HeartbeatEventArgs e)
		{
			if (NewBeatResponse != null)
			{
				// Handlers run on the beat thread, not on the thread that called Start.
				NewBeatResponse(this, e);
			}
		}

		/// <summary>
		/// Read before each beat, so a new query goes with the next beat.
		/// </summary>
		public string Query
		{
			get
			{ return query; }
			set
			{ query = value; }
		}

		private string ExecuteRequest(string url)
		{
			string result = null;
			HttpWebRequest httpWebRequest = null;
			HttpWebResponse httpWebResponse = null;
			StreamReader httpReader = null;
			// This is a process-wide setting, so it affects every request the process sends, not
			// just beats.
			System.Net.ServicePointManager.Expect100Continue = false;

			try
			{
				httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
				// Milliseconds; a timeout surfaces as a WebException and becomes the failure text.
				httpWebRequest.Timeout = 10000;
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				httpReader = new StreamReader(httpWebResponse.GetResponseStream());
				result = httpReader.ReadToEnd();
			}
			catch (WebException wex)
			{
				Trace.WriteLine("Web Exception: " + wex.Message);
				// An error status comes with a response of its own, which holds a connection.
				if (wex.Response != null)
					wex.Response.Close();
				result = ERROR_RESULT;
			}
			catch (Exception ex)
			{
				// A malformed URL, or a body that fails part way, is no reply either.
				Trace.WriteLine("Request Exception: " + ex.Message);
				result = ERROR_RESULT;
			}
			finally
			{
				// Runs on success and failure alike, so each beat releases its connection.
				if (httpReader != null)
					httpReader.Close();
				if (httpWebResponse != null)
					httpWebResponse.Close();
			}

			return result;
		}

		private void SendBeat()
		{
			while (running)
			{
				// A failed beat still raises the event, with the fixed failure text.
				string httpResponse = ExecuteRequest(HTTP + domain + uri + query);
				BeatResponse(new HeartbeatEventArgs(httpResponse));

				Thread.Sleep(beatInterval);
			}
		}

		public void Start(int beatInterval)
		{
			Trace.WriteLine("Start heartbeat with interval of " + beatInterval);
			this.beatInterval = beatInterval;
			// Already beating: the loop takes the new interval after its current sleep.
			if (running)
				return;
			beatThread = new Thread(new ThreadStart(SendBeat));
			beatThread.IsBackground = true;

			try
			{
				// This is set before the thread starts so the loop's first check sees true and
				// does not exit at once.
				running = true;
				beatThread.Start();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error starting heartbeat: " + ex.Message);
			}
		}

		public void Stop()
		{
			// Cleared first so the loop ends at its next check even if Abort fails.
			running = false;

			if (beatThread != null)
			{
				try
				{
					beatThread.Abort();
				}
				catch (Exception ex)
				{
					Trace.WriteLine("Error stopping heartbeat: " + ex.Message);
				}
			}

			beatThread = null;
		}
	}

	public class HeartbeatEventArgs : EventArgs
	{
		public readonly string response;

		public HeartbeatEventArgs(string response)
		{
			this.response = response;
		}
	}
}
