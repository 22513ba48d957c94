/*
 * Sets up the form's summary grid of costs by operation type. It first makes sure the document
 * holds a summary DataTable with three columns: operation type, total cost and percentage. It then
 * rebuilds three read-only grid columns named the same way, and formats the cost and percentage
 * cells with masks. The grid is bound only when _Documento is set, and it maps its columns to the
 * table by name.
 */
#region Using Directives

using System;
using System.Data;

using brinoria.formul;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;

#endregion


namespace CallaBex.S50.Fabricacion.Visual.Forms
{
	public partial class frmPartesCostes : FormBaseDocumento
	{
        #region FUNCIONES PRIVADAS

        private void _ConfigurarGrid()
        {
            mantegridLinies._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            mantegridLinies._Grid.ScrollBars = ScrollBars.None;

            // An existing table is kept with its rows, so only a missing table gets built here;
            // its defaults make new rows start as an empty type with zero cost and zero
            // percentage.
            if (_oDocumento._dtResumenPorTipoOperacion == null)
            {
                _oDocumento._dtResumenPorTipoOperacion = new DataTable();
                _oDocumento._dtResumenPorTipoOperacion.Columns.Add(NomColsTipoOperaciones.TipoOperacion.ToString(), typeof(string)).DefaultValue = string.Empty;
                _oDocumento._dtResumenPorTipoOperacion.Columns.Add(NomColsTipoOperaciones.TotCoste.ToString(), typeof(decimal)).DefaultValue = 0.0m;
                _oDocumento._dtResumenPorTipoOperacion.Columns.Add(NomColsTipoOperaciones.PorcTipoOperacion.ToString(), typeof(decimal)).DefaultValue = 0.0m;
            }
            
            ewMascara oMasc1 = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
            ewMascara oMasc2 = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            // Clearing first lets this method run again without doubling the columns, and turning
            // off auto-generation stops the binding from adding extra columns of its own.
            ewgridResumenPorTipoOperacion.Columns.Clear();
            ewgridResumenPorTipoOperacion.AutoGenerateColumns = false;

            ewDataGridViewTextBoxColumn colTipoOper = new ewDataGridViewTextBoxColumn();
            colTipoOper.Name = NomColsTipoOperaciones.TipoOperacion.ToString();
            colTipoOper.HeaderText = "Tipo de operación";
            colTipoOper.ValueType = typeof(string);
            colTipoOper.Width = 70;
            colTipoOper.Visible = true;
            colTipoOper._NoParar = false;
            colTipoOper.ReadOnly = true;
            colTipoOper.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTipoOper.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewgridResumenPorTipoOperacion.Columns.Add(colTipoOper);

            // Cost and percentage columns size to their cells and header, while the type column
            // fills the remaining width.
            DataGridViewNumericUpDownColumn col2 = new DataGridViewNumericUpDownColumn();
            col2.Name = NomColsTipoOperaciones.TotCoste.ToString();
            col2.HeaderText = "Total Coste";
            col2.ValueType = typeof(decimal);
            col2.Width = 70;
            col2.Visible = true;
            col2._NoParar = false;
            col2.ReadOnly = true;
            col2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            col2.DefaultCellStyle.Format = oMasc1._Mascara_Net;
            ewgridResumenPorTipoOperacion.Columns.Add(col2);

            DataGridViewNumericUpDownColumn col3 = new DataGridViewNumericUpDownColumn();
            col3.Name = NomColsTipoOperaciones.PorcTipoOperacion.ToString();
            col3.HeaderText = "% Tipo operación";
            col3.ValueType = typeof(decimal);
            col3.Width = 80;
            col3.Visible = true;
            col3._NoParar = false;
            col3.ReadOnly = true;
            col3.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            col3.DefaultCellStyle.Format = oMasc2._Mascara_Net;
            ewgridResumenPorTipoOperacion.Columns.Add(col3);

            // When this returns early, the columns stay defined but the grid has no data source.
            if (_Documento == null)
                return;

            ewgridResumenPorTipoOperacion.DataSource = Documento._dtResumenPorTipoOperacion;
            // Each grid column reads the table column with its own name, so a column renamed on
            // only one side shows blank cells.
            foreach (DataGridViewColumn dataGridViewColumn in ewgridResumenPorTipoOperacion.Columns)
                dataGridViewColumn.DataPropertyName = dataGridViewColumn.Name;
        }

        #endregion
	}
}
