/*
 * Shows a one-line strip of stock figures for the article on an attached document: the quantity on
 * hand, the weight on hand (only when the global weight setting is on), the available quantity,
 * and the difference between on-hand and available. The host assigns _Documento and then calls
 * _Refresh. _Refresh first calls _Reset to put back zero texts, positive colors and the configured
 * font. It stops there if the document, its number or its article is missing. Otherwise it queries
 * stock once for quantities and once for weight, colors the strip by the sign of the on-hand
 * quantity, and writes the formatted values. Every number uses a mask read from global
 * configuration when the control is created.
 */
using System;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public class LabelTransformacionCabecera : UserControl, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        /// <summary>
        /// Held as dynamic, so _Numero, _Articulo, _Almacen, _Color and _Talla are resolved at run
        /// time, and a document lacking one fails only when _Refresh reaches it.
        /// </summary>
        dynamic _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// These masks are read once, at construction, so an existing control does not pick up
        /// later changes to the global mask settings.
        /// </summary>
        ewbase.ewMascara _oMascaraCoste = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        ewbase.ewMascara _oMascaraPorcent = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        ewbase.ewMascara _oMascaraUnidades = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        ewbase.ewMascara _oMascaraPeso = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        /// <summary>
        /// Also read once at construction. InicializarLabels uses it to show or hide the weight
        /// label, and _Refresh uses it to decide whether the second, weight-based stock query runs.
        /// </summary>
        bool _llPeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Peso"));

        System.Drawing.Color _oBackColorPositivo = System.Drawing.Color.FromArgb(255, 65, 169, 64);
        public System.Drawing.Color _BackColorPositivo
        {
            get { return _oBackColorPositivo; }
            set { _oBackColorPositivo = value; }
        }

        System.Drawing.Color _oBackColorNegativo = System.Drawing.Color.Salmon;
        public System.Drawing.Color _BackColorNegativo
        {
            get { return _oBackColorNegativo; }
            set { _oBackColorNegativo = value; }
        }

        System.Drawing.Color _oForeColorPositivo = System.Drawing.Color.White;
        public System.Drawing.Color _ForeColorPositivo
        {
            get { return _oForeColorPositivo; }
            set { _oForeColorPositivo = value; }
        }

        System.Drawing.Color _oForeColorNegativo = System.Drawing.Color.White;
        public System.Drawing.Color _ForeColorNegativo
        {
            get { return _oForeColorNegativo; }
            set { _oForeColorNegativo = value; }
        }

        System.Drawing.Font _oFont = new System.Drawing.Font("Segoe UI", 9.50F);
        public System.Drawing.Font _Font
        {
            get { return _oFont; }
            // A null value is ignored and the previous font stays in use.
            set
            {
                if (value != null)
                    if (value != null)
                        _oFont = value;
            }
        }

        System.ComponentModel.IContainer components = null;
        private objetos.ewlabel ewlabelDiferencia;
        private objetos.ewlabel ewlabelPesoActual;
        private objetos.ewlabel ewlabelStockDisponible;
        private objetos.ewlabel ewlabelStockActual;
        

        public LabelTransformacionCabecera()
        {
            // Styles are switched off only after InitializeComponent, because the labels do not
            // exist before that call.
            InitializeComponent();
            this.ewlabelStockActual._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelPesoActual._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelStockDisponible._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelDiferencia._PropiedadesDeEstilos._AplicarEstilos = false;
            this.InicializarLabels();
        }

        /// <summary>
        /// Puts every label in its zero state, with each zero formatted through the matching mask.
        /// </summary>
        private void InicializarLabels()
        {
            decimal dzero = 0;
            ewlabelStockActual.Text =
                "Stock actual: " + dzero.ToString(_oMascaraUnidades._Mascara_Net).Trim();

            if (_llPeso)
            {
                ewlabelPesoActual.Text =
                    "Peso actual: " + dzero.ToString(_oMascaraPeso._Mascara_Net).Trim();
            }
            else
            {
                ewlabelPesoActual.Visible = false;
                // The designer places this label at x=283 and the hidden weight label at x=142, so
                // moving it to 230 closes most of the gap left by the hidden label.
                ewlabelStockDisponible.Left = 230;
            }

            ewlabelStockDisponible.Text =
                "Stock disponible: " + dzero.ToString(_oMascaraUnidades._Mascara_Net).Trim();

            ewlabelDiferencia.Text =
                "Diferencia: " + dzero.ToString(_oMascaraUnidades._Mascara_Net).Trim();
        }

        public void _Reset()
        {
            // Runs at the start of every _Refresh, so an early return shows zeros in positive
            // colors instead of the figures of a previously shown article.
            this.InicializarLabels();
            this._SetColors(_oBackColorPositivo, _oForeColorPositivo);
            ewlabelStockActual.Font = _oFont;
            ewlabelPesoActual.Font = _oFont;
            ewlabelStockDisponible.Font = _oFont;
            ewlabelDiferencia.Font = _oFont;
        }

        void _SetColors(System.Drawing.Color toBackColor, System.Drawing.Color toForeColor)
        {
            // Only the control gets a background color; the labels keep the transparent background
            // set in InitializeComponent, so this color shows through behind them.
            this.BackColor = toBackColor;
            this.ForeColor = toForeColor;

            ewlabelStockActual.ForeColor = toForeColor;
            ewlabelPesoActual.ForeColor = toForeColor;
            ewlabelStockDisponible.ForeColor = toForeColor;
            ewlabelDiferencia.ForeColor = toForeColor;
            this.Refresh();
        }


        public void _Refresh()
        {
            decimal dzero = 0;

            this._Reset();

            if (_oDocumento == null)
            {
                return;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
                {
                    return;
                }

                if (string.IsNullOrWhiteSpace(_oDocumento._Articulo))
                {
                    return;
                }
            }

            brinoria.articulo.Articulo oArt = new articulo.Articulo();
            oArt._Codigo = _oDocumento._Articulo;
            oArt._Stock._Almacen = _oDocumento._Almacen;
            oArt._Stock._Fecha = DateTime.Today;
            oArt._Stock._Color = _oDocumento._Color;
            oArt._Stock._Talla = _oDocumento._Talla;

            // The same Articulo object serves both queries. After the second _GetStock with the
            // weight calculation type, _Total_Existencias holds the weight instead of units, so
            // the quantity figures must be read before that call.
            oArt._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
            oArt._Stock._GetStock();
            decimal dStock_Actual = oArt._Stock._Total_Existencias;
            decimal dStock_Disponible = oArt._Stock._Total_Disponible;

            decimal dStock_Actual_Peso = 0;
            if (_llPeso)
            {
                oArt._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Peso;
                oArt._Stock._GetStock();
                dStock_Actual_Peso = oArt._Stock._Total_Existencias;
            }
            // For example, 10 on hand and 7 available gives a difference of 3.
            decimal dDiferencia = dStock_Actual - dStock_Disponible;

            // Zero on hand keeps the positive colors already applied by _Reset. For example, -2 on
            // hand selects the negative pair, which is salmon by default.
            if (dStock_Actual != dzero)
            {
                if (dStock_Actual < dzero)
                {
                    this._SetColors(_oBackColorNegativo, _oForeColorNegativo);
                }
                else
                {
                    this._SetColors(_oBackColorPositivo, _oForeColorPositivo);
                }
            }

            ewlabelStockActual.Text =
                "Stock actual: " + dStock_Actual.ToString(_oMascaraUnidades._Mascara_Net).Trim();

            // When the weight setting is off this writes a zero weight into a label that stays
            // hidden.
            ewlabelPesoActual.Text =
                "Peso actual: " + dStock_Actual_Peso.ToString(_oMascaraPeso._Mascara_Net).Trim();

            ewlabelStockDisponible.Text =
                "Stock disponible: " + dStock_Disponible.ToString(_oMascaraUnidades._Mascara_Net).Trim();

            ewlabelDiferencia.Text =
                "Diferencia: " + dDiferencia.ToString(_oMascaraUnidades._Mascara_Net).Trim();
        }


        /// <summary>
        /// Disposes the designer container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The difference and available labels are anchored top-right so they follow the right edge
        /// when the control is resized; the other two keep fixed left positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelDiferencia = new brinoria.objetos.ewlabel();
            this.ewlabelPesoActual = new brinoria.objetos.ewlabel();
            this.ewlabelStockDisponible = new brinoria.objetos.ewlabel();
            this.ewlabelStockActual = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelDiferencia
            // 
            this.ewlabelDiferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDiferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelDiferencia.AutoSize = true;
            this.ewlabelDiferencia.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelDiferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDiferencia.Location = new System.Drawing.Point(446, 1);
            this.ewlabelDiferencia.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelDiferencia.Name = "ewlabelDiferencia";
            this.ewlabelDiferencia.Size = new System.Drawing.Size(110, 17);
            this.ewlabelDiferencia.TabIndex = 13;
            this.ewlabelDiferencia.Text = "ewlabelDiferencia";
            this.ewlabelDiferencia.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelPesoActual
            // 
            this.ewlabelPesoActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPesoActual.AutoSize = true;
            this.ewlabelPesoActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelPesoActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPesoActual.Location = new System.Drawing.Point(142, 1);
            this.ewlabelPesoActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelPesoActual.Name = "ewlabelPesoActual";
            this.ewlabelPesoActual.Size = new System.Drawing.Size(115, 17);
            this.ewlabelPesoActual.TabIndex = 10;
            this.ewlabelPesoActual.Text = "ewlabelPesoActual";
            this.ewlabelPesoActual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelStockDisponible
            // 
            this.ewlabelStockDisponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelStockDisponible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelStockDisponible.AutoSize = true;
            this.ewlabelStockDisponible.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelStockDisponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockDisponible.Location = new System.Drawing.Point(283, 1);
            this.ewlabelStockDisponible.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelStockDisponible.Name = "ewlabelStockDisponible";
            this.ewlabelStockDisponible.Size = new System.Drawing.Size(145, 17);
            this.ewlabelStockDisponible.TabIndex = 12;
            this.ewlabelStockDisponible.Text = "ewlabelStockDisponible";
            this.ewlabelStockDisponible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewlabelStockActual
            // 
            this.ewlabelStockActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelStockActual.AutoSize = true;
            this.ewlabelStockActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelStockActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockActual.Location = new System.Drawing.Point(3, 1);
            this.ewlabelStockActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelStockActual.Name = "ewlabelStockActual";
            this.ewlabelStockActual.Size = new System.Drawing.Size(118, 17);
            this.ewlabelStockActual.TabIndex = 11;
            this.ewlabelStockActual.Text = "ewlabelStockActual";
            this.ewlabelStockActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTransformacionCabecera
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelDiferencia);
            this.Controls.Add(this.ewlabelPesoActual);
            this.Controls.Add(this.ewlabelStockDisponible);
            this.Controls.Add(this.ewlabelStockActual);
            this.Name = "LabelTransformacionCabecera";
            this.Size = new System.Drawing.Size(560, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
