using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using AxEPADINKCTRLLib;
using EPADINKCTRLLib;
using Xunit;

namespace Tests.AxEPADINKCTRLLib
{
    public class AxEPADINKCTRLLibTests
    {
        [Fact]
        public void PadCallbacksAreRaisedAsControlEventsWithTheirArgumentsInOrder()
        {
            var pad = new AxPad();
            var sink = new AxPadEventMulticaster(pad);
            object sender = null;
            _IPadEvents_OnHandleDataEvent data = null;
            _IPadEvents_OnPenMoveEvent move = null;
            pad.OnHandleData += (s, e) => { sender = s; data = e; };
            pad.OnPenMove += (s, e) => move = e;

            sink.OnHandleData(10, 20, 3, 7);
            sink.OnPenMove(1, 2, 300, 1, 0, 2, 99);

            Assert.Same(pad, sender);
            Assert.Equal(new[] { 10, 20, 3, 7 }, new[] { data.x, data.y, data.screenID, data.eventID });
            Assert.Equal(new[] { 1, 2, 300, 1, 0, 2, 99 }, new[] { move.x, move.y, move.pressure, move.fTouch, move.fTap, move.buttonState, move.dwTimeStamp });
        }

        [Fact]
        public void CallsWithoutTheHostedPadRaiseInvalidActiveXState()
        {
            var pad = new AxPad();

            Assert.Throws<AxHost.InvalidActiveXStateException>(() => pad.CreateScreen(ScreenType.ST_INPUT, ButtonType.BT_OK_CANCEL, "Firme", FontSize.FS_MEDIUM, 1));
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => pad.FontName = FontNameS.ARIAL);
        }

        /// <summary>The COM object's connection points, as the event provider meets them.</summary>
        private class PadConnectionPoints : IConnectionPointContainer, IConnectionPoint
        {
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private int _next = 100;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                if (riid != typeof(_IPadEvents).GUID)
                    throw new ArgumentException("no such connection point");
                ppCP = this;
            }
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = ++_next; Sinks.Add(pdwCookie, pUnkSink); }
            public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
            public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotImplementedException(); }
        }

        [Fact]
        public void TheEventProviderAdvisesOneSinkPerHandlerOnThePadEventsPoint()
        {
            var points = new PadConnectionPoints();
            // The runtime creates the provider for a pad object; it is internal to the interop assembly.
            Type providerType = typeof(_IPadEvents_Event).Assembly.GetType("EPADINKCTRLLib._IPadEvents_EventProvider");
            var events = (_IPadEvents_Event)Activator.CreateInstance(providerType, points);
            var seen = new List<string>();
            EPADINKCTRLLib._IPadEvents_OnHandleDataEventHandler first = (x, y, screen, id) => seen.Add("first " + x + "," + y + "," + screen + "," + id);
            EPADINKCTRLLib._IPadEvents_OnHandleDataEventHandler second = (x, y, screen, id) => seen.Add("second " + id);
            EPADINKCTRLLib._IPadEvents_OnPenMoveEventHandler pen = (x, y, p, t, tap, b, ts) => seen.Add("pen " + p);

            events.add_OnHandleData(first);
            events.add_OnHandleData(second);
            events.add_OnPenMove(pen);
            Assert.Equal(3, points.Sinks.Count);
            foreach (_IPadEvents sink in new List<object>(points.Sinks.Values))
            {
                sink.OnHandleData(5, 6, 2, 9);
                sink.OnPenMove(0, 0, 512, 1, 0, 0, 1);
            }
            Assert.Equal(new[] { "first 5,6,2,9", "second 9", "pen 512" }, seen);

            events.remove_OnHandleData(first);
            seen.Clear();
            foreach (_IPadEvents sink in points.Sinks.Values)
                sink.OnHandleData(5, 6, 2, 9);
            Assert.Equal(new[] { "second 9" }, seen);
        }
    }
}
