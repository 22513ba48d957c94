/*
 * Shows the administrative-centre lines of the entity passed to _Inicializar in an editable grid,
 * and lets the user fill a line from three editors: a free-text description dialog, a picker over
 * the client's shipping addresses, and a selection among the centres defined for the line's role.
 * Every editor reads and writes _CurrentCentro. The grid's row-change event keeps that field
 * pointing at the object bound to the current row. F4, double-click and the image-button columns
 * all route into the same three editors. _Inicializar must run after construction, because it
 * wires the events and looks up grid columns by name, and those columns must already exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.cliente.UserControls
{
    public partial class PaginaCentrosAdministrativos : PaginaManteBase, ITabMante
    {
        #region Propiedades

        /// <summary>
        /// Explicit cast, so an entity given to _Inicializar that is not a Cliente throws
        /// InvalidCastException here; MostrarDirecciones relies on it.
        /// </summary>
        public Cliente _oCliente
        {
            get
            {
                return (Cliente)_ewMante;
            }
        }

        public Mantegrid _Grid
        {
            get
            {
                return _mtgCentros;
            }
            set
            {
                _mtgCentros = value;
            }
        }

        /// <summary>
        /// Null until the first row change reaches _oGridCentros__RowChange. VaciarCentro and
        /// MostrarTexto use it without a null check, so they expect a row to have been selected.
        /// </summary>
        private CentroAdministrativoLineaBase _oCurrentCentro;
        public CentroAdministrativoLineaBase _CurrentCentro
        {
            get
            {
                return _oCurrentCentro;
            }
            set
            {
                _oCurrentCentro = value;
            }
        }

        /// <summary>
        /// Kept from _Inicializar so that the double-click handler can allow the role editor only
        /// in Asistente mode.
        /// </summary>
        private Tipo _oTipo;

        #endregion Propiedades

        #region Variables

        /// <summary>
        /// Registered with _TeclaF4 in configurarGrid. For those columns the F4 handler opens this
        /// page's own editor and then sets the browser reference it receives to null.
        /// </summary>
        private brinoria.botones.btBrowser _btBrowserDirecciones = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowserDescripcion = new brinoria.botones.btBrowser();
        private brinoria.botones.btBrowser _btBrowserRoles = new brinoria.botones.btBrowser();

        #endregion Variables

        #region Constructores
        public PaginaCentrosAdministrativos()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion

		#region methods
		
        /// <summary>
        /// Cliente keeps the title panel and per-column filtering. Factura and Asistente hide the
        /// title and add the search and clear button columns. Factura keeps Añadir/Borrar visible,
        /// while Asistente hides them, makes the role column read-only and shows the clear button.
        /// </summary>
        public enum Tipo
        {
            Factura,
            Asistente,
            Cliente
        }
		/// <summary>
		/// Skipped in DesignMode so the designer never reaches the entity or the grid columns. Each
		/// call subscribes the grid handlers again and adds the image columns again, so call it
		/// once per page.
		/// </summary>
		public void _Inicializar(ewMante toCliente,PaginaCentrosAdministrativos.Tipo toTipo = PaginaCentrosAdministrativos.Tipo.Cliente)
		{
			if(!DesignMode)
			{
				_ewMante = toCliente;
                _oTipo = toTipo;

                eventosGrid(toTipo);
                configurarGrid(toTipo);
			}
		}

        /// <summary>
        /// The row-change event keeps _CurrentCentro current. The other three events lead into
        /// MostrarTexto, MostrarDirecciones and MostrarCentrosRol.
        /// </summary>
        private void eventosGrid(PaginaCentrosAdministrativos.Tipo toTipo)
        {
            _mtgCentros._RowChange += new Mantegrid._RowChange_Handler(_oGridCentros__RowChange);
            _mtgCentros._Grid.CellContentClick += new DataGridViewCellEventHandler(mtgCentros_CellContentClick);
            _mtgCentros._Grid.CellDoubleClick += new DataGridViewCellEventHandler(mtgCentros_CellDoubleClick);
            _mtgCentros._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(mtgCentros__F4_BeforeClick);
        }

        /// <summary>
        /// Auto-size is switched off on every column first; otherwise the fixed widths set next
        /// would be recalculated by the column's auto-size mode.
        /// </summary>
        private void configurarGrid(PaginaCentrosAdministrativos.Tipo toTipo)
        {
            _mtgCentros._Texto_Borrar_Registro = "¿Desea borrar el registro del centro administrativo?";
            foreach (DataGridViewColumn i in _mtgCentros._Grid.Columns){i.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;}
            _mtgCentros._Grid.Columns["_ComboRol"].Width = 220;
            _mtgCentros._Grid.Columns["_CodCentro"].Width = 180;
            _mtgCentros._Grid.Columns["_Descripcion"].Width = 180;
            _mtgCentros._Grid.Columns["_Direccion"].Width = 205;
            _mtgCentros._Grid.Columns["_Poblacion"].Width = 135;
            _mtgCentros._Grid.Columns["_Provincia"].Width = 95;
            _mtgCentros._Grid.Columns["_CodPost"].Width = 78;
            _mtgCentros._Grid.Columns["_Pais"].Width = 50;
            _mtgCentros._Grid.Columns["_NombrePais"].Width = 100;
            _mtgCentros._Grid.Columns["_Responsa"].Width = 105;
            _mtgCentros._Grid.Columns["_Apellido1"].Width = 105;
            _mtgCentros._Grid.Columns["_Apellido2"].Width = 105;
            _mtgCentros._Grid.Columns["_Telefono"].Width = 105;
            _mtgCentros._Grid.Columns["_Fax"].Width = 105;
            _mtgCentros._Grid.Columns["_Url"].Width = 105;
            _mtgCentros._Grid.Columns["_Email"].Width = 105;
            _mtgCentros._Grid.Columns["_Contacto"].Width = 105;
            _mtgCentros._Grid._FiltrarPorColumna = (_oTipo == Tipo.Cliente);
            _mtgCentros._Grid.AllowUserToResizeRows = false;
            _mtgCentros._Grid.AllowUserToOrderColumns = false;

            // DisplayIndex + 1 places each button just right of its text column. For example, if
            // _Descripcion shows at index 2, BotonDescripcion goes to 3 and the columns after it
            // shift right by one.
            _AddColumnButon(brinoria.images.Properties.Resources._16_note, "BotonDescripcion", _mtgCentros._Grid.Columns["_Descripcion"].DisplayIndex + 1);
            _AddColumnButon(brinoria.images.Properties.Resources.home_16, "BotonDir", _mtgCentros._Grid.Columns["_Direccion"].DisplayIndex + 1);

            // The text column and its button share one browser, so F4 on either reaches the same
            // case in mtgCentros__F4_BeforeClick.
            _mtgCentros._TeclaF4("_Descripcion", this._btBrowserDescripcion);
            _mtgCentros._TeclaF4("BotonDescripcion", this._btBrowserDescripcion);
            _mtgCentros._TeclaF4("_Direccion", this._btBrowserDirecciones);
            _mtgCentros._TeclaF4("BotonDir", this._btBrowserDirecciones);

            if (toTipo != Tipo.Cliente)
            {
                _mtgCentros._Anadir_Visible = _mtgCentros._Borrar_Visible = (toTipo != Tipo.Asistente);
                // Both buttons are inserted at display index 0, so BotonLupa, added second, ends
                // up before BotonEliminar. Setting _ComboRol to 0 below then gives the left-hand
                // order role, search, clear. All three are frozen so they stay visible while
                // scrolling sideways.
                _AddColumnButon(brinoria.images.Properties.Resources.trash_16, "BotonEliminar", 0, "Vaciar datos");
                _AddColumnButon(brinoria.images.Properties.Resources.search_16, "BotonLupa", 0, "Ver centros del cliente");

                _mtgCentros._TeclaF4("BotonLupa", this._btBrowserRoles);
                _mtgCentros._TeclaF4("_ComboRol", this._btBrowserRoles);
                _mtgCentros._Grid.Columns["_ComboRol"].DisplayIndex = 0;
                _mtgCentros._Grid.Columns["_ComboRol"].Frozen = true;
                _mtgCentros._Grid.Columns["BotonLupa"].Frozen = true;
                _mtgCentros._Grid.Columns["BotonEliminar"].Frozen = true;

                // The title bar is shown only in Cliente mode.
                _oPanelCentros.Visible = false;
                _mtgCentros._Grid.Columns["BotonEliminar"].Visible = (toTipo == Tipo.Asistente);
                if (toTipo == Tipo.Asistente)
                {
                    _mtgCentros._Grid.Columns["_ComboRol"].ReadOnly = true;
                }
            }
            else
            {
                // In Cliente mode no button columns are added, but the role combo still leads and
                // stays frozen.
                _mtgCentros._Grid.Columns["_ComboRol"].DisplayIndex = 0;
                _mtgCentros._Grid.Columns["_ComboRol"].Frozen = true;
            }

            mantegridAjustesColumnas(_mtgCentros);
        }

        /// <summary>
        /// Builds a 25-pixel image column with an empty header, excluded from column filtering. The
        /// display index is applied after Columns.Add because it only takes effect once the column
        /// belongs to the grid.
        /// </summary>
        private void _AddColumnButon(Image toImage, string tcName, int toDisplayIndex, string tcTooltip = "")
        {
            brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewImageColumn();
            column.Image = toImage;
            column.HeaderText = "";
            column.Name = tcName;
            column.ToolTipText = tcTooltip;
            column._Filtrar = false;
            this._mtgCentros._Grid.Columns.Add(column);
            this._mtgCentros._Grid.Columns[tcName].DisplayIndex = toDisplayIndex;
            this._mtgCentros._Grid.Columns[tcName].Width = 25;
            this._mtgCentros._Grid.Columns[tcName].ToolTipText = tcTooltip;
        }

        //_F4_BeforeClick
        private void mtgCentros__F4_BeforeClick(object sender, ref brinoria.botones.btBrowser toBrowser)
        {
            // Uses the grid's current cell to decide. For the six mapped columns it opens the
            // page's own editor and nulls the ref browser. Any other column leaves the browser
            // untouched.
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid oGrid = (Mantegrid)sender;

                int numCell = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                switch (oGrid._Grid.Columns[numCell].Name)
                {
                    case "_Descripcion":
                    case "BotonDescripcion":
                        MostrarTexto();
                        toBrowser = null;
                        return;
                    case "_Direccion":
                    case "BotonDir":
                        MostrarDirecciones();
                        toBrowser = null;
                        return;
                    case "BotonLupa":
                    case "_ComboRol":
                        MostrarCentrosRol();
                        toBrowser = null;
                        return;
                }

             }
        }
        /// <summary>
        /// Negative indices come from header clicks and are ignored, as is a read-only grid. The
        /// role column opens its selector here only in Asistente mode; in other modes double-click
        /// does nothing special there. BotonLupa is handled by CellContentClick, not here.
        /// </summary>
        private void mtgCentros_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !dgv.ReadOnly)
            {
                switch (dgv.Columns[e.ColumnIndex].Name)
                {
                    case "_Descripcion":
                        MostrarTexto();
                        _mtgCentros._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);//fuerza el commit de los datos
                        break;
                    case "_Direccion":
                        MostrarDirecciones();
                        _mtgCentros._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);//fuerza el commit de los datos
                        break;
                    case "_ComboRol":
                        if (_oTipo == Tipo.Asistente){
                            MostrarCentrosRol();
                            _mtgCentros._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);//fuerza el commit de los datos
                        }
                        
                        break;
                }
            }
        }
        /// <summary>
        /// Only image-button columns on data rows react, and never when the grid is read-only.
        /// </summary>
        private void mtgCentros_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv.Columns[e.ColumnIndex] is DataGridViewImageColumn && e.RowIndex >= 0 && !dgv.ReadOnly)
            {
                switch (dgv.Columns[e.ColumnIndex].Name)
                {
                    case "BotonDescripcion": MostrarTexto(); return;
                    case "BotonDir": MostrarDirecciones(); return;
                    case "BotonLupa": MostrarCentrosRol(); return;
                    case "BotonEliminar":
                        // The default button is Button2 (No), so pressing Enter keeps the data;
                        // only an explicit Yes clears the centre.
                        if (DialogResult.Yes == functions.FUNCTIONS._MessageBox("¿Está seguro de vaciar los datos del centro administrativo?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true))
                        {
                            VaciarCentro();
                        }
                        return;
                }
            }
        }

        /// <summary>
        /// Resets _EnvCli to 0 and every address, contact and description field to empty. _ComboRol
        /// is left unchanged, so the line keeps its role.
        /// </summary>
        private void VaciarCentro()
        {
            _CurrentCentro._EnvCli = 0;
            _CurrentCentro._Codcentro = "";
            _CurrentCentro._Direccion = "";
            _CurrentCentro._CodPost = "";
            _CurrentCentro._Poblacion = "";
            _CurrentCentro._Provincia = "";
            _CurrentCentro._Pais = "";
            _CurrentCentro._NombrePais = "";
            _CurrentCentro._Responsa = "";
            _CurrentCentro._Apellido1 = "";
            _CurrentCentro._Apellido2 = "";
            _CurrentCentro._Telefono = "";
            _CurrentCentro._Fax = "";
            _CurrentCentro._Url = "";
            _CurrentCentro._Email = "";
            _CurrentCentro._Contacto = "";
            _CurrentCentro._Descripcion = "";
        }
        /// <summary>
        /// The dialog works on a copy of the description; it is written back only when the user
        /// accepts, so cancelling leaves the line unchanged.
        /// </summary>
        private void MostrarTexto()
        {
            frmObserv oForm = new frmObserv();
            oForm._Titulo = "Introducción descripción del centro";
            oForm._Text = _CurrentCentro._Descripcion;
            oForm._ShowDialog();
            if (oForm.Aceptar){
                _CurrentCentro._Descripcion = oForm._Text;
            }
        }
        /// <summary>
        /// The selection arrives through btDireccionesCliente__Click_After while the handler is
        /// attached. Removing it with a new delegate instance works because delegates compare equal
        /// by target and method.
        /// </summary>
        private void MostrarDirecciones()
        {
            btDireccionesCliente btDir = new btDireccionesCliente();
            btDir._Click_After += new btDireccionesBase._Click_After_Handler(btDireccionesCliente__Click_After);
            btDir._oEntidad = this._oCliente;
            btDir._TituloBrowser = "Marque la dirección de envío que desee para insertar la información en el centro administrativo";
            btDir.PerformClick();
            btDir._Click_After -= new btDireccionesBase._Click_After_Handler(btDireccionesCliente__Click_After);
        }
        /// <summary>
        /// dNombres both captions the visible columns and fixes their order. Columns not in it get
        /// the NoVisible extended property. The mapped ones are moved to the front in the order the
        /// dictionary yields its keys. For example, if DESCRIPCIO is absent, CODCENTRO becomes
        /// ordinal 0 and DIRECCION ordinal 1. Nothing happens without a current centre, and an
        /// empty or null result shows a notice instead of the selector.
        /// </summary>
        private void MostrarCentrosRol() 
        {
            Dictionary<string, string> dNombres = new Dictionary<string, string>
                                                     {
                                                        { "CODCENTRO", "Nº Centro" },
                                                        { "DESCRIPCIO", "Descripción" },
                                                        { "DIRECCION", "Dirección" },
                                                        { "CODPOST", "C. Postal" },
                                                        { "POBLACION", "Población" },
                                                        { "PROVINCIA", "Provincia" },
                                                        { "PAIS", "País" },
                                                        { "RESPONSA", "Responsable" },
                                                        { "APELLIDO1", "Apellido 1" },
                                                        { "APELLIDO2", "Apellido 2" },
                                                        { "CONTACTO", "Contacto" }
                                                     };
            DataTable dtCentros;

            if (_CurrentCentro != null)
            {
                int i = 0;
                dtCentros = _CurrentCentro._GetCentrosByRol();
                if (dtCentros != null && dtCentros.Rows.Count > 0)
                {
                    foreach (DataColumn column in dtCentros.Columns)
                    {
                        if (!dNombres.ContainsKey(column.ColumnName)){
                            column.ExtendedProperties.Add("NoVisible", true);
                        }else{
                            column.Caption = dNombres[column.ColumnName];
                        }
                    }

                    foreach (string colKey in dNombres.Keys){
                        if (dtCentros.Columns.Contains(colKey)){
                            dtCentros.Columns[colKey].SetOrdinal(i++);
                        }
                    }

                    Seleccionar oSelect = new Seleccionar();
                    oSelect._Titulo = "Seleccione un centro administrativo para el rol " + this._CurrentCentro._ComboRol;
                    oSelect._Solo_lectura = true;
                    oSelect._DataTable = dtCentros;
                    oSelect._ShowDialog();
                    if (oSelect.DialogResult == DialogResult.OK)
                    {
                        // Hidden columns such as ENV_CLI, TELEFONO, FAX, URL, EMAIL and
                        // NOMBRE_PAIS are still read from the chosen row, so the query must return
                        // them. Convert.ToString turns DBNull into an empty string, but ENV_CLI
                        // must hold a number for Convert.ToInt32.
                        _CurrentCentro._EnvCli = Convert.ToInt32(oSelect._DataRowSelect["ENV_CLI"]);
                        _CurrentCentro._Codcentro = Convert.ToString(oSelect._DataRowSelect["CODCENTRO"]);
                        _CurrentCentro._Direccion = Convert.ToString(oSelect._DataRowSelect["DIRECCION"]);
                        _CurrentCentro._CodPost = Convert.ToString(oSelect._DataRowSelect["CODPOST"]);
                        _CurrentCentro._Poblacion = Convert.ToString(oSelect._DataRowSelect["POBLACION"]);
                        _CurrentCentro._Provincia = Convert.ToString(oSelect._DataRowSelect["PROVINCIA"]);
                        _CurrentCentro._Pais = Convert.ToString(oSelect._DataRowSelect["PAIS"]);
                        _CurrentCentro._NombrePais = Convert.ToString(oSelect._DataRowSelect["NOMBRE_PAIS"]);
                        _CurrentCentro._Responsa = Convert.ToString(oSelect._DataRowSelect["RESPONSA"]);
                        _CurrentCentro._Apellido1 = Convert.ToString(oSelect._DataRowSelect["APELLIDO1"]);
                        _CurrentCentro._Apellido2 = Convert.ToString(oSelect._DataRowSelect["APELLIDO2"]);
                        _CurrentCentro._Telefono = Convert.ToString(oSelect._DataRowSelect["TELEFONO"]);
                        _CurrentCentro._Fax = Convert.ToString(oSelect._DataRowSelect["FAX"]);
                        _CurrentCentro._Url = Convert.ToString(oSelect._DataRowSelect["URL"]);
                        _CurrentCentro._Email = Convert.ToString(oSelect._DataRowSelect["EMAIL"]);
                        _CurrentCentro._Contacto = Convert.ToString(oSelect._DataRowSelect["CONTACTO"]);
                        _CurrentCentro._Descripcion = Convert.ToString(oSelect._DataRowSelect["DESCRIPCIO"]);
                    }
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("No hay definidos centros administrativos para el rol " + _CurrentCentro._ComboRol,
                           "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Copies only the fields an address row carries: LINEA becomes _EnvCli, CODPOS becomes
        /// _CodPost and NOMBRE becomes _Contacto. The centre code, responsible person, e-mail, URL,
        /// country name and description keep their values. Nothing is written when no row was
        /// chosen or no line is current.
        /// </summary>
        private void btDireccionesCliente__Click_After(DataRow toRowSel)
        {
            if (toRowSel == null || _CurrentCentro == null){
                return;
            }
            
            _CurrentCentro._EnvCli = Convert.ToInt32(toRowSel["LINEA"]);
            _CurrentCentro._Direccion = Convert.ToString(toRowSel["DIRECCION"]);
            _CurrentCentro._Poblacion = Convert.ToString(toRowSel["POBLACION"]);
            _CurrentCentro._Provincia = Convert.ToString(toRowSel["PROVINCIA"]);
            _CurrentCentro._CodPost = Convert.ToString(toRowSel["CODPOS"]);
            _CurrentCentro._Pais = Convert.ToString(toRowSel["PAIS"]);
            _CurrentCentro._Telefono = Convert.ToString(toRowSel["TELEFONO"]);
            _CurrentCentro._Fax = Convert.ToString(toRowSel["FAX"]);
            _CurrentCentro._Contacto = Convert.ToString(toRowSel["NOMBRE"]);
        }

		/// <summary>
		/// A null row, or a row bound to anything other than a centre line, leaves _CurrentCentro
		/// on the previously selected line.
		/// </summary>
		private void _oGridCentros__RowChange(DataGridViewRow tdgvCurrentRow)
		{
            if (tdgvCurrentRow == null){
                return;
            }
            if (tdgvCurrentRow.DataBoundItem is CentroAdministrativoLineaBase){
                _CurrentCentro = (CentroAdministrativoLineaBase)tdgvCurrentRow.DataBoundItem;
            }
		}

        /// <summary>
        /// Disposes the designer's component container before the base control releases its own
        /// resources.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion
    }
}
