/*
 * Polls an HTTP endpoint on a background thread and reports each reply to subscribers as an event.
 * Start stores the interval, sets the running flag and launches a loop. Each pass rebuilds the URL
 * from the current domain, port, uri and query, fetches the body and raises NewMoveRespose. It
 * then sleeps for the beat interval. Stop clears the flag and ends the thread, and Dispose and the
 * finalizer both route through Stop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace MoveCheck
{
	public class MoveCheckService : IDisposable
	{
		private static readonly string HTTP = "http://";
		private static readonly string ERROR_RESULT = "No Movements";

		public event NewMoveResposeHandler NewMoveRespose;

		public delegate void NewMoveResposeHandler(Object sender, MoveCheckEventArgs e);

		private Thread moveThread;

		private ThreadStart moveThreadStart;
		private StringBuilder urlBuilder;
		private HttpWebRequest httpWebRequest;
		private HttpWebResponse httpWebResponse;
		private StreamReader httpReader;

		private bool running;
		private bool disposed;

		private string domain;
		private string uri;
		private string query;
		private string port;

		private int beatInterval;

		public MoveCheckService(string domain, string port, string uri, string query)
		{
			this.domain = domain;
			this.port = port;
			this.uri = uri;
			this.query = query;
			this.beatInterval = 5000;
			this.urlBuilder = new StringBuilder();
			this.disposed = false;
			this.running = false;
		}

		#region IDisposable Members
		/// <summary>
		/// The disposed flag makes a second call do nothing.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				Stop();
				urlBuilder = null;
				disposed = true;
			}
		}

		~MoveCheckService()
		{
			Dispose();
		}
		#endregion

		/// <summary>
		/// Handlers run on the polling thread, not on the thread that called Start.
		/// </summary>
		protected virtual void MoveResponse(MoveCheckEventArgs e)
		{
			if (NewMoveRespose != null)
			{
				NewMoveRespose(this, e);
			}
		}

		public int BeatInterval
		{
			get
			{ return beatInterval; }
			set
			{ beatInterval = value; }
		}

		private string BuildURL()
		{
			urlBuilder.Remove(0, urlBuilder.Length);
			urlBuilder.Append(HTTP);
			urlBuilder.Append(domain);
			urlBuilder.Append(':');
			urlBuilder.Append(port);
			urlBuilder.Append(uri);
			urlBuilder.Append(query);

			return urlBuilder.ToString();
		}

		public string Domain
		{
			get
			{ return domain; }
			set
			{ domain = value; }
		}

		/// <summary>
		/// Returns the whole response body, or ERROR_RESULT when any exception occurs. It never
		/// returns null. The Expect100Continue setting is process-wide, not per request.
		/// </summary>
		private string ExecuteRequest(string url)
		{
			string result = null;
			System.Net.ServicePointManager.Expect100Continue = false;

			try
			{
				httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
				httpWebRequest.Timeout = 5000;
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
				// Releases the reader, then the response, then the request, and nulls each field
				// so the next pass starts fresh.
				try
				{
					if (httpReader != null)
					{
						httpReader.Close();
						httpReader = null;
					}

					if (httpWebResponse != null)
					{
						httpWebResponse.Close();
						httpWebResponse = null;
					}

					if (httpWebRequest != null)
					{
						httpWebRequest.Abort();
						httpWebRequest = null;
					}
				}
				catch (WebException)
				{ }
			}

			return result;
		}

		public bool IsRunning()
		{
			return running;
		}

		public string Port
		{
			get
			{ return port; }
			set
			{ port = value; }
		}

		public string Query
		{
			get
			{ return query; }
			set
			{ query = value; }
		}

		/// <summary>
		/// One pass takes the request time, up to the 5000 ms timeout on getting the response, plus
		/// beatInterval. Property changes take effect on the next pass because the URL is rebuilt
		/// each time.
		/// </summary>
		private void SendMoveCheck()
		{
			while (running)
			{
				string url = BuildURL();
				// When the request fails the reply is the fixed "No Movements" text, so listeners
				// always get an event each pass, even when the device is unreachable.
				string httpResponse = ExecuteRequest(url);

				MoveCheckEventArgs e = new MoveCheckEventArgs(httpResponse);
				MoveResponse(e);

				Thread.Sleep(beatInterval);
			}
		}

		/// <summary>
		/// The interval is stored even when polling is already running.
		/// </summary>
		public void Start(int beatInterval)
		{
			Trace.WriteLine("Start thread with interval of " + beatInterval);
			this.beatInterval = beatInterval;
			// Already polling: the loop takes the new interval after its current sleep.
			if (running)
				return;
			moveThreadStart = new ThreadStart(SendMoveCheck);
			moveThread = new Thread(moveThreadStart);

			try
			{
				running = true;
				moveThread.Start();
				Trace.WriteLine("Thread started...");
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error starting thread: " + ex.Message);
			}
		}

		/// <summary>
		/// Clearing the flag lets the loop exit at its next check. Calling this before Start is
		/// harmless because moveThread is then null.
		/// </summary>
		public void Stop()
		{
			running = false;

			if (moveThread != null)
			{
				try
				{
					moveThread.Abort();
				}
				catch (Exception ex)
				{
					Trace.WriteLine("Error stopping thread: " + ex.Message);
				}
			}

			moveThread = null;
			moveThreadStart = null;
		}

		public string Uri
		{
			get
			{ return uri; }
			set
			{ uri = value; }
		}
	}

	/// <summary>
	/// Carries either the raw reply body or the fixed "No Movements" text.
	/// </summary>
	public class MoveCheckEventArgs : EventArgs
	{
		public readonly string move;

		public MoveCheckEventArgs(string move)
		{
			this.move = move;
		}
	}
}
