/*
 * Edits one ClasificacionArticulos record held in the base form's _ewMante: its colours and font
 * through selectorApariencia1, a photo through txtSelFichero1 and imgArticuloItem1, and its list
 * of article codes through ewgridDetalle, which is bound to _Articulos. Articles reach the list
 * from two browsers, the toolbar button _btBrowserMultiple and the F4 browser on the grid's code
 * column. Before either browser opens, Form_Ajustar_Filtro builds a condition that hides codes
 * already in the list. After a selection, the Click_After handlers append the chosen codes.
 * _lNuevaLinea carries state from the grid's new-row event to its RowsAdded event. _Guardar stores
 * the photo file before the base save runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using static brinoria.objetos.UserControls.imgArticuloItem;

namespace brinoria.tpv.Forms
{
    public partial class frmClasificacionArticulos : FormMante
    {
        /// <summary>
        /// Typed view of _ewMante, so reads and writes here change the same object as the base
        /// form's field; the getter's cast throws if _ewMante holds another type.
        /// </summary>
        public ClasificacionArticulos _Clasificacion_Articulos
        {
            get { return (ClasificacionArticulos)_ewMante; }
            set { _ewMante = value; }
        }

        /// <summary>
        /// Most recent detail row built by this form; each handler that appends a row assigns it
        /// just before adding it to _Articulos.
        /// </summary>
        ClasificacionArticulos.ArticulosClasifica _oArticulosClasificaNova = null;
        /// <summary>
        /// Multi-select browser opened with F4 from the grid's _Articulo column; _btBrowserMultiple
        /// is the same kind of browser placed on the toolbar.
        /// </summary>
        btBrowArticulo _btBrowserLineal = new btBrowArticulo();
        btBrowArticulo _btBrowserMultiple = new btBrowArticulo();
        btManteArticulos _btManteArticulos = new btManteArticulos();
        /// <summary>
        /// Set by Evento_Row_New_Event and cleared by Evento_RowsAdded, so the rows-added handler
        /// can tell a row the user asked for from rows added any other way.
        /// </summary>
        bool _lNuevaLinea = false;

        public frmClasificacionArticulos()
        {
            InitializeComponent();
            _Relleno = '0';

            if (!DesignMode)
            {
                Form_Suscripcion_Eventos();
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Base folder from the global "wc_iniservidor" value, falling back to the temp folder
            // when blank; Path.Combine adds a separator if needed, so "X:\data" gives
            // "X:\data\COMUNES\FOTOS\".
            string lcTemp = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(lcTemp))
            {
                lcTemp = Path.GetTempPath().TrimEnd();
            }
            txtSelFichero1._PathDestino = Path.Combine(lcTemp, @"COMUNES\FOTOS\");

            Form_Configurar_Grid();
            selectorApariencia1._oTxtSelFichero._PathDestino = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd() + "COMUNES\\FOTOS\\";
            ewgridDetalle._F4_AfterClick += ewgridDetalle__F4_AfterClick;
        }

        /// <summary>
        /// Passes the grid's F4 browser on to the btBrowser overload of the after-selection
        /// handler.
        /// </summary>
        private void ewgridDetalle__F4_AfterClick(object sender, bool tlAceptar, ref btBrowser toBrowser)
        {
            Evento_btBrowserArt_Click_After(tlAceptar, ref toBrowser);
        }

        /// <summary>
        /// Each selector binding is added only on the first call; later calls reread the existing
        /// binding from _ewMante, because WinForms throws when a second binding is added for the
        /// same property.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            if (selectorApariencia1._oTxtSelBackColor.DataBindings["_Color_Int"] != null) { selectorApariencia1._oTxtSelBackColor.DataBindings[0].ReadValue(); }
            else { selectorApariencia1._oTxtSelBackColor.DataBindings.Add("_Color_Int", _ewMante, "_ColorFondo", true); }

            if (selectorApariencia1._oTxtSelForeColor.DataBindings["_Color_Int"] != null) { selectorApariencia1._oTxtSelForeColor.DataBindings[0].ReadValue(); }
            else { selectorApariencia1._oTxtSelForeColor.DataBindings.Add("_Color_Int", _ewMante, "_ColorFuente", true); }

            if (selectorApariencia1._oTxtSelFuente.DataBindings["_Font_String"] != null) { selectorApariencia1._oTxtSelFuente.DataBindings[0].ReadValue(); }
            else { selectorApariencia1._oTxtSelFuente.DataBindings.Add("_Font_String", _ewMante, "_Fuente", true); }
            // Image binding runs after the base binding, so it reads the _Foto of the record just
            // loaded.
            _BindImage();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Base locking has already set the name box, and its ReadOnly state is copied to the
            // appearance selector, the grid and the file picker.
            bool bReadOnly = ewtextboxNombre.ReadOnly;

            selectorApariencia1._ReadOnly = bReadOnly;
            ewgridDetalle._ReadOnly = bReadOnly;
            txtSelFichero1._ReadOnly = bReadOnly;
        }

        /// <summary>
        /// Toolbar browser: the default table and field settings apply only when no custom table
        /// was loaded, while the text, tooltip and multi-select flag are set on every call.
        /// </summary>
        protected override void _AgregarBotonesOpciones()
        {
            if (_btBrowserMultiple._DatatablePersonalizado == null)
            {
                _btBrowserMultiple._Campo_Predet = "CODIGO";
                _btBrowserMultiple._Campos = "CODIGO, NOMBRE";
                _btBrowserMultiple._Clave = "CODIGO";
                _btBrowserMultiple._Condicion = "";
                _btBrowserMultiple._DataBase = "GESTION";
                _btBrowserMultiple._Tabla = "ARTICULO";
                _btBrowserMultiple._Titulo = "Listado de artículos";
                _btBrowserMultiple._Titulos_Campos = "Seleccionar, Código,Nombre";
            }
            _btBrowserMultiple._Tooltip = "Seleccionar múltiples artículos.";
            _btBrowserMultiple.Text = "Añadir artículos";
            _btBrowserMultiple._Seleccion_Multiple = true;
            // The lambdas capture the button so both handlers act on it; the after handler passes
            // the field by ref to match the overload's signature.
            _btBrowserMultiple._Click_Before += (ref bool tlAceptar) => { Evento_btBrowserArt_Click_Before(ref tlAceptar, _btBrowserMultiple); };
            _btBrowserMultiple._Click_After += (bool tlAceptar) => { Evento_btBrowserArt_Click_After(tlAceptar, ref _btBrowserMultiple); };
            _AgregarBoton("", "", 0, _btBrowserMultiple, "", "", null);
        }

        /// <summary>
        /// A selected file is saved through txtSelFichero1 and only its _SafeFileName goes into
        /// _Foto; with no file selected _Foto is cleared. Both steps run before the base save
        /// writes the record.
        /// </summary>
        protected override bool _Guardar()
        {
            if (!string.IsNullOrWhiteSpace(txtSelFichero1._FileName))
            {
                txtSelFichero1._Save();
                ((ClasificacionArticulos)_ewMante)._Foto = txtSelFichero1._SafeFileName;
            }
            else
            {
                ((ClasificacionArticulos)_ewMante)._Foto = "";
            }
            return base._Guardar();
        }

        private void Form_Suscripcion_Eventos()
        {
            // Grid add and delete requests are handled by editing _Articulos directly rather than
            // the grid rows.
            ewgridDetalle._DataSource_Row_New_Event += Evento_Row_New_Event;
            ewgridDetalle._DataSource_Row_Delete_Event += Evento_Row_Delete_Event;
            ewgridDetalle._Grid.CellValueChanged += Evento_CellValueChanged;
            ewgridDetalle._Grid.RowsAdded += Evento_RowsAdded;
            txtSelFichero1._Evento_Seleccion_Realizada += txtSelFichero1__Evento_Seleccion_Realizada;
            imgArticuloItem1._Imgen_Cargada += imgArticuloItem1__Evento_Imgen_Cargada;
        }

        private void Form_Configurar_Grid()
        {
            ewgridDetalle._Grid.AutoGenerateColumns = false;
            ewgridDetalle._RecuadroVisible = false;
            ewgridDetalle._MostrarBrowMante = true;
            int lnTotalWidth = ewgridDetalle._Grid.Width - 4;

            using (Mantegrid.ewDataGridViewTextBoxColumn lcColumna = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                lcColumna.Name = "_Articulo";
                lcColumna.HeaderText = "Artículo";
                lcColumna.ValueType = typeof(string);
                lcColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                lcColumna.Visible = true;
                lcColumna._NoParar = false;
                lcColumna.ReadOnly = false;
                lcColumna.ToolTipText = "Código artículo";
                ewgridDetalle._Grid.Columns.Add(lcColumna);
                lnTotalWidth -= lcColumna.Width;

                if (_btBrowserLineal._DatatablePersonalizado == null)
                {
                    _btBrowserLineal._Campo_Predet = "CODIGO";
                    _btBrowserLineal._Campos = "CODIGO, NOMBRE";
                    _btBrowserLineal._Clave = "CODIGO";
                    _btBrowserLineal._Condicion = "";
                    _btBrowserLineal._DataBase = "GESTION";
                    _btBrowserLineal._Tabla = "ARTICULO";
                    _btBrowserLineal._Titulo = "Listado de artículos";
                    _btBrowserLineal._Titulos_Campos = "Código,Nombre";
                    _btBrowserLineal._Tooltip = "Seleccionar múltiples artículos.";
                    _btBrowserLineal.Text = "Añadir artículos";

                }
                // Runs whatever the branch above did, so a custom table configured elsewhere is
                // loaded each time the grid is configured.
                _btBrowserLineal._LoadDataTablePersonalizado();
                _btBrowserLineal._Seleccion_Multiple = true;
                _btBrowserLineal._Click_Before += (ref bool tlAceptar) => { Evento_btBrowserArt_Click_Before(ref tlAceptar, _btBrowserLineal); };
                _btBrowserLineal._Click_After += (bool tlAceptar) => { Evento_btBrowserArt_Click_After(tlAceptar, ref _btBrowserLineal); };
                // F4 in the code column opens _btBrowserLineal; F5 on the same column opens the
                // article maintenance button.
                ewgridDetalle._TeclaF4("_Articulo", _btBrowserLineal);
            }
            // Filters the F4 browser just before it opens, so its list hides codes already in the
            // grid.
            ewgridDetalle._F4_BeforeClick += Evento_oManteGrid__F4_BeforeClick;
            ewgridDetalle._TeclaF5("_Articulo", _btManteArticulos);

            using (Mantegrid.ewDataGridViewTextBoxColumn lcColumna = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                lcColumna.Name = "_Nombre";
                lcColumna.HeaderText = "Nombre";
                lcColumna.ValueType = typeof(string);
                lcColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                lcColumna.Visible = true;
                lcColumna._NoParar = true;
                lcColumna.ReadOnly = true;
                lcColumna.ToolTipText = "Nombre artículo";
                ewgridDetalle._Grid.Columns.Add(lcColumna);
            }

            // Both branches read the same list, since the property is only a cast of _ewMante.
            if (_Clasificacion_Articulos != null)
            {
                ewgridDetalle._Grid.DataSource = _Clasificacion_Articulos._Articulos;
            }
            else
            {
                ewgridDetalle._Grid.DataSource = ((ClasificacionArticulos)_ewMante)._Articulos;
            }

            // DataPropertyName equals the column name, so "_Articulo" and "_Nombre" bind to the
            // row properties of those names.
            foreach (DataGridViewColumn lcCol in ewgridDetalle._Grid.Columns)
            {
                lcCol.DataPropertyName = lcCol.Name;
            }
        }

        /// <summary>
        /// Joins every non-empty code in _Articulos, each passed through DB.SQLString, into "
        /// CODIGO NOT IN (a,b)"; blank rows are skipped, and an empty list returns an empty string,
        /// which leaves the browser unfiltered.
        /// </summary>
        private String Form_Ajustar_Filtro()
        {
            string lcCondicion = string.Empty;
            foreach (ClasificacionArticulos.ArticulosClasifica lore in _Clasificacion_Articulos._Articulos.Where(loEle => { return !String.IsNullOrEmpty(loEle._Articulo); }))
            {
                if (!string.IsNullOrEmpty(lcCondicion))
                {
                    lcCondicion += ",";
                }
                lcCondicion += DB.SQLString(lore._Articulo);
            }
            if (!string.IsNullOrEmpty(lcCondicion))
            {
                lcCondicion = " CODIGO NOT IN (" + lcCondicion + ")";
            }
            return lcCondicion;
        }

        /// <summary>
        /// Binds the image path to _Foto, then shows only the file name in the picker: a path
        /// ending in "a.jpg" gives "a.jpg". A blank path, or the control's no-image state, clears
        /// the name.
        /// </summary>
        private void _BindImage()
        {
            if (imgArticuloItem1.DataBindings["_RutaElemento"] != null) { imgArticuloItem1.DataBindings[0].ReadValue(); }
            else { imgArticuloItem1.DataBindings.Add("_RutaElemento", _ewMante, "_Foto", true); }

            if (!imgArticuloItem1._Mostrando_Sin_Imagen)
            {
                if (!string.IsNullOrWhiteSpace(imgArticuloItem1._RutaElemento))
                {
                    txtSelFichero1._SafeFileName = new FileInfo(imgArticuloItem1._RutaElemento).Name;
                }
                else
                {
                    txtSelFichero1._SafeFileName = "";
                }
            }
            else
            {
                txtSelFichero1._SafeFileName = "";
            }
        }

        /// <summary>
        /// After a requested new row, EditOnEnter makes the new code cell start editing as soon as
        /// it is entered; any other added row just returns focus to the grid.
        /// </summary>
        void Evento_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (_lNuevaLinea)
            {
                ewgridDetalle._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
                _lNuevaLinea = false;
            }
            else
            {
                ewgridDetalle._Grid.Focus();
            }
        }

        void Evento_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Restores the normal edit mode that Evento_RowsAdded may have switched to
            // EditOnEnter.
            ewgridDetalle._Grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

            // Column 0 is _Articulo, the first column added in Form_Configurar_Grid.
            if (e.ColumnIndex == 0)
            {
                string lcCodigo = Convert.ToString(ewgridDetalle._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // Blank codes are allowed; a non-blank code must exist in GESTION.ARTICULO.
                // Otherwise the cell is cleared and reselected, and the clearing raises this event
                // again with a blank value that passes the check.
                if (!string.IsNullOrWhiteSpace(lcCodigo) && !_Clasificacion_Articulos._Existen_Registros("GESTION", new List<string>() { "ARTICULO" }, "CODIGO", lcCodigo))
                {
                    FUNCTIONS._MessageBox("El código del artículo no existe");
                    ewgridDetalle._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    ewgridDetalle._Grid.CurrentCell = ewgridDetalle._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                }
            }
        }

        /// <summary>
        /// Appends a blank row only when the list is empty or its last row already has a code, so
        /// the list never ends in more than one blank row; tnInsertLinea is not used.
        /// </summary>
        private void Evento_Row_New_Event(int tnInsertLinea)
        {
            if (_Clasificacion_Articulos._Articulos.Count > 0)
            {
                if (!String.IsNullOrWhiteSpace(_Clasificacion_Articulos._Articulos[_Clasificacion_Articulos._Articulos.Count - 1]._Articulo))
                {
                    // The flag is raised before Add so it is already true when the grid reports
                    // the added row.
                    _lNuevaLinea = true;// Importante, da dolores de cabeza cuando iba en el RowsAdded.
                    _oArticulosClasificaNova = new ClasificacionArticulos.ArticulosClasifica(_Clasificacion_Articulos, (DataRow)null);
                    _Clasificacion_Articulos._Articulos.Add(_oArticulosClasificaNova);
                    this.Refresh();
                }
            }
            else
            {
                _lNuevaLinea = true;// Importante, da dolores de cabeza cuando iba en el RowsAdded.
                _oArticulosClasificaNova = new ClasificacionArticulos.ArticulosClasifica(_Clasificacion_Articulos, (DataRow)null);
                _Clasificacion_Articulos._Articulos.Add(_oArticulosClasificaNova);
                this.Refresh();
            }
        }

        /// <summary>
        /// The grid row's index is used as the list index, which matches because the grid is bound
        /// to _Articulos.
        /// </summary>
        private void Evento_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (_Clasificacion_Articulos._Articulos.Count > 0)
            {
                _Clasificacion_Articulos._Articulos.RemoveAt(trRowDelete.Index);
                ewgridDetalle._Grid.Refresh();
            }
        }

        /// <summary>
        /// Appends each selected code that is not already listed, first dropping a trailing blank
        /// row. For example [A1, blank] with {A1, C3} selected gives [A1, C3]. The selection is
        /// then cleared so a later click does not add it again. The grid scrolls to the last row,
        /// and when the form is hidden the record is saved at once.
        /// </summary>
        private void Evento_btBrowserArt_Click_After(bool tlAceptar, ref btBrowArticulo toBotoOrigen)
        {
            if (toBotoOrigen._Codigo_List != null && toBotoOrigen._Codigo_List.Count > 0)
            {
                foreach (String lcCodigo in toBotoOrigen._Codigo_List.Keys)
                {
                    if (_Clasificacion_Articulos._Articulos.Count(ele => ele._Articulo == lcCodigo) == 0)
                    {
                        if (_Clasificacion_Articulos._Articulos.Count > 0 && string.IsNullOrWhiteSpace(_Clasificacion_Articulos._Articulos[_Clasificacion_Articulos._Articulos.Count - 1]._Articulo))
                        {
                            _Clasificacion_Articulos._Articulos.RemoveAt(_Clasificacion_Articulos._Articulos.Count - 1);
                        }

                        _oArticulosClasificaNova = new ClasificacionArticulos.ArticulosClasifica(_Clasificacion_Articulos, lcCodigo);
                        _Clasificacion_Articulos._Articulos.Add(_oArticulosClasificaNova);
                    }
                }
                toBotoOrigen._Codigo_List.Clear();

                // FirstDisplayedCell is null when the grid shows no cells, and scrolling is
                // skipped then.
                if (ewgridDetalle._Grid.FirstDisplayedCell != null)
                {
                    ewgridDetalle._Grid.FirstDisplayedCell = ewgridDetalle._Grid.Rows[ewgridDetalle._Grid.Rows.Count - 1].Cells[0];
                }
                if (!Visible)
                {
                    _Guardar();
                }
            }
        }

        /// <summary>
        /// Same steps as the btBrowArticulo overload, for the btBrowser passed by the grid's F4
        /// after-click event.
        /// </summary>
        private void Evento_btBrowserArt_Click_After(bool tlAceptar, ref btBrowser toBotoOrigen)
        {
            if (toBotoOrigen._Codigo_List != null && toBotoOrigen._Codigo_List.Count > 0)
            {
                foreach (String lcCodigo in toBotoOrigen._Codigo_List.Keys)
                {
                    if (_Clasificacion_Articulos._Articulos.Count(ele => ele._Articulo == lcCodigo) == 0)
                    {
                        if (_Clasificacion_Articulos._Articulos.Count > 0 && string.IsNullOrWhiteSpace(_Clasificacion_Articulos._Articulos[_Clasificacion_Articulos._Articulos.Count - 1]._Articulo))
                        {
                            _Clasificacion_Articulos._Articulos.RemoveAt(_Clasificacion_Articulos._Articulos.Count - 1);
                        }

                        _oArticulosClasificaNova = new ClasificacionArticulos.ArticulosClasifica(_Clasificacion_Articulos, lcCodigo);
                        _Clasificacion_Articulos._Articulos.Add(_oArticulosClasificaNova);
                    }
                }
                toBotoOrigen._Codigo_List.Clear();

                if (ewgridDetalle._Grid.FirstDisplayedCell != null)
                {
                    ewgridDetalle._Grid.FirstDisplayedCell = ewgridDetalle._Grid.Rows[ewgridDetalle._Grid.Rows.Count - 1].Cells[0];
                }
                if (!Visible)
                {
                    _Guardar();
                }
            }
        }

        /// <summary>
        /// Cancels the browser through tlOk when the form or the record is read-only; otherwise
        /// narrows the browser to codes not yet listed.
        /// </summary>
        private void Evento_btBrowserArt_Click_Before(ref bool tlOk, btBrowArticulo toBotoOrigen)
        {
            if (_ReadOnly || ((ClasificacionArticulos)_ewMante)._Validar_Solo_Lectura())
            {
                _MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Solo lectura\".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                tlOk = false;
            }
            else
            {
                toBotoOrigen._Condicion = Form_Ajustar_Filtro();
            }
        }
        /// <summary>
        /// Wired by the designer; it does nothing.
        /// </summary>
        private void tpGeneral_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired by the designer; it does nothing.
        /// </summary>
        private void txtSelFichero1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the chosen image and writes its path back into _Foto through the binding that
        /// _BindImage added, when such a binding exists.
        /// </summary>
        private void txtSelFichero1__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (sender != null)
            {
                imgArticuloItem1._RutaElemento = tcRuta;
                if (imgArticuloItem1.DataBindings.Count > 0)
                {
                    imgArticuloItem1.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// Unsubscribes before calling _BindImage, so this handler runs for the first load only and
        /// the reread inside _BindImage cannot call it again.
        /// </summary>
        private void imgArticuloItem1__Evento_Imgen_Cargada(object sender, EventArgs e)
        {
            if (sender != null)
            {
                imgArticuloItem1._Imgen_Cargada -= imgArticuloItem1__Evento_Imgen_Cargada;
                _BindImage();
            }
        }

        private void Evento_oManteGrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            if (sender != null && sender is Mantegrid)
            {
                // Acts only when the current cell is in the _Articulo column; F4 in other columns
                // leaves the browser's condition as it is.
                if (((Mantegrid)sender)._CurrentCel.ColumnIndex == ewgridDetalle._Grid.Columns.IndexOf(ewgridDetalle._Grid.Columns["_Articulo"]))
                {
                    if (((Mantegrid)sender)._CurrentCel.IsInEditMode && ((Mantegrid)sender)._Grid.IsCurrentCellDirty)
                    {//Importantísimo, para que no de error la búsqueda se pide al Grid que confirme los cambios sin respetar el evento LostFocus.
                        ((Mantegrid)sender)._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }

                    // The filter reads _Articulos, so the commit above is what puts the code just
                    // typed into the NOT IN list.
                    toBrowser._Condicion = Form_Ajustar_Filtro();
                }
            }
        }
    }
}
