/*
 * Narrows the inherited series control so its browser lists only ordinary billing series. The
 * constructor adds a condition that drops series flagged FACT_RECT or AUTOFACCOM, and any code
 * registered in MODRECTI for the current company under the 340 model. The description override
 * reloads the combo data from the normal-series query.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control del campo serie que lista las series de facturación que no son rectificativas ni marcadas como rectificativas para el modelo 340.
    /// </summary>
    public class txtSerieNormal : brinoria.txtbox.UserControls.txtSerie
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtSerieNormal()
        {
            // InitializeComponent runs before the condition is built, and _cEmpresa already holds
            // the company here because field initializers run before the constructor body.
            this.InitializeComponent();
            // The subquery and browser condition are only built when EW_GLOBAL._EsEjecutable is
            // true; otherwise this constructor leaves _Browser_Condicion untouched.
            if (EW_GLOBAL._EsEjecutable)
            {
                var lcSQL = string.Empty;

                using (Letras loLetra = new Letras())
                {
                    // The Letras instance only supplies _Modelo340 for the subquery and is
                    // disposed as soon as the string is built.
                    lcSQL = "SELECT letra from " + DB.SQLDatabase("MODRECTI") + " WHERE modelo = " + DB.SQLString(loLetra._Modelo340) + " AND empresa = " + DB.SQLString(_cEmpresa);
                }

                this._Browser_Condicion = "FACT_RECT = 0 AND AUTOFACCOM = 0 AND codigo NOT IN (" + lcSQL + ")";
            }
        }

        #region Variables protegidas

        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        #endregion Variables protegidas

        private Letras Letra = new Letras();

        #region Métodos Protegidos

        /// <summary>
        /// _MostrarCodigoNombreEnDescripcion
        /// </summary>
        public override void _MostrarCodigoNombreEnDescripcion()
        {
            this._DataTable = FUNCTIONS._ObtenerSeriesNormalesCodigoNombre();
            // The flag is set before _Refresh, so the refresh sees it together with the newly
            // assigned table.
            this._PrimeraVez = true;
            this._Refresh();

        }
        #endregion

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // txtSerieNormal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtSerieNormal";
            this.Size = new System.Drawing.Size(163, 167);
            this.ResumeLayout(false);
        }
    }
}
