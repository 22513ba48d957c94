/*
 * Code-and-label box for VAT types, looked up in the TIPO_IVA table of the GESTION database, with
 * an extra assistant button that can create a type and put its code in the box.
 * _Cargar_Propiedades first applies the base defaults. It then sets the lookup, builds the browser
 * columns from the surcharge and prorrata flags, rewords the texts with the configured tax title,
 * and registers the assistant button. The button's click handler copies a newly created code in
 * only under the conditions it checks.
 */
namespace brinoria.txtbox.UserControls
{
    using brinoria.@global;
    using brinoria.botones.Clases;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Custom user control for Tipo Iva
    /// </summary>
    public class txtTipoIva : ewtxtcodlabel
    {
        /// <summary>
        /// Assistant button created in _Cargar_Propiedades; its _CodigoCreado is read after a click
        /// to fill an empty code.
        /// </summary>
        private btAsistenteTipoIVA btAsistenteTipoIVA;

        /// <summary>
        /// Backing store for _TooltipParaTextBox; the tooltip is only applied when the value goes
        /// through the setter.
        /// </summary>
        private string _tooltipParaTextBox;
        /// <summary>
        /// Gets or sets _TooltipParaTextBox
        /// Define el Tooltip del TextBox Envuelto por el Control
        /// </summary>
        public string _TooltipParaTextBox
        {
            get
            {
                return this._tooltipParaTextBox;
            }

            set
            {
                this._tooltipParaTextBox = value;
                // Applies the tooltip to the inner text box as soon as it is assigned, so setting
                // the property is enough.
                this.SetTooltipToTxtBox(this._tooltipParaTextBox);
            }
        }

        /// <summary>
        /// Variable de instancia global que guarda el título del IVA
        /// </summary>
        private string _cTituloIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

        /// <summary>
        /// Initializes a new instance of the <see cref="txtTipoIva"/> class.
        /// </summary>
        public txtTipoIva()
        {
            this._MostrarBotonesAdicionales = true;
        }

        /// <summary>
        /// Carga las propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults go first so the settings below override them.
            base._Cargar_Propiedades();

            // Both flags are read on every call, so the browser columns follow the current global
            // settings.
            bool tlRecargoEquivalencia = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            bool tlProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));

            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = string.Empty;
            this._Relleno = '0';
            this._Clave = "CODIGO";
            this._Len = 2;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "TIPO_IVA";
            this._Nombre = "NOMBRE";
            this._Mante = "TIPO_IVA";
            this._Mensaje_No_Existe = "El código del tipo de IVA no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Condicion = string.Empty;
            this._Browser_Tabla = "TIPO_IVA";
            // Titles and fields must stay aligned one to one: 7 base columns, 4 more with the
            // surcharge flag, 2 more with prorrata; with both on, 13 titles match 13 fields.
            this._Browser_Titulos_Campos = "Código, Nombre, % IVA, IVA sopor., IVA reper., Recargo sopor., Recargo reper. " +
                (!tlRecargoEquivalencia ? string.Empty : ", IVA Sopor. pdte. dev., IVA Reper. pdte. dev., Recargo sopor. pdte. dev., Recargo reper. pdte. dev. ") +
                (!tlProrrata ? string.Empty : ", IVA sopor. no deduc., IVA sopor. no deduc. pdte. dev. ");
            this._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP " +
                (!tlRecargoEquivalencia ? string.Empty : ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV ") +
                (!tlProrrata ? string.Empty : ", PRTIVSOPND, PRTIVSNDPD");
            this._Browser_Titulo = "Listado de tipos de iva";
            this._TooltipBrowser = "Consultar tipos de iva";
            this._TooltipMante = "Mantenimiento de tipos de iva";

            // With a non-blank tax title, the message and tooltips say that title instead of the
            // IVA wording set above.
            if (!this.DesignMode && !string.IsNullOrWhiteSpace(this._cTituloIva))
            {
                this._Mensaje_No_Existe = "El código del tipo de " + this._cTituloIva + " no existe";
                this._Browser_Titulo = "Listado de tipos de " + this._cTituloIva;
                this._TooltipBrowser = "Consultar tipos de " + this._cTituloIva;
                this._TooltipMante = "Mantenimiento de tipos de " + this._cTituloIva;
            }

            this.btAsistenteTipoIVA = new btAsistenteTipoIVA();

            // Uses the title without the blank check above, so an empty title leaves nothing after
            // 'Asistente tipo de '.
            btAsistenteTipoIVA._Tooltip = string.Format("Asistente tipo de {0}", this._cTituloIva);
            btAsistenteTipoIVA.Visible = true;
            btAsistenteTipoIVA._Click_After += this.BtAsistenteTipoIVA__Click_After;

            this._BotonesAdicionales.Add(this.btAsistenteTipoIVA);
        }

        private void SetTooltipToTxtBox(string textoTooltip)
        {
            this.toolTipTxtCodLabel.SetToolTip(this.ewtextbox, textoTooltip);
        }

        private void BtAsistenteTipoIVA__Click_After(bool tlOk)
        {
            // Fills the code only when the assistant succeeded, the box is editable, no code is
            // typed and a code was created, so an existing code is never overwritten.
            if (tlOk && !this._ReadOnly && string.IsNullOrEmpty(this._Codigo.Trim()) && !string.IsNullOrEmpty(btAsistenteTipoIVA._CodigoCreado))
            {
                this._Codigo = btAsistenteTipoIVA._CodigoCreado;
            }
        }
    }
}
