/*
 * Shows a grid of banks and their balances, bound to the data in the public _SaldoBancario field.
 * The constructor builds the controls and sets _Pantalla. When the form loads, _Configurar_Grid
 * adds three columns and binds the grid. _SaldoBancario must therefore be assigned before the form
 * is shown, because binding reads its _DatosSaldoBancario.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmSaldoBancario : FormDialog
    {
        /// <summary>
        /// Set by the caller before showing the form; if it is still null at Load, binding throws.
        /// </summary>
        public SaldoBancario _SaldoBancario;
        /// <summary>
        /// Supplies the balance column's display format, decimal places and allowed minimum and
        /// maximum.
        /// </summary>
        readonly ewMascara loMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

        public frmSaldoBancario()
        {
            InitializeComponent();

	    _Pantalla = "CASHFLOW";
        }

        private void frmSaldoBancario_Load(object sender, EventArgs e)
        {
            _Configurar_Grid();
        }

        private void _Configurar_Grid()
        {
            var column_banco = new ewDataGridViewTextBoxColumn
            {
                Name = "banco",
                HeaderText = "Banco",
                Width = 100,
                Visible = true,
                ReadOnly = true,
                _NoParar = true,
                ValueType = typeof(string),
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };

            var column_nombrebanco = new ewDataGridViewTextBoxColumn
            {
                Name = "nombrebanco",
                HeaderText = "Nombre banco",
                Width = 200,
                Visible = true,
                ReadOnly = true,
                _NoParar = true,
                ValueType = typeof(string),
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleLeft },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            // The only column not marked ReadOnly, so balances are the one value the user can
            // change, limited to the mask's range.
            var column_saldo = new DataGridViewNumericUpDownColumn
            {
                Name = "saldo",
                HeaderText = "Saldo",
                Width = 100,
                Visible = true,
                _NoParar = false,
                ValueType = typeof(decimal),
                DefaultCellStyle =
                {
                    Format = loMascaraImport._Mascara_Net,
                    Alignment = DataGridViewContentAlignment.MiddleRight
                },
                DecimalPlaces = loMascaraImport._Num_Decimales,
                Maximum = loMascaraImport._Rango_Max,
                Minimum = loMascaraImport._Rango_Min,
                Increment = decimal.One,
                ThousandsSeparator = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };

            // With auto-generation off, binding adds no columns of its own, so the grid keeps just
            // these three.
            ewgridSaldoBancario.AutoGenerateColumns = false;
            ewgridSaldoBancario.AllowUserToAddRows = false;
            ewgridSaldoBancario.AllowUserToDeleteRows = false;

            ewgridSaldoBancario.Columns.Add(column_banco);
            ewgridSaldoBancario.Columns.Add(column_nombrebanco);
            ewgridSaldoBancario.Columns.Add(column_saldo);

            ewgridSaldoBancario.DataSource = _SaldoBancario._DatosSaldoBancario;

            // Each column reads the source property named like the column, so renaming a column's
            // Name changes which property it shows.
            foreach (DataGridViewColumn column in ewgridSaldoBancario.Columns)
            {
                column.DataPropertyName = column.Name;
            }
        }
    }
}
