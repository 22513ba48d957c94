/*
 * Hosts an ActiveX pen-pad control in Windows Forms and forwards each wrapper property and method
 * to the control's IPad COM interface. AxHost calls AttachInterfaces to cast the created control
 * to IPad, and CreateSink to connect an AxPadEventMulticaster to the control's _IPadEvents
 * connection point. DetachSink disconnects that link again. Incoming COM event calls become
 * argument objects and are raised as AxPad's OnHandleData and OnPenMove events, with the AxPad as
 * sender. Each forwarding property and method throws InvalidActiveXStateException while ocx is
 * null.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using EPADINKCTRLLib;

namespace AxEPADINKCTRLLib
{
	[DefaultEvent("OnHandleData")]
	[AxHost.ClsidAttribute("{153f3497-03a4-4dab-b2bb-fab40db66ffc}")]
	[DesignTimeVisible(true)]
	public class AxPad : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces casts the control successfully, and every forwarding
		/// member checks it before making a call.
		/// </summary>
		private IPad ocx;

		private AxPadEventMulticaster eventMulticaster;

		/// <summary>
		/// Holds the connection-point link made in CreateSink so that DetachSink can disconnect it.
		/// If CreateSink failed, this is null, and the Disconnect call throws inside DetachSink's
		/// empty catch.
		/// </summary>
		private ConnectionPointCookie cookie;

		/// <summary>
		/// AxHost creates the COM control from this class id, which matches the ClsidAttribute
		/// above.
		/// </summary>
		public AxPad()
			: base("153f3497-03a4-4dab-b2bb-fab40db66ffc")
		{
		}

		/// <summary>
		/// Write-only: with no getter, the value can be set on the control but never read back
		/// through the wrapper.
		/// </summary>
		[Browsable(false)]
		[DispId(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual EPADINKCTRLLib.State Light
		{
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Light", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.Light = value;
			}
		}

		[DispId(9)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short PenWidth
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PenWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.PenWidth;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PenWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.PenWidth = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(13)]
		public virtual _TextAlignment TextAlignment
		{
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TextAlignment", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.TextAlignment = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(14)]
		public virtual FontNameS FontName
		{
			get
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FontName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return ocx.FontName;
			}
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FontName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.FontName = value;
			}
		}

		[DispId(15)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int ShowCloseButton
		{
			set
			{
				if (ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowCloseButton", AxHost.ActiveXInvokeKind.PropertySet);
				}
				ocx.ShowCloseButton = value;
			}
		}

		public event _IPadEvents_OnHandleDataEventHandler OnHandleData;

		public event _IPadEvents_OnPenMoveEventHandler OnPenMove;

		/// <summary>
		/// Returns the control's int result unchanged; the wrapper does not interpret it.
		/// </summary>
		public virtual int OpenConnection()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("OpenConnection", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = ocx.OpenConnection();
			return result;
		}

		public virtual void CloseConnection()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CloseConnection", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.CloseConnection();
		}

		public virtual void SetBitmap(string bstrPath, int layer, int screenID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetBitmap(bstrPath, layer, screenID);
		}

		public virtual void SetInkRgn(int leftX, int topY, int rightX, int bottomY)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetInkRgn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetInkRgn(leftX, topY, rightX, bottomY);
		}

		public virtual void Clear(int layer, int color)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Clear", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.Clear(layer, color);
		}

		public virtual void SetEventRect(int leftX, int topY, int rightX, int bottomY, int eventID, int screenIndex)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetEventRect", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.SetEventRect(leftX, topY, rightX, bottomY, eventID, screenIndex);
		}

		public virtual void GetImage(string bstrPath, int width, int height)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetImage", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.GetImage(bstrPath, width, height);
		}

		public virtual void ClearEventRects()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearEventRects", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.ClearEventRects();
		}

		/// <summary>
		/// Forwards all five arguments as given and returns the control's int result without
		/// checking it.
		/// </summary>
		public virtual int CreateScreen(ScreenType stype, ButtonType btype, string disptext, FontSize fsize, int screenID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateScreen", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = ocx.CreateScreen(stype, btype, disptext, fsize, screenID);
			return result;
		}

		/// <summary>
		/// Any exception is swallowed, so a failed connection leaves both events silent instead of
		/// stopping control creation.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxPadEventMulticaster(this);
				// Registers the multicaster as the control's _IPadEvents sink, so the control's
				// event calls reach the multicaster's methods.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_IPadEvents));
			}
			catch
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch
			{
			}
		}

		/// <summary>
		/// If GetOcx or the cast fails, ocx stays null, and every later property or method call
		/// throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (IPad)GetOcx();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Raises OnHandleData only when a handler is subscribed; with no subscribers the event
		/// from the control is dropped.
		/// </summary>
		internal void RaiseOnOnHandleData(object sender, _IPadEvents_OnHandleDataEvent e)
		{
			if (OnHandleData != null)
			{
				OnHandleData(sender, e);
			}
		}

		internal void RaiseOnOnPenMove(object sender, _IPadEvents_OnPenMoveEvent e)
		{
			if (OnPenMove != null)
			{
				OnPenMove(sender, e);
			}
		}
	}
	/// <summary>
	/// Copies the four OnHandleData arguments into public fields so one object can be passed to
	/// .NET handlers.
	/// </summary>
	public class _IPadEvents_OnHandleDataEvent
	{
		public int x;
		public int y;
		public int screenID;
		public int eventID;
		public _IPadEvents_OnHandleDataEvent(int x, int y, int screenID, int eventID)
		{
			this.x = x;
			this.y = y;
			this.screenID = screenID;
			this.eventID = eventID;
		}
	}
	/// <summary>
	/// Holds the seven OnPenMove arguments exactly as the control passed them.
	/// </summary>
	public class _IPadEvents_OnPenMoveEvent
	{
		public int x;
		public int y;
		public int pressure;
		public int fTouch;
		public int fTap;
		public int buttonState;
		public int dwTimeStamp;
		public _IPadEvents_OnPenMoveEvent(int x, int y, int pressure, int fTouch, int fTap, int buttonState, int dwTimeStamp)
		{
			this.x = x;
			this.y = y;
			this.pressure = pressure;
			this.fTouch = fTouch;
			this.fTap = fTap;
			this.buttonState = buttonState;
			this.dwTimeStamp = dwTimeStamp;
		}
	}
	/// <summary>
	/// ClassInterfaceType.None means COM sees only the _IPadEvents implementation and no class
	/// interface is generated.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxPadEventMulticaster : _IPadEvents
	{
		private AxPad parent;

		public AxPadEventMulticaster(AxPad parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Called by the control through the connection point. It wraps the arguments and passes
		/// parent as sender, so handlers receive the AxPad and not the multicaster.
		/// </summary>
		public virtual void OnHandleData(int x, int y, int screenID, int eventID)
		{
			_IPadEvents_OnHandleDataEvent e = new _IPadEvents_OnHandleDataEvent(x, y, screenID, eventID);
			parent.RaiseOnOnHandleData(parent, e);
		}

		public virtual void OnPenMove(int x, int y, int pressure, int fTouch, int fTap, int buttonState, int dwTimeStamp)
		{
			_IPadEvents_OnPenMoveEvent e = new _IPadEvents_OnPenMoveEvent(x, y, pressure, fTouch, fTap, buttonState, dwTimeStamp);
			parent.RaiseOnOnPenMove(parent, e);
		}
	}
	/// <summary>
	/// Handler signatures for the two AxPad events; e carries the copied COM arguments.
	/// </summary>
	public delegate void _IPadEvents_OnHandleDataEventHandler(object sender, _IPadEvents_OnHandleDataEvent e);
	public delegate void _IPadEvents_OnPenMoveEventHandler(object sender, _IPadEvents_OnPenMoveEvent e);
}
