/*
 * Binds two editable grids of agreement codes to the configuration model and reacts to edits in
 * them. `_Binding` points each model collection's `_Grid` at one grid, caps the code length and
 * wires the handlers, so `_FactuCerConfig` must be set before it runs. Both grids share one set of
 * handlers, which compare `sender` with the billing grid and treat any other sender as the
 * computer-system grid. Edits in the `_Predet` column are committed at once, and a click there
 * passes the row's code to the parent collection's `_RevisarPredeterminado`. Edits in the
 * `_Codigo` column are checked for duplicates in the same collection and reverted when one is
 * found.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace gardenix.factucert.Visual.UserControls
{
    public partial class Configuracion : brinoria.ewbase.UserControlConfig
    {
        /// <summary>
        /// Backing field for the configuration. It is null until `_FactuCerConfig` is assigned, so
        /// reading `_ConfigFactuCertModelo` before then throws a NullReferenceException.
        /// </summary>
        private gardenix.factucert.Negocio.Clases.ConfigFactuCert _oFactuCerConfig;
        public gardenix.factucert.Negocio.Clases.ConfigFactuCert _FactuCerConfig
        {
            get { return _oFactuCerConfig; }
            set { _oFactuCerConfig = value; }
        }

        gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo _ConfigFactuCertModelo
        {
            get { return _oFactuCerConfig._ConfigFactuCertModelo; }
        }

        public Configuracion()
        {
            InitializeComponent();
        }

        #region Heredados de clase base UserControlConfig

        /// <summary>
        /// Locks or unlocks both grids together with the same flag.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            this.mtgAcuerdosFacturacion._ReadOnly = tlReadOnly;
            this.mtgAcuerdosSistemaInformatico._ReadOnly = tlReadOnly;
        }

        public override void _Binding()
        {
            // Detaching first keeps the handlers from running while the grids are reassigned.
            // Because each handler is removed before it is added, calling `_Binding` more than
            // once still leaves exactly one subscription per event.
            this.SubscripcionEventos(false);
            // The casts require each `_Codigo` column to be a DataGridViewTextBoxColumn. Typing is
            // then limited to 15 characters for billing agreement codes and 16 for computer-system
            // agreement codes.
            _ConfigFactuCertModelo._AcuerdosFacturacion._Grid = this.mtgAcuerdosFacturacion;
            ((DataGridViewTextBoxColumn)this.mtgAcuerdosFacturacion._Grid.Columns["_Codigo"]).MaxInputLength = 15;
            _ConfigFactuCertModelo._AcuerdosSistemaInformatico._Grid = this.mtgAcuerdosSistemaInformatico;
            ((DataGridViewTextBoxColumn)this.mtgAcuerdosSistemaInformatico._Grid.Columns["_Codigo"]).MaxInputLength = 16;
            this.SubscripcionEventos(true);
        }

        #endregion


        #region Eventos

        private void Configuracion_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Passing true attaches and false detaches the same four handlers on each grid. Removal
        /// works with a freshly created delegate because delegates compare equal when their target
        /// and method match.
        /// </summary>
        private void SubscripcionEventos(bool tlSubscribir)
        {
            if (tlSubscribir)
            {
                this.mtgAcuerdosFacturacion._Grid.CellClick += new DataGridViewCellEventHandler(this.MtgAcuerdos_CellClick);
                this.mtgAcuerdosFacturacion._Grid.CellValueChanged += new DataGridViewCellEventHandler(this.MtgAcuerdos_CellValueChanged);
                this.mtgAcuerdosFacturacion._Grid.CurrentCellDirtyStateChanged += new EventHandler(_Grid_CurrentCellDirtyStateChanged);
                this.mtgAcuerdosFacturacion._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.MtgAcuerdos__Row_New_After);

                this.mtgAcuerdosSistemaInformatico._Grid.CellClick += new DataGridViewCellEventHandler(this.MtgAcuerdos_CellClick);
                this.mtgAcuerdosSistemaInformatico._Grid.CellValueChanged += new DataGridViewCellEventHandler(this.MtgAcuerdos_CellValueChanged);
                this.mtgAcuerdosSistemaInformatico._Grid.CurrentCellDirtyStateChanged += new EventHandler(_Grid_CurrentCellDirtyStateChanged);
                this.mtgAcuerdosSistemaInformatico._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.MtgAcuerdos__Row_New_After);
            }
            else
            {
                this.mtgAcuerdosFacturacion._Grid.CellClick -= new DataGridViewCellEventHandler(this.MtgAcuerdos_CellClick);
                this.mtgAcuerdosFacturacion._Grid.CellValueChanged -= new DataGridViewCellEventHandler(this.MtgAcuerdos_CellValueChanged);
                this.mtgAcuerdosFacturacion._Grid.CurrentCellDirtyStateChanged -= new EventHandler(_Grid_CurrentCellDirtyStateChanged);
                this.mtgAcuerdosFacturacion._Row_New_After -= new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.MtgAcuerdos__Row_New_After);

                this.mtgAcuerdosSistemaInformatico._Grid.CellClick -= new DataGridViewCellEventHandler(this.MtgAcuerdos_CellClick);
                this.mtgAcuerdosSistemaInformatico._Grid.CellValueChanged -= new DataGridViewCellEventHandler(this.MtgAcuerdos_CellValueChanged);
                this.mtgAcuerdosSistemaInformatico._Grid.CurrentCellDirtyStateChanged -= new EventHandler(_Grid_CurrentCellDirtyStateChanged);
                this.mtgAcuerdosSistemaInformatico._Row_New_After -= new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.MtgAcuerdos__Row_New_After);
            }
        }

        /// <summary>
        /// A DataGridView normally keeps an edit pending until the cell loses focus. Committing
        /// here as soon as a `_Predet` cell becomes dirty raises CellValueChanged right away. Cells
        /// in other columns keep the normal commit timing.
        /// </summary>
        private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (sender == this.mtgAcuerdosFacturacion._Grid)
            {
                if ((this.mtgAcuerdosFacturacion._Grid.CurrentCell.ColumnIndex == this.mtgAcuerdosFacturacion._Grid.Columns["_Predet"].Index)) {
                    this.mtgAcuerdosFacturacion._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            else
            {
                if ((this.mtgAcuerdosSistemaInformatico._Grid.CurrentCell.ColumnIndex == this.mtgAcuerdosSistemaInformatico._Grid.Columns["_Predet"].Index))
                {
                    this.mtgAcuerdosSistemaInformatico._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        void MtgAcuerdos__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos loPadre = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos)((gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)tdgvRowLastInsert.DataBoundItem)._Parent;
        }

        /// <summary>
        /// A RowIndex of -1 is the header row, so header clicks are ignored. The column name comes
        /// from the grid's current cell, and the row's bound item must be an `Acuerdo` for the cast
        /// to succeed.
        /// </summary>
        private void MtgAcuerdos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && ((DataGridView)sender).CurrentCell.OwningColumn.Name == "_Predet")
            {
                gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo loAcuerdos; 
                if (sender == this.mtgAcuerdosFacturacion._Grid)
                {
                    loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosFacturacion._Grid.Rows[e.RowIndex].DataBoundItem;
                }
                else
                {
                    loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosSistemaInformatico._Grid.Rows[e.RowIndex].DataBoundItem;
                }
                ((gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos)loAcuerdos._Parent)._RevisarPredeterminado(loAcuerdos._Codigo);
            }
        }

        /// <summary>
        /// The column and value are read from the grid's current cell, not from `e.ColumnIndex`.
        /// Only the `_Codigo` case changes anything.
        /// </summary>
        private void MtgAcuerdos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo loAcuerdos;
                var lCell = ((DataGridView)sender).CurrentCell;
                switch (lCell.OwningColumn.Name)
                {
                    case "_Predet":
                        if (sender == this.mtgAcuerdosFacturacion._Grid)
                        {
                            loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosFacturacion._Grid.Rows[e.RowIndex].DataBoundItem;
                        }
                        else
                        {
                            loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosSistemaInformatico._Grid.Rows[e.RowIndex].DataBoundItem;
                        }
                        gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos loPadre = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos)loAcuerdos._Parent;
                        break;
                    case "_Codigo":
                        // A null Value and a null Tag both become "", so clearing a cell that has
                        // no Tag counts as no change and skips the duplicate check.
                        string lvValor = "";                        
                        string lvValorAnterior = "";
                        if (lCell.Value != null)
                        {
                            lvValor = lCell.Value.ToString();
                        }
                        // The cell's Tag is taken as the code held before this edit.
                        if (lCell.Tag != null)
                        {
                            lvValorAnterior = lCell.Tag.ToString();
                        }
                        // Example: the Tag is "A1" and the user types "B2". If the collection
                        // already has "B2", a warning is shown and the cell is set back to "A1".
                        if (lvValor != lvValorAnterior)
                        {
                            string lvMessage;
                            if (sender == this.mtgAcuerdosFacturacion._Grid)
                            {
                                loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosFacturacion._Grid.Rows[e.RowIndex].DataBoundItem;
                                lvMessage = "El código de acuerdo de facturación se ha entrado previamente";
                            }
                            else
                            {
                                loAcuerdos = (gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos.Acuerdo)this.mtgAcuerdosSistemaInformatico._Grid.Rows[e.RowIndex].DataBoundItem;
                                lvMessage = "El código acuerdo de sistema informático se ha entrado previamente";
                            }
                            if (((gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.Acuerdos)loAcuerdos._Parent)._ExisteCodigoAcuerdo(lvValor))
                            {
                                brinoria.functions.FUNCTIONS._MessageBox(lvMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                                // Setting Value here raises CellValueChanged again. On that second
                                // pass the value equals the Tag, so the check is skipped and the
                                // handler does not loop.
                                lCell.Value = lvValorAnterior;
                            }
                        }
                        break;
                }

            }
        }
        #endregion

    }
}
