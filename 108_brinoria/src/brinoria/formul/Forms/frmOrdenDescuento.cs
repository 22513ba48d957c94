/*
 * A dialog for editing the order of price and discount lines held by an `OrdenDescuento` object.
 * On load the object loads its lines, and the grid gets an editable integer Orden column and a
 * read-only Nombre column bound to `_lisLineas`. The grid control is then handed to the object.
 * Accept saves and closes. Cancel closes at once when `_HayCambios` is false; otherwise it closes
 * only if the user confirms losing the changes.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.formul.Clases;

namespace brinoria.formul.Forms
{
    public partial class frmOrdenDescuento : FormDialog
    {
        /// <summary>
        /// Created together with the form; `_Salir` holds the last decision made by
        /// `ControlCambios`.
        /// </summary>
        OrdenDescuento _oOrdenDescuento = new OrdenDescuento();
        private bool _Salir;

        public frmOrdenDescuento()
        {
            InitializeComponent();
           
            _Pantalla = "ESCALADO";
        }

        private void ArticulosSinCodificar_Load(object sender, EventArgs e)
        {
            // Loading runs before the grid is prepared, so the list bound in
            // `_Preparar_Formulario` is the one produced by `_Load`.
            _oOrdenDescuento._Load();

            _Preparar_Formulario();

            _oOrdenDescuento._mantegrid = this.mantegrid;

        }

        /// <summary>
        /// Método para preparar la grid donde se van a reflejar las líneas del orden de precios/descuentos
        /// </summary>
        private void _Preparar_Formulario()
        {
            if (_oOrdenDescuento == null) return;

            mantegrid._Grid.AutoGenerateColumns = false;

            mantegrid._RecuadroVisible = false;

            // Width budget: 16 is subtracted from the grid width and then the 80 of Orden, and
            // Nombre takes the rest. For example, a grid 450 wide gives Nombre 450 − 16 − 80 =
            // 354.
            int nAnchoGrid = mantegrid._Grid.Width - 16;

            ewDataGridViewTextBoxColumn ewdgvTextBoxOrden = new ewDataGridViewTextBoxColumn();
            ewdgvTextBoxOrden.Name = "Orden";
            ewdgvTextBoxOrden.HeaderText = "Orden";
            ewdgvTextBoxOrden.ValueType = typeof(int);
            ewdgvTextBoxOrden.Visible = true;
            ewdgvTextBoxOrden._NoParar = false;
            ewdgvTextBoxOrden.Width = 80;
            ewdgvTextBoxOrden.ToolTipText = "Orden";
            nAnchoGrid -= ewdgvTextBoxOrden.Width;

            mantegrid._Grid.Columns.Add(ewdgvTextBoxOrden);


            ewDataGridViewTextBoxColumn ewdgvTextBoxNombre = new ewDataGridViewTextBoxColumn();
            ewdgvTextBoxNombre.Name = "Nombre";
            ewdgvTextBoxNombre.HeaderText = "Nombre";
            ewdgvTextBoxNombre.ValueType = typeof(string);
            ewdgvTextBoxNombre.Visible = true;
            ewdgvTextBoxNombre._NoParar = true;
            ewdgvTextBoxNombre.ReadOnly = true;
            ewdgvTextBoxNombre.ToolTipText = "Nombre";
            ewdgvTextBoxNombre.DataPropertyName = "_cNombre";

            mantegrid._Grid.Columns.Add(ewdgvTextBoxNombre);
            ewdgvTextBoxNombre.Width = nAnchoGrid;

            //Relleno el DataSource
            mantegrid._Grid.DataSource = _oOrdenDescuento._lisLineas;

            // Every column's `DataPropertyName` ends up equal to its `Name`, so the grid binds to
            // members named "Orden" and "Nombre" of each line.
            foreach (DataGridViewColumn oColumna in mantegrid._Grid.Columns)
                oColumna.DataPropertyName = oColumna.Name;

        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Saves without checking `_HayCambios`, then closes the dialog.
            _oOrdenDescuento._Save();

            this.Close();
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // The dialog stays open when `ControlCambios` returns false.
            if (ControlCambios())
                Close();
        }

        /// <summary>
        /// With no pending changes it sets OK and returns true. With changes it asks Yes/No, with
        /// No as the default. Yes discards the change flag, sets OK and returns true. No or Cancel
        /// sets `DialogResult` to None, so the dialog stays open, and returns false.
        /// </summary>
        private bool ControlCambios()
        {
            DialogResult _dlgRes;

            _Salir = false;
            if (_oOrdenDescuento._HayCambios)
            {
                _dlgRes = _MessageBox("Ha efectuado cambios en el orden de precios/descuentos." + Environment.NewLine + Environment.NewLine +
                                    "¿Desea continuar y perder los cambios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2, DialogResult.Cancel);
                switch (_dlgRes)
                {
                    case DialogResult.Yes:
                        this.DialogResult = DialogResult.OK;
                        // Clearing the flag stops any later check from asking again about the
                        // changes that were just discarded.
                        _oOrdenDescuento._HayCambios = false;
                        _Salir = true;
                        break;
                    case DialogResult.No:
                    case DialogResult.Cancel:
                        this.DialogResult = DialogResult.None;
                        break;
                }
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                _Salir = true;
            }
            return _Salir;
        }


    }
}
