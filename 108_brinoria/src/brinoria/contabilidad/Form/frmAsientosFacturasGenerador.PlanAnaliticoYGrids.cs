/*
 * Builds and binds the two editing grids of the invoice entry generator form: one for IVA type
 * lines and one for offsetting-account lines. It also supplies the analytic-plan helpers used by
 * the plan browse button. Configurar_Grids creates every column by hand, binds each grid to a list
 * on _oAsiFactGen, and then calls Eventos_Grids. The account grid gets one or two analytic plan
 * columns only when _llSecundar is set. Both plan columns share one browse button and one
 * maintenance button. TituloPlanAnaliticoCompleto and CodigoEmpresaPlanAnalitico tell the two
 * plans apart by the name of the current column, read from the company data on _oAsiento cast to
 * Asientos.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.contabilidad.UserControls;
using brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace brinoria.contabilidad.Form
{ 
    public partial class frmAsientosFacturasGenerador : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Sets the browser title from the plan name that matches the current column. For any
        /// column other than "_Plan1" or "_Plan2", nombrePlan stays empty and the title ends in
        /// "plan ".
        /// </summary>
        private void TituloPlanAnaliticoCompleto(botones.btBrowser tobtBrowser)
        {
            string nombrePlan = string.Empty;
            // The cases match the column names that Configurar_Grids registers with _TeclaF4 and
            // _TeclaF5 for the shared plan buttons.
            switch (ColumnaActualGridLineas())
            {
                case "_Plan1":
                    nombrePlan = ((Asientos)this._oAsiento)._EmpresaNombrePlanAnalitico1;
                    break;
                case "_Plan2":
                    nombrePlan = ((Asientos)this._oAsiento)._EmpresaNombrePlanAnalitico2;
                    break;
            }
            tobtBrowser._Titulo = "Listado de códigos analíticos del plan " + nombrePlan;
        }

        /// <summary>
        /// Returns the company's plan code for the current analytic column. It returns an empty
        /// string when the company has no complete analytic plan, when there is no current account
        /// line, or when the current column is neither "_Plan1" nor "_Plan2".
        /// </summary>
        private string CodigoEmpresaPlanAnalitico()
        {
            if (!((Asientos)this._oAsiento)._EmpresaPlanAnaliticoCompleto) return "";

            // With no current account line there is no row to browse codes for, so no plan code is
            // returned.
            if (ObtenerContrapartidaActual() == null) return "";

            string codigoPlan = string.Empty;
            switch (ColumnaActualGridLineas())
            {
                case "_Plan1":
                    codigoPlan = ((Asientos)this._oAsiento)._EmpresaPlanAnalitico1;
                    break;
                case "_Plan2":
                    codigoPlan = ((Asientos)this._oAsiento)._EmpresaPlanAnalitico2;
                    break;
            }
            return codigoPlan;
        }

        /// <summary>
        /// Runs before the plan browse button acts and configures the browser for it. tlOk is left
        /// as it arrived, so this handler never cancels the click.
        /// </summary>
        private void _btBrowPlan__Click_Before(ref bool tlOk)
        {
            this.Configurar_Browser_Planes(_btBrowPlan);
        }

        /// <summary>
        /// Columns must be added before DataSource is set, and DataPropertyName must be filled
        /// before the grids bind. Events are wired last, once both grids are complete.
        /// </summary>
        private void Configurar_Grids()
        {
            int AnchoTextoMask;

            // Width of one "A" in the account grid's font, used to size the account column by
            // digit count. For example, a width of 9.6 px becomes 10 through Convert.ToInt16,
            // which rounds to the nearest value.
            SizeF textoMidePix = this.CreateGraphics().MeasureString("A", this.mtgContrapartidas.Font);
            AnchoTextoMask = Convert.ToInt16(textoMidePix.Width);

            // Máscaras de los campos numéricos
            ewbase.ewMascara oMasAco = new ewbase.ewMascara(KeyDiccionarioMascara.wc_grantotal);
            // oMasAco gives the format, decimals and range for all amount columns. oMasTpc gives
            // only the min/max range for the percentage columns.
            ewbase.ewMascara oMasTpc = new ewbase.ewMascara(KeyDiccionarioMascara.wc_tpc);

            // With AutoGenerateColumns off, binding the list later shows only the columns added
            // here, not every public property of the line objects.
            this.mtgTiposIva._Grid.AutoGenerateColumns = false;
            this.mtgTiposIva._Grid.AllowUserToOrderColumns = false;
            this.mtgTiposIva._Grid.AllowUserToResizeColumns = true;
            this.mtgTiposIva._Grid.AllowUserToResizeRows = false;

            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColCodigo = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ocColCodigo.Name = "_Codigo";
            ocColCodigo.HeaderText = "Código";
            ocColCodigo.ValueType = typeof(string);
            ocColCodigo.Width = 70;
            // The IVA type code is limited to two characters.
            ocColCodigo.MaxInputLength = 2;
            ocColCodigo.ReadOnly = false;
            ocColCodigo.Visible = true;
            ocColCodigo._NoParar = false;
            this.mtgTiposIva._Grid.Columns.Add(ocColCodigo);
            // In the "_Codigo" column, F4 triggers the IVA type browse button and F5 triggers the
            // IVA type maintenance button.
            this.mtgTiposIva._TeclaF4("_Codigo", this._btBrowTipoIva);
            this.mtgTiposIva._TeclaF5("_Codigo", this._btManteTipoIva);

            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColTextoDefinicion = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ocColTextoDefinicion.Name = "_Nombre";
            ocColTextoDefinicion.HeaderText = "Definición";
            ocColTextoDefinicion.ValueType = typeof(string);
            ocColTextoDefinicion.Width = 200;
            ocColTextoDefinicion.Visible = true;
            // On these grids, _NoParar is true on the read-only columns and false on the editable
            // ones.
            ocColTextoDefinicion._NoParar = true;
            ocColTextoDefinicion.ReadOnly = true;
            ocColTextoDefinicion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mtgTiposIva._Grid.Columns.Add(ocColTextoDefinicion);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColImporteBase = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColImporteBase.Name = "_Base";
            ocColImporteBase.HeaderText = "Base ";
            ocColImporteBase.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteBase.Width = 110;
            ocColImporteBase.Visible = true;
            ocColImporteBase._NoParar = false;
            ocColImporteBase.ValueType = typeof(decimal);
            ocColImporteBase.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteBase.DefaultCellStyle.Format = oMasAco._Mascara_Net;
            ocColImporteBase.DecimalPlaces = oMasAco._Num_Decimales;
            ocColImporteBase.Maximum = oMasAco._Rango_Max;
            ocColImporteBase.Minimum = oMasAco._Rango_Min;
            ocColImporteBase.ReadOnly = false;
            ocColImporteBase.Increment = 1;
            ocColImporteBase.ThousandsSeparator = false;
            this.mtgTiposIva._Grid.Columns.Add(ocColImporteBase);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColPorIva = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColPorIva.Name = "_PrcIva";
            // The header is built from _cIva, so a value of " iva" gives "% IVA ". The trailing
            // space keeps right-aligned text off the cell edge, as in the other numeric headers.
            ocColPorIva.HeaderText = "% " + _cIva.ToUpper().Trim() + " ";
            ocColPorIva.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColPorIva.Width = 80;
            ocColPorIva.Visible = true;
            ocColPorIva._NoParar = true;
            ocColPorIva.ValueType = typeof(decimal);
            ocColPorIva.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Unlike the amount columns, the IVA percentage uses a fixed two-decimal format. Only
            // its range comes from oMasTpc.
            ocColPorIva.DefaultCellStyle.Format = "#,#0.00";
            ocColPorIva.DecimalPlaces = 2;
            ocColPorIva.Maximum = oMasTpc._Rango_Max;
            ocColPorIva.Minimum = oMasTpc._Rango_Min;
            ocColPorIva.Increment = 1;
            ocColPorIva.ThousandsSeparator = false;
            ocColPorIva.ReadOnly = true;
            this.mtgTiposIva._Grid.Columns.Add(ocColPorIva);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColImporteTotalIva = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColImporteTotalIva.Name = "_TotalIva";
            ocColImporteTotalIva.HeaderText = _cIva.ToUpper().Trim() + " ";
            ocColImporteTotalIva.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteTotalIva.Width = 110;
            ocColImporteTotalIva.Visible = true;
            ocColImporteTotalIva._NoParar = false;
            ocColImporteTotalIva.ValueType = typeof(decimal);
            ocColImporteTotalIva.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteTotalIva.DefaultCellStyle.Format = oMasAco._Mascara_Net;
            ocColImporteTotalIva.DecimalPlaces = oMasAco._Num_Decimales;
            ocColImporteTotalIva.Maximum = oMasAco._Rango_Max;
            ocColImporteTotalIva.Minimum = oMasAco._Rango_Min;
            ocColImporteTotalIva.ReadOnly = false;
            ocColImporteTotalIva.Increment = 1;
            ocColImporteBase.ThousandsSeparator = false;
            this.mtgTiposIva._Grid.Columns.Add(ocColImporteTotalIva);

            // oMasRec supplies only the display format for the surcharge percentage. Its decimals
            // are fixed at 3 and its range comes from oMasTpc.
            ewbase.ewMascara
            oMasRec = new ewbase.ewMascara(KeyDiccionarioMascara.wc_tpcrec);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColPorIvaRecargoEquiv = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColPorIvaRecargoEquiv.Name = "_PrcRecEquiv";
            ocColPorIvaRecargoEquiv.HeaderText = "% Rec. ";
            ocColPorIvaRecargoEquiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColPorIvaRecargoEquiv.Width = 80;
            ocColPorIvaRecargoEquiv.Visible = true;
            ocColPorIvaRecargoEquiv._NoParar = true;
            ocColPorIvaRecargoEquiv.ValueType = typeof(decimal);
            ocColPorIvaRecargoEquiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColPorIvaRecargoEquiv.DefaultCellStyle.Format = oMasRec._Mascara_Net;
            ocColPorIvaRecargoEquiv.DecimalPlaces = 3;
            ocColPorIvaRecargoEquiv.Maximum = oMasTpc._Rango_Max;
            ocColPorIvaRecargoEquiv.Minimum = oMasTpc._Rango_Min;
            ocColPorIvaRecargoEquiv.Increment = 1;
            ocColPorIvaRecargoEquiv.ReadOnly = true;
            ocColPorIvaRecargoEquiv.ThousandsSeparator = false;
            this.mtgTiposIva._Grid.Columns.Add(ocColPorIvaRecargoEquiv);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColImporteTotalRecargo = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColImporteTotalRecargo.Name = "_TotalRecEquiv";
            ocColImporteTotalRecargo.HeaderText = "Recargo ";
            ocColImporteTotalRecargo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteTotalRecargo.Width = 110;
            ocColImporteTotalRecargo.Visible = true;
            ocColImporteTotalRecargo._NoParar = false;
            ocColImporteTotalRecargo.ValueType = typeof(decimal);
            ocColImporteTotalRecargo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporteTotalRecargo.DefaultCellStyle.Format = oMasAco._Mascara_Net;
            ocColImporteTotalRecargo.DecimalPlaces = oMasAco._Num_Decimales;
            ocColImporteTotalRecargo.Maximum = oMasAco._Rango_Max;
            ocColImporteTotalRecargo.Minimum = oMasAco._Rango_Min;
            ocColImporteTotalRecargo.Increment = 1;
            ocColImporteTotalRecargo.ReadOnly = false;
            ocColImporteTotalRecargo.ThousandsSeparator = false;
            this.mtgTiposIva._Grid.Columns.Add(ocColImporteTotalRecargo);

            // With no generator object, the method stops here. The IVA grid keeps its columns but
            // gets no data source, the account grid gets no columns, and Eventos_Grids is not
            // called.
            if (this._oAsiFactGen == null) return;

            this.mtgTiposIva._Grid.DataSource = this._oAsiFactGen._TipoIvaLineas;

            // Each column binds to the line property with the same name, so column names such as
            // "_Base" or "_TotalIva" must match the property names of the items in _TipoIvaLineas.
            foreach (DataGridViewColumn ocColumn in this.mtgTiposIva._Grid.Columns)
            {
                ocColumn.DataPropertyName = ocColumn.Name;
            }

            this.mtgContrapartidas._Grid.AutoGenerateColumns = false;
            this.mtgContrapartidas._Grid.AllowUserToOrderColumns = false;
            this.mtgContrapartidas._Grid.AllowUserToResizeColumns = false;
            this.mtgContrapartidas._Grid.AllowUserToResizeRows = false;

            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColCuenta = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ocColCuenta.Name = "_Cuenta";
            ocColCuenta.HeaderText = "Cuenta";
            ocColCuenta.ValueType = typeof(string);
            // The column is as wide as the account's digit count times the measured character
            // width. For example, 8 digits at 10 px gives 80 px.
            ocColCuenta.Width = _lnDigitos * AnchoTextoMask;
            ocColCuenta.Visible = true;
            ocColCuenta.ReadOnly = false;
            // Input is capped at the account digit count, so codes longer than _lnDigitos cannot
            // be typed.
            ocColCuenta.MaxInputLength = _lnDigitos;
            ocColCuenta._NoParar = false;
            this.mtgContrapartidas._Grid.Columns.Add(ocColCuenta);
            this.mtgContrapartidas._TeclaF4("_Cuenta", this._btBrowCuenta);
            this.mtgContrapartidas._TeclaF5("_Cuenta", this._btManteCuentas);

            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColTextoDefinicion2 = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            ocColTextoDefinicion2.Name = "_Nombre";
            ocColTextoDefinicion2.HeaderText = "Definición";
            ocColTextoDefinicion2.ValueType = typeof(string);
            ocColTextoDefinicion2.Width = 200;
            ocColTextoDefinicion2.Visible = true;
            ocColTextoDefinicion2._NoParar = true;
            ocColTextoDefinicion2.ReadOnly = true;
            ocColTextoDefinicion2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mtgContrapartidas._Grid.Columns.Add(ocColTextoDefinicion2);

            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn ocColImporte = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            ocColImporte.Name = "_Importe";
            ocColImporte.HeaderText = "Importe ";
            ocColImporte.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporte.Width = 110;
            ocColImporte.Visible = true;
            ocColImporte._NoParar = false;
            ocColImporte.ValueType = typeof(decimal);
            ocColImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ocColImporte.DefaultCellStyle.Format = oMasAco._Mascara_Net;
            ocColImporte.DecimalPlaces = oMasAco._Num_Decimales;
            ocColImporte.Maximum = oMasAco._Rango_Max;
            ocColImporte.Minimum = oMasAco._Rango_Min;
            ocColImporte.Increment = 1;
            ocColImporte.ReadOnly = false;
            ocColImporte.ThousandsSeparator = false;
            this.mtgContrapartidas._Grid.Columns.Add(ocColImporte);

            // Analytic plan columns exist only when _llSecundar is true. The second column is
            // added only when DosPlanesAnaliticos also returns true.
            if (this._llSecundar)
            {
                // These locals go to ConfigurarPropiedadesColumnaAnalitica by ref and are read
                // back after the call. A width of 50 and a length of 2 are what the column gets if
                // the call leaves them unchanged.
                string codColum = string.Empty;
                string columnName = string.Empty;
                string headerText = string.Empty;
                string toolTipText = string.Empty;
                int width = 50;
                int maxInputLength = 2;
                ConfigurarPropiedadesColumnaAnalitica(1, ref codColum, ref columnName, ref headerText, ref toolTipText, ref width, ref maxInputLength);
                objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColPlanAlias = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                ocColPlanAlias.Name = codColum;
                // Unlike the other columns, the binding property comes from columnName and may
                // differ from the column Name. The loop further down keeps this value.
                ocColPlanAlias.DataPropertyName = columnName;
                ocColPlanAlias.HeaderText = headerText;
                ocColPlanAlias.ValueType = typeof(string);
                ocColPlanAlias.ToolTipText = toolTipText;
                ocColPlanAlias.Width = width;
                ocColPlanAlias.Visible = true;
                ocColPlanAlias.ReadOnly = false;
                ocColPlanAlias.MaxInputLength = maxInputLength;
                ocColCuenta._NoParar = false;
                this.mtgContrapartidas._Grid.Columns.Add(ocColPlanAlias);
                // Both plan columns register the same browse and maintenance buttons. The plan
                // helpers above pick plan 1 or plan 2 from the current column name.
                this.mtgContrapartidas._TeclaF4("_Plan1", this._btBrowPlan);
                this.mtgContrapartidas._TeclaF5("_Plan1", this._btMantePlan);
                if (this.DosPlanesAnaliticos())
                {
                    // The same locals are reused for plan 2, so whatever plan 1 left in them is
                    // the starting value for this call.
                    this.ConfigurarPropiedadesColumnaAnalitica(2, ref codColum, ref columnName, ref headerText, ref toolTipText, ref width, ref maxInputLength);
                    objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn ocColPlanAlias2 = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
                    ocColPlanAlias2.Name = codColum;
                    ocColPlanAlias2.DataPropertyName = columnName;
                    ocColPlanAlias2.HeaderText = headerText;
                    ocColPlanAlias2.ValueType = typeof(string);
                    ocColPlanAlias2.ToolTipText = toolTipText;
                    ocColPlanAlias2.Width = width;
                    ocColPlanAlias2.Visible = true;
                    ocColPlanAlias2.ReadOnly = false;
                    ocColPlanAlias2.MaxInputLength = maxInputLength;
                    ocColPlanAlias2._NoParar = false;
                    this.mtgContrapartidas._Grid.Columns.Add(ocColPlanAlias2);
                    this.mtgContrapartidas._TeclaF4("_Plan2", this._btBrowPlan);
                    this.mtgContrapartidas._TeclaF5("_Plan2", this._btMantePlan);
                }
            }

            // Binding the account grid needs the generator's _ContrapartidasLineas list.
            if (this._oAsiFactGen == null) return;
            
            this.mtgContrapartidas._Grid.DataSource = this._oAsiFactGen._ContrapartidasLineas;

            foreach (DataGridViewColumn ocColumn in this.mtgContrapartidas._Grid.Columns)
            {
                // Only columns without a binding get their Name as DataPropertyName, so the
                // analytic columns keep the property set from columnName.
                if (String.IsNullOrWhiteSpace(ocColumn.DataPropertyName)) ocColumn.DataPropertyName = ocColumn.Name;
            }

            // The secondary grid receives the same entry object and is limited to currency data
            // through _SoloDivisa.
            gridSecundariasAsientoGen._Asiento = this._oAsiento;
            gridSecundariasAsientoGen._SoloDivisa = true;
            // Events are hooked only after both grids have their columns and data sources.
            this.Eventos_Grids();
        }

        #region "Otros"
        /// <summary>
        /// Disposes the designer component container, when one exists, before the base form
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
