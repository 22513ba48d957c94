/*
 * Edits a list of factor lines in a grid. Each row gives a factor, an amount to add and start and
 * end dates to one scope: an activity, customer, tariff, article, subfamily, family or brand.
 * OnLoad builds the columns, loads the _FactorPuntos business object and binds its line list
 * through a BindingSource, so grid edits land on _FactorPuntos._FactorPuntosLinea. Edit and
 * browser handlers fill the read-only Definicion column with the name of the code entered, and the
 * column-change handler locks scope cells that cannot be combined. Deleted rows wait in
 * _FilasBorradas until accept or print calls _Validar, and _HayCambios drives the save and discard
 * prompts.
 */
using Diccionarios = brinoria.@global.Diccionarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.@global;
using brinoria.ewbase;
using gardenix.fideliza.Negocio.Clases;
using brinoria.objetos.UserControls;
using System.Data.SqlClient;

namespace gardenix.fideliza.Visual.Forms
{
    using brinoria.botones;
    
    /// <summary>
    /// Dialog built on FormDialog. The accept and cancel buttons, the error provider, _Pantalla,
    /// _NivelAcceso and _MessageBox come from the base class.
    /// </summary>
    public class frmFactorPuntos : brinoria.formul.Forms.FormDialog
    {
        #region "Declaración de variables"
        /// <summary>
        /// Lines the user removed from the grid. They are kept here because removing a bound row
        /// drops the item from the list, and _Validar must still call _Delete on each of them
        /// before _Save runs.
        /// </summary>
        private List<gardenix.fideliza.Negocio.Clases.FactorPuntos.FactorPuntosLinea> _FilasBorradas = new List<gardenix.fideliza.Negocio.Clases.FactorPuntos.FactorPuntosLinea>();

        /// <summary>
        /// Business object behind the grid. Its _FactorPuntosLinea list is the grid's data source,
        /// and mantegrid1__ColChange indexes it with the grid row index, so row N of the grid is
        /// item N of this list.
        /// </summary>
        public gardenix.fideliza.Negocio.Clases.FactorPuntos _FactorPuntos;

        /// <summary>
        /// Set by any cell value change, row addition or row deletion, and cleared after load,
        /// after a save and after a confirmed discard. It decides whether accept saves and whether
        /// cancel, close and print ask the user first.
        /// </summary>
        private bool _HayCambios;

        /// <summary>
        /// Read once in the constructor from the global variable wl_torbetro. It switches customer
        /// lookups to the equivalent-code path and hides the brand column.
        /// </summary>
        private bool llTorbetro;
        #endregion

        #region "Controles Browser y Mantes"
        /// <summary>
        /// Browser buttons opened with F4 on the column of the same scope. Their _Click_After
        /// handlers write the chosen record's name into Definicion.
        /// </summary>
        private brinoria.botones.btBrowActividad _btBrowActividad = new brinoria.botones.btBrowActividad();
        private brinoria.botones.btBrowCliente _btBrowCliente = new brinoria.botones.btBrowCliente();
        private brinoria.botones.btBrowTarifa _btBrowTarifa = new brinoria.botones.btBrowTarifa();
        private brinoria.botones.btBrowArticulo _btBrowArticulo = new brinoria.botones.btBrowArticulo();
        private brinoria.botones.btBrowSubfamilia _btBrowSubfamilia = new brinoria.botones.btBrowSubfamilia();
        private brinoria.botones.btBrowFamilia _btBrowFamilia = new brinoria.botones.btBrowFamilia();
        private brinoria.botones.btBrowMarca _btBrowMarca = new brinoria.botones.btBrowMarca();

        /// <summary>
        /// Maintenance buttons bound to F5 on the same seven scope columns. The form attaches no
        /// handlers of its own to them.
        /// </summary>
        private brinoria.botones.btManteActividades _btManteActividad = new brinoria.botones.btManteActividades();
        private brinoria.botones.btManteClientes _btManteCliente = new brinoria.botones.btManteClientes();
        private brinoria.botones.btManteTarifas _btManteTarifa = new brinoria.botones.btManteTarifas();
        private brinoria.botones.btManteArticulos _btManteArticulo = new brinoria.botones.btManteArticulos();
        private brinoria.botones.btManteSubfamilias _btManteSubfamilia = new brinoria.botones.btManteSubfamilias();
        private brinoria.botones.btManteFamilias _btManteFamilia = new brinoria.botones.btManteFamilias();
        private brinoria.botones.btManteMarcas _btManteMarca = new brinoria.botones.btManteMarcas();
        #endregion
        #region "Constructor"
        public frmFactorPuntos()
        {
            InitializeComponent();
            // The flag is read only here, so a change to the global variable after the form is
            // created does not affect this instance.
            llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

            _Pantalla = "FACTORPTOS";
            // Starts empty. Its lines are not loaded until OnLoad calls _Load, so nothing that
            // reads _FactorPuntosLinea should run before then.
            _FactorPuntos = new gardenix.fideliza.Negocio.Clases.FactorPuntos();

            // Closing by any route, such as the title bar or the exit button, goes through the
            // cancel logic. btDocCancelar1_Click detaches this handler before it calls Close.
            FormClosing += new FormClosingEventHandler(frmFactorPuntos_FormClosing);
            mantegrid1._Grid.BorderStyle = BorderStyle.None;

            // The grid passes its add and delete requests to the form, so the bound list, the
            // _Linea numbering and _FilasBorradas stay in step with the rows shown.
            mantegrid1._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(mantegrid1__DataSource_Row_Delete_Event);
            mantegrid1._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(mantegrid1__DataSource_Row_New_Event);
            // Any committed cell change marks the form as changed, and the shared formatter from
            // ExtensionesGrids handles cell display.
            mantegrid1._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
            mantegrid1._Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(ExtensionesGrids.__Grid_CellFormatting);

            mantegrid1._ColChange += new brinoria.objetos.UserControls.Mantegrid._ColChange_Handler(mantegrid1__ColChange);
            // BeginEdit stores the old value in the cell's Tag. EndEdit compares the new value
            // with it before it looks up a name, so an unchanged code costs no lookup.
            mantegrid1._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mantegrid1._Grid.CellEndEdit += _Grid_CellEndEdit;
            // _Row_Ok lets the form reject a row before the grid accepts it, for example before it
            // moves on or adds another row.
            mantegrid1._Row_Ok += new Mantegrid._Row_Ok_Handler(mantegrid1__Row_Ok);

            // The column key is the enum member's name. Form_Configurar_Grid names each column
            // with the same ToString, which keeps these bindings tied to the real columns.
            mantegrid1._TeclaF4(NomColsFactorPuntos._Actividad.ToString(), _btBrowActividad);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Cliente.ToString(), _btBrowCliente);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Tarifa.ToString(), _btBrowTarifa);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Articulo.ToString(), _btBrowArticulo);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Subfamilia.ToString(), _btBrowSubfamilia);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Familia.ToString(), _btBrowFamilia);
            mantegrid1._TeclaF4(NomColsFactorPuntos._Marca.ToString(), _btBrowMarca);

            mantegrid1._TeclaF5(NomColsFactorPuntos._Actividad.ToString(), _btManteActividad);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Cliente.ToString(), _btManteCliente);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Tarifa.ToString(), _btManteTarifa);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Articulo.ToString(), _btManteArticulo);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Subfamilia.ToString(), _btManteSubfamilia);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Familia.ToString(), _btManteFamilia);
            mantegrid1._TeclaF5(NomColsFactorPuntos._Marca.ToString(), _btManteMarca);

            // Replaces the false value set in InitializeComponent, so the browser and maintenance
            // buttons can be reached from the grid.
            mantegrid1._MostrarBrowMante = true;
            #region "Browsers"
            _btBrowActividad._Click_After += new btBrowser._Click_After_Handler(_btBrowActividad__Click_After);

            // Customers are the only scope with a Before handler. It lets the browser's key change
            // under llTorbetro before the search opens.
            _btBrowCliente._Click_Before += new btBrowser._Click_Before_Handler(_btBrowCliente__Click_Before);
            _btBrowCliente._Click_After += new btBrowser._Click_After_Handler(_btBrowCliente__Click_After);

            _btBrowTarifa._Click_After += new btBrowser._Click_After_Handler(_btBrowTarifa__Click_After);
            _btBrowArticulo._Click_After += new btBrowser._Click_After_Handler(_btBrowArticulo__Click_After);
            _btBrowSubfamilia._Click_After += new btBrowser._Click_After_Handler(_btBrowSubfamilia__Click_After);
            _btBrowFamilia._Click_After += new btBrowser._Click_After_Handler(_btBrowFamilia__Click_After);
            _btBrowMarca._Click_After += new btBrowser._Click_After_Handler(_btBrowMarca__Click_After);

            #endregion
            // Read-only access locks the whole grid. Every handler is still attached, but the user
            // cannot start an edit.
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
            {
                mantegrid1._ReadOnly = true;
            }
        }
        #endregion

        #region "Eventos"
        /// <summary>
        /// Rejects a row in which all seven scope cells are blank, because dates, factor and sum
        /// alone do not make a line. A row holding only Factor 2 sets tlOk to false, while a row
        /// with just a family code passes. When no row is passed or the grid is empty, the result
        /// stays true.
        /// </summary>
        void mantegrid1__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            tlOk = true;
            if (tdgvRowLastInsert != null && mantegrid1._Grid.Rows.Count > 0)
            {
                if (mantegrid1._Grid.IsCurrentCellInEditMode && mantegrid1._Grid.IsCurrentCellDirty)
                {
                    // Until the edit is committed the cell still holds its old value. Without this
                    // step a code the user has just typed would be ignored and the row rejected.
                    mantegrid1._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
                if (string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Cliente"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Tarifa"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Actividad"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Familia"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Subfamilia"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Marca"].Value.ToString().Trim()) &&
                    string.IsNullOrWhiteSpace(tdgvRowLastInsert.Cells["_Articulo"].Value.ToString().Trim()))
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Saves the bound item's current value for the column being edited into that cell's Tag.
        /// The value is read through dynamic from DataBoundItem, so the property is resolved at run
        /// time on the FactorPuntosLinea item. Date, factor, sum and definition values are saved as
        /// well, but only the scope columns are used by _Grid_CellEndEdit.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Within this event the current cell is the one about to enter edit mode, so it stands
            // for e.RowIndex and e.ColumnIndex.
            DataGridViewCell dataGridCurrentCell = ((ewgrid)sender).CurrentCell;


            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Actividad.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Actividad;
            }

            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Cliente.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Cliente;
            }

            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Tarifa.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Tarifa;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Articulo.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Articulo;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Subfamilia.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Subfamilia;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Familia.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Familia;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Marca.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Marca;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Fechaini.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Fechaini;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Fechafin.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Fechafin;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Factor.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Factor;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Sumar.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Sumar;
            }
            if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Definicion.ToString())
            {
                dataGridCurrentCell.Tag = ((dynamic)dataGridCurrentCell.OwningRow.DataBoundItem)._Definicion;
            }
        }

        /// <summary>
        /// Compares the string forms of the new value and of the Tag saved at begin-edit, with a
        /// null on either side counting as an empty string. Changing a customer code from 000012 to
        /// 000015 starts a name lookup. Retyping the same code, or editing a date or factor column,
        /// does not.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell dataGridCurrentCell = ((ewgrid)sender).CurrentCell;
            string lcValue = "";
            string lcOldValue = "";
            if(dataGridCurrentCell.Value != null)
            {                
                lcValue = dataGridCurrentCell.Value.ToString();
            }

            if(dataGridCurrentCell.Tag != null)
            {
                lcOldValue = dataGridCurrentCell.Tag.ToString();
            }

            // When the value is unchanged, Definicion keeps its text and no lookup object is
            // built.
            if (lcValue != lcOldValue)
            {
                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Actividad.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Actividad);
                }

                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Cliente.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Cliente);
                }

                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Tarifa.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Tarifa);
                }
                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Articulo.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Articulo);
                }
                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Subfamilia.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Subfamilia);
                }
                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Familia.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Familia);
                }
                if (dataGridCurrentCell.OwningColumn.Name == NomColsFactorPuntos._Marca.ToString())
                {
                    _Asignar_Definicion(lcValue, NomColsFactorPuntos._Marca);
                }
            }
        }

        /// <summary>
        /// Builds the entity for the code with its constructor, reads _Nombre and writes it into
        /// the Definicion cell of the current row. The row comes from CurrentCell, not from an
        /// argument, so callers must run while the edited row is current, which holds for end-edit
        /// and for browsers opened from that row's cell. A column outside the seven scopes matches
        /// no case and only refreshes.
        /// </summary>
        private void _Asignar_Definicion(string lcValue, NomColsFactorPuntos loColumna)
        {
            switch (loColumna)
            {
                case NomColsFactorPuntos._Actividad:
                    brinoria.cliente.Actividad tActividad = new brinoria.cliente.Actividad(lcValue);
                    // Definicion is read-only to the user, so its text is filled here from the
                    // end-edit and browser paths.
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tActividad._Nombre;
                    break;
                case NomColsFactorPuntos._Cliente:
                    // The customer name comes from one of two construction paths, chosen by
                    // llTorbetro.
                    brinoria.cliente.Cliente tCliente;
                    // With wl_torbetro set, the typed customer code is converted with
                    // _Codigo_Equivalente_EW before the name is read. This matches the CLIENTEERP
                    // key the customer browser uses in that mode.
                    if (llTorbetro)
                    {
                        tCliente = new brinoria.cliente.Cliente();
                        // Here the code goes onto a default-constructed Cliente, and _Nombre is
                        // read afterwards. The else branch passes the code to the constructor
                        // instead.
                        tCliente._Codigo = tCliente._Codigo_Equivalente_EW(lcValue);
                        
                    }
                    else
                    {
                        tCliente = new brinoria.cliente.Cliente(lcValue);
                    }
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tCliente._Nombre;
                    break;
                case NomColsFactorPuntos._Tarifa:
                    brinoria.articulo.Tarifa tTarifa = new brinoria.articulo.Tarifa(lcValue);
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tTarifa._Nombre;
                    break;
                case NomColsFactorPuntos._Articulo:
                    // The article constructor takes two more arguments, which are passed as empty
                    // strings here.
                    brinoria.articulo.Articulo tArticulo = new brinoria.articulo.Articulo(lcValue,"","");
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tArticulo._Nombre;
                    break;
                case NomColsFactorPuntos._Subfamilia:
                    brinoria.articulo.Subfamilia tSubfamilia = new brinoria.articulo.Subfamilia(lcValue);
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tSubfamilia._Nombre;
                    break;
                case NomColsFactorPuntos._Familia:
                    brinoria.articulo.Familia tFamilia = new brinoria.articulo.Familia(lcValue);
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tFamilia._Nombre;
                    break;
                case NomColsFactorPuntos._Marca:
                    brinoria.articulo.Marca tMarca = new brinoria.articulo.Marca(lcValue);
                    this.mantegrid1._Grid.Rows[this.mantegrid1._Grid.CurrentCell.RowIndex].
                            Cells[NomColsFactorPuntos._Definicion.ToString()].Value = tMarca._Nombre;
                    break;
            }
            // Repaints the grid so the new definition shows at once, including after a browser
            // closes.
            this.mantegrid1._Grid.Refresh();
        }

        /// <summary>
        /// Decides whether the cell just entered can be edited. Activity, customer, tariff and
        /// article are each editable only while all six other scopes in the row are blank. Family,
        /// subfamily and brand can be combined with each other, but not with the first four. Dates,
        /// factor and sum are always editable. For example, in a row with family 01 the brand cell
        /// opens, but the customer cell is locked.
        /// </summary>
        private void mantegrid1__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            bool llActivar = false;
            if(mantegrid1._Grid.CurrentCell != null)
            {
                // The grid row index is used directly as the list index into _FactorPuntosLinea,
                // so it relies on the grid showing the bound list in its own order.
                int lnIndice = mantegrid1._Grid.CurrentCell.RowIndex;
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Actividad.ToString())
                {
                    if (string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Cliente) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Tarifa) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Articulo) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Familia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Subfamilia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Marca))
                    {
                        llActivar = true;
                    }
                }
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Cliente.ToString())
                {
                    if (string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Actividad) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Tarifa) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Articulo) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Familia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Subfamilia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Marca))
                    {
                        llActivar = true;
                    }
                }
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Tarifa.ToString())
                {
                    if (string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Actividad) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Cliente) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Articulo) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Familia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Subfamilia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Marca))
                    {
                        llActivar = true;
                    }
                }
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Articulo.ToString())
                {
                    if (string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Actividad) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Tarifa) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Cliente) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Familia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Subfamilia) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Marca))
                    {
                        llActivar = true;
                    }
                }
                // These three share one rule, so a family can sit with a subfamily and a brand in
                // one row. Only the four exclusive scopes block them.
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Familia.ToString() ||
                    mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Subfamilia.ToString() ||
                    mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Marca.ToString())
                {
                    if (string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Actividad) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Tarifa) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Cliente) &&
                        string.IsNullOrWhiteSpace(_FactorPuntos._FactorPuntosLinea[lnIndice]._Articulo))
                    {
                        llActivar = true;
                    }
                }

                // Non-scope values are always editable, whatever scope the row has.
                if (mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Fechaini.ToString() ||
                    mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Fechafin.ToString() ||
                    mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Factor.ToString() ||
                    mantegrid1._Grid.CurrentCell.OwningColumn.Name == NomColsFactorPuntos._Sumar.ToString())
                {
                    llActivar = true;
                }

                // Every column left with llActivar false becomes read-only, including Definicion
                // and any scope cell blocked above. The cell is evaluated again each time the
                // current column changes.
                mantegrid1._Grid.CurrentCell.ReadOnly = !llActivar;
            }
           
        }

        /// <summary>
        /// With wl_torbetro set, the customer browser searches and returns by the clienteerp field
        /// instead of its default key. _Asignar_Definicion then converts that code back.
        /// </summary>
        void _btBrowCliente__Click_Before(ref bool tlOk)
        {
            if (llTorbetro)
            {
                // The key and field list are set on every click while the flag is on. Otherwise
                // this handler sets nothing and the browser keeps its own settings.
                _btBrowCliente._Clave = "CLIENTEERP";
                _btBrowCliente._Campos = "clienteerp,nombre";
            }
        }
        #region "btBrowers"
        /// <summary>
        /// The browser handlers act only when _Codigo is not blank, which covers a cancelled
        /// browse. The tlAceptar argument is not what decides it.
        /// </summary>
        void _btBrowActividad__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowActividad._Codigo))
            {
                _Asignar_Definicion(_btBrowActividad._Codigo, NomColsFactorPuntos._Actividad);
            }
        }

        /// <summary>
        /// Under llTorbetro the returned code is the clienteerp value, which the customer case of
        /// _Asignar_Definicion converts before it reads the name.
        /// </summary>
        void _btBrowCliente__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowCliente._Codigo))
            {
                _Asignar_Definicion(_btBrowCliente._Codigo, NomColsFactorPuntos._Cliente);
            }
        }

        void _btBrowTarifa__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowTarifa._Codigo))
            {
                _Asignar_Definicion(_btBrowTarifa._Codigo, NomColsFactorPuntos._Tarifa);
            }
        }

        void _btBrowArticulo__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowArticulo._Codigo))
            {
                _Asignar_Definicion(_btBrowArticulo._Codigo, NomColsFactorPuntos._Articulo);
            }
        }

        void _btBrowSubfamilia__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowSubfamilia._Codigo))
            {
                _Asignar_Definicion(_btBrowSubfamilia._Codigo, NomColsFactorPuntos._Subfamilia);
            }
        }

        void _btBrowFamilia__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowFamilia._Codigo))
            {
                _Asignar_Definicion(_btBrowFamilia._Codigo, NomColsFactorPuntos._Familia);
            }
        }

        void _btBrowMarca__Click_After(bool tlAceptar)
        {
            if (!string.IsNullOrWhiteSpace(_btBrowMarca._Codigo))
            {
                _Asignar_Definicion(_btBrowMarca._Codigo, NomColsFactorPuntos._Marca);
            }
        }
        #endregion

        /// <summary>
        /// Fires on user edits and also on values written in code, such as the names
        /// _Asignar_Definicion puts into Definicion, so a lookup alone counts as a change.
        /// </summary>
        void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _HayCambios = true;
        }

        /// <summary>
        /// The tnInsertLinea position is not used. The new line is always appended and numbered
        /// after the highest existing _Linea.
        /// </summary>
        void mantegrid1__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _HayCambios = true;
            ((BindingSource)mantegrid1._Grid.DataSource).AddNew();
            // AddNew appends the new item at the end of the bound list, so the last element is the
            // row just created. Its _Linea becomes one more than the highest existing line; with
            // existing lines 1, 2 and 4 the new one gets 5.
            _FactorPuntos._FactorPuntosLinea[_FactorPuntos._FactorPuntosLinea.Count - 1]._Linea = _FactorPuntos._FactorPuntosLinea.Take(_FactorPuntos._FactorPuntosLinea.Count - 1).Select(l => l._Linea).DefaultIfEmpty(0).Max() + 1;
            // Repaints the grid so the appended row and its line number show.
            mantegrid1.Refresh();
        }

        /// <summary>
        /// The bound item is queued before the row is removed. Removing a row from a bound grid
        /// also drops the item from _FactorPuntosLinea, so once the row is gone the queue is the
        /// only reference left to it.
        /// </summary>
        void mantegrid1__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            _HayCambios = true;
            _FilasBorradas.Add((FactorPuntos.FactorPuntosLinea)trRowDelete.DataBoundItem);
            mantegrid1._Grid.Rows.Remove(trRowDelete);
            mantegrid1.Refresh();
        }

        /// <summary>
        /// Runs the cancel logic. If the user chooses to keep editing, DialogResult is None and the
        /// close is cancelled. After a save _HayCambios is false, so the cancel logic sets OK
        /// without asking and the form closes.
        /// </summary>
        void frmFactorPuntos_FormClosing(object sender, FormClosingEventArgs e)
        {
            btDocCancelar1_Click(sender, e);
            if (this.DialogResult == System.Windows.Forms.DialogResult.None)
              e.Cancel = true;
        }
        #endregion
        #region "Métodos privados"
        /// <summary>
        /// Builds every column in code, with automatic column generation turned off. Code columns
        /// take their input limit from the global field lengths, and some widths are that length
        /// times 15, so a six-character article code gives a 90-pixel column. Factor and sum use
        /// eight times the measured width of the letter A: at 7 pixels per letter that is 56.
        /// </summary>
        void Form_Configurar_Grid()
        {
            ewMascara lMascaraImporte;
            ewMascara lMascaraCantidad;
            this.mantegrid1._Grid.AutoGenerateColumns = false;

            this.mantegrid1._RecuadroVisible = false;

            int lnFormWidth = this.mantegrid1._Grid.Width;
            int lLenFamilia = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia);
            int lLenSubfamilia = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia);
            int lLenMarca = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_marcas);
            int lLenArticulo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo);
            int lLenCodigoCliente = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            int lLenActividad = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_actividad);
            int lLenTarifa = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas);

            // MeasureString returns a float width, and Convert.ToInt16 rounds it to the nearest
            // whole pixel before it is used as the letter size.
            int lnLetterSize = Convert.ToInt16(this.CreateGraphics().MeasureString("A", this.mantegrid1._Grid.Font).Width);
            int lnColWidth = 8 * lnLetterSize;

            ewMascara lMascaraUnidades = new ewMascara(@"999");
            // The price-sale mask gives the factor column its display format, its decimal places
            // and its allowed range.
            lMascaraImporte = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven)));
            lMascaraCantidad = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades)));

            using (Mantegrid.ewDataGridViewTextBoxColumn coActividad = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coActividad.Name = NomColsFactorPuntos._Actividad.ToString();
                coActividad.HeaderText = "Actividad";
                coActividad.ValueType = typeof(string);
                // Limits typed codes to the field length defined for activities, so an entry
                // cannot be longer than the stored code.
                coActividad.MaxInputLength = lLenActividad;
                coActividad.DataPropertyName = NomColsFactorPuntos._Actividad.ToString();
                coActividad.ToolTipText = "Actividad del incremento";
                this.mantegrid1._Grid.Columns.Add(coActividad);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coCliente = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coCliente.Name = NomColsFactorPuntos._Cliente.ToString();
                coCliente.HeaderText = "Cliente";
                coCliente.ValueType = typeof(string);
                coCliente.MaxInputLength = lLenCodigoCliente;
                coCliente.Width = lLenCodigoCliente*15;
                coCliente.DataPropertyName = NomColsFactorPuntos._Cliente.ToString();
                coCliente.ToolTipText = "Cliente del incremento";
                this.mantegrid1._Grid.Columns.Add(coCliente);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coTarifa = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coTarifa.Name = NomColsFactorPuntos._Tarifa.ToString();
                coTarifa.HeaderText = "Tarifa";
                coTarifa.ValueType = typeof(string);
                coTarifa.MaxInputLength = lLenTarifa;
                coTarifa.Width = 70;
                coTarifa.DataPropertyName = NomColsFactorPuntos._Tarifa.ToString();
                coTarifa.ToolTipText = "Tarifa del incremento";
                this.mantegrid1._Grid.Columns.Add(coTarifa);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coArticulo = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coArticulo.Name = NomColsFactorPuntos._Articulo.ToString();
                coArticulo.HeaderText = "Artículo";
                coArticulo.ValueType = typeof(string);
                coArticulo.MaxInputLength = lLenArticulo;
                coArticulo.Width = lLenArticulo*15;
                coArticulo.DataPropertyName = NomColsFactorPuntos._Articulo.ToString();
                coArticulo.ToolTipText = "Artículo del incremento";

                this.mantegrid1._Grid.Columns.Add(coArticulo);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coSubfamilia = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coSubfamilia.Name = NomColsFactorPuntos._Subfamilia.ToString();
                coSubfamilia.HeaderText = "Subfamilia";
                coSubfamilia.ValueType = typeof(string);
                coSubfamilia.MaxInputLength = lLenSubfamilia;
                coSubfamilia.Width = lLenSubfamilia*15;
                coSubfamilia.DataPropertyName = NomColsFactorPuntos._Subfamilia.ToString();
                coSubfamilia.ToolTipText = "Subfamilia del incremento";
                this.mantegrid1._Grid.Columns.Add(coSubfamilia);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coFamilia = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coFamilia.Name = NomColsFactorPuntos._Familia.ToString();
                coFamilia.HeaderText = "Familia";
                coFamilia.ValueType = typeof(string);
                coFamilia.MaxInputLength = lLenFamilia;
                coFamilia.Width = 70;
                coFamilia.DataPropertyName = NomColsFactorPuntos._Familia.ToString();
                coFamilia.ToolTipText = "Familia del incremento";
                this.mantegrid1._Grid.Columns.Add(coFamilia);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn coMarca = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coMarca.Name = NomColsFactorPuntos._Marca.ToString();
                coMarca.HeaderText = "Marca";
                coMarca.ValueType = typeof(string);
                coMarca.MaxInputLength = lLenMarca;
                coMarca.Width = 70;
                coMarca.DataPropertyName = NomColsFactorPuntos._Marca.ToString();
                // The brand column is hidden when wl_torbetro is set. Its binding and the brand rules
                // still apply.
                coMarca.Visible = !llTorbetro;
                coMarca.ToolTipText = "Marca del incremento";
                this.mantegrid1._Grid.Columns.Add(coMarca);
            }

            // Date columns use the calendar editor and hold DateTime values bound to the line's
            // start and end dates.
            using (Mantegrid.CalendarColumn coFechaini = new Mantegrid.CalendarColumn())
            {
                coFechaini.Name = NomColsFactorPuntos._Fechaini.ToString();
                coFechaini.HeaderText = "Fecha inicial";
                coFechaini.ValueType = typeof(DateTime);
                coFechaini.Width = 100;
                coFechaini.Visible = true;
                coFechaini.DataPropertyName = NomColsFactorPuntos._Fechaini.ToString();
                coFechaini.ToolTipText = "Fecha inicial del incremento";
                this.mantegrid1._Grid.Columns.Add(coFechaini);
            }

            using (Mantegrid.CalendarColumn coFechafin = new Mantegrid.CalendarColumn())
            {
                coFechafin.Name = NomColsFactorPuntos._Fechafin.ToString();
                coFechafin.HeaderText = "Fecha final";
                coFechafin.ValueType = typeof(DateTime);
                coFechafin.Width = 100;
                coFechafin.Visible = true;
                coFechafin._NoParar = false;
                coFechafin.ReadOnly = false;
                coFechafin.DataPropertyName = NomColsFactorPuntos._Fechafin.ToString();
                coFechafin.ToolTipText = "Fecha final del incremento";
                this.mantegrid1._Grid.Columns.Add(coFechafin);
            }

            // The factor spinner steps by 1, and the price mask limits it to the mask's decimal
            // places and range. It has no thousands separator.
            using (Mantegrid.DataGridViewNumericUpDownColumn coFactor = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                coFactor.Name = NomColsFactorPuntos._Factor.ToString();
                coFactor.HeaderText = "Factor";
                coFactor.ValueType = typeof(decimal);
                coFactor.Visible = true;
                coFactor._NoParar = false;
                coFactor.ReadOnly = false;
                coFactor.Width = lnColWidth;
                coFactor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                coFactor.DefaultCellStyle.Format = lMascaraImporte._Mascara_Net;
                coFactor.DecimalPlaces = lMascaraImporte._Num_Decimales;
                coFactor.Maximum = lMascaraImporte._Rango_Max;
                coFactor.Minimum = lMascaraImporte._Rango_Min;
                coFactor.Increment = Decimal.One;
                coFactor.ThousandsSeparator = false;
                coFactor.ToolTipText = "Factor del incremento";
                this.mantegrid1._Grid.Columns.Add(coFactor);
            }

            // No DataPropertyName is set here. The loop at the end of this method binds the column
            // to _Sumar through its name.
            using (Mantegrid.DataGridViewNumericUpDownColumn colSumar = new Mantegrid.DataGridViewNumericUpDownColumn())
            {
                colSumar.Name = NomColsFactorPuntos._Sumar.ToString();
                colSumar.HeaderText = "Sumar";
                colSumar.ValueType = typeof(int);
                colSumar.Visible = true;
                colSumar._NoParar = false;
                colSumar.ReadOnly = false;
                colSumar.Width = lnColWidth;
                colSumar.ToolTipText = "Suma del incremento";
                mantegrid1._Grid.Columns.Add(colSumar);
            }

            // Shows the looked-up name. It is read-only and cannot be sorted, and the other
            // handlers are the ones that fill it.
            using (Mantegrid.ewDataGridViewTextBoxColumn coDefinicion = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                coDefinicion.Name = NomColsFactorPuntos._Definicion.ToString();
                coDefinicion.HeaderText = "Definición";
                coDefinicion.ValueType = typeof(string);
                coDefinicion.Width = 150;
                coDefinicion.DataPropertyName = NomColsFactorPuntos._Definicion.ToString();
                coDefinicion.Visible = true;
                coDefinicion._NoParar = true;
                coDefinicion.ReadOnly = true;
                coDefinicion.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.mantegrid1._Grid.Columns.Add(coDefinicion);
            }

            // Sets each column's DataPropertyName to its name. Binding therefore depends on every
            // enum member name matching a property of the line class, and this is what binds the
            // Sumar column.
            foreach (DataGridViewColumn columna in mantegrid1._Grid.Columns)
            {
                columna.DataPropertyName = columna.Name;
            }
        }
        #endregion
        #region "OnLoad"
        /// <summary>
        /// Order matters here. The columns exist before the data source is set, so the binding uses
        /// them. _Load fills the list before it is wrapped in a BindingSource. _HayCambios is
        /// cleared last, after binding has filled the cells.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Form_Configurar_Grid();
            _FactorPuntos._Load();
            BindingSource LobindingSource = new BindingSource();
            LobindingSource.DataSource = _FactorPuntos._FactorPuntosLinea;
            this.mantegrid1._Grid.DataSource = LobindingSource;

            _HayCambios = false;
        }
        #endregion

        #region "Botones de control"
        /// <summary>
        /// With changes, it cleans up through _Validar, saves, confirms and closes with OK. Without
        /// changes it only warns and leaves the dialog open.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_HayCambios)
            {
                _Validar();
                _FactorPuntos._Save();
                _HayCambios = false;
                this._MessageBox("Se han actualizado los registros.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }

            else
            {
                this._MessageBox("No existen cambios que realizar.", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                    System.Windows.Forms.DialogResult.OK);
            }

        }

        /// <summary>
        /// Deletes each queued line from storage, then removes every grid row whose seven scope
        /// cells are all blank. Removing a row also takes its line out of _FactorPuntosLinea before
        /// _Save runs. The loop goes over a copied list, so removing rows does not disturb the
        /// enumeration.
        /// </summary>
        private void _Validar()
        {
            if (_FilasBorradas.Count > 0)
            {
                foreach (FactorPuntos.FactorPuntosLinea lFactorPuntosLinea in _FilasBorradas)
                {
                    lFactorPuntosLinea._Delete();
                }
            }

            foreach (DataGridViewRow item in mantegrid1._Grid.Rows.Cast<DataGridViewRow>().ToList())
            {
                if (string.IsNullOrWhiteSpace(item.Cells["_Actividad"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Cliente"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Tarifa"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Articulo"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Subfamilia"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Familia"].Value.ToString()) &&
                    string.IsNullOrWhiteSpace(item.Cells["_Marca"].Value.ToString()))
                {
                    mantegrid1._Grid.Rows.Remove(item);
                }
            }
        }

        /// <summary>
        /// With changes, it asks before discarding. Yes closes with OK and clears the flag, while
        /// No or a dismissed box sets None and keeps the form open. Without changes it closes with
        /// OK. Both accept and the FormClosing handler rely on None meaning the user chose to stay.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {

            if (_HayCambios)
            {
                switch (this._MessageBox("Ha efectuado cambios en el factor de incremento de puntos." + Environment.NewLine + Environment.NewLine + "¿Desea continuar y perder los cambios?",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Cancel))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        _HayCambios = false;
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                    case System.Windows.Forms.DialogResult.No:
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        break;
                }
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

            if (this.DialogResult != System.Windows.Forms.DialogResult.None)
            {
                // Detaching the handler stops Close from running this method again and asking the
                // same question twice.
                this.FormClosing -= new FormClosingEventHandler(frmFactorPuntos_FormClosing);
                this.Close();
            }
        }

        /// <summary>
        /// Before printing, unsaved changes can be saved the same way accept saves them. Answering
        /// No sets DialogResult to None but does not stop the print, because tlOk is left as
        /// received. The report name, data and title are set whatever the answer.
        /// </summary>
        private void btImprimir__Click_Before(ref bool tlOk)
        {

            if (_HayCambios)
            {
                switch (this._MessageBox("Ha efectuado cambios en el factor de incremento de puntos." + Environment.NewLine + Environment.NewLine + "¿Desea continuar y guardar los cambios?",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.Cancel))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        _Validar();
                        _FactorPuntos._Save();
                        _HayCambios = false;
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                    case System.Windows.Forms.DialogResult.No:
                        this.DialogResult = System.Windows.Forms.DialogResult.None;
                        break;
                }
            }

            btImprimir._Report = @"factorpuntos.report";
            btImprimir._DataTable = _FactorPuntos._Print();
            btImprimir._Title = @"Incremento de puntos";
        }
        #endregion
        /// <summary>
        /// Each member name is also a grid column name, a DataPropertyName and a cell key, such as
        /// the "_Cliente" string keys in _Row_Ok and _Validar. Renaming one breaks the binding and
        /// those lookups together.
        /// </summary>
        public enum NomColsFactorPuntos { _Actividad, _Cliente, _Tarifa, _Articulo, _Subfamilia, _Familia, _Marca,
            _Fechaini, _Fechafin, _Factor, _Sumar, _Definicion }

        #region Código generado por el Diseńador de Windows Forms

        /// <summary> 
        /// Variable del diseńador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose and not from the
            // finalizer, then lets the base dialog release its own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It positions the inherited accept, cancel and exit buttons, wires the
        /// accept and cancel clicks and the print Before event, and adds the grid and the print
        /// button. Its _MostrarBrowMante value of false is replaced later in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactorPuntos));
            this.mantegrid1 = new Mantegrid();
            this.btImprimir = new brinoria.botones.Clases.btImprimir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 508);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(900, 508);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(754, 508);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // mantegrid1
            // 
            this.mantegrid1._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegrid1._Anadir_Text = "Añadir";
            this.mantegrid1._Anadir_Visible = true;
            this.mantegrid1._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid1._Borrar_Text = "Borrar";
            this.mantegrid1._Borrar_Visible = true;
            this.mantegrid1._CurrentCel = null;
            this.mantegrid1._ManteTRel = null;
            this.mantegrid1._MostrarBrowMante = false;
            this.mantegrid1._ReadOnly = false;
            this.mantegrid1._RecuadroVisible = true;
            this.mantegrid1._Tactil = false;
            this.mantegrid1._Texto_Borrar_Registro = "";
            this.mantegrid1.Location = new System.Drawing.Point(9, 12);
            this.mantegrid1.Name = "mantegrid1";
            this.mantegrid1.Size = new System.Drawing.Size(987, 490);
            this.mantegrid1.TabIndex = 3;
            // 
            // btImprimir
            // 
            this.btImprimir._DataTable = null;
            this.btImprimir._FieldNameOnAutosizeForze = "";
            this.btImprimir._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._Filtros")));
            this.btImprimir._PathFolder = "";
            this.btImprimir._Printer = "";
            this.btImprimir._Report = "";
            this.btImprimir._SetFieldRandomBackColor = false;
            this.btImprimir._TipoEtiqueta = null;
            this.btImprimir._TipoReport = (brinoria.reports.Report.TipoReport)(0);
            this.btImprimir._Title = "";
            this.btImprimir._Tooltip = "";
            this.btImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir.Location = new System.Drawing.Point(9, 508);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(104, 44);
            this.btImprimir.TabIndex = 4;
            this.btImprimir.Text = "&Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir__Click_Before);
            // 
            // frmFactorPuntos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 561);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.mantegrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFactorPuntos";
            this.Text = "Parametrización de incremento de puntos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.mantegrid1, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Grid control that hosts the factor lines, with its own add and delete buttons. All row
        /// and cell events in this form come from it.
        /// </summary>
        private brinoria.objetos.UserControls.Mantegrid mantegrid1;
        /// <summary>
        /// Print button. Its report, data table and title are filled in just before printing by
        /// btImprimir__Click_Before.
        /// </summary>
        private brinoria.botones.Clases.btImprimir btImprimir;
        #endregion
    }
}
