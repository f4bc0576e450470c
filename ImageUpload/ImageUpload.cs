/*
 * Posts a JPEG over HTTP on a background thread and returns the reply text through
 * NewUploadResponse. Start runs ExecuteRequest on a new thread, which builds the URL with
 * BuildURL, sends the bytes and reads the reply, turning any failure into text that begins "Upload
 * failed: ". The httpWebRequest field is shared with Dispose, which aborts the request the field
 * holds and stops the event.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ImageUpload
{
	/// <summary>
	/// Posts one JPEG at a time to a reflector URI, on a thread of its own, and reports the reply.
	/// </summary>
	public class HTTPPost : IDisposable
	{
		private static readonly string HTTP = "http://";
		private static readonly string ERROR_RESULT = "Upload failed: ";

		public event NewUploadResponseHandler NewUploadResponse;

		public delegate void NewUploadResponseHandler(Object sender, ImageUploadEventArgs e);

		private HttpWebRequest httpWebRequest;

		private bool disposed;

		private string domain;
		private string port;
		private string uri;
		private string id;
		private string path;

		public HTTPPost(string domain, string port, string uri, string id, string path)
		{
			this.domain = domain;
			this.port = port;
			this.uri = uri;
			this.id = id;
			this.path = path;
			this.disposed = false;
		}

		#region IDisposable Members
		public void Dispose()
		{
			if (!disposed)
			{
				// Set first, so an upload cut short here raises no event.
				disposed = true;
				// A local copy, because the upload thread sets the field to null when its request
				// ends.
				HttpWebRequest request = httpWebRequest;
				if (request != null)
					request.Abort();
			}
		}
		#endregion

		protected virtual void UploadResponse(ImageUploadEventArgs e)
		{
			if (NewUploadResponse != null && !disposed)
			{
				NewUploadResponse(this, e);
			}
		}

		private string BuildURL()
		{
			StringBuilder urlBuilder = new StringBuilder();
			urlBuilder.Append(HTTP);
			urlBuilder.Append(domain);
			urlBuilder.Append(':');
			urlBuilder.Append(port);
			urlBuilder.Append(uri);
			urlBuilder.Append("?id=");
			urlBuilder.Append(Uri.EscapeDataString(id));
			urlBuilder.Append("&path=");
			urlBuilder.Append(Uri.EscapeDataString(path));

			return urlBuilder.ToString();
		}

		private string ExecuteRequest(byte[] image)
		{
			string result = null;
			HttpWebResponse httpWebResponse = null;
			StreamReader httpReader = null;
			// This is process-wide: the body goes out without first waiting for a 100 Continue
			// reply.
			System.Net.ServicePointManager.Expect100Continue = false;

			try
			{
				httpWebRequest = (HttpWebRequest)WebRequest.Create(BuildURL());
				httpWebRequest.Timeout = 10000;
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "image/jpeg";
				httpWebRequest.KeepAlive = false;
				// This must be set before GetRequestStream and must equal the number of bytes
				// written.
				httpWebRequest.ContentLength = image.Length;

				using (Stream httpRequest = httpWebRequest.GetRequestStream())
				{
					httpRequest.Write(image, 0, image.Length);
				}

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				httpReader = new StreamReader(httpWebResponse.GetResponseStream());
				result = httpReader.ReadToEnd();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Upload Exception: " + ex.Message);
				// An error status comes with a response of its own, which holds a connection.
				WebException wex = ex as WebException;
				if (wex != null && wex.Response != null)
					wex.Response.Close();
				// The result is never null: it is either the reply body or this prefix followed by
				// the message.
				result = ERROR_RESULT + ex.Message;
			}
			finally
			{
				if (httpReader != null)
					httpReader.Close();
				if (httpWebResponse != null)
					httpWebResponse.Close();
				httpWebRequest = null;
			}

			return result;
		}

		public void Start(byte[] image)
		{
			// The event is raised on this thread, not on the UI thread, and overlapping calls
			// would share the one request field.
			Thread uploadThread = new Thread(() => UploadResponse(new ImageUploadEventArgs(ExecuteRequest(image))));
			uploadThread.IsBackground = true;
			uploadThread.Start();
		}
	}

	public class ImageUploadEventArgs : EventArgs
	{
		public readonly string result;

		public ImageUploadEventArgs(string result)
		{
			this.result = result;
		}
	}
}
