/*
 * Desktop widget that shows a web address or file inside an embedded WebView. The destination is
 * persisted under the "_Destino" key: _Saving writes it, and _Loading reads it back or seeds it
 * from the current value. _OnShow and _OnRefresh then initialise the browser if needed and
 * navigate. Before navigating, the address passes through the virtual _Url hook, except while the
 * desktop is being edited. A context menu entry opens the same destination outside the
 * application.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// <para>Control basado en <see cref="WebView2">WebView2</see> reemplazando al uso de C1Chromium </para>
    /// <para>Usado para mostrar Urls, webs o ficheros en el interior de Sage50</para>
    /// <para>Task 19835</para>
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class DesktopBrowser : UserControlIWidgetTitulo, interficies.IElemento, interficies.IElementoTitulo, interficies.IElementoContorno, interficies.IElementoMenu
    {
        [Category("Personalizado"), DisplayName("Destino"), DefaultValue(typeof(String), "")
        , Description("Indica la url o archivo al que hay que navegar")]
        public Uri _Destino { get { return _oDestino; } set { _oDestino=value; } }

        [Category("General"), DisplayName("Menú"), DefaultValue(null)
        , Description("Obtiene o establece el menú contextual")
        , Browsable(false)]
        public ewcontextmenustrip _Menu { get; set; }

        public Dictionary<string, string> _Configuracion;
        protected internal WebView _oBrowser;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Default destination used until a saved one is loaded; _Loading also writes it back when
        /// no destination was stored.
        /// </summary>
        private Uri _oDestino = new Uri("https://www.sage.com");

        public DesktopBrowser()
        {
            InitializeComponent();
            // Browser settings and the context menu are set up only at run time, not in the
            // designer.
            if (!DesignMode)
            {
                _oBrowser.ScriptErrorsSuppressed=true;
                _oBrowser._OpenLinkDefaultBrowser=false;
                _oBrowser._OpenNewWindowDefaultBrowser=true;
                _Menu=new ewcontextmenustrip();
                _Menu.Items.Add("Zoom", brinoria.images.Properties.Resources.zoom, MenuContextualZoom_Click);
            }
        }
        #region Metodos

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // The caller's dictionary is kept by reference, so "_Destino" entries added below also
            // appear in it.
            _Configuracion = tdictPersonalizado;
            //Si existe el campo _Destino en el diccionario se configura la variable para la url de destino
            //En caso de que no exista se añade el destino actual y se refresca
            if (_Configuracion.Count > 0)
            {
                if (_Configuracion.ContainsKey("_Destino"))
                {
                    var value = _Configuracion["_Destino"];
                    // A blank value, which _Saving writes when there was no destination, leaves
                    // the current destination unchanged.
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        try
                        {
                            Uri uriURL;
                            if (Uri.TryCreate(value, UriKind.Absolute, out uriURL))
                            {
                                _Destino=uriURL;
                            }
                            else
                            {
                                value="http://"+value;
                                _Destino=new Uri(value);
                            }
                        }
                        catch (UriFormatException ex)
                        {
                            brinoria.db.DB.Registrar_Error(ex);
                        }
                        catch (Exception ex)
                        {
                            brinoria.db.DB.Registrar_Error(ex);
                        }
                    }
                }
                else
                {
                    // When no destination was stored, the current one is recorded and navigation
                    // starts at once. A loaded destination instead waits for _OnShow or
                    // _OnRefresh.
                    _Configuracion.Add("_Destino", _Destino.ToString());
                    this._OnRefresh();
                }
            }
            else
            {
                _Configuracion.Add("_Destino", _Destino.ToString());
                this._OnRefresh();
            }
            return true;
        }

        public bool _OnRefresh()
        {
            // Nothing happens on a disposed browser. Navigation errors are logged and shown to the
            // user, and the method reports true either way.
            if (!_oBrowser.IsDisposed)
            {
                RemovePanelAviso();

                try
                {
                    _NavigateURL();
                }
                catch (Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                    FUNCTIONS._MessageBox("Se ha producido un error al realizar la operación " + Environment.NewLine + Environment.NewLine +
                                          "El literal del error es:" + Environment.NewLine + ex.Message, "Error en " + this._Destino?.ToString(),
                                          MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                }
            }
            return true;
        }

        /// <summary>
        /// Obtiene la Uri y Navega al destino actual
        /// </summary>
        protected virtual void _NavigateURL()
        {
            Uri _uri = UpdateUrl();
            _oBrowser.Navigate(_uri);
        }

        /// <summary>
        /// Elimina el panel de aviso si el navegador ya puede inicializarse
        /// </summary>
        private void RemovePanelAviso()
        {
            // Initialisation is retried only while the WebView is not ready and the environment
            // check allows it. Once it succeeds, the "PanelAviso" child is removed, and any
            // failure of that removal is ignored.
            if (!_oBrowser._WebViewOk && FUNCTIONS._CanUseWebView(false))
            {
                _oBrowser._Initialize();
                if (_oBrowser._WebViewOk && _oBrowser.Controls.ContainsKey("PanelAviso"))
                {
                    try
                    {
                        _oBrowser.Controls.RemoveByKey("PanelAviso");
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public bool _OnShow()
        {
            this.Dock = DockStyle.Fill;
            // Navigates only once _Loading has filled the configuration; otherwise returns false.
            if (this._Configuracion.Count > 0)
            {
                //_OnRefresh navega a la dirección de destino
                return this._OnRefresh();
            }
            return false;
        }

        public Dictionary<string, string> _Saving()
        {
            var _dictPersonalizado = new Dictionary<string, string>();
            // A null destination is saved as an empty string, which _Loading then treats as no
            // value.
            _dictPersonalizado["_Destino"] = (this._Destino == null) ? "" : this._Destino.ToString();
            return _dictPersonalizado;
        }

        private void MenuContextualZoom_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_Destino.ToString())) return;
            // Hands the address to the system's default handler; any failure is logged and
            // reported.
            try
            {
                //Esto abrirá el link con el navegador predeterminado
                Process.Start(new ProcessStartInfo(_Destino.ToString()));
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                FUNCTIONS._MessageBox("Se ha producido un error al ejecutar el Zoom" + Environment.NewLine +
                                              "El literal del error es:" + Environment.NewLine + ex.Message, null);
            }
        }

        private Uri UpdateUrl()
        {
            // In edit mode the raw destination is used, so overrides of _Url are skipped.
            if (this._Editando) return _Destino;

            // Otherwise the string from _Url must form a valid absolute URI, or the Uri
            // constructor throws and _OnRefresh reports the error.
            return new Uri(this._Url(_Destino.ToString()));
        }

        /// <summary>
        /// Metodo virtual para utilizarlo en los _Urls que se sobreescribe para segmentar las url en archivos u datos GET 
        /// </summary>
        /// <param name="tcUrl">cadena recibida a procesar</param>
        /// <returns></returns>
        public virtual string _Url(string tcUrl)
        {
            // The base implementation passes the address through unchanged.
            return tcUrl;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the browser docked to fill the control as its only child.
        /// </summary>
        private void InitializeComponent()
        {
            this._oBrowser = new WebView();
            this.SuspendLayout();
            // 
            // _oBrowser
            // 
            this._oBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oBrowser.Location = new System.Drawing.Point(0, 0);
            this._oBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._oBrowser.Name = "_oBrowser";
            this._oBrowser.Size = new System.Drawing.Size(400, 150);
            this._oBrowser.TabIndex = 0;
            // 
            // DesktopBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oBrowser);
            this.Name = "DesktopBrowser";
            this.Size = new System.Drawing.Size(400, 150);
            this.ResumeLayout(false);
        }
    }
}
