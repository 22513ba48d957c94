/*
 * Shows the marks of a document in a grid, with a read-only description column and a Sí/No combo
 * column bound to each mark's _Valor. The constructor stores the document and hooks Shown. Load
 * builds the columns, binds the grid to the document's mark list and attaches the grid handlers.
 * Each combo change is committed at once and checked by the mark's _BeforeChange and the
 * collection's _ValidaValores. If the change is rejected, _ChangeValor writes the opposite value
 * back under the _bChanging flag. Accept passes the edited marks to _EstableceValores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    // <summary>
    // Formulario para el mantenimiento de las marcas del documento abierto
    // </summary>
    public partial class frmMarcasDocumento : FormDialog
    {
        /// <summary>
        /// Set only while _ChangeValor writes a reverted value, so both grid handlers ignore that
        /// write instead of validating it again.
        /// </summary>
        bool _bChanging = false;
        /// <summary>
        /// Document whose mark collection feeds the grid, validates each change and receives the
        /// values on accept.
        /// </summary>
        brinoria.interficies.IDocumentoMarcas _oDocumento;
        public frmMarcasDocumento(interficies.IDocumentoMarcas toDocumento)
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarCrearAccesoDirecto = false;

            _oDocumento = toDocumento;
            _Pantalla = "MARCASDOC";
            SubscripcionEventos();
        }

        void SubscripcionEventos()
        {
            this.Shown += FrmMarcasDocumento_Shown;
        }

        void CancelarSubscripcionEventos()
        {
            this.Shown -= FrmMarcasDocumento_Shown;
        }

        void FrmMarcasDocumento_Shown(object sender, EventArgs e)
        {
                // Locking runs on Shown, after Load has already built the columns and bound the
                // data.
                Form_BloquearControles();
	    }


		void Form_BloquearControles()
		{           
            // De momento solo se controla por documento, no por usuario
            // el ewGridMarcas.ReadOnly siempre es falso por defecto así que solo se comprueba el acceso a la pantalla del Documento
            this.ewGridMarcas.ReadOnly = (this._NivelAcceso != _TiposAccesosPantalla.Completo 
                || this._oDocumento._MarcasDocumento._NivelAcceso != _TiposAccesosPantalla.Completo);
		}

        private void frmMarcasDocumento_Load(object sender, EventArgs e)
        {
            // Columns are built by hand so only the description and value columns appear, bound
            // through DataPropertyName to _Descripcion and _Valor.
            ewGridMarcas.AutoGenerateColumns = false;
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn objColumnaMarca = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                objColumnaMarca.Name = "Decripcion";
                objColumnaMarca.HeaderText = "Marca de documento";
                objColumnaMarca.ValueType = typeof(string);
                objColumnaMarca.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                objColumnaMarca.DataPropertyName = "_Descripcion";
                objColumnaMarca.ReadOnly = true;
                this.ewGridMarcas.Columns.Add(objColumnaMarca);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn objColumnaValor = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn())
            {
                objColumnaValor.Name = "Valores";
                objColumnaValor.HeaderText = "";
                objColumnaValor.DataPropertyName = "_Valor";
                objColumnaValor.FlatStyle = FlatStyle.Flat;
                objColumnaValor.Width = 100;
                objColumnaValor.ReadOnly = false;
                // Combo items map display text to the bool stored in _Valor: with DisplayMember
                // Key and ValueMember Value over the KeyValuePair list, picking "Sí" writes true
                // and "No" writes false.
                Dictionary<string, object> ovalores = new Dictionary<string, object>
                {
                    { "Sí", true },
                    { "No", false }
                };
                objColumnaValor.DisplayMember = "Key";
                objColumnaValor.ValueMember = "Value";
                objColumnaValor.DataSource = ovalores.ToList();
                objColumnaValor.Visible = true;
                this.ewGridMarcas.Columns.Add(objColumnaValor);
            }
            // Grid rows are bound straight to the mark objects, so a committed combo value lands
            // in that mark's _Valor.
            this.ewGridMarcas.DataSource = _oDocumento._MarcasDocumento._Marcas;

            this.ewGridMarcas.CellValueChanged += EwGridMarcas_CellValueChanged;
            this.ewGridMarcas.CurrentCellDirtyStateChanged += EwGridMarcas_CurrentCellDirtyStateChanged;
        }

        private void EwGridMarcas_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Hace que el evento CellValueChanged se produzca al realizar el cambio en el combo y no únicamente al perder el foco la celda
            if (ewGridMarcas.CurrentCell.ColumnIndex == ewGridMarcas.Columns["Valores"].Index
                && !_bChanging)
            {
                ewGridMarcas.CommitEdit(DataGridViewDataErrorContexts.CurrentCellChange);
            }
        }

        private void EwGridMarcas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == ewGridMarcas.Columns["Valores"].Index
                && !_bChanging)
            {
                // After the commit, the bound mark already holds the new value, so the checks
                // below see the edited state.
                interficies.IDocumentoMarca oMarca = ewGridMarcas.Rows[e.RowIndex].DataBoundItem as interficies.IDocumentoMarca;
                // If _BeforeChange refuses, or _ValidaValores rejects the mark, the value is set
                // to its negation. Since the column holds only true or false, that negation is the
                // previous value: a refused change from false to true writes false again.
                if (oMarca._BeforeChange())
                {
                    // Si no es un valor válido muestra el mensaje del orgien de los datos
                    if (!_oDocumento._MarcasDocumento._ValidaValores(oMarca))
                    {
                        _MessageBox(_oDocumento._MarcasDocumento._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ChangeValor(!oMarca._Valor, e);
                    }
                }
                else
                {
                    _ChangeValor(!oMarca._Valor, e);
                }
                // The cell's edit is closed whichever branch ran, including when nothing was
                // reverted.
                ewGridMarcas.CancelEdit();
                ewGridMarcas.EndEdit();
            }
        }

        void _ChangeValor(bool tbValor, DataGridViewCellEventArgs e)
        {
            // Setting Value raises CellValueChanged again, so without the flag the reverted value
            // would be validated and could be flipped once more.
            _bChanging = true;
            ewGridMarcas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tbValor;
            _bChanging = false;
        }
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Accepting hands the edited marks to the collection's _EstableceValores.
            _oDocumento._MarcasDocumento._EstableceValores();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Removes the Shown handler that SubscripcionEventos attached in the constructor.
				CancelarSubscripcionEventos();
                if (components != null)
				    components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
