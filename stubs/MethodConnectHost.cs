// A plain stand-in for the Quan method editor's COM server (Windows only), so that the example and the
// tests can make every call of the library here. It keeps what it is given and plays the server's connection point;
// the library's own event provider and sink helper do the rest, as with the real server.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using QuanInterfaceLib;

namespace Quan
{
    public class MethodConnectHost : MethodConnect, IConnectionPointContainer, IConnectionPoint
    {
        private readonly List<string> data = new List<string>();

        private readonly List<System.Array> records = new List<System.Array>();

        private readonly Dictionary<int, _IMethodConnectEvents> sinks = new Dictionary<int, _IMethodConnectEvents>();

        private int lastCookie;

        private _IMethodConnectEvents_Event provider;

        public short Connected { get; private set; }

        public uint CallingWindow { get; private set; }

        public string Dataset { get; private set; }

        public uint CurrentCompound { get; private set; }

        public short ViewOnly { get; private set; }

        public int RefreshCount { get; private set; }

        public void Connect(short bConnect)
        {
            this.Connected = bConnect;
        }

        public void GetData(ref string pbstrData, int lIndex)
        {
            pbstrData = this.data[lIndex];
        }

        public void SetData(string bstrData)
        {
            this.data.Add(bstrData);
        }

        public void GetRecord(ref System.Array pRecord, int lIndex)
        {
            pRecord = (System.Array)this.records[lIndex].Clone();
        }

        public void SetRecord(ref System.Array pRecord)
        {
            this.records.Add((System.Array)pRecord.Clone());
        }

        public void GetRecordCount(ref int plCount)
        {
            plCount = this.records.Count;
        }

        public void GetProcessID(ref uint phProcess)
        {
            phProcess = (uint)System.Environment.ProcessId;
        }

        public void GetWindowHandle(ref uint phWnd)
        {
            phWnd = 0;
        }

        public void SetCallingWindow(uint hWnd)
        {
            this.CallingWindow = hWnd;
        }

        public void SetCurrentCompound(uint ulCompoundID)
        {
            this.CurrentCompound = ulCompoundID;
        }

        public void SetDataset(string bstrDataset)
        {
            this.Dataset = bstrDataset;
        }

        public void SetViewOnly(short bViewOnly)
        {
            this.ViewOnly = bViewOnly;
        }

        public void Refresh()
        {
            this.RefreshCount++;
        }

        // What the runtime does for a COM object: the event provider named by ComEventInterface takes the handlers.
        public event _IMethodConnectEvents_FinishEditEventHandler FinishEdit
        {
            add
            {
                this.Provider().FinishEdit += value;
            }
            remove
            {
                this.Provider().FinishEdit -= value;
            }
        }

        private _IMethodConnectEvents_Event Provider()
        {
            if (this.provider == null)
            {
                ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)System.Attribute.GetCustomAttribute(typeof(_IMethodConnectEvents_Event), typeof(ComEventInterfaceAttribute));
                this.provider = (_IMethodConnectEvents_Event)System.Activator.CreateInstance(events.EventProvider, this);
            }
            return this.provider;
        }

        // What the editor does when its user closes it.
        public void FinishEditing()
        {
            foreach (_IMethodConnectEvents sink in this.sinks.Values)
            {
                sink.FinishEdit();
            }
        }

        public void FindConnectionPoint(ref System.Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IMethodConnectEvents).GUID)
            {
                throw new COMException("No such connection point", unchecked((int)0x80040200));
            }
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++this.lastCookie;
            this.sinks.Add(pdwCookie, (_IMethodConnectEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            // An unknown cookie is silently ignored here. Under the COM IConnectionPoint.Unadvise
            // contract, a server reports it as CONNECT_E_NOCONNECTION.
            this.sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new System.NotSupportedException();
        }

        public void GetConnectionInterface(out System.Guid pIID)
        {
            throw new System.NotSupportedException();
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new System.NotSupportedException();
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new System.NotSupportedException();
        }
    }
}
