/*
 * Shows and edits one quota concept record, held in _ewMante and managed by the FormMante base,
 * which calls the overrides here for menu setup, tab images, data binding and read-only locking.
 * Each time the record is bound, the sales account, tax type, article and successive-operation
 * flag are bound to it, and the Clients tab grid is reloaded from a join of CLIENTES and CUOTAS.
 * The grid columns are built once on load, before any rows arrive. Context menu entries open the
 * quota listings already filtered to the current concept code.
 */
using System;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.listados.Clases;

namespace brinoria.cliente.Forms
{
public partial class frmConceptoCuota : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Sets the base form's padding character and screen key, then adapts labels and the
        /// account lookup to global settings.
        /// </summary>
        public frmConceptoCuota()
        {
            InitializeComponent();
            _Relleno = '0';
            _Pantalla = "CONCEP";
          
            // The label text is built from the wc_iva setting, so an empty setting yields "Tipo de
            // :".
            ewlLabelTipoIva.Text = string.Format("Tipo de {0}:", EW_GLOBAL._GetVariable("wc_iva", ""));
            // Limits the account browser to codes starting with the first character of wc_venta or
            // the first three of wc_envventas; for values "ABC" and "XYZW" the filter is codigo
            // like 'A%' OR codigo like 'XYZ%'. wc_venta needs at least one character and
            // wc_envventas at least three, or Substring throws here.
            txtCuenta._Browser_Condicion = string.Format(" ( codigo like '{0}%' OR codigo like '{1}%') ", Convert.ToString(EW_GLOBAL._GetVariable("wc_venta", "")).Substring(0, 1),
                 Convert.ToString(EW_GLOBAL._GetVariable("wc_envventas", "")).Substring(0, 3));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The check keeps the designer from evaluating runtime settings.
            if (!this.DesignMode)
            {
                // _esSoloFactu comes from WL_SOLOFACTU at construction; when set, the sales
                // account label and lookup are hidden, though the account binding is still added.
                if (_esSoloFactu)
                {
                    ewlabel1.Visible = false;
                    this.txtCuenta.Visible = false;
                }
            }
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            // Each item is reached through Items.Count - 1, the entry just added, to give it a
            // name and a click handler.
            toMenuStrip.Items.Add("Incremento de cuotas");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btIncrementoCuotas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += btIncrementoCuotas_Click;

            toMenuStrip.Items.Add("Listado de cuotas");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "btListadoCuotas";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += btListadoCuotas_Click;
        }

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpClientes", brinoria.images.Properties.Resources.PestanaClientes);
        }

        #region Eventos MENU

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Builds the client grid columns once; later reloads in CargarDatosClientes only
            // replace the data source.
            CrearEstructuraClientes();
        }

        /// <summary>
        /// Opens the INCCUOTA listing with its concept range filter preset to the current record's
        /// trimmed code, so the listing starts on this concept alone.
        /// </summary>
        private void btIncrementoCuotas_Click(System.Object sender, System.EventArgs e)
        {
            var oBoton = new btListados();
            oBoton._NombreListado = "INCCUOTA";
            var oConfiguradorComun = new ConfiguradorFiltroVisual();
            oConfiguradorComun._Unico = _ewMante._Codigo.Trim();
            oBoton._DefaultValues.Add("txtConceptoCuotaDesdeHasta", oConfiguradorComun);
            oBoton.PerformClick();
        }

        /// <summary>
        /// Same pattern as the increment entry but opens the LCUOTAS listing.
        /// </summary>
        private void btListadoCuotas_Click(System.Object sender, System.EventArgs e)
        {
            var oBoton = new btListados();
            oBoton._NombreListado = "LCUOTAS";
            var oConfiguradorComun = new ConfiguradorFiltroVisual();
            oConfiguradorComun._Unico = _ewMante._Codigo.Trim();
            oBoton._DefaultValues.Add("txtConceptoCuotaDesdeHasta", oConfiguradorComun);
            oBoton.PerformClick();
        }
        #endregion

        /// <summary>
        /// On the first call each control gets a new binding to _ewMante; later calls only re-read
        /// the existing one, so repeated binding never stacks duplicates. Re-reading uses
        /// DataBindings[0], which relies on that binding being the control's first.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            // Set campos especiales (efectuar el tratamiento necesario): ef: Booleanos
            if (txtCuenta.DataBindings["_Codigo"] != null)
                txtCuenta.DataBindings[0].ReadValue();
            else
                txtCuenta.DataBindings.Add("_Codigo", _ewMante, "_Cuenta", true);

            if (txtTipoIva.DataBindings["_Codigo"] != null)
                txtTipoIva.DataBindings[0].ReadValue();
            else
                txtTipoIva.DataBindings.Add("_Codigo", _ewMante, "_TipoIva", true);

            if (txtArticulo.DataBindings["_Codigo"] != null)
                txtArticulo.DataBindings[0].ReadValue();
            else
                txtArticulo.DataBindings.Add("_Codigo", _ewMante, "_Articulo", true);

            if (ckOperacionTractoSucesivo.DataBindings["Checked"] != null)
                ckOperacionTractoSucesivo.DataBindings[0].ReadValue();
            else
                ckOperacionTractoSucesivo.DataBindings.Add("Checked", _ewMante, "_OperacionTractoSucesivo", true);

            // Reloads the client grid so it follows whichever record has just been bound.
            CargarDatosClientes();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The name textbox's read-only state, set by the base, is the reference; every added
            // control mirrors it so consult mode locks them all together.
            var lbConsulta_ReadOnly = ewtextboxNombre.ReadOnly;

            txtCuenta._ReadOnly = lbConsulta_ReadOnly;
            txtTipoIva._ReadOnly = lbConsulta_ReadOnly;
            txtArticulo._ReadOnly = lbConsulta_ReadOnly;

            // The checkbox has no read-only mode, so disabling it stands in for read-only.
            ckOperacionTractoSucesivo.Enabled = !lbConsulta_ReadOnly;
        }

        /// <summary>
        /// Runs before the article code changes; setting tlOk to false rejects the candidate. An
        /// empty candidate passes without loading an Articulo, so the field can be cleared.
        /// </summary>
        private void txtArticulo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Articles flagged _Suplidos are refused with a warning.
            if (!string.IsNullOrEmpty(tcValorCandidato) && new Articulo(tcValorCandidato)._Suplidos)
            {
                tlOk = false;
                _MessageBox("No se puede aplicar en los conceptos de cuotas conceptos facturables marcados con suplido.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        #region Grid de clientes con la cuota seleccionada

        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only these five columns, each matched to a
        /// query column through DataPropertyName.
        /// </summary>
        private void CrearEstructuraClientes()
        {
            ewgridClientes.Columns.Clear();
            ewgridClientes.AutoGenerateColumns = false;
            ewgridClientes.ReadOnly = true;
            ewgridClientes.AllowUserToAddRows = false;

            using (var oCol = new ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "CODIGO";
                oCol.HeaderText = "Cliente";
                oCol.ValueType = typeof(System.String);
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Width = 75;
                oCol.ToolTipText = "Código de cliente";
                oCol.DataPropertyName = "CODIGO";
                ewgridClientes.Columns.Add(oCol);
            }

            using (var oCol = new ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "NOMBRE";
                oCol.HeaderText = "Nombre";
                oCol.ValueType = typeof(System.String);
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Width = 350;
                oCol.ToolTipText = "Nombre del cliente";
                oCol.DataPropertyName = "NOMBRE";
                ewgridClientes.Columns.Add(oCol);
            }

            using (var oCol = new ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "NOMBRE2";
                oCol.HeaderText = "Razón comercial";
                oCol.ValueType = typeof(System.String);
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Width = 110;
                oCol.ToolTipText = "Razón comercial del cliente";
                oCol.DataPropertyName = "NOMBRE2";
                ewgridClientes.Columns.Add(oCol);
            }

            using (var oCol = new ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "CIF";
                oCol.HeaderText = "CIF";
                oCol.ValueType = typeof(System.String);
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Width = 110;
                oCol.ToolTipText = "CIF del cliente";
                oCol.DataPropertyName = "CIF";
                ewgridClientes.Columns.Add(oCol);
            }

            using (var oCol = new ewDataGridViewTextBoxColumn())
            {
                oCol.Name = "EMAIL";
                oCol.HeaderText = "Email";
                oCol.ValueType = typeof(System.String);
                oCol.Visible = true;
                oCol._NoParar = false;
                oCol.ReadOnly = true;
                oCol.Width = 110;
                oCol.ToolTipText = "Email predeterminado del cliente";
                oCol.DataPropertyName = "EMAIL";
                ewgridClientes.Columns.Add(oCol);
            }
            
            ewgridClientes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Lists the clients of the current company with a CUOTAS row for this concept; a client
        /// with two such rows appears twice. The empresa and concept values go through DB.SQLString
        /// before being placed in the text.
        /// </summary>
        private void CargarDatosClientes()
        {
            var oDT = new System.Data.DataTable();

            string cadenaSQL = string.Empty;

            cadenaSQL = " SELECT a.CODIGO, a.NOMBRE, a.NOMBRE2, a.CIF, a.EMAIL " +
                    " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " a " +
                    " INNER JOIN " + DB.SQLDatabase("COMUNES", "CUOTAS") + " b ON a.CODIGO = b.CLIENTE " +
                    " WHERE b.EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                    " AND b.CONCEPTO = " + DB.SQLString(_ewMante._Codigo);

            DB.SQLExec(cadenaSQL, ref oDT);

            // Replacing the data source drops the previous rows; an empty result leaves the grid
            // empty.
            ewgridClientes.DataSource = oDT;
            ewgridClientes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridClientes.Refresh();
        }

        private void ewbtnVerCliente_Click(object sender, EventArgs e)
        {
            // With no current cell, nothing happens. The "codigo" lookup finds the CODIGO column
            // because DataGridView column names match without regard to case.
            if (ewgridClientes.CurrentCell != null)
            {
                // Opens the client maintenance screen on the selected row's client code.
                var oBoton = new brinoria.botones.btManteClientes();
                oBoton._Codigo = Convert.ToString(ewgridClientes.CurrentCell.OwningRow.Cells["codigo"].Value);
                oBoton.PerformClick();
            }
        }

        #endregion
    }
}
