/*
 * Wraps a COM connection point container so event sinks can be attached to the control's event
 * interface and later detached. The constructor only stores the container, and Init must run
 * before any sink is tracked, since it looks up the connection point and creates the sink list.
 * Finalize, which Dispose calls, releases every recorded connection while holding a lock on this
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using ORBITCONTROLLib;

namespace ORBITCONTROLLib
{
    #region "Event Sink Helper for _DOrbitControlEvents_Event"
	internal sealed partial class _DOrbitControlEvents_EventProvider : _DOrbitControlEvents_Event, IDisposable
	{

		#region "Class Implementation"
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// Identifies the event interface whose connection point Init requests.
			Guid tmpGuid = new Guid(0x9D3F39E8, 0xDA9B, 0x4534, 0x83, 0x18, 0xB1, 0x9A, 0x62, 0x14, 0xA9, 0x65);
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		#region "_DOrbitControlEvents_EventProvider (.ctor)"
		public _DOrbitControlEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) container;
		}
		#endregion
		#region "Finalize"
		// Dispose calls this by name; C# lets it be a plain method only, not a destructor.
#pragma warning disable 0465
		public void Finalize()
#pragma warning restore 0465
		{
			// Unadvises every sink helper, so the control keeps no callback into this provider.
			System.Threading.Monitor.Enter(this);
			try
			{
				// Null when Init never ran or its lookup threw, so teardown then does nothing;
				// Init sets the sink list just after it.
				if (m_ConnectionPoint != null)
				{
					foreach (_DOrbitControlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		#endregion
		#region "IDisposable Implementation"
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
		#endregion
		#endregion
	}
	#endregion
}
