/*
 * Shows a client's direct-debit mandate in a read-only dialog: name, address, NIF, country, IBAN,
 * BIC and origin mandate. The constructor fills the fields from the row returned by
 * Mandatos._DatosMandato, then loads the revision history. With one row or fewer the history panel
 * is hidden and the form shrinks. Otherwise the history table is bound to the grid, and entering a
 * grid row refills the fields from that row through refrescarCamposPantalla, so history rows need
 * the same column names as the mandate row.
 */
#pragma warning disable
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public partial class frmMandatosDatosAdic : FormDialog
    {
        /// <summary>
        /// Starts as an empty table, so OnShown's row count check still works when no mandate row
        /// was found and the history never loads.
        /// </summary>
        private DataTable _dtHistoRevisiones = new DataTable();

        /// <summary>
        /// Constructor
        /// </summary>
        public frmMandatosDatosAdic(Cliente toCliente, string tcMandato)
        {
            InitializeComponent();

            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            // Uses the mandate number as given; when a row is found, refrescarCamposPantalla
            // overwrites this title with the row's own "mandato" value.
            ewPanelTituloDatosAdic._Titulo = "Datos adicionales mandato nº " + tcMandato;

            DataRow dr = Mandatos._DatosMandato(toCliente, tcMandato);
            if (dr != null)
            {
                refrescarCamposPantalla(dr);

                _dtHistoRevisiones = Mandatos._HistoricoRevisionesMandato(toCliente, tcMandato);
                // One row or none leaves nothing to browse, so the grid is not configured.
                if (_dtHistoRevisiones.Rows.Count <= 1)
                {
                    ewPanelHistoRevi.Visible = false;
                    // Both the flow panel and the form lose the panel's width (334 in the
                    // designer), so the details panel fills the dialog without a blank strip.
                    ewFlowLayoutPanel.Width -= ewPanelHistoRevi.Width;
                    Width -= ewPanelHistoRevi.Width;
                }
                else
                    configurarGrid();
            }
        }

        private void configurarGrid()
        {
            // Only the two columns built below are shown, even if the history table has more.
            ewgridMandatos.AutoGenerateColumns = false;
            ewgridMandatos.AllowUserToAddRows = false;
            ewgridMandatos.AllowUserToOrderColumns = false;
            ewgridMandatos.AllowUserToResizeColumns = false;
            ewgridMandatos.AllowUserToResizeRows = false;

            // Creación Columnas
            ewDataGridViewTextBoxColumn loCol0 = new ewDataGridViewTextBoxColumn()
            {
                Name = "FechaCreac",
                HeaderText = "F.Creación",
                ValueType = typeof(DateTime),
                Width = 70,
                ReadOnly = true,
                Visible = true,
                _NoParar = false
            };
            ewgridMandatos.Columns.Add(loCol0);

            ewDataGridViewTextBoxColumn loCol3 = new ewDataGridViewTextBoxColumn()
            {
                Name = "Mandato",
                HeaderText = "Nº mandato",
                ValueType = typeof(string),
                Width = 300,
                ReadOnly = true,
                Visible = true,
                _NoParar = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridMandatos.Columns.Add(loCol3);

            // The binding needs AutoGenerateColumns already set to false; otherwise every table
            // column would be added alongside the ones defined above.
            ewgridMandatos.DataSource = _dtHistoRevisiones;
            ewgridMandatos.ReadOnly = true;
            foreach (DataGridViewColumn loCol in ewgridMandatos.Columns)
            {
                // Binds each column to the table column of the same name, so "FechaCreac" and
                // "Mandato" must match the history table's column names exactly.
                loCol.DataPropertyName = loCol.Name;
            }

            ewgridMandatos.RowEnter += ewgridMandatos_RowEnter;
        }

        private void ewgridMandatos_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridMandatos.CurrentRow == null)
                return;

            // The item is a DataRowView because the grid is bound to a DataTable; its Row is
            // passed on to redraw the fields for that revision.
            DataRowView row = (DataRowView)ewgridMandatos.Rows[e.RowIndex].DataBoundItem;

            refrescarCamposPantalla(row.Row);
        }

        private void refrescarCamposPantalla(DataRow loRowMandato)
        {
            ewPanelTituloDatosAdic._Titulo = "Datos adicionales mandato nº " + Convert.ToString(loRowMandato["mandato"]);
            txtNombre.Text = Convert.ToString(loRowMandato["Cli_nomb"]);
            txtDireccion.Text = Convert.ToString(loRowMandato["Cli_direc"]);
            txtCodPos.Text = Convert.ToString(loRowMandato["Cli_codpos"]);
            txtPoblacion.Text = Convert.ToString(loRowMandato["Cli_poblac"]);
            txtProvincia.Text = Convert.ToString(loRowMandato["Cli_provin"]);
            txtNif.Text = Convert.ToString(loRowMandato["Cli_Nif"]);
            // Looks up the country by its code so the box shows the code followed by the name.
            Paises loPais = new Paises(Convert.ToString(loRowMandato["Cli_pais"]));
            txtPais.Text = Convert.ToString(loRowMandato["Cli_pais"]) + " " + loPais._Nombre;
            txtIban.Text = formatearIban(Convert.ToString(loRowMandato["Cli_iban"]));
            txtBic.Text = Convert.ToString(loRowMandato["Cli_bic"]);
            txtMandOrig.Text = Convert.ToString(loRowMandato["mandatorig"]);
        }

        /// <summary>
        /// Formatear Iban
        /// </summary>
        /// <param name="tcIban"></param>
        private string formatearIban(string tcIban)
        {
            string lcIban = "";
            int i = 1;
            foreach (char loChar in tcIban)
            {
                lcIban += loChar;
                // The counter starts at 1, so a space follows every fourth character; "ES91210004"
                // gives "ES91 2100 04", and a length that is a multiple of four leaves a trailing
                // space.
                if (i % 4.0 == 0)
                    lcIban += " ";
                i++;
            }
            return lcIban;
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            txtNombre.ReadOnly = true;
            txtDireccion.ReadOnly = true;
            txtCodPos.ReadOnly = true;
            txtPoblacion.ReadOnly = true;
            txtProvincia.ReadOnly = true;
            txtNif.ReadOnly = true;
            txtPais.ReadOnly = true;
            txtIban.ReadOnly = true;
            txtBic.ReadOnly = true;
            txtMandOrig.ReadOnly = true;

            btDocCancelar1.Visible = false;
            // The accept button moves into the hidden cancel button's position.
            btDocAceptar1.Left = btDocCancelar1.Left;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_dtHistoRevisiones.Rows.Count > 1)
            {
                // Makes the first revision the current row and focuses the grid; this only runs
                // when the grid was configured.
                ewgridMandatos.CurrentCell = ewgridMandatos.Rows[0].Cells[0];
                ewgridMandatos.Focus();
            }
        }
    }
}
#pragma warning restore
