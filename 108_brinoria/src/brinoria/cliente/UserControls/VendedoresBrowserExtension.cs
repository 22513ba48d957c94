/*
 * Extends a salesperson browser with a panel that shows the code, name and observations of the
 * salesperson in the current row. Required-field validation falls back to the key columns when
 * none were configured.
 */
using brinoria.formul.UserControls;
using System.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.cliente.UserControls
{
    public partial class VendedoresBrowserExtension : BrowserPropiedadesExtendidas
    {
        public VendedoresBrowserExtension()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Splits _Clave on commas without trimming. For example, "A,B" yields ["A","B"], while "A,
        /// B" yields ["A"," B"].
        /// </summary>
        public override bool _ValidateRequiredFields(DataGridViewColumnCollection gridcolumns)
        {
            if (this._RequiredFields.Count == 0 && !string.IsNullOrWhiteSpace(this._Clave)){
                this._RequiredFields = (this._Clave.Split(',')).ToList();
            }

            return base._ValidateRequiredFields(gridcolumns);
        }

        private DataRow previousRow;
        /// <summary>
        /// The key column's value, trimmed, builds a Vendedor, and the label shows "code - name".
        /// If _Clave names no column of the row's table, both fields are cleared. Any exception is
        /// logged and swallowed, leaving the previous text on screen.
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    if (this.previousRow == null || (this.previousRow != _CurrentRow))
                    {
                        string vendedor = "";
                        Vendedor vend = null;
                        if (_CurrentRow.Table.Columns.Contains(this._Clave)){
                            vendedor = _CurrentRow[this._Clave].ToString().Trim();
                            vend = new Vendedor(vendedor);
                        }

                        if (vend != null){
                            this.ewlabelVendedor.Text = vendedor + " - " + vend._Nombre;
                            this.ewtxtObservaciones.Text = vend._Observa;
                        }else{
                            this.ewlabelVendedor.Text = "";
                            this.ewtxtObservaciones.Text = "";
                        }
                    }
                }
                else
                {
                    this.ewlabelVendedor.Text = "";
                    this.ewtxtObservaciones.Text = "";
                }
            }
            catch (Exception ex){
                brinoria.db.DB.Registrar_Error(ex);
            }
        }
    }
}
