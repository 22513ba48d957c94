/*
 * Desktop search-box widget. When the user presses Enter, the text is tried in order: first as a
 * quick-access command of the form Screen:id|id that opens a Listados screen, then as an
 * arithmetic expression evaluated by DataTable.Compute. Failing both, it is opened as a URL or
 * sent to the configured search engine. The result goes to a DesktopBrowser widget on the desktop
 * when that option is on and one is found, otherwise to Process.Start. A label over the text box
 * mirrors its text; clicking the label hides it so the box can be edited. Engine, URL and browser
 * option round-trip through the IElemento string dictionary.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.objetos
{
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class BuscadorInternet : UserControlIWidget, IElemento
    {

        #region Enumerations

        /// <summary>
        /// The Description texts, not the member names, are the values stored in Buscador and
        /// offered by cmb_Buscadores.
        /// </summary>
        public enum Buscadores
        {
            [Description("Google")]
            Google,
            [Description("Bing")]
            Bing,
            [Description("Yahoo")]
            Yahoo,
            [Description("Personalizado")]
            Personalizado
        }

        #endregion Enumerations

        #region Atributos

        // Navegador
        Listados _Navegador = new Listados();
        String _Buscador = "";
        String _BuscadorURL = "";
        bool _AbrirEnBrowserDesktop = true;

        #endregion Atributos

        #region Propiedades
        [Browsable(false)]
        public bool _Refrescar { get; set; }

        [Category("Personalizado")]
        [DisplayName("Buscador")]
        [TypeConverter(typeof(cmb_Buscadores))]
        [Browsable(true)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica el buscador que se utilizará.")]
        public string Buscador { 
            get
            {
                return _Buscador;
            } 
            set
            {
                // BuscadorURL is locked first on every set, so only the Personalizado branch
                // unlocks it for editing. An unknown value leaves the URL locked and unchanged.
                this.__ChangeReadOnlyProperty("BuscadorURL", true);
                if (value == FUNCTIONS._GetEnumDescription(Buscadores.Bing))
                {
                    BuscadorURL = "http://www.bing.com/search?q=";
                }
                else if (value == FUNCTIONS._GetEnumDescription(Buscadores.Yahoo))
                {
                    BuscadorURL = "https://es.search.yahoo.com/search?p=";
                }
                else if (value == FUNCTIONS._GetEnumDescription(Buscadores.Google))
                {
                    BuscadorURL = "http://www.google.es/search?q=";
                }
                else if (value == FUNCTIONS._GetEnumDescription(Buscadores.Personalizado))
                {
                    // Personalizado keeps whatever URL is already stored, so a custom URL survives
                    // switching to it.
                    this.__ChangeReadOnlyProperty("BuscadorURL", false);
                }

                _Buscador = value;
            }
        }

        [Category("Personalizado")]
        [DisplayName("URL del buscador")]
        [Browsable(true)]
        [ReadOnly(true)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica la URL del buscador que se utilizará (GET).")]
        public string BuscadorURL { 
            get
            {
                return _BuscadorURL;
            } 
            set
            {
                _BuscadorURL = value;
            }
        }
        
        [Category("Personalizado")]
        [DisplayName("Abrir en navegador web del escritorio")]
        [Browsable(true)]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Abrir en el navegador web del escritorio (si existe uno)")]
        public bool AbrirEnBrowserDesktop
        {
            get
            {
                return _AbrirEnBrowserDesktop;
            }
            set
            {
                _AbrirEnBrowserDesktop = value;
            }
        }
 
        #endregion Propiedades

        IContainer components;
        Label label2;
        Label label1;
        TextBox textBox1;

        #region Constructores
        public BuscadorInternet()
        {
            InitializeComponent();
            this.label1.Image = brinoria.images.Properties.Resources.search;
            
            // Buscadores.Google.ToString() is "Google", the same as its Description, so this takes
            // the Google branch and fills in its URL.
            this.Buscador = Buscadores.Google.ToString();
        }
        #endregion Constructores

        #region Eventos

        private void textBox1_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                if (!String.IsNullOrWhiteSpace(this.textBox1.Text))
                {
                    String strToCompute = this.textBox1.Text;

                    // The label is shown again before any of the three paths runs, so the result
                    // or the typed text is displayed in place of the box.
                    this.label2.Visible = true;
                    
                    // Try some calcs
                    if (this.ComputeQuickAccesString(strToCompute))
                    {                        
                        return;
                    }
                    
                    // Try some math operations
                    if (ComputeMathString(strToCompute))
                    {
                        return;
                    }

                    SearchInBrowser(this.BuscadorURL, strToCompute);
                }
            }
            else if (e.KeyChar == Convert.ToChar(Keys.Escape))
            {
                this.label2.Visible = true;
            }
        }

        private bool ComputeQuickAccesString(String tcKeywordString)
        {
            // A colon missing or at position 0 cannot follow a screen name, so the enum scan is
            // skipped.
            if (tcKeywordString.IndexOf(":") <= 0)
            {
                return false;
            }

            String prefix = "";
            foreach (Listados.Pantalla enumGridVerA in Enum.GetValues(typeof(Listados.Pantalla)))
            {
                prefix = enumGridVerA.ToString().Trim();
                // Matches the enum name exactly or fully lower-cased. For example,
                // "clientes:12|34" matches Clientes, but "CLIENTES:12" matches no screen.
                if (tcKeywordString.StartsWith(prefix + ":") || tcKeywordString.StartsWith(prefix.ToLower() + ":"))
                {
                    prefix += ":";
                    // Text that is only the prefix, like "Clientes:", has no key after it; the
                    // loop stops and the input falls through to the math and search steps.
                    if (tcKeywordString.Length < prefix.Length + 1)
                    {
                        break;
                    }

                    tcKeywordString = tcKeywordString.Substring(prefix.Length);
                    List<string> lstRegistrations = new List<string>();

                    // A '|' at index 0 is not treated as a separator, so "|5" is passed as one
                    // key. Otherwise "12|34" gives the keys "12" and "34".
                    if (tcKeywordString.IndexOf("|") > 0)
                    {
                        lstRegistrations = tcKeywordString.Split('|').ToList();
                    }
                    else
                    {
                        lstRegistrations.Add(tcKeywordString);
                    }

                    try
                    {
                        this._Navegador._Navegar(enumGridVerA, lstRegistrations, null);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A navigation failure is logged and false is returned, so the same text
                        // then goes on to the math check and the web search.
                        DB.Registrar_Error(ex);
                        break;
                    }
                }
            }

            return false;
        }

        private bool ComputeClientString(String tcKeywordString)
        {
            String strPuntoPorCeros = FUNCTIONS._Punto_Por_Ceros(tcKeywordString, 0);
            string local_global = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
            local_global = local_global.Substring(0, 3);
            if (strPuntoPorCeros.StartsWith(local_global))
            {
                if (FUNCTIONS._Es_Cliente(strPuntoPorCeros))
                {
                    this._Navegador._Navegar(Listados.Pantalla.Clientes, new List<String>() { strPuntoPorCeros }, null);
                    this.textBox1.Text = Convert.ToString(strPuntoPorCeros);
                    return true;
                }
            }
            return false;
        }

        private bool ComputeMathString(String tcKeywordString)
        {
            try
            {
                // DataTable.Compute evaluates expressions such as "2+3*4" to 14. Plain words
                // throw, and that exception is swallowed below so the text goes to the search.
                Object result = new DataTable().Compute(tcKeywordString, null);

                // Input that evaluates to itself, like "42", is not treated as a calculation.
                if (result != null && Convert.ToString(result) != tcKeywordString)
                {
                    // Digit-only input whose value is unchanged, such as "007" giving 7, also
                    // counts as no calculation, so it is searched instead.
                    if (!Regex.IsMatch(tcKeywordString, @"^\d+$") || Convert.ToDecimal(result) != Convert.ToDecimal(tcKeywordString))
                    {
                        // Calculation
                        this.textBox1.Text = Convert.ToString(result);
                        this.label2.Text = this.textBox1.Text;
                        return true;
                    }
                }                
            }
            catch (Exception) { }

            return false;
        }

        private void SearchInBrowser(String tcSearchEngineUrl, String tcKeywordString)
        {
            if (String.IsNullOrWhiteSpace(tcKeywordString))
            {
                return;
            }

            String strOpenUrl = tcKeywordString;

            // Accepts a scheme URL or a bare host such as example.com; matching text is opened as
            // is, anything else becomes a search query.
            Regex r = new Regex(@"^((http|https|ftp)\://\S+|[a-zA-Z0-9\-\.]+\.[a-zA-Z](:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\-\._\?\,\'/\\\+&amp;%\$#\=~])*[^\.\,\)\(\s])$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            if (!r.IsMatch(tcKeywordString))
            {
                // With no engine URL, for example Personalizado left empty, non-URL text is
                // silently ignored.
                if (String.IsNullOrWhiteSpace(tcSearchEngineUrl))
                {
                    return;
                }

                strOpenUrl = tcSearchEngineUrl + Uri.EscapeDataString(tcKeywordString);
            }

            // Process.Start needs a full URL, so a scheme is added only on this fallback path; the
            // widget path adds its own.
            if (!_LoadInDesktopBrowserWidget(strOpenUrl))
            {
                if (!Regex.IsMatch(strOpenUrl, @"^(https?|ftp)://", RegexOptions.IgnoreCase))
                {
                    strOpenUrl = "http://" + strOpenUrl;
                }
                System.Diagnostics.Process.Start(strOpenUrl);
            }
        }

        private void label2_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking toggles the overlay; once hidden, the whole text is selected and focused,
            // ready to be replaced.
            this.label2.Visible = !this.label2.Visible;
            if (!this.label2.Visible)
            {
                this.textBox1.SelectAll();
                this.textBox1.Focus();
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            this.label2.Visible = true;
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // Passes null for the mouse arguments, which label2_MouseClick does not read.
            label2_MouseClick(sender, null);
        }

        private void label2_VisibleChanged(Object sender, EventArgs e)
        {
            this.ReposicionarLabel();
            // Keeps the overlay showing the current text each time it appears or disappears.
            this.label2.Text = textBox1.Text;
        }
        #endregion Eventos

        /// <summary>
        /// Lays the label exactly over the text box, one pixel higher, with padding that lines its
        /// text up with the box's text.
        /// </summary>
        void ReposicionarLabel()
        {
            label2.Location = textBox1.Location;
            label2.Size = textBox1.Size;
            label2.Location = new Point(textBox1.Location.X, textBox1.Location.Y - 1);
            label2.Padding = new Padding(0,2,0,1);
        }

        private bool _LoadInDesktopBrowserWidget(String tcLoadUrl)
        {
            if (!this.AbrirEnBrowserDesktop)
            {
                return false;
            }

            // Buscar en el escritorio el navegador
            ControladorDesktop _ctrl = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (_ctrl != null)
            {
                List<Control> lstCtrlDesktopBrowser = _ctrl._GetWidgets(new DesktopBrowser());
                if (lstCtrlDesktopBrowser.Count > 0)
                {
                    // Cargar la página
                    if (!Regex.IsMatch(tcLoadUrl, @"^(https?|ftp)://", RegexOptions.IgnoreCase))
                    {
                        tcLoadUrl = "http://" + tcLoadUrl;
                    }

                    // Only the first DesktopBrowser found is loaded; true is returned even when
                    // there are several.
                    foreach (DesktopBrowser _cwTemp in lstCtrlDesktopBrowser)
                    {
                        _cwTemp._Destino = new Uri(tcLoadUrl);
                        _cwTemp._OnRefresh();
                        break;
                    }
                    return true;
                }
            }
            return false;
        }

        #region Implementación de interfaz IElemento
        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return false;
        }

        /// <summary>
        /// The order matters: setting Buscador may overwrite the URL, so the saved tc_url is
        /// applied afterwards and a custom URL is restored. Missing keys keep current values.
        /// </summary>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            if (tdictPersonalizado.ContainsKey("tc_buscador"))
            {
                this.Buscador = tdictPersonalizado["tc_buscador"];
            }

            if (tdictPersonalizado.ContainsKey("tc_url"))
            {
                this.BuscadorURL = tdictPersonalizado["tc_url"];
            }

            if (tdictPersonalizado.ContainsKey("tc_abrirenbrowser"))
            {
                // Reads the "True"/"False" text that _Saving writes with Convert.ToString.
                this.AbrirEnBrowserDesktop = Convert.ToBoolean(tdictPersonalizado["tc_abrirenbrowser"]);
            }

            return true;
        }

        public bool _OnRefresh()
        {
            return true;
        }

        public bool _OnShow()
        {
            this.ReposicionarLabel();
            return true;
        }

        /// <summary>
        /// Writes the same three keys that _Loading reads back.
        /// </summary>
        public Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>
            {
                { "tc_buscador", this.Buscador },
                { "tc_url", this.BuscadorURL },
                { "tc_abrirenbrowser", Convert.ToString(this.AbrirEnBrowserDesktop) }
            };
        }
        #endregion

        #region Código generado por el diseñador de componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label2 is added to Controls before textBox1, which puts it in front, so it covers the
        /// box while visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI Light", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(31, 6);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label2.Size = new System.Drawing.Size(220, 34);
            this.label2.TabIndex = 5;
            this.label2.VisibleChanged += new System.EventHandler(this.label2_VisibleChanged);
            this.label2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label2_MouseClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 31);
            this.label1.TabIndex = 4;
            this.label1.Text = "    ";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Segoe UI Light", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(40, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 35);
            this.textBox1.TabIndex = 3;
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // BuscadorInternet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Name = "BuscadorInternet";
            this.Size = new System.Drawing.Size(288, 48);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
