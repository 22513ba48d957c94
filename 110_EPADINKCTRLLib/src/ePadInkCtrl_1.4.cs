namespace EPADINKCTRLLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Handler type for OnHandleData. Its parameters come in the same order as the dispinterface
    /// method that the sink forwards.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IPadEvents_OnHandleDataEventHandler([In] int x, [In] int y, [In] int ScreenID, [In] int EventID);
    //
    // Summary:
    //     Raises pen events including pen down, pen move, and pen up.
    [ComVisible(false)]
    public delegate void _IPadEvents_OnPenMoveEventHandler([In] int x, [In] int y, [In] int pressure, [In] int fTouch, [In] int fTap, [In] int buttonState, [In] int dwTimeStamp);

    /// <summary>
    /// Only the _IPadEvents members are exposed to COM, so the server reaches this sink through the
    /// event dispinterface alone.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IPadEvents_SinkHelper : _IPadEvents
    {
        /// <summary>
        /// Each sink carries only one of these two delegates. The other stays null, and callbacks
        /// for that event are then ignored.
        /// </summary>
        public _IPadEvents_OnHandleDataEventHandler m_OnHandleDataDelegate;
        public _IPadEvents_OnPenMoveEventHandler m_OnPenMoveDelegate;
        /// <summary>
        /// Cookie returned by Advise. Unadvise needs it to detach this particular sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The arguments are forwarded in the order they arrive. A null delegate means the sink was
        /// advised for the other event, or its handler has not been stored yet.
        /// </summary>
        public void OnHandleData(int a, int b, int c, int d)
        {
            if (m_OnHandleDataDelegate != null)
            {
                m_OnHandleDataDelegate(a, b, c, d);
            }
        }

        public void OnPenMove(int a, int b, int c, int d, int e, int f, int g)
        {
            if (m_OnPenMoveDelegate != null)
            {
                m_OnPenMoveDelegate(a, b, c, d, e, f, g);
            }
        }

        /// <summary>
        /// Internal, so sinks are created only by the event provider, one per added handler.
        /// </summary>
        internal _IPadEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnHandleDataDelegate = null;
            m_OnPenMoveDelegate = null;
        }
    }

    /// <summary>
    /// Connects managed handlers to the COM object's event connection point. Every added handler
    /// gets its own sink and its own advise cookie.
    /// </summary>
    internal sealed class _IPadEvents_EventProvider : _IPadEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs lazily, on the first add after construction or after the last handler was removed.
        /// It also replaces the sink list with an empty one.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pp = null;
            // Bytes in System.Guid byte-array order. They select the connection point that the
            // sinks are advised on.
            System.Guid g = new System.Guid(new byte[16] { 7, 236, 227, 244, 114, 135, 148, 70, 181, 104, 83, 233, 5, 162, 215, 212 });
            // The ComTypes interface reports a failing lookup as an exception, so nothing below
            // runs when the point is not found.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pp);
            m_ConnectionPoint = pp;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnHandleData(_IPadEvents_OnHandleDataEventHandler h)
        {
            // Serializes adds and removes, so the sink list and the connection point always change
            // together.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IPadEvents_SinkHelper sink = new _IPadEvents_SinkHelper();
                int cookie = 0;
                // The sink is advised before its delegate is stored. An event fired in between
                // finds a null delegate and is dropped.
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_OnHandleDataDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Removes only the first sink whose delegate equals h. A handler added twice has two sinks
        /// and needs two removes.
        /// </summary>
        public void remove_OnHandleData(_IPadEvents_OnHandleDataEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Taken before RemoveAt. The loop breaks right after the removal, so the stale
                    // count is never used to index.
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        _IPadEvents_SinkHelper sink = (_IPadEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((sink.m_OnHandleDataDelegate != null) && (sink.m_OnHandleDataDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            // cnt is the count before removal, so 1 means the list is now empty.
                            // Both events share this list, so the connection point is released
                            // only after every handler of either event is gone. The next add then
                            // calls Init again.
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as add_OnHandleData, but the sink carries only a pen-move delegate.
        /// </summary>
        public void add_OnPenMove(_IPadEvents_OnPenMoveEventHandler h)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _IPadEvents_SinkHelper sink = new _IPadEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sink, out cookie);
                sink.m_dwCookie = cookie;
                sink.m_OnPenMoveDelegate = h;
                m_aEventSinkHelpers.Add(sink);
            }
        }

        /// <summary>
        /// Same pattern as remove_OnHandleData: only the first matching sink is removed, and the
        /// connection point is released only when no sink of either event remains.
        /// </summary>
        public void remove_OnPenMove(_IPadEvents_OnPenMoveEventHandler h)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cnt = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        _IPadEvents_SinkHelper sink = (_IPadEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((sink.m_OnPenMoveDelegate != null) && (sink.m_OnPenMoveDelegate.Equals(h)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                            if (cnt == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException if obj does not implement IConnectionPointContainer. The
        /// connection point itself is looked up only on the first add.
        /// </summary>
        public _IPadEvents_EventProvider(object obj)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Only suppresses finalization. Sinks stay advised until their handlers are removed.
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }
    }

    #region Enumerations

    // Summary:
    //     Enumerated type that defines the button types supported by the IPad object.
    [Guid("2672C93D-DC39-41B1-8D07-A7AE8990B3B1")]
    public enum ButtonType
    {
        // Summary:
        //     OK button.
        BT_OK = 0,
        //
        // Summary:
        //     OK and Cancel buttons.
        BT_OK_CANCEL = 1,
        //
        // Summary:
        //     OK and Clear buttons.
        BT_OK_CLEAR = 2,
        //
        // Summary:
        //     OK, Cancel, and Clear buttons.
        BT_OK_CANCEL_CLEAR = 3,
        //
        // Summary:
        //     Yes and No buttons.
        BT_YES_NO = 4,
        //
        // Summary:
        //     Yes, No, and Cancel buttons.
        BT_YES_NO_CANCEL = 5,
        //
        // Summary:
        //     Next button.
        BT_NEXT = 6,
        //
        // Summary:
        //     Previous and Next buttons.
        BT_PREV_NEXT = 7,
        //
        // Summary:
        //     Previous, Next, and Clear buttons.
        BT_PREV_NEXT_CLEAR = 8,
        //
        // Summary:
        //     Accept and Decline buttons.
        BT_ACCEPT_DECLINE = 9,
        //
        // Summary:
        //     No buttons.
        BT_NONE = 10,
    }

    // Summary:
    //     Enumerates the fonts supported by the IPad object.
    public enum FontNameS
    {
        // Summary:
        //     Arial.
        ARIAL = 0,
        //
        // Summary:
        //     Courier New.
        COURIER = 1,
        //
        // Summary:
        //     Microsoft Sans Serif.
        MICROSOFT_SANS_SERIF = 2,
        //
        // Summary:
        //     Tahoma.
        TAHOMA = 3,
        //
        // Summary:
        //     Times New Roman.
        TIMES_NEW_ROMAN = 4,
        //
        // Summary:
        //     Verdana.
        VERDANA = 5,
    }

    // Summary:
    //     Enumerates the font sizes supported by the IPad object.
    [Guid("6AC0B0EA-841E-4090-8295-007D97E44939")]
    public enum FontSize
    {
        // Summary:
        //     Small font.
        FS_SMALL = 0,
        //
        // Summary:
        //     Medium font.
        FS_MEDIUM = 1,
        //
        // Summary:
        //     Large font.
        FS_LARGE = 2,
    }

    // Summary:
    //     Enumerates the screen types supported by the IPad object.
    [Guid("AF70CD1D-EA03-44EF-B524-FFE68CFAEE11")]
    public enum ScreenType
    {
        // Summary:
        //     The screen is a Text Only screen.
        ST_TEXTONLY = 0,
        //
        // Summary:
        //     The screen is an Input screen.
        ST_INPUT = 1,
    }

    // Summary:
    //     Enumerates property states of IPad object.
    [Guid("547ED3A5-8947-431D-B7B3-490737954DEF")]
    public enum State
    {
        // Summary:
        //     Off state.
        S_OFF = 0,
        //
        // Summary:
        //     On state.
        S_ON = 1,
        //
        // Summary:
        //     Auto state (default).
        S_AUTO = 2,
    }

    /// <summary>
    /// Same numbers as ButtonType. These values cross COM as plain integers, so both enums must
    /// stay in step with the pad's own numbering.
    /// </summary>
    public enum _ButType
    {
        BT_OK = 0,
        BT_OK_CANCEL = 1,
        BT_OK_CLEAR = 2,
        BT_OK_CANCEL_CLEAR = 3,
        BT_YES_NO = 4,
        BT_YES_NO_CANCEL = 5,
        BT_NEXT = 6,
        BT_PREV_NEXT = 7,
        BT_PREV_NEXT_CLEAR = 8,
        BT_ACCEPT_DECLINE = 9,
        BT_NONE = 10,
    }

    /// <summary>
    /// Same numbers as FontSize; keep them in step.
    /// </summary>
    public enum _FSize
    {
        FS_SMALL = 0,
        FS_MEDIUM = 1,
        FS_LARGE = 2,
    }

    /// <summary>
    /// Same numbers as ScreenType; keep them in step.
    /// </summary>
    public enum _ScreenType
    {
        ST_TEXTONLY = 0,
        ST_INPUT = 1,
    }

    /// <summary>
    /// Same numbers as State; keep them in step.
    /// </summary>
    public enum _State
    {
        S_OFF = 0,
        S_ON = 1,
        S_AUTO = 2,
    }

    /// <summary>
    /// Values cross COM as integers, so renumbering changes which alignment the pad applies.
    /// </summary>
    public enum _TextAlignment
    {
        VERTICAL_TOP = 0,
        VERTICAL_CENTER = 1,
    }

    /// <summary>
    /// Same numbers as FontNameS; keep them in step.
    /// </summary>
    public enum __MIDL___MIDL_itf_ePadInkCtrl_0000_0000_0001
    {
        ARIAL = 0,
        COURIER = 1,
        MICROSOFT_SANS_SERIF = 2,
        TAHOMA = 3,
        TIMES_NEW_ROMAN = 4,
        VERDANA = 5,
    }

    #endregion

    #region Interfaces

    // Summary:
    //     Interface for getting events.
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("F4E3EC07-8772-4694-B568-53E905A2D7D4")]
    public interface /*dispinterface*/ _IPadEvents
    {
        /// <summary>
        /// The dispatch ids here must match the ids the server fires. A sink whose ids differ never
        /// receives the call.
        /// </summary>
        [DispId(1)]
        void OnHandleData([In] int x, [In] int y, [In] int ScreenID, [In] int EventID);
        //
        // Summary:
        //     Defines the OnPenMove event handling method that the IPad object calls when
        //     a client attached to the object receives pen move data.Params x y pressure fTouch
        //     fTap buttonstate dwtimestamp
        [DispId(2)]
        void OnPenMove([In] int x, [In] int y, [In] int pressure, [In] int fTouch, [In] int fTap, [In] int buttonState, [In] int dwTimeStamp);
    }

    // Summary:
    //     Interface for getting methods and properties.
    [ComImport]
    [Guid("374CF3AA-84A9-46A4-909D-1E45BE34AEAD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IPad
    {
        /// <summary>
        /// Late-bound callers reach these members through their DispIds, so each id must stay the
        /// same here and in PadClass.
        /// </summary>
        [DispId(1)]
        int OpenConnection();
        //
        // Summary:
        //     Closes an already-open pen connection.
        [DispId(2)]
        void CloseConnection();
        //
        // Summary:
        //     Determines a bitmap to use as a screen.
        // Parameters:
        //   Layer:
        //     Required. The layer on which to display the bitmap.
        //
        //   bstrPath:
        //     the full path of the image file.
        [DispId(3)]
        void SetBitmap([MarshalAs(UnmanagedType.BStr), In] string bstrPath, [In] int Layer, [In] int ScreenID);
        //
        // Summary:
        //     Sets the ink region.
        // Parameters:
        //   LeftX:
        //     Required. The x coordinate of the upper left corner of the ink region.
        //
        //   TopY:
        //     Required. The y coordinate of the upper left corner of the ink region.
        //
        //   RightX:
        //     Required. The x coordinate of the bottom right corner of the ink region.
        //
        //   BottomY:
        //     Required. The y coordinate of the bottom right corner of the ink region.
        [DispId(4)]
        void SetInkRgn([In] int LeftX, [In] int TopY, [In] int RightX, [In] int BottomY);
        //
        // Summary:
        //     Clears a layer.
        // Parameters:
        //   Layer:
        //     Required. The layer to use.
        //
        //   Color:
        //     Required. Applies only to the background layer.
        [DispId(5)]
        void Clear([In] int Layer, [In] int Color);
        //
        // Summary:
        //     Sets the pad's light state.
        [DispId(6)]
        State Light { [param: In] set; }
        //
        // Summary:
        //     Sets event rectangles.
        // Parameters:
        //   LeftX:
        //     Required. The x coordinate of the upper left corner of the event rectangle.
        //
        //
        //   TopY:
        //     Required. The y coordinate of the upper left corner of the event rectangle.
        //
        //
        //   RightX:
        //     Required. The x coordinate of the bottom right corner of the event rectangle.
        //
        //
        //   BottomY:
        //     Required. The y coordinate of the bottom right corner of the event rectangle.
        //
        //
        //   EventID:
        //     Required. The ID of the event.
        [DispId(7)]
        void SetEventRect([In] int LeftX, [In] int TopY, [In] int RightX, [In] int BottomY, [In] int EventID, [In] int ScreenIndex);
        //
        // Summary:
        //     Writes a screen to a file.
        // Parameters:
        //   sImagePath:
        //     Required. The pathname of an image file.
        // Width:
        //   Required.Specify the Width of the BMP which you wish extracted.
        // Height:
        //   Required.Specify the Height of the BMP which you wish extracted.
        [DispId(8)]
        void GetImage([MarshalAs(UnmanagedType.BStr), In] string bstrPath, [In] int Width, [In] int Height);
        //
        // Summary:
        //     Width of the ink pen.
        [DispId(9)]
        short PenWidth { get; [param: In] set; }
        //
        // Summary:
        //     Clears event rectangles.
        [DispId(11)]
        void ClearEventRects();
        //
        /// Summary:
        //     CreateScreen
        // Parameters:
        //   nscreen:
        //     (int value) Screen index – screen numbers from 0 to 7.
        // ScreenType:
        //   (ScreenType): ST_TEXTONLY or ST_INPUT
        //
        // ButtonType:
        //   (ButtonType): BT_OK, BT_OK_CANCEL, BT_OK_CLEAR, BT_OK_CANCEL_CLEAR, BT_YES_NO, BT_YES_NO_CANCEL, BT_NEXT, BT_PREV_NEXT,
        //   BT_PREV_NEXT_CLEAR, BT_ACCEPT_DECLINE, BT_NONE
        //
        // disptext:
        //   (BSTR string text) only valid for ScreenType.ST_TEXTONLY
        //
        // fsize:
        //   (FontSize): FS_SMALL, FS_MEDIUM, FS_LARGE
        //
        [DispId(12)]
        int CreateScreen([In, ComAliasName("EPADINKCTRLLib.ScreenType")] ScreenType stype, [In, ComAliasName("EPADINKCTRLLib.ButtonType")] ButtonType btype, [MarshalAs(UnmanagedType.BStr), In] string disptext, [In, ComAliasName("EPADINKCTRLLib.FontSize")] FontSize fsize, [In] int ScreenID);
        //
        // Summary:
        //     Vertical alignment of screen text.
        [DispId(13)]
        _TextAlignment TextAlignment { [param: In] set; }
        //
        // Summary:
        //     Font of screen text.
        [DispId(14)]
        FontNameS FontName { get; [param: In] set; }
        //
        // Summary:
        //     Shows (1) or hides (0) the close button.
        [DispId(15)]
        int ShowCloseButton { [param: In] set; }

    }

    // Summary:
    //     Adds and removes handlers for the _IPadEvents events; _IPadEvents_EventProvider
    //     serves it for the COM object.
    [ComEventInterface(typeof(_IPadEvents), typeof(_IPadEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IPadEvents_Event
    {
        void add_OnHandleData(_IPadEvents_OnHandleDataEventHandler h);
        void remove_OnHandleData(_IPadEvents_OnHandleDataEventHandler h);
        void add_OnPenMove(_IPadEvents_OnPenMoveEventHandler h);
        void remove_OnPenMove(_IPadEvents_OnPenMoveEventHandler h);
    }

    // Summary:
    //     Represents the class that provides access to Pen methods, properties, events.
    [Guid("153F3497-03A4-4DAB-B2BB-FAB40DB66FFC")]
    [CoClass(typeof(PadClass))]
    public interface Pad : IPad
    {
    }

    // Summary:
    //     Represents the class that provides access to Pen methods, properties, events.
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("EPADINKCTRLLib._IPadEvents\0\0")]
    [Guid("153F3497-03A4-4DAB-B2BB-FAB40DB66FFC")]
    public partial class PadClass : IPad, Pad, _IPadEvents_Event
    {
        /// <summary>
        /// No managed body. The runtime routes the call through COM to the pad object, and a
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern int OpenConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void CloseConnection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void SetBitmap([MarshalAs(UnmanagedType.BStr), In] string bstrPath, [In] int Layer, [In] int ScreenID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void SetInkRgn([In] int LeftX, [In] int TopY, [In] int RightX, [In] int BottomY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Clear([In] int Layer, [In] int Color);

        [DispId(6)]
        public virtual extern State Light { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void SetEventRect([In] int LeftX, [In] int TopY, [In] int RightX, [In] int BottomY, [In] int EventID, [In] int ScreenIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern void GetImage([MarshalAs(UnmanagedType.BStr), In] string bstrPath, [In] int Width, [In] int Height);

        [DispId(9)]
        public virtual extern short PenWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void ClearEventRects();

        /// <summary>
        /// Returns the value the pad object gives back. Its meaning is defined by the pad object,
        /// not by this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern int CreateScreen([In, ComAliasName("EPADINKCTRLLib.ScreenType")] ScreenType stype, [In, ComAliasName("EPADINKCTRLLib.ButtonType")] ButtonType btype, [MarshalAs(UnmanagedType.BStr), In] string disptext, [In, ComAliasName("EPADINKCTRLLib.FontSize")] FontSize fsize, [In] int ScreenID);

        [DispId(13)]
        public virtual extern _TextAlignment TextAlignment { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(14)]
        public virtual extern FontNameS FontName { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        public virtual extern int ShowCloseButton { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        // The _IPadEvents_Event members; the runtime hands them to _IPadEvents_EventProvider.
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnHandleData(_IPadEvents_OnHandleDataEventHandler h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnHandleData(_IPadEvents_OnHandleDataEventHandler h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_OnPenMove(_IPadEvents_OnPenMoveEventHandler h);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnPenMove(_IPadEvents_OnPenMoveEventHandler h);
    }

    #endregion
}
