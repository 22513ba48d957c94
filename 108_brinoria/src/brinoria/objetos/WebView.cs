/*
 * Adapts a browser control base class: it points the user data folder and a virtual host mapping
 * at paths read from global variables, writes analysis log lines only when a global flag is set,
 * covers itself with a warning panel at load if the browser is not usable, and passes each
 * mouse-up carrying an element id or name to a news controller together with the owning form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.objetos
{
    public class WebView : CallaBex.S50.WebView.WebView
    {
        private PanelAviso _oPanelAviso;
        private System.ComponentModel.IContainer components;

        public WebView() : base()
        {
        }

        public WebView(Boolean tlValidateRuntime) : base(tlValidateRuntime)
        {
        }

        protected override void _Inicializar()
        {
            // The folder sits under the start path, so every instance shares one browser profile
            // location.
            base._UserDataFolder = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), @"librerias\WebView2");

            String sPath = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"comunes\fotos\");
            // Pages can then load files from the photos folder under the server path through this
            // host name instead of a file path.
            base.AddVirtualHostNameMapping("Sage50files", sPath);
        }

        public override void _Log_Analisis(string tcLog)
        {
            // Trimming and uppercasing mean " si " also turns logging on.
            if (Convert.ToString(EW_GLOBAL._GetVariable("wc_sql_log")).Trim().ToUpper() == "SI")
                DB.Escribir_En_Log_Analisis(tcLog, DB.Modo_Analisis.Log_Normal);
        }

        protected override Boolean _MouseUpExecute(String tcTipo, String tcValue, String tcIdOrName)
        {
            // The local handler runs first, but the result returned is always the base class's.
            Browser__MouseUp(tcTipo, tcValue, tcIdOrName);

            return base._MouseUpExecute(tcTipo, tcValue, tcIdOrName);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!_WebViewOk && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _oPanelAviso = new PanelAviso();
                _oPanelAviso.Name = "PanelAviso";
                _oPanelAviso.Dock = System.Windows.Forms.DockStyle.Fill;
                // Docked to fill, the panel covers the whole control in place of the page.
                this.Controls.Add(_oPanelAviso);
            }

            base.OnLoad(e);
        }

        private void Browser__MouseUp(String tcTipo, String tcValue, String tcIdOrName)
        {
            if (String.IsNullOrWhiteSpace(tcIdOrName))
                return;

            NewsController poNewsController = FUNCTIONS._NewsController();
            Form oForm = this.FindForm();
            // A form that is not IFormBase is passed as null, and the controller still runs.
            IFormBase oFormBase = oForm is IFormBase ? (IFormBase)oForm : null;

            if (poNewsController == null)
                return;

            poNewsController._Execute(tcIdOrName, oFormBase);
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The panel is null when the browser was usable at load, hence the null check.
                _oPanelAviso?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WebView";
            this.Size = new System.Drawing.Size(174, 154);
            this.ResumeLayout(false);
        }
    }
}
