// Stand-in for the Magic Cube ActiveX control, which no machine here can load: only its event
// source, the connection point for _IMagicCubeEvents, and two members that fire its events.
// No rendering and no cube model.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using MagicCubeLib;

namespace Stubs
{
    public class MagicCubeControl : IConnectionPointContainer, IConnectionPoint
    {
        private readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        private int lastCookie;

        public int AdvisedSinks => sinks.Count;

        // What a drag on the control does: the view turns by these angles.
        public void Rotate(double xDegree, double yDegree, double zDegree)
        {
            foreach (_IMagicCubeEvents sink in new List<object>(sinks.Values))
                sink.OnRotateMagicCube(xDegree, yDegree, zDegree);
        }

        // The cube is reported solved.
        public void Solve()
        {
            foreach (_IMagicCubeEvents sink in new List<object>(sinks.Values))
                sink.OnSolver();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_IMagicCubeEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int) 0x80040200));
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
    }
}
