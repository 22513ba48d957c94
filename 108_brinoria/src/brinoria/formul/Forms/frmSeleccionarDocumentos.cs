/*
 * Document selection grid with two added actions. Clicking a cell in the column named "Ver" opens
 * that row's document through a navigation button. A check box ticks or unticks the first column
 * of every row at once, and the one-argument constructor can hide it.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.formul.Forms
{
    public partial class frmSeleccionarDocumentos : Seleccionar
    {        
        /// <summary>
        /// One instance serves every click, so _Letra and _Proveedor keep an earlier row's values
        /// when the current row does not set them.
        /// </summary>
        botones.Clases.btNavegarAlbaran lobtNavegarAlbaran = new botones.Clases.btNavegarAlbaran();

        public frmSeleccionarDocumentos()
        {
            InitializeComponent();
        }

        public frmSeleccionarDocumentos(bool tlVerSeleccionarTodos)
        {
            InitializeComponent();
            ewCheckBoxSel.Visible = tlVerSeleccionarTodos;
        }

        private void frmSeleccionarDocumentos__GridCellClickEvent(object sender, DataGridViewCellEventArgs e)
        {
            if (_Grid.Columns[e.ColumnIndex].Name == "Ver")
            {
                System.Data.DataRow dwDocumento = ((System.Data.DataRowView)this._Grid.Rows[e.RowIndex].DataBoundItem).Row;
                // The type comes from the ExtendedProperties of the DataTable column at the
                // clicked grid column's index, so grid and table columns must line up one to one.
                eTipoDocumentoGeneral TipoDocumento = (eTipoDocumentoGeneral)dwDocumento.Table.Columns[e.ColumnIndex].ExtendedProperties["Tipo"];
                //Obtenemos el nº+serie del albara en el que clickamos
                lobtNavegarAlbaran._Empresa = Convert.ToString(dwDocumento["empresa"]);
                lobtNavegarAlbaran._Numero = Convert.ToString(dwDocumento["numero"]); 
                lobtNavegarAlbaran._TipoDocumentoGeneral = TipoDocumento;
                if (dwDocumento.Table.Columns.Contains("letra"))
                {
                    lobtNavegarAlbaran._Letra = Convert.ToString(dwDocumento["letra"]);
                }                
                // A supplier is passed only for purchase documents.
                if(TipoDocumento == eTipoDocumentoGeneral.Compras)
                {
                    lobtNavegarAlbaran._Proveedor = Convert.ToString(dwDocumento["proveedor"]);
                }
                lobtNavegarAlbaran.PerformClick();
            }           
        }

        private void ewCheckBoxSel_CheckedChanged(object sender, EventArgs e)
        {
            // Column 0 of every row must be a check box cell, or the cast throws
            // InvalidCastException.
            foreach(DataGridViewRow dwd in _Grid.Rows)
            {
                ((System.Windows.Forms.DataGridViewCheckBoxCell)dwd.Cells[0]).Value = ewCheckBoxSel.Checked;
            }

            ewCheckBoxSel.Text = $"{(ewCheckBoxSel.Checked ? "Desmarcar" : "Marcar")} todos";
        }
    }
}
