/*
 * Shows the VAT check rows that the document returns, lets the user choose an optional tax type
 * for each article line, and on accept writes the chosen type to the matching document lines and
 * recalculates their prices. The constructor reads the tax name and attaches the cell handler.
 * Load then relabels the form, builds the grid over the document's DataTable, ticks every row and
 * locks editing when the document or form is read-only. The optional code can be typed, which is
 * checked against TIPO_IVA, picked with the browser (F4) or created with the assistant. The
 * maintenance button (F5) opens on the current code. _Documento must be set before the form loads,
 * because both preparation and accept go through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmComprobacionIva : FormDialog
    {
        /// <summary>
        /// Table returned by _Documento._ComprobacionIVA() and used as the grid's data source.
        /// </summary>
        private DataTable ldtCompIva;
        /// <summary>
        /// Objeto instanciado del documento
        /// </summary>
        private dynamic _oDocumento;
        /// <summary>
        /// Dynamic document object, so its members are resolved at runtime. It must provide
        /// _Lineas, _ComprobacionIVA, _EnUso, _Solo_Lectura and _MessageBox.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        /// <summary>
        /// Enum. para las cabeceras del grid.
        /// </summary>
        public enum  NomColsComprobacionIva
        {
            /// <summary>
            /// Each member's ToString() is used as a grid column Name, and every cell lookup goes
            /// through these names, so renaming a member renames its column everywhere.
            /// </summary>
            Codigo,
            Articulo,
            Iva_Ant,
            Iva_Art,
            Iva_Opc,
            Descripcion,
            Sel,
            Linea
        }

        /// <summary>
        /// Defaults to "IVA" and is replaced in the constructor by the trimmed wc_IVA variable. It
        /// feeds column headers, titles, tooltips and the unknown-code message.
        /// </summary>
        private string cNombreImpuesto = "IVA";
        public frmComprobacionIva()
        {
            InitializeComponent();
            // Overrides the "IVATICK" screen code that InitializeComponent has just assigned.
            _Pantalla = "COMPIVA";
            this.btManteIvaOpc._NombreManteNet = "TIPO_IVA";
            this.btBrowserIvaOpc.NombreMantenimiento = "TIPO_IVA";
            // The global variable lookup and the grid handler are attached only when not in design
            // mode.
            if (!DesignMode)
            {
                cNombreImpuesto = brinoria.@global.EW_GLOBAL._GetVariable("wc_IVA").ToString().Trim();
                ewgridArticulos.CellValueChanged += new DataGridViewCellEventHandler(ewgridArticulos_CellValueChanged);
            }
        }

        /// <summary>
        /// Preparation runs on Load rather than in the constructor, so the caller can assign
        /// _Documento in between.
        /// </summary>
        private void frmComprobacionIva_Load(object sender, EventArgs e)
        {
            _PrepararFormulario();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string tcCodigo;
            string tcIvaNuevo;
            //Seleccionar las líneas marcadas y asignar el tipo de iva en el documento y recalcular el precio.
            foreach (DataGridViewRow fila in ewgridArticulos.Rows)
            {
                // Convert.ToBoolean returns false for a null Sel cell. The null test must come
                // before the ToString() call that follows it.
                if (
                    Convert.ToBoolean(fila.Cells[NomColsComprobacionIva.Sel.ToString()].Value) && //Si está seleccionada.
                    fila.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value != null && //No está vacío
                    !string.IsNullOrWhiteSpace(fila.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value.ToString())//Contiene un valor.
                    )
                {
                    tcCodigo = fila.Cells[NomColsComprobacionIva.Linea.ToString()].Value.ToString();
                    tcIvaNuevo = fila.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value.ToString();
                    foreach (dynamic lineaDocumento in _Documento._Lineas)
                    {
                        if (lineaDocumento._Linea.ToString().Trim() == tcCodigo.Trim())
                        {
                            lineaDocumento._TipoIva = tcIvaNuevo;
                            //Recalculamos el precio de la línea del documento.
                            lineaDocumento._ComprobacionesCalculoPreciosLinea();
                            // Only the first matching line is updated.
                            break;//Al haber encontrado la linea nos salimos del foreach.
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Comprueba las condiciones y prepara el formulario
        /// </summary>
        void _PrepararFormulario()
        {
            // The order matters: the Sel and Iva_* columns must exist before rows are ticked and
            // before columns are locked by name. The literals are appended with +=, so this should
            // run only once.
            establecerLiteralesNombreImpuesto();

            // Makes the dialog non-resizable.
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            definirColumnasDelGrid();
            marcarRegistrosComoSeleccionados();
            aplicarReadOnly();
        }
        /// <summary>
        /// Carga los datos de comprobación de IVA del documento y crea las columnas del grid
        /// </summary>
        private void definirColumnasDelGrid()
        {
            ewgridArticulos.AutoGenerateColumns = false;
            #region Recupero los diferentes tipos de IVA del artículo.
            // With auto-generation off, only the columns defined below are shown. Bound columns
            // take their data through DataPropertyName.
            ewgridArticulos.AutoGenerateColumns = false;
            // The returned table is expected to have the columns Articulo, Definicion, IvaAnt,
            // IvaArt and Linea.
            ldtCompIva = _Documento._ComprobacionIVA();
            ewgridArticulos.DataSource = ldtCompIva;
            #endregion

            // The last four arguments are fill, visible, _NoParar and read-only. All four data
            // columns are read-only, and only Articulo stretches to fill the remaining width.
            crearColumnaText(NomColsComprobacionIva.Codigo.ToString(), "Código", "Articulo", 105, false, true, true, true);
            crearColumnaText(NomColsComprobacionIva.Articulo.ToString(), "Artículo", "Definicion", 165, true, true, true, true);
            crearColumnaText(NomColsComprobacionIva.Iva_Ant.ToString(), cNombreImpuesto + " Ant.", "IvaAnt", 85, false, true, true, true);
            crearColumnaText(NomColsComprobacionIva.Iva_Art.ToString(), cNombreImpuesto + " Art.", "IvaArt", 85, false, true, true, true);
            // Iva_Opc is unbound and editable. Its input is limited to two characters, the same
            // width the cell handler pads codes to.
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn dcmiva = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dcmiva.Name = NomColsComprobacionIva.Iva_Opc.ToString();
                dcmiva.HeaderText = cNombreImpuesto + " Opc.";
                dcmiva.ValueType = typeof(string);
                dcmiva.MaxInputLength = 2;
                dcmiva.Width = 85;
                dcmiva.Visible = true;
                dcmiva._NoParar = false;
                dcmiva.ReadOnly = false;
                ewgridArticulos.Columns.Add(dcmiva);
            }
            // An empty DataPropertyName leaves Descripcion unbound. It is filled by the code
            // lookups and cleared when the code is blanked.
            crearColumnaText(NomColsComprobacionIva.Descripcion.ToString(), "Descripción", "", 120, false, true, true, true);
            // Sel is an unbound checkbox. It is ticked for every row on open and locked in
            // read-only mode.
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn dgvcmdcb = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                dgvcmdcb.Name = NomColsComprobacionIva.Sel.ToString();
                dgvcmdcb.HeaderText = "Sel.";
                dgvcmdcb.ValueType = typeof(bool);
                dgvcmdcb.Visible = true;
                dgvcmdcb._NoParar = false;
                dgvcmdcb.Width = 40;
                ewgridArticulos.Columns.Add(dgvcmdcb);
            }
            // Hidden column bound to the document line number. Accept uses it as the key to find
            // the matching line in _Documento._Lineas.
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn dcmlin = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dcmlin.Name = NomColsComprobacionIva.Linea.ToString();
                dcmlin.HeaderText = "Linea";
                dcmlin.ValueType = typeof(int);
                dcmlin.Width = 100;
                dcmlin.Visible = false;
                dcmlin._NoParar = false;
                dcmlin.DataPropertyName = "Linea";

                ewgridArticulos.Columns.Add(dcmlin);
            }

        }

        /// <summary>
        /// Marca todos los registros como seleccionados.
        /// </summary>
        private void marcarRegistrosComoSeleccionados()
        {
            // Every row starts ticked, so accepting without changes applies every row that has an
            // optional code.
            foreach (DataGridViewRow row in ewgridArticulos.Rows)
            {
                row.Cells[NomColsComprobacionIva.Sel.ToString()].Value = true;
            }
        }
        /// <summary>
        /// Si el formulario es de sólo lectura o el documento está en uso o es de sólo lectura,
        /// deshabilita la aceptación y la búsqueda y bloquea las columnas editables del grid.
        /// </summary>
        private void aplicarReadOnly()
        {
            // The form is locked when it is read-only, or when the document is in use or marked
            // read-only. The dynamic flags are cast to bool before they are combined.
            if (_ReadOnly || (bool)((bool)_Documento._EnUso || (bool)_Documento._Solo_Lectura))
            {
                //Los campos sólo se pueden rellenar si no hay atributo sólo lectura.
                btDocAceptar1.Enabled = false;
                btBrowserIvaOpc.Enabled = false;
                ewgridArticulos.Columns[NomColsComprobacionIva.Iva_Art.ToString()].ReadOnly = true;
                ewgridArticulos.Columns[NomColsComprobacionIva.Sel.ToString()].ReadOnly = true;
                ewgridArticulos.Columns[NomColsComprobacionIva.Iva_Opc.ToString()].ReadOnly = true;
            }
        }
        /// <summary>
        /// Sustituye en todos los literales que se usan el valor de la variable de
        /// entorno del nombre de impuesto.
        /// </summary>
        private void establecerLiteralesNombreImpuesto()
        {
            // The designer texts end in "tipo de " or "Tipos de ", so appending the tax name
            // gives, for example, "Tipos de IVA".
            this.Text = "Comprobación de " + cNombreImpuesto;
            ewTitulo._Titulo += cNombreImpuesto;
            ewlblTiposIva.Text += cNombreImpuesto;
            btBrowserIvaOpc._Titulo = "Listado de tipos de " + cNombreImpuesto;
            btBrowserIvaOpc._Tooltip = "Consulta de tipos de " + cNombreImpuesto;
            btManteIvaOpc._Tooltip = "Mantenimiento de tipos de " + cNombreImpuesto;
        }
        /// <summary>
        /// Crea una columna de tipo texto para el grid de artículos.
        /// </summary>
        private void crearColumnaText(string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlNoParar = false, bool tlReadOnly = false)
        {
            // Builds a text column from the arguments and adds it to the grid. It is bound only
            // when tcDataProperty names a table column.
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn dcmajio = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dcmajio.Name = tcName;
                dcmajio.HeaderText = tcHeader;
                dcmajio.ValueType = typeof(string);
                dcmajio.Width = tnWidth;
                dcmajio.Visible = tlVisible;
                dcmajio._NoParar = tlNoParar;
                dcmajio.ReadOnly = tlReadOnly;
                dcmajio.DataPropertyName = tcDataProperty;
                if (tlFill)
                {
                    dcmajio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                ewgridArticulos.Columns.Add(dcmajio);
            }
        }
        /// <summary>
        /// Cuando pulsa "aceptar" en la búsqueda de IVA opcional, introduce el código en el grid.
        /// </summary>
        private void btBrowser1__Click_After(bool tlAceptar)
        {
            // Acts only when the user accepted, a row is current and a code was chosen. The
            // description is read from TIPO_IVA.nombre in GESTION. Setting Iva_Opc also raises
            // CellValueChanged, but that handler validates only when the current cell is in the
            // Iva_Opc column.
            if (ewgridArticulos.CurrentRow != null && !string.IsNullOrWhiteSpace(btBrowserIvaOpc._Codigo) && tlAceptar)
            {
                ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value = btBrowserIvaOpc._Codigo;
                ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Descripcion.ToString()].Value =
                    Convert.ToString(
                        brinoria.db.DB.SQLValor(
                            "TIPO_IVA",
                            "codigo",
                            btBrowserIvaOpc._Codigo,
                            "nombre",
                            "GESTION")
                     );
            }
        }
        /// <summary>
        /// Cuando se pincha en el botón del mantenimiento de tipo de iva, carga el valor del código en el mantenimiento
        /// </summary>
        private void btManteIvaOpc__Click_Before(ref bool tlOk)
        {
            // Passes the current row's optional code so the maintenance screen opens on it. tlOk
            // is left unchanged, so the click goes ahead.
            if (ewgridArticulos.CurrentRow != null)
            {
                if (ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value != null)
                {
                    btManteIvaOpc._Codigo = ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value.ToString();
                }
            }
        }
        /// <summary>
        /// Runs for any cell change but acts only when the current cell is in Iva_Opc. A typed "2"
        /// is padded to "02" for the lookup, while the cell keeps what was typed. A known code
        /// fills Descripcion. An unknown code shows an error and resets the cell to two spaces,
        /// which raises this handler again; that value trims to empty and clears Descripcion.
        /// </summary>
        private void ewgridArticulos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string lcCodigo = "";
            Dictionary<string, Object> dicReg = new Dictionary<string, object>();
            if (ewgridArticulos.CurrentRow == null)
            {
                return;
            }
            if (ewgridArticulos.Columns[NomColsComprobacionIva.Iva_Opc.ToString()].Index == ewgridArticulos.CurrentCell.ColumnIndex)
            {
                lcCodigo = Convert.ToString(this.ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value).Trim();
                if (lcCodigo.Length > 0)
                {
                    if (lcCodigo.Length < 2)
                    {
                        lcCodigo = lcCodigo.PadLeft(2, '0');
                    }
                    dicReg = brinoria.db.DB.SQLREGValor("TIPO_IVA", "codigo", lcCodigo, "GESTION");
                    if (Convert.ToString(dicReg["codigo"]) == lcCodigo)
                    {
                        this.ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Descripcion.ToString()].Value = Convert.ToString(dicReg["nombre"]);
                    }
                    else
                    {
                        _Documento._MessageBox("Código de tipo de "+cNombreImpuesto+" inexistente.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        this.ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value = new string(' ', 2);

                    }
                }
                else
                {
                    this.ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Descripcion.ToString()].Value = "";
                }
            }
        }
        /// <summary>
        /// Procesamos las teclas del formulario
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F4 opens the tax-type list and F5 opens its maintenance. The base call still
            // processes the key afterwards.
            if (keyData == (Keys.F4))
            {
                this.btBrowserIvaOpc.PerformClick();
            }
            if (keyData == (Keys.F5))
            {
                this.btManteIvaOpc.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btAsistenteTipoIVA1__Click_After(bool tlOk)
        {
            // Ignored when the form is read-only. Otherwise it puts the code the assistant has
            // just created into the current row and looks up its name, as the browser handler
            // does.
            if (!_ReadOnly && ewgridArticulos.CurrentRow != null && !string.IsNullOrWhiteSpace(btAsistenteTipoIVA1._CodigoCreado) && tlOk)
            {
                ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Iva_Opc.ToString()].Value = btAsistenteTipoIVA1._CodigoCreado;
                ewgridArticulos.CurrentRow.Cells[NomColsComprobacionIva.Descripcion.ToString()].Value =
                    Convert.ToString(
                        brinoria.db.DB.SQLValor(
                            "TIPO_IVA",
                            "codigo",
                            btAsistenteTipoIVA1._CodigoCreado,
                            "nombre",
                            "GESTION")
                     );
            }
        }
    }
}
