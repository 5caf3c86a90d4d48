/*
 * Manages COM event sinks for the _DTvr20PlayerEvents interface: the constructor casts the given
 * object to a connection point container, Init finds the matching connection point and starts an
 * empty sink list, and Finalize or Dispose unadvise the listed sinks and release that point.
 */
namespace IxvaTo
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed class _DTvr20PlayerEvents_EventProvider : _DTvr20PlayerEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			// The events interface's GUID selects which connection point the container returns.
			Guid eventsGuid = typeof(_DTvr20PlayerEvents).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out this.m_ConnectionPoint);
			this.m_aEventSinkHelpers = new ArrayList();
		}

		public _DTvr20PlayerEvents_EventProvider(object RCWOfConnPtContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer) RCWOfConnPtContainer;
		}

		public void Finalize()
		{
			lock (this)
			{
				if (this.m_ConnectionPoint != null)
				{
					foreach (_DTvr20PlayerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
					{
						// The sink helper's stored cookie identifies which advise connection to
						// remove.
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(this.m_ConnectionPoint);
				}
			}
		}

        public void Dispose()
        {
			this.Finalize();
			// Cleanup has already run, so the finalizer need not run again.
			GC.SuppressFinalize(this);
        }
	}
}
