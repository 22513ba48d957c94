/*
 * A web view that shows either a node's action document or an explicit URL, and stays hidden until
 * the base reports a completed navigation. The node constructors go through ConstructorPrivado,
 * which sets the user data folder from the controller, hides the control and hooks
 * _NavigationCompleted and _Log; then they start navigation. DoNavigate chooses the content: an
 * explicit _cUrl wins over the node's document text, and for action type 1 that text gets an
 * autoplay query. Load errors are caught and kept in _cMensajeError instead of being thrown.
 */
using CallaBex.Onboarding.Interfaces;
using CallaBex.S50.WebView;
using System;
using System.Drawing;

namespace CallaBex.Onboarding.UserControls
{
	public class UserWebBrowser : CallaBex.S50.WebView.WebView
	{
		private CallaBex.Onboarding.Interfaces.IOnBoardingController _oOnBoardingController;
		private CallaBex.Onboarding.Interfaces.INodo _oNodo;
		private string _cMensajeError = string.Empty;
		private string _cUrl = string.Empty;
		/// <summary>
		/// Only suppresses script errors; it sets no node, hooks no handlers and starts no
		/// navigation.
		/// </summary>
		public UserWebBrowser()
		{
			base.ScriptErrorsSuppressed = true;
		}
		public UserWebBrowser(CallaBex.Onboarding.Interfaces.INodo toNodo)
		{
			this.ConstructorPrivado(toNodo);
			this.BackColor = Color.Black;
			this.Navigate();
		}
		/// <summary>
		/// The controller is stored before ConstructorPrivado because _Inicializar reads its user
		/// data folder. With the one-argument constructor, that folder comes out null.
		/// </summary>
		public UserWebBrowser(CallaBex.Onboarding.Interfaces.INodo toNodo, CallaBex.Onboarding.Interfaces.IOnBoardingController toOnBoardingController)
		{
			this._oOnBoardingController = toOnBoardingController;
			this.ConstructorPrivado(toNodo);
			this.BackColor = Color.Black;
			this.Navigate();
		}
		/// <summary>
		/// Navigate only forwards to DoNavigate, so both branches load the same content; the second
		/// branch just keeps the default background.
		/// </summary>
		public UserWebBrowser(CallaBex.Onboarding.Interfaces.INodo toNodo, CallaBex.Onboarding.Interfaces.ContentVideo toContentVideo)
		{
			this.ConstructorPrivado(toNodo);
			if (toContentVideo == CallaBex.Onboarding.Interfaces.ContentVideo._No)
			{
				this.BackColor = Color.Black;
				this.Navigate();
				return;
			}
			this.DoNavigate();
		}
		private void ConstructorPrivado(CallaBex.Onboarding.Interfaces.INodo toNodo)
		{
			this._Inicializar();
			this._oNodo = toNodo;
			base.Visible = false;
			base.ScriptErrorsSuppressed = true;
			this.SubscripcionEventos();
		}
		/// <summary>
		/// Clears any explicit URL so that the node's document is used again.
		/// </summary>
		public bool _Navigate(CallaBex.Onboarding.Interfaces.INodo toNodo)
		{
			this._oNodo = toNodo;
			this._cUrl = string.Empty;
			this.Navigate();
			return true;
		}
		/// <summary>
		/// Keeps the current node. A non-blank URL makes DoNavigate(string) load it as an address,
		/// whatever the node's type.
		/// </summary>
		public bool _Navigate(string tcUrl)
		{
			this._cUrl = tcUrl;
			this.Navigate();
			return true;
		}
		private void SubscripcionEventos()
		{
			this._NavigationCompleted += new CallaBex.S50.WebView.WebView._NavigationCompleted_Handler(this.UserWebBrowser__NavigationCompleted);
			this._Log += new CallaBex.S50.WebView.WebView._Log_Handler(this.UserWebBrowser__Log);
		}
		private void UserWebBrowser__Log(string tcLog)
		{
			if (this._oOnBoardingController == null)
			{
				return;
			}
			this._oOnBoardingController._Log(tcLog);
		}
		private void CancelarSubscripcionEventos()
		{
			this._NavigationCompleted -= new CallaBex.S50.WebView.WebView._NavigationCompleted_Handler(this.UserWebBrowser__NavigationCompleted);
			this._Log -= new CallaBex.S50.WebView.WebView._Log_Handler(this.UserWebBrowser__Log);
		}
		/// <summary>
		/// Shows the control after any completed navigation, whether it succeeded or not.
		/// </summary>
		private void UserWebBrowser__NavigationCompleted(string tcUrl, bool tlIsSuccess)
		{
			base.Visible = true;
		}
		private void Navigate()
		{
			this.DoNavigate();
		}
		private void DoNavigate()
		{
			try
			{
				string text = string.Empty;
				// Example: a type 1 document " v?rel=0 " is trimmed and becomes
				// "v?rel=0&autoplay=1"; a type 1 document "v" without "?rel=0" becomes
				// "v?autoplay=1".
				if (string.IsNullOrWhiteSpace(this._cUrl))
				{
					text = this._oNodo._Accion._Documento.Trim();
					if (this._oNodo._Accion._Tipo == 1)
					{
						if (text.Contains("?rel=0"))
						{
							text += "&";
						}
						else
						{
							text += "?";
						}
						text += "autoplay=1";
					}
				}
				else
				{
					text = this._cUrl;
				}
				this.DoNavigate(text);
			}
			catch (System.Exception ex)
			{
				// Any failure while building or starting the navigation, including a missing node,
				// is stored here rather than thrown. Type 3 nodes get a separate message text.
				if (this._oNodo != null && this._oNodo._Accion._Tipo == 3)
				{
					this._cMensajeError = "No se ha podido cargar el vídeo de la ayuda contextual." + System.Environment.NewLine + ex.Message;
				}
				else
				{
					this._cMensajeError = "No se ha podido cargar la información." + System.Environment.NewLine + ex.Message;
				}
			}
		}
		private void DoNavigate(string tcUrl)
		{
			// Type 1, no node, or an explicit URL is loaded as a URL; any other node action text is
			// passed as HTML content.
			if (this._oNodo == null || this._oNodo._Accion._Tipo == 1 || !string.IsNullOrWhiteSpace(this._cUrl))
			{
				base.Navigate(tcUrl);
				return;
			}
			base.NavigateToString(tcUrl);
		}
		/// <summary>
		/// Runs from ConstructorPrivado. The null-conditional access leaves the folder null when no
		/// controller was given.
		/// </summary>
		protected override void _Inicializar()
		{
			base._UserDataFolder = this._oOnBoardingController?._UserDataFolder();
		}
	}
}
