/*
 * Shows the VAT-exempt data of one accounting entry line in a single-row grid, using the grid and
 * settings inherited from gridIvaAsientos. _DataSourceDesgloseIVA wraps the line's _DatosIvaExento
 * in a BindingList and binds it to ewgridIvaAsientos. _Binding builds the five numeric columns by
 * hand and binds each one by property name to that data object. Whether the amount columns can be
 * edited depends on the inherited flags _lEntradaIva, _ModificarIVA and _ModificarRecargo, and on
 * the rates of the loaded line. The cell click, row pre-paint and currency column overrides are
 * empty, so the base class's handling of those steps does not run for this grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul;
using brinoria.contabilidad;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public class gridIvaExentoAsientos : gridIvaAsientos
    {
        private System.ComponentModel.IContainer components;

        #region Constructores
        public gridIvaExentoAsientos()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Returns a list with no items when the line is null, so the grid shows no rows instead of
        /// failing. Otherwise the list holds exactly one item, the line's exempt VAT data.
        /// </summary>
        private BindingList<IAsientosDatosIvaExento> BindingListLinea_IVAExen(IAsientosLinea toAsientoLinea)
        {
            BindingList<IAsientosDatosIvaExento> loLineasBindingList = new BindingList<IAsientosDatosIvaExento>();

            if (toAsientoLinea != null)
            {
                loLineasBindingList.Add(toAsientoLinea._DatosIvaExento);
            }

            return loLineasBindingList;

        }

        #endregion

        #region Métodos Protegidos

        /// <summary>
        /// Replaces the grid's data source each time the base class passes a line, so the grid
        /// shows only that line's data.
        /// </summary>
        protected override void _DataSourceDesgloseIVA(IAsientosLinea toAsientosLinea)
        {
            this.ewgridIvaAsientos.DataSource = BindingListLinea_IVAExen(toAsientosLinea);
        }

        /// <summary>
        /// Left empty so that clicking a cell does nothing in this grid.
        /// </summary>
        protected override void ewgridIvaAsientos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Left empty so that rows are painted with no custom per-row styling.
        /// </summary>
        protected override void _GridIvaAsientos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //no hay que hacer nada
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// The currency columns are not reconfigured here; the currency symbol goes into the
        /// headers in _Binding instead.
        /// </summary>
        public override void _ConfigurarColumnasDivisa(IAsientos toIAsientos)
        {
            //No se hace nada
        }

        /// <summary>
        /// Columns are built by hand so that binding the exempt data object does not add a column
        /// for every public property. Clearing first means a repeated call to _Binding does not add
        /// the columns twice.
        /// </summary>
        public override void _Binding()
        {
            //Genero columnas Bindings. Con _PreparaIva ya se cargan los valores.
            ewgridIvaAsientos.AutoGenerateColumns = false;
            ewgridIvaAsientos.Columns.Clear();  //luego añado las que proceden

            //Valor que tendrá la propiedad ReadOnly
            bool rOnly = !this._lEntradaIva;
            // The symbol added to the amount headers depends on whether a line is loaded. With a
            // line, it appears only for multicurrency entries. Without a line, it is always the
            // company's symbol. For example, a loaded line on a single-currency entry gets the
            // header "Base " + _cIva with no symbol.
            string cSimboloDivisa = string.Empty;
            if (this._AsientoLinea != null)
                cSimboloDivisa = (this._lAsientoMultidivisa ? this._cSimboloDivisaEmpresa : "");
            else
                cSimboloDivisa = this._cSimboloDivisaEmpresa;

            // Base column. It is editable only when VAT entry is on, and it takes its format,
            // decimal places and range from the shared import mask.
            using (DataGridViewNumericUpDownColumn Importe = new DataGridViewNumericUpDownColumn())
            {
                Importe.Name = "_Importe";
                Importe.DataPropertyName = "_Importe";
                Importe.HeaderText = ("Base " + this._cIva + cSimboloDivisa);
                Importe.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Display indexes 12 to 16 set the left-to-right order: base, VAT %, VAT amount,
                // surcharge % and surcharge amount.
                Importe.DisplayIndex = 12;
                Importe.ToolTipText = ("Base " + this._cIva + cSimboloDivisa);
                Importe.ReadOnly = rOnly;
                Importe.ValueType = typeof(decimal);
                Importe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Importe.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                Importe.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                Importe.Maximum = this._oMascaraImport._Rango_Max;
                Importe.Minimum = this._oMascaraImport._Rango_Min;
                Importe.Increment = 1;
                Importe.ThousandsSeparator = false;
                this.ewgridIvaAsientos.Columns.Add(Importe);
            }

            // The VAT rate column is always read-only; its value comes only from the bound data.
            using (DataGridViewNumericUpDownColumn PorcenIva = new DataGridViewNumericUpDownColumn())
            {
                PorcenIva.Name = "_PorcenIva";
                PorcenIva.DataPropertyName = "_PorcenIva";
                PorcenIva.HeaderText = ("% " + this._cIva);
                PorcenIva.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                PorcenIva.DisplayIndex = 13;
                PorcenIva.ToolTipText = ("% " + this._cIva);
                PorcenIva.ReadOnly = true;
                PorcenIva.ValueType = typeof(decimal);
                PorcenIva.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The rate column uses the import amount mask for its format, decimals and range,
                // not a percentage mask.
                PorcenIva.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                PorcenIva.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                PorcenIva.Maximum = this._oMascaraImport._Rango_Max;
                PorcenIva.Minimum = this._oMascaraImport._Rango_Min;
                PorcenIva.Increment = 1;
                PorcenIva.ThousandsSeparator = false;
                this.ewgridIvaAsientos.Columns.Add(PorcenIva);
            }

            // VAT amount column. When no line is loaded, the rate test in its ReadOnly rule is
            // skipped, so only the entry flag and _ModificarIVA decide whether it is locked.
            using (DataGridViewNumericUpDownColumn Iva = new DataGridViewNumericUpDownColumn())
            {
                Iva.Name = "_Iva";
                Iva.DataPropertyName = "_Iva";
                Iva.HeaderText = ("Importe " + this._cIva + cSimboloDivisa);
                Iva.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Iva.DisplayIndex = 14;
                Iva.ToolTipText = ("Importe " + this._cIva + cSimboloDivisa);
                // The VAT amount is locked when VAT entry is off, VAT changes are not allowed, or
                // when the loaded line has a zero VAT rate, since there is nothing to enter.
                Iva.ReadOnly = (rOnly || !this._ModificarIVA || this._AsientoLinea != null && this._AsientoLinea._DatosIvaExento._PorcenIVA == decimal.Zero);
                Iva.ValueType = typeof(decimal);
                Iva.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Iva.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                Iva.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                Iva.Maximum = this._oMascaraImport._Rango_Max;
                Iva.Minimum = this._oMascaraImport._Rango_Min;
                Iva.Increment = 1;
                Iva.ThousandsSeparator = false;
                this.ewgridIvaAsientos.Columns.Add(Iva);
            }

            // The surcharge rate column is read-only and has _NoParar set.
            using (DataGridViewNumericUpDownColumn PorcenRec = new DataGridViewNumericUpDownColumn())
            {
                PorcenRec.Name = "_PorcenRec";
                PorcenRec.DataPropertyName = "_PorcenRec";
                PorcenRec.HeaderText = "% Rec.";
                PorcenRec.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                PorcenRec.DisplayIndex = 15;
                PorcenRec.ToolTipText = "% Recargo";
                PorcenRec._NoParar = true;
                PorcenRec.ReadOnly = true;
                PorcenRec.ValueType = typeof(decimal);
                PorcenRec.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The display format comes from the mask for the wc_tpcrec key, while the decimal
                // places and range still come from the import mask.
                ewMascara oMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpcrec);
                PorcenRec.DefaultCellStyle.Format = oMascara._Mascara_Net;
                PorcenRec.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                PorcenRec.Maximum = this._oMascaraImport._Rango_Max;
                PorcenRec.Minimum = this._oMascaraImport._Rango_Min;
                PorcenRec.Increment = 1;
                PorcenRec.ThousandsSeparator = false;
                this.ewgridIvaAsientos.Columns.Add(PorcenRec);
            }

            // Surcharge amount column. The currency symbol is joined straight onto "Imp. Recargo"
            // with no space in between.
            using (DataGridViewNumericUpDownColumn Recargo = new DataGridViewNumericUpDownColumn())
            {
                Recargo.Name = "_Recargo";
                Recargo.DataPropertyName = "_Recargo";
                Recargo.HeaderText = ("Imp. Recargo" + cSimboloDivisa);
                Recargo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Recargo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Recargo.DisplayIndex = 16;
                Recargo.ToolTipText = ("Importe recargo" + cSimboloDivisa);
                // The surcharge amount is locked when VAT entry is off, surcharge changes are not
                // allowed, or the line's surcharge rate is zero.
                Recargo.ReadOnly = (rOnly || !this._ModificarRecargo || this._AsientoLinea != null && this._AsientoLinea._DatosIvaExento._PorcenRec == decimal.Zero);
                Recargo.ValueType = typeof(decimal);
                Recargo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                Recargo.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
                Recargo.DecimalPlaces = this._oMascaraImport._Num_Decimales;
                Recargo.Maximum = this._oMascaraImport._Rango_Max;
                Recargo.Minimum = this._oMascaraImport._Rango_Min;
                Recargo.Increment = 1;
                Recargo.ThousandsSeparator = false;
                this.ewgridIvaAsientos.Columns.Add(Recargo);
            }
        }

        #endregion

        #region Código generado por el diseñador

        /// <summary>
        /// Disposes the components container first and then lets the base class release the rest of
        /// the control.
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
        /// Creates only the components container and font scaling; the grid that the columns are
        /// added to comes from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
