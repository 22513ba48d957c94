/*
 * Desktop widget that hosts the connected-services hub in a WebView-based browser control. OnLoad
 * either builds the browser or, when WebView cannot be used, shows a PanelAviso notice. Run is
 * called on show, on refresh and after a successful internal service action: it removes the
 * notice, builds the browser if needed, assigns the parameter delegates, and launches the hub once
 * the browser has finished initializing. Custom URI events from the hub are handled by action:
 * client URLs navigate inside the hub, internal ones execute a service found by key, and navigate
 * actions open web links externally. Exceptions in Run and LaunchHub are passed to
 * DB.Registrar_Error.
 */
using System;
using System.Collections.Generic;
using brinoria.objetos.Widgets;
using System.ComponentModel;
using CallaBex.S50.ServConnected.Clases;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using Sage.ConnectedServicesHub.Control.WinForm;
using brinoria.db;
using brinoria.functions;
using Sage.ConnectedServicesHub.Control.Common;
using System.Diagnostics;
using System.Drawing;

namespace CallaBex.S50.ServConnected.UserControls
{
	/// <summary>
	/// Widget de servicios conectados.
	/// </summary>
	[TypeConverter(typeof(PropertyTypeConverterDesktop))]
	public class ConnectedServices : UserControlIWidgetTitulo, IUserControlConnectedServices
	{
		private IS50ParameterProvider _oParameter;
		/// <summary>
		/// Rebuilt whenever ParameterProvider is set to a non-null value; _Configure hands it to
		/// the hub.
		/// </summary>
		private ParameterProvider _oParameterProvider;
		private ParameterProviderUI _oParameterProviderUI = new ParameterProviderUI();

		/// <summary>
		/// Created once in _OnLoad; a non-null value means the browser and cshBrowser already
		/// exist.
		/// </summary>
		private WebViewBrowser _oWebViewBrowser = null;

		private ConnectedServicesHubControl cshBrowser;

		private IContainer components = null;

		/// <summary>
		/// Ejecuta.
		/// </summary>
		private void Run()
		{
			try
			{
				if (FUNCTIONS._CanUseWebView(false))
				{                   
					if (Controls.ContainsKey("PanelAviso"))
					{
						RemovePanelAviso();
					}
					// _OnLoad does nothing on a second call, so calling it here covers the case
					// where OnLoad found no WebView and showed the notice instead.
					_OnLoad();

					if (_Configure())
					{
						// While initialization is still pending, LaunchHub is deferred to the
						// OnCompleteInitialize event.
						if (_oWebViewBrowser.IsCompleteInitialize)
						{
							LaunchHub();
						}
						else
						{
							_oWebViewBrowser.OnCompleteInitialize += () => { LaunchHub(); };
						}
					}
				}
			}
			catch (Exception e)
			{
				DB.Registrar_Error(e);
			}
		}

		private void LaunchHub()
		{
			try
			{
				cshBrowser.LaunchHub();
				// Reapplies the current edit state to the hub straight after launch.
				_OnEditando();
			}
			catch (Exception e)
			{
				DB.Registrar_Error(e);
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (FUNCTIONS._CanUseWebView(false))
			{
				_OnLoad();
			}
			else
			{
				AddPanelAviso();
			}
		}

		private void _OnLoad()
		{
			if (_oWebViewBrowser == null)
			{
				_oWebViewBrowser = new WebViewBrowser();
				cshBrowser = new ConnectedServicesHubControl(_oWebViewBrowser);
				cshBrowser.CustomUriSchemeEvent += cshBrowser_CustomUriSchemeEvent;
				cshBrowser.AutoScroll = true;
				cshBrowser.BackColor = Color.Transparent;
				cshBrowser.Delegate = null;
				cshBrowser.Name = "cshBrowser";
				cshBrowser.TabIndex = 0;
				cshBrowser.UIDelegate = null;
				cshBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
				Controls.Add(cshBrowser);

				// Setting this property also creates the ParameterProvider adapter that _Configure
				// assigns to cshBrowser.Delegate.
				ParameterProvider = new S50ParameterProvider();
			}
		}

		/// <summary>
		/// Configura el control.
		/// </summary>
		private bool _Configure()
		{
			// Must run after _OnLoad, since cshBrowser and _oParameterProvider are created there;
			// always returns true.
			cshBrowser.Delegate = _oParameterProvider;
			cshBrowser.UIDelegate = _oParameterProviderUI;

			return true;
		}

		private void cshBrowser_CustomUriSchemeEvent(object sender, Sage.ConnectedServicesHub.Control.Common.CustomUriSchemeEventArgs args)
		{
			var param = new ParamsAction(args);
			switch (param._Action)
			{
				// CLIENTURL navigates the hub browser to the URL's AbsolutePath, which is the path
				// only, with no scheme, host or query.
				case ParamsAction.Action.CLIENTURL:
					{
						//Aqui debe abrir la pagina
						cshBrowser.Navigate(param._Args.Url.AbsolutePath);
						break;
					}
				case ParamsAction.Action.INTERNAL:
					{
						// A missing key or a false result from Execute skips the refresh;
						// otherwise _Refresh runs Run again.
						IS50ConnectedService oService = _oParameterProvider.GetService(param._Key);
						if (oService != null)
						{
							if (oService.Execute(this, param._Param))
							{
								_Refresh();
							}
						}
						break;
					}
				case ParamsAction.Action.NAVIGATE:
					{
						string lcUrl = param._Args.Url.AbsolutePath;
						// Only absolute http or https URLs reach Process.Start; any other value is
						// ignored.
						if (_IsWebUrl(lcUrl))
						{
							Process.Start(lcUrl);
						}
						break;
					}
				default:
					{
						break;
					}
			}
		}

		private static bool _IsWebUrl(string tcUrl)
		{
			Uri loUri;
			return Uri.TryCreate(tcUrl, UriKind.Absolute, out loUri)
				&& (loUri.Scheme == Uri.UriSchemeHttp || loUri.Scheme == Uri.UriSchemeHttps);
		}

		public IS50ParameterProvider ParameterProvider
		{
			get { return _oParameter; }
			set
			{
				_oParameter = value;
				// A null value clears _oParameter but keeps the previous adapter.
				if (_oParameter != null)
				{
					_oParameterProvider = new ParameterProvider(_oParameter);
				}
			}
		}

		public bool _Loading(Dictionary<string, string> tdictPersonalizado)
		{
			return true;
		}

		/// <summary>
		/// The widget keeps no settings of its own, so saving returns an empty dictionary.
		/// </summary>
		public Dictionary<string, string> _Saving()
		{
			var dictPersonalizado = new Dictionary<string, string>();
			return dictPersonalizado;
		}

		public bool _Deleting()
		{
			return true;
		}

		public bool _OnShow()
		{
			return _OnRun();
		}

		public bool _OnRefresh()
		{
			return _OnRun();
		}

		private bool _OnRun()
		{
			Run();
			return true;
		}

		public override void _OnEditando()
		{
			// Before _OnLoad has built the browser, there is nothing to enable or disable.
			if (cshBrowser == null) return;
			// The hub is disabled while the desktop is in edit mode.
			cshBrowser.Enabled = !_Editando;
		}

		private void AddPanelAviso()
		{
			var PanelAviso = new PanelAviso();
			PanelAviso.Name = "PanelAviso";
			PanelAviso.Dock = System.Windows.Forms.DockStyle.Fill;
			Controls.Add(PanelAviso);
		}

		private void RemovePanelAviso()
		{
			// Removes the notice only when WebView is usable; any exception from RemoveByKey is
			// swallowed.
			if (FUNCTIONS._CanUseWebView(false) && Controls.ContainsKey("PanelAviso"))
			{
				try
				{
					Controls.RemoveByKey("PanelAviso");
				}
				catch (Exception) { }
			}
		}

		public bool _Filtrar(bool tlBefore)
		{
			return true;
		}

		public void _Refresh()
		{
			Run();
		}


		/// <summary>
		/// These title properties only hide the base values from the property grid through
		/// Browsable(false); reads and writes pass straight to the base class.
		/// </summary>
		[Category("Widget")]
		[DisplayName("T\u00EDtulo")]
		[DefaultValue("Título")]
		[Description("Indica el t\u00EDtulo que presentará el widget en el escritorio")]
		[Browsable(false)]
		public new string _Titulo
		{
			get
			{
				return base._Titulo;
			}
			set
			{
				base._Titulo = value;
			}
		}

		[Category("Widget")]
		[DisplayName("Color de fuente del t\u00EDtulo")]
		[DefaultValue(typeof(Color), "Black")]
		[Description("Indica el color de la fuente para el t\u00EDtulo")]
		[Browsable(false)]
		public new Color _ForeColorTitulo
		{
			get
			{
				return base._ForeColorTitulo;
			}
			set
			{
				base._ForeColorTitulo = value;
			}
		}

		[Category("Widget")]
		[DisplayName("Color de fondo del t\u00EDtulo")]
		[DefaultValue(typeof(Color), "LightSteelBlue")]
		[Description("Indica el color de fondo para el t\u00EDtulo")]
		[Browsable(false)]
		public new Color _BackColorTitulo
		{
			get
			{
				return base._BackColorTitulo;
			}
			set
			{
				base._BackColorTitulo = value;
			}
		}

		[Category("Widget")]
		[DisplayName("Fuente del t\u00EDtulo")]
		[Description("Indica la fuente para el t\u00EDtulo")]
		[DefaultValue(typeof(Font), "Segoe UI,9.5F,FontStyle.Bold")]
		[Browsable(false)]
		public new Font _FuenteTitulo
		{
			get
			{
				return base._FuenteTitulo;
			}
			set
			{
				base._FuenteTitulo = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(cshBrowser);
			Name = "ConnectedServices";
			Size = new Size(567, 439);
			ResumeLayout(false);
		}
	}
}
