namespace brinoria.formul.Forms
{
    using brinoria.@global;
    using brinoria.articulo;
    using brinoria.db;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using static brinoria.objetos.UserControls.Mantegrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class frmModifPvpPendientes : FormDialog
    {
        private string _Error_Message = "";
        private List<string> _lstTarifas = null;
        private bool _lPermitirActualizarCambiosABd = true;          /* Indica si se va a permitir realizar la actualización de los cambios pendientes de aplicar desde esta pantalla o no. */
			public bool _SalidaConAceptar = false;           /* Propiedad que indica si la salida de la pantalla es por le botón Aceptar (true) o por el botón X */

        private Dictionary<string, string> _lstConjuntosCambiosPvpBorrar = new Dictionary<string, string>();    /* Diccionario que almacena los conjuntos de cambios a eliminar  (clave: código del conjunto de cambios, valor: tarifa del conjunto de cambios). */

        private DataTable _dtModifPvpPendientres = new DataTable();
        private IContainer components = null;
        private ewPanelTitulo ewPanelTituloModifPendi;
      
        private ewgrid ewgridModifPendi;
        private ewbutton ewbtBorrar;
        private ewlabel ewlblMensaje;

        public frmModifPvpPendientes(bool tlPermitirActualizarPreciosABd = true, List<string> tlstTarifas = null)
        {
            InitializeComponent();

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = true;

            _lPermitirActualizarCambiosABd = tlPermitirActualizarPreciosABd;
            _lstTarifas = tlstTarifas;

            ewlblMensaje.Text = "";
            ewlblMensaje.Visible = false;

            _Pantalla = "MODIFPVPPENDI";

            if (!this.DesignMode)
            {
                obtenerDtCambiosPvpPendientes();

                configurarBotones();
            }
        }


        /* Configura los botones: le asigna iconos y propiedades. */
        private void configurarBotones()
        {
            ewbtBorrar.Image = brinoria.images.Properties.Resources.anul_linea_16;
            ewbtBorrar.ImageAlign = ContentAlignment.MiddleLeft;
            ewbtBorrar.TextAlign = ContentAlignment.MiddleRight;

            ewbtBorrar._Tooltip= "Elimina el conjunto de cambios de PVP pendientes de aplicar seleccionado.";
            ewbtBorrar.Click += new EventHandler(ewbtBorrar_Click);
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The grid is built in OnLoad instead of the constructor, where the data is loaded.
            // This is also where the columns' ReadOnly state is set from _NivelAcceso.
            configurarGrid();
        }


        /* Evento generado al hacer clic en una celda del grid. */
        private void ewgridModifPendi_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes mean a header click. Return early so Columns and Rows are not
            // indexed out of range.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string lcColumnName = ewgridModifPendi.Columns[e.ColumnIndex].Name;
            if (lcColumnName == "ActuPrecios")
            {
                if (!_lPermitirActualizarCambiosABd)
                {
                    _MessageBox("No está permitida esta operación desde la pantalla de resultados del listado.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                    return;
                }
            }
            else if (lcColumnName== "SelectColor")
	        {
                clickBtSelectColor(e.RowIndex);
            }
            else if (lcColumnName== "Usuario")
	        {
                /* Si el tipo es automático, bloqueo la celda de usuario. */
                DataRowView lrRow = ewgridModifPendi.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (lrRow == null)
                    return;

                // Type 1 (automatic update) needs no recipient, so the user cell is locked for
                // those rows. The check runs on click, so it always reflects the row's current
                // Tipo.
                ewgridModifPendi.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = (Convert.ToInt32(lrRow["Tipo"]) == 1);
            }
            else if (lcColumnName== "ActuTariRela")
	        {
                /* Sólo está permitida la actualización de tarifas relacionadas si el tipo de actualización es automática. */
                DataRowView lrRow = ewgridModifPendi.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (lrRow == null)
                     return;

                // Related lists can only be flagged for type 1. The cell is locked for type 2
                // (notification) rows.
                ewgridModifPendi.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = (Convert.ToInt32(lrRow["Tipo"]) == 2);
	        }
        }


        /* Evento generado al producirse un cambio en un valor de una celda */
        private void ewgridModifPendi_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes come from header cells and have no bound row.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            string lcColumnName = ewgridModifPendi.Columns[e.ColumnIndex].Name;
            if (lcColumnName == "Tipo" || lcColumnName == "Fecha" || lcColumnName == "Usuario" || lcColumnName == "ActuTariRela")
            {
                /* Marco el registro como que ha sufrido cambios respecto al original. */
                DataRowView lrRow = ewgridModifPendi.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (lrRow != null)
                {
                    // Only rows flagged here are saved on Accept, so any editable header field
                    // must set this flag.
                    lrRow["modificado"] = true;

                    /* Si el tipo es automático, quito el usuario. */
                    if (Convert.ToInt32(lrRow["Tipo"]) == 1)
                        lrRow["usuario"] = "";
                }

                /* Si se cambia el tipo a notificación (2), desmarco el actualizar tarifas relacionadas. */
                if (lcColumnName == "Tipo" && Convert.ToInt32(lrRow["Tipo"]) == 2)
                    lrRow["actutarirela"] = false;
            }
        }


        /* Evento generado al situarse el cursor en una celda */
        private void ewgridModifPendi_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (ewgridModifPendi.Columns[e.ColumnIndex].Name == "SelectColor")
            {
                // The tooltip is set only once per cell, the first time the mouse enters it.
                if (String.IsNullOrWhiteSpace(ewgridModifPendi.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText))
                    ewgridModifPendi.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Selecciona el color con el que se mostrarán en el listado " + Environment.NewLine +
                                                                                            "los cambios de precios del conjunto de cambios seleccionado.";
            }
        }


        private void ewbtBorrar_Click(object sender, EventArgs e)
        {
            /* Elimina el registro (conjunto de cambios) correspondiente a la fila actual del grid de la pantalla del grid. */

            /* Controles. */
            if (ewgridModifPendi.CurrentCell == null) 
                return;

            // CurrentCell was checked just above, so CurrentRow is not null here.
            DataRowView lrConjuntoCambios = (DataRowView) ewgridModifPendi.CurrentRow.DataBoundItem;
            if (lrConjuntoCambios == null) 
                return;

            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
                _MessageBox("No tiene permisos para realizar esta operación.",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                return;
            }

            if (!_lPermitirActualizarCambiosABd)
            {
                _MessageBox("No está permitida esta operación desde la pantalla de resultados del listado.",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                return;
            }

            /* Solicito confirmación para la eliminación. */
            int lnFilaGrid = ewgridModifPendi.CurrentRow.Index;
            string lcTarifa = Convert.ToString(lrConjuntoCambios["codtarifa"]);
            if (_MessageBox("¿Está seguro de eliminar el conjunto de cambios de PVP pendientes de aplicar, correspondiente a la tarifa '" + lcTarifa + "'?", 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                // Each change-set code can be queued only once. A second Add with the same key
                // would throw, but the row is removed from the grid right after, so it can no
                // longer be selected.
                _lstConjuntosCambiosPvpBorrar.Add(Convert.ToString(lrConjuntoCambios["codigo"]), lcTarifa);

                /* Elimino el registro visualmente (sólo visualmente, en realidad se elimina al aceptar la pantalla, tras la confirmación correspondiente). */
                eliminarRowVisualConjuntoCambios(lnFilaGrid);
            }
        }


        /* Configuro el grid con las opciones pertinentes (columnas, previsualización, formatos, etc.) */
        private void configurarGrid()
        {
            /* Propiedades generales del grid. */
            ewgridModifPendi.AutoGenerateColumns = false;
            ewgridModifPendi.AllowUserToOrderColumns = false; /* No se puede alterar el orden de las columnas con el ratón. */
            ewgridModifPendi.AllowUserToResizeColumns = true;  /* El tamaño de las columnas se puede modificar con el ratón. */
            ewgridModifPendi.AllowUserToResizeRows = false;    /* El tamaño de las filas no se puede modificar con el ratón. */
            ewgridModifPendi.AllowUserToAddRows = false;    /* No se pueden añadir más filas. */
            ewgridModifPendi.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; /* No se puede modificar el tamaño de la cabecera con el ratón. */

            /* Definición de columnas del grip. */
            /* #1 Columna (Tarifa). */
            ewDataGridViewTextBoxColumn ewgcColumnaTarifa = new ewDataGridViewTextBoxColumn();
            ewgcColumnaTarifa.Name = "Tarifa";
            ewgcColumnaTarifa.HeaderText = "Tarifa";
            ewgcColumnaTarifa.ValueType = typeof(string);
            ewgcColumnaTarifa.Width = 80;
            ewgcColumnaTarifa.ReadOnly = true;
            ewgcColumnaTarifa.Visible = true;
            ewgcColumnaTarifa._NoParar = false;
            ewgcColumnaTarifa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewgcColumnaTarifa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewgcColumnaTarifa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridModifPendi.Columns.Add(ewgcColumnaTarifa);

            /* #2 Columna (Tipo). */
            ewDataGridViewComboBoxColumn ewgcColumnaTipo = new ewDataGridViewComboBoxColumn();
            ewgcColumnaTipo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaTipo.HeaderText = "Tipo";
            ewgcColumnaTipo.Name = "Tipo";
            ewgcColumnaTipo.ValueType = typeof(int);
            ewgcColumnaTipo.Width = 170;
            ewgcColumnaTipo.DisplayMember = "tipo"; /* Campo de la fuente de datos de la combo que se presenta en el grid. */
            ewgcColumnaTipo.ValueMember = "codigo"; /* Clave que se registra al elegir un item de la combo para que se asocie al dataset. */
            ewgcColumnaTipo.DataSource = tiposActualizacionPvp(); /* Fuente de datos de la combo. */
            // A user without full access sees the type, date, user and flag columns as read-only.
            // aceptarValidaciones also refuses Accept for that user.
            ewgcColumnaTipo.ReadOnly = (_NivelAcceso == _TiposAccesosPantalla.Completo) ? false :true; /* Sólo permito modificar la columna si la pantalla está accesible como completo. */
            ewgcColumnaTipo.Visible = true;
            ewgcColumnaTipo._NoParar = false;
            ewgcColumnaTipo.FlatStyle = FlatStyle.Flat;
            ewgcColumnaTipo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewgcColumnaTipo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgcColumnaTipo.MaxDropDownItems = 10;
            ewgcColumnaTipo.SortMode = DataGridViewColumnSortMode.NotSortable;
            ewgridModifPendi.Columns.Add(ewgcColumnaTipo);

            /* #3 Columna (Fecha). */
            CalendarColumn ewgcColumnaFecPack = new CalendarColumn();
            ewgcColumnaFecPack.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaFecPack.HeaderText = "Fecha";
            ewgcColumnaFecPack.Name = "Fecha";
            ewgcColumnaFecPack.ValueType = typeof(DateTime);
            ewgcColumnaFecPack.Width = 105;
            ewgcColumnaFecPack.ReadOnly = (_NivelAcceso == _TiposAccesosPantalla.Completo) ? false :true; /* Sólo permito modificar la columna si la pantalla está accesible como completo. */
            ewgcColumnaFecPack.Visible = true;
            ewgcColumnaFecPack._NoParar = false;
            ewgcColumnaFecPack.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaFecPack.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridModifPendi.Columns.Add(ewgcColumnaFecPack);

            /* #4 Columna (Usuario). */
            ewDataGridViewComboBoxColumn ewgcColumnaUsuario = new ewDataGridViewComboBoxColumn();
            ewgcColumnaUsuario.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaUsuario.HeaderText = "Usuario";
            ewgcColumnaUsuario.Name = "Usuario";
            ewgcColumnaUsuario.ValueType = typeof(string);
            ewgcColumnaUsuario.Width = 140;
            ewgcColumnaUsuario.DisplayMember = "codigo";            /* Campo de la fuente de datos de la combo que se presenta en el grid. */
            ewgcColumnaUsuario.ValueMember = "codigo";               /* Clave que se registra al elegir un item de la combo para que se asocie al dataset. */
            // The user list comes from FUNCTIONS._Usuarios. Code is both the display text and the
            // stored value, so usuario must match one of those codes.
            ewgcColumnaUsuario.DataSource = FUNCTIONS._Usuarios(true);    /* Fuente de datos de la combo. */
            ewgcColumnaUsuario.ReadOnly = (_NivelAcceso == _TiposAccesosPantalla.Completo) ? false : true; /* Sólo permito modificar la columna si la pantalla está accesible como completo. */
            ewgcColumnaUsuario.Visible = true;
            ewgcColumnaUsuario._NoParar = false;
            ewgcColumnaUsuario.FlatStyle = FlatStyle.Flat;
            ewgcColumnaUsuario.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ewgcColumnaUsuario.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgcColumnaUsuario.MaxDropDownItems = 10;
            ewgcColumnaUsuario.SortMode = DataGridViewColumnSortMode.NotSortable;
            ewgridModifPendi.Columns.Add(ewgcColumnaUsuario);

            /* #5 Columna (Actualizar tarifas relacionadas). */
            ewDataGridViewCheckBoxColumn ewgcColumnaActuTariRela = new ewDataGridViewCheckBoxColumn();
            ewgcColumnaActuTariRela.Name = "ActuTariRela";
            ewgcColumnaActuTariRela.HeaderText = "Act. tari. relacionadas";
            ewgcColumnaActuTariRela.ValueType = typeof(bool);
            ewgcColumnaActuTariRela.Width = 140;
            ewgcColumnaActuTariRela.ReadOnly = (_NivelAcceso == _TiposAccesosPantalla.Completo) ? false : true;   /* Sólo permito modificar la columna si la pantalla está accesible como completo. */
            ewgcColumnaActuTariRela.Visible = true;
            ewgcColumnaActuTariRela._NoParar = false;
            ewgcColumnaActuTariRela.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaActuTariRela.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaActuTariRela.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridModifPendi.Columns.Add(ewgcColumnaActuTariRela);

            /* #6 Columna (Texto vacío para mostrar el color elegido). */
            ewDataGridViewTextBoxColumn ewgcColumnaTxtVacio = new ewDataGridViewTextBoxColumn();
            ewgcColumnaTxtVacio.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaTxtVacio.HeaderText = " Color para precios modificados";
            ewgcColumnaTxtVacio.Name = "TextoVacio";
            ewgcColumnaTxtVacio.ValueType = typeof(string);
            ewgcColumnaTxtVacio.Width = 130;
            ewgcColumnaTxtVacio.ReadOnly = true;
            ewgcColumnaTxtVacio.Visible = true;
            ewgcColumnaTxtVacio._NoParar = false;
            ewgcColumnaTxtVacio.SortMode = DataGridViewColumnSortMode.NotSortable;
            ewgcColumnaTxtVacio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaTxtVacio.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridModifPendi.Columns.Add(ewgcColumnaTxtVacio);

            /* #7 Columna (Botón de selección de color). */
            ewDataGridViewButtonColumn ewgcColumnaBtEligeColor = new ewDataGridViewButtonColumn();
            ewgcColumnaBtEligeColor.Name = "SelectColor";
            ewgcColumnaBtEligeColor.HeaderText = "";
            ewgcColumnaBtEligeColor.Text = "...";
            ewgcColumnaBtEligeColor.Width = 25;
            ewgcColumnaBtEligeColor.UseColumnTextForButtonValue = true;
            // With UseColumnTextForButtonValue every row shows "...". Clicks reach
            // clickBtSelectColor through CellClick.
            ewgcColumnaBtEligeColor.ValueType = typeof(ewbutton);
            ewgcColumnaBtEligeColor.SortMode = DataGridViewColumnSortMode.NotSortable;
            ewgcColumnaBtEligeColor._NoParar = true;
            ewgcColumnaBtEligeColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridModifPendi.Columns.Add(ewgcColumnaBtEligeColor);

            /* #8 Columna (Actualizar precios). */
            ewDataGridViewCheckBoxColumn ewgcColumnaActuPrecios = new ewDataGridViewCheckBoxColumn();
            ewgcColumnaActuPrecios.Name = "ActuPrecios";
            ewgcColumnaActuPrecios.HeaderText = "Actualizar precios";
            ewgcColumnaActuPrecios.ValueType = typeof(bool);
            ewgcColumnaActuPrecios.Width = 120;
            // Applying prices needs both full access and the constructor flag. CellClick repeats
            // the flag check to show a message.
            ewgcColumnaActuPrecios.ReadOnly = (_NivelAcceso == _TiposAccesosPantalla.Completo && _lPermitirActualizarCambiosABd) ? false : true;
            ewgcColumnaActuPrecios.Visible = true;
            ewgcColumnaActuPrecios._NoParar = false;
            ewgcColumnaActuPrecios.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaActuPrecios.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgcColumnaActuPrecios.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridModifPendi.Columns.Add(ewgcColumnaActuPrecios);

            /* Introduzco la fuente de datos en el grid. */
            ewgridModifPendi.DataSource = _dtModifPvpPendientres;

            /* Establezco el dataPropertyName de las columnas del grid con su nombre. */
            foreach (DataGridViewColumn column in ewgridModifPendi.Columns) 
                column.DataPropertyName = column.Name;

            /* Coloreo con el color correspondiente las celdas sin texto (muestran el color elegido). */
            foreach (DataGridViewRow r in ewgridModifPendi.Rows)
            {
                // Colours are stored as Win32 integers. A stored value that translates to black
                // leaves the cell with its default background, so black shows the same as "no
                // colour chosen".
                Color loColor = ColorTranslator.FromWin32(Convert.ToInt32((r.DataBoundItem as DataRowView)["color"]));
                if (loColor != Color.Black)
                    r.Cells["textovacio"].Style.BackColor = loColor;
            }

            /* Asigno los eventos. */
            ewgridModifPendi.CellClick += new DataGridViewCellEventHandler(ewgridModifPendi_CellClick);
            ewgridModifPendi.CellValueChanged += new DataGridViewCellEventHandler(ewgridModifPendi_CellValueChanged);
            ewgridModifPendi.CellMouseEnter += new DataGridViewCellEventHandler(ewgridModifPendi_CellMouseEnter);
        }


        /* Obtiene el dataset con los conjuntos de cambios pendientes. */
        private void obtenerDtCambiosPvpPendientes()
        {
            string lcSqlFiltroTarifas = "";
            if (_lstTarifas!= null)
            {
                lcSqlFiltroTarifas = "and c.tarifa in (";
                foreach (string lcTarifa in _lstTarifas)
                    lcSqlFiltroTarifas += DB.SQLString(lcTarifa) + ",";

                // Drops the trailing comma, so for tarifas A and B the filter ends as "in
                // ('A','B') ". An empty non-null list would leave "in ) " and break the query, so
                // callers pass null rather than an empty list when no filter is wanted.
                lcSqlFiltroTarifas = lcSqlFiltroTarifas.Substring(0, lcSqlFiltroTarifas.Length - 1);    /* Quito la última coma. */
                lcSqlFiltroTarifas += ") ";
            }

            // One row per change set: the query groups by c.codigo and wraps every header column
            // in max(), because the join with d_act_pvp repeats the header once per line. Sets
            // whose lines all have an empty articulo drop out. textovacio, actuprecios and
            // modificado are grid-only columns that start blank or false.
            string lcSql =
                "select c.codigo, max(c.tarifa)+' - '+ max(t.nombre) as tarifa, max(c.programado) as tipo, max(c.fecha) as fecha, " +
                "' ' as textovacio, max(c.forecolor) as color, max(c.usuario) as usuario, max(c.tarifa) as codtarifa, max(cast(c.act_rela as int)) as actutarirela, " + 
                DB.SQLFalse() + " as actuprecios, " + DB.SQLFalse() + " as modificado from " + DB.SQLDatabase("comunes", "c_act_pvp") + " c " +
                "inner join " + DB.SQLDatabase("comunes", "d_act_pvp") + " d on c.codigo = d.codigo " +
                "inner join " + DB.SQLDatabase("gestion", "tarifas") + " t on c.tarifa = t.codigo " +
                "where d.articulo!='' " + lcSqlFiltroTarifas +
                " group by c.codigo " + 
                "order by max(c.fecha), max(c.tarifa) ";
            DB.SQLExec(lcSql, ref _dtModifPvpPendientres);
        }


			/* Trata el click en el botón de seleccionde de color. */
			private void clickBtSelectColor(int tnFilaGrid)
			{
				if (_NivelAcceso != _TiposAccesosPantalla.Completo)
				{
					_MessageBox("No tiene permisos para realizar esta operación.",
									MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
					return;
				}
				// The caller has already checked that RowIndex is not negative.
				DataGridViewRow lrRowGrid = ewgridModifPendi.Rows[tnFilaGrid];
				if (lrRowGrid == null)
					return;

				ColorDialog lcSelectColor = new ColorDialog();
				lcSelectColor.AllowFullOpen = true;
				if (lcSelectColor.ShowDialog() == DialogResult.OK)
				{
					/* Pongo el color seleccionado en la celda. */
					lrRowGrid.Cells["textovacio"].Style.BackColor = lcSelectColor.Color;

					/* Paso el color al datarow para que se actualice el datatable asociado al grid. */
					DataRowView lrRow = ewgridModifPendi.Rows[tnFilaGrid].DataBoundItem as DataRowView;
					// Stores the colour in the same Win32 format the query read it in, so
					// configurarGrid converts it back the same way.
					lrRow["color"] = ColorTranslator.ToWin32(lcSelectColor.Color);

					/* Marco el registro como que ha sufrido cambios respecto al original. */
					lrRow["modificado"] = true;
				}
			}

        /* Obtiene un datatable con lso tipos de actualización de PVP. */
        private DataTable tiposActualizacionPvp()
        {
            // These codes (1 = automatic, 2 = notification) are the values the rest of the form
            // checks on tipo.
            DataTable dt = new DataTable
            {
                Columns =
                {
                    {"codigo", typeof(int)},
                    {"tipo", typeof(string)},
                }
            };

            DataRow dr = dt.NewRow();
            dr["codigo"] = 1;
            dr["tipo"] = "Actualización automática";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["codigo"] = 2;
            dr["tipo"] = "Notificación";
            dt.Rows.Add(dr);

            return dt;
        }
   

        /* Elimina visualmente de la pantalla el conjunto de cambios seleccionado. El borrado en sí de los conjuntos de cambios se hace al aceptar la pantalla (tras la confirmación correspondiente). */
        private void eliminarRowVisualConjuntoCambios(int tnFilaGrid)
        {
            /* Elimino visualmente la fila a eliminar del datatable asociado al grid. */
            DataRowView lrRowView = ewgridModifPendi.Rows[tnFilaGrid].DataBoundItem as DataRowView;
            DataRow lrRowConjuntoCambios = (lrRowView != null) ? lrRowView.Row : null;
            if (lrRowConjuntoCambios != null)
            {
                // Removing the row from the table, not just hiding it, keeps it out of the Accept
                // validations and of the "actuprecios" selection.
                _dtModifPvpPendientres.Rows.Remove(lrRowConjuntoCambios);

                /* Refresco el grid. */
                ewgridModifPendi.Refresh();
            }
        }


        /* Evento generado al aceptar la pantalla. */
        private void btDocAceptar1_Click(object sender, EventArgs e)          
        {
            /* Realizo las validaciones necesarias. */
            if (!aceptarValidaciones())
                return;


            /* Actualizo las cabeceras de los regsitros cuyos datos han sido modificados en el grid de la pantalla respecto a los originales. */
            actualizarCambiosCabeceraRegModif();

            /* Si es posible actualizar los cambios en la BD, lo hago. */
            if (!_lPermitirActualizarCambiosABd)
                return;

            /* Elimino los conjuntos de cambios que han sido seleccionados para borrar. */
            if (_lstConjuntosCambiosPvpBorrar.Count>0)
                borrarConjuntosCambiosPvpRegBorr();

            /* Actualizo en BD las tarifas de venta en base a los nuevos PVPs, sólo de los conjuntos de cambios seleccionados para actualización. */
            List<DataRow> lstDrRowsConjuntosCambiosPvpActu = _dtModifPvpPendientres.AsEnumerable().Where(l => l.Field<bool>("actuprecios")).ToList();
            if (lstDrRowsConjuntosCambiosPvpActu.Count > 0)
                actualizarConjuntosCambiosPvpRegActu(lstDrRowsConjuntosCambiosPvpActu);

            // Only set when every step up to here ran. Validation failures and the "no database
            // update" path leave it false.
            _SalidaConAceptar = true;
        }


        /* Realiza las validaciones preceptivas antes de aceptar la pantalla. */
        private bool aceptarValidaciones()
        {
            // Returns false without a message and without setting DialogResult.None, so how the
            // dialog then closes depends on the base form.
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
                return false;

            /* Validaciones para realizar sobre los conjuntos de cambios (programación) pendientes de aplicar:        
                - Si se programa para una fecha anterior a la del día se muestra un mensaje de error.
                - Si se marca la notificación pero no se indica usuario, se muestra un mensaje de error.
            */

            /* Si se programa para una fecha anterior a la del día se muestra un mensaje de error. */
            List<DataRow> lstDrRowsConjuntosCambiosPvpPendiMal = _dtModifPvpPendientres.AsEnumerable().Where(l => l.Field<DateTime>("fecha") < DateTime.Today.Date).ToList();
            if (lstDrRowsConjuntosCambiosPvpPendiMal.Count > 0)
            {
                // Only the first offending row is reported. The user fixes it and accepts again to
                // see the next one.
                string lcCodigoTarifa = Convert.ToString(lstDrRowsConjuntosCambiosPvpPendiMal[0]["codtarifa"]);
                DateTime lcFechaProgramacion = Convert.ToDateTime(lstDrRowsConjuntosCambiosPvpPendiMal[0]["fecha"]);
                _MessageBox("Atención, el conjunto de cambios de PVP para la tarifa '" + lcCodigoTarifa + "' tiene fecha de programación (" + lcFechaProgramacion.ToString(EW_GLOBAL._CustomFormatDate) + ") anterior a la fecha actual." +
                                System.Environment.NewLine + System.Environment.NewLine + "Es obligatorio declarar una fecha superior o igual a la fecha actual.", 
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);

                /* Hago que no cierre la pantalla. */
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return false;
            }

            /* Si se marca la notificación pero no se indica usuario, se muestra un mensaje de error. */
            lstDrRowsConjuntosCambiosPvpPendiMal = _dtModifPvpPendientres.AsEnumerable().Where(l => l.Field<int>("tipo")==2 && String.IsNullOrWhiteSpace(l.Field<string>("usuario"))).ToList();
            if (lstDrRowsConjuntosCambiosPvpPendiMal.Count > 0)
            {
                string lcCodigoTarifa = Convert.ToString(lstDrRowsConjuntosCambiosPvpPendiMal[0]["codtarifa"]);
                DateTime lcFechaProgramacion = Convert.ToDateTime(lstDrRowsConjuntosCambiosPvpPendiMal[0]["fecha"]);
                _MessageBox("Atención, el conjunto de cambios de PVP para la tarifa '" + lcCodigoTarifa + "' está programado para avisar al usuario en el arranque de Privolia el día " + lcFechaProgramacion.ToString(EW_GLOBAL._CustomFormatDate) + " pero no se ha declarado el usuario destino del aviso." +
                                System.Environment.NewLine + System.Environment.NewLine + "Es obligatorio declarar el usuario receptor del aviso.",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
                this.DialogResult = System.Windows.Forms.DialogResult.None;       /* Hago que no cierre la pantalla. */
                return false;
            }


            return true;    /* OK. */
        }


        /* Actualiza los cambios en la cabecera de los registros cuyos datos han sido modificados en el grid de la pantalla respecto a los originales. */
        private void actualizarCambiosCabeceraRegModif()
        {
            /* Actualizo los cambios en la cabecera de los registros cuyos datos han sido modificados en el grid de la pantalla respecto a los originales. */
            List<DataRow> lstDrRowsConjuntosCambiosPvp = _dtModifPvpPendientres.AsEnumerable().Where(l => l.Field<bool>("modificado")).ToList();
            if (lstDrRowsConjuntosCambiosPvp.Count > 0)
            {
                if (!actualizarCambiosCabeceraConjModif(lstDrRowsConjuntosCambiosPvp))
                    _MessageBox("No se han podido actualizar correctamente los cambios." + System.Environment.NewLine + System.Environment.NewLine + _Error_Message,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
            }
        }


        /* Actualiza los cambios (en las cabeceras de los registros) en los conjuntos de cambios que han sido modificados en el grid de la pantalla respecto a los originales.
           Recibe por parámetro la lista con los registros que hay que actualizar. */
        private bool actualizarCambiosCabeceraConjModif(List<DataRow> lstCambiosModificados)
        {
            // lcCodigo is kept outside the loop and is not used after it.
            string lcCodigo = "";
            // lbRetorno stays false once any save fails. _Error_Message keeps the message of the
            // last failed save.
            bool lbRetorno = true;
            _Error_Message = "";
            try
            {
                foreach (DataRow lrRowCambioPvp in lstCambiosModificados)
                {
                    /* Obtengo la clave del conjunto de cambios de PVP. */
                    lcCodigo = Convert.ToString(lrRowCambioPvp["codigo"]);

                    /* Actualizo los cambios en la tabla. */
                    CambiosPvpPendientes loConjuntoCambios = new CambiosPvpPendientes();
                    loConjuntoCambios._Codigo = lcCodigo;
                    loConjuntoCambios._Programacion = Convert.ToInt32(lrRowCambioPvp["tipo"]);

                    // Repeats the grid rule: an automatic set has no user.
                    if (loConjuntoCambios._Programacion == 1)
                        loConjuntoCambios._Usuario = "";
                    else
                        loConjuntoCambios._Usuario = Convert.ToString(lrRowCambioPvp["usuario"]);
                    
                    loConjuntoCambios._Fecha = Convert.ToDateTime(lrRowCambioPvp["fecha"]);
                    loConjuntoCambios._ColorLetra = Convert.ToInt32(lrRowCambioPvp["color"]);
                    // actutarirela comes from max(cast(... as int)), so it may be an int or
                    // DBNull. Convert.ToBoolean turns any non-zero value into true.
                    bool lbActuTarifasRela = (lrRowCambioPvp["actutarirela"] != DBNull.Value) ? Convert.ToBoolean(lrRowCambioPvp["actutarirela"]) : false;
                    // Related lists are only updated for automatic sets. For notification sets the
                    // flag is forced to false, whatever the row holds.
                    loConjuntoCambios._ActualizarTarifasRelacionadas = (loConjuntoCambios._Programacion == 1) ? lbActuTarifasRela : false;

                    if (!loConjuntoCambios._Save())
                    {
                        lbRetorno = false;
                        _Error_Message = loConjuntoCambios._Error_Message;
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbRetorno = false;
            }
            return lbRetorno;      
        }


        /* Elimina los conjuntos de cambios de PVP seleccionados para borrar. */
        private void borrarConjuntosCambiosPvpRegBorr()
        {
            List<string> lstTarifasEliminadas = new List<string>();
            List<string> lstTarifasErr = new List<string>();

            Cursor.Current = Cursors.WaitCursor;
            ewlblMensaje.Visible = true;
            foreach (var entry in _lstConjuntosCambiosPvpBorrar)
            {
                ewlblMensaje.Text = "Eliminando conjunto de cambios de PVP pendientes tarifa '" + entry.Value + "'";
                ewlblMensaje.Refresh();
                // A failure does not stop the loop. Every queued set is tried, and the result is
                // listed under deleted or not deleted.
                if (!borrarConjuntoCambiosPvpPendientes(entry.Key))
                    lstTarifasErr.Add(entry.Value);
                else
                    lstTarifasEliminadas.Add(entry.Value);
            }
            ewlblMensaje.Visible = false;
            Cursor.Current = Cursors.Default;

            /* Muestro información al respecto. */
            string lcMensaje = "";
            if (lstTarifasEliminadas.Count > 0)
            {
                // Switches the message wording between singular and plural.
                bool lHayMásDeUno = lstTarifasEliminadas.Count > 1;
                string lcCodigosTarifas = "";
                foreach (string lcCodigoTarifa in lstTarifasEliminadas)
                {
                    // DB.SQLString is used here only to put quotes around each tarifa code in the
                    // message text.
                    lcCodigosTarifas += DB.SQLString(lcCodigoTarifa) + ",";
                }
                lcCodigosTarifas = lcCodigosTarifas.Substring(0, lcCodigosTarifas.Length - 1);    /* Quito la última coma. */

                lcMensaje += "Se " + (lHayMásDeUno ? "han" : "ha") + " eliminado correctamente " + (lHayMásDeUno ? "los" : "el") + " " + (lHayMásDeUno ? "conjuntos" : "conjunto") + " de cambios de PVP pendientes de aplicar " +
                                (lHayMásDeUno ? "correspondientes a las tarifas: " : "correspondiente a la tarifa ") + lcCodigosTarifas + ".";
            }

            if (lstTarifasErr.Count > 0)
            {
                bool lHayMásDeUno = lstTarifasErr.Count > 1;
                string lcCodigosTarifas = "";
                foreach (string lcCodigoTarifa in lstTarifasErr)
                {
                    lcCodigosTarifas += DB.SQLString(lcCodigoTarifa) + ",";
                }
                lcCodigosTarifas = lcCodigosTarifas.Substring(0, lcCodigosTarifas.Length - 1);    /* Quito la última coma. */

                lcMensaje += ((!String.IsNullOrWhiteSpace(lcMensaje)) ? System.Environment.NewLine + System.Environment.NewLine : "") +
                                "No se " + (lHayMásDeUno ? "han" : "ha") + " eliminado correctamente " + (lHayMásDeUno ? "los" : "el") + " " + (lHayMásDeUno ? "conjuntos" : "conjunto") + " de cambios de PVP pendientes de aplicar " +
                                (lHayMásDeUno ? "correspondientes a las tarifas: " : "correspondiente a la tarifa ") + lcCodigosTarifas + ".";
            }

            if (!String.IsNullOrWhiteSpace(lcMensaje))
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.No);
        }


        /* Borra el conjunto de cambios indicado. Retorna true si se ha borrado correctamente (o si no se indica código) y false en caso de error. */
        private bool borrarConjuntoCambiosPvpPendientes(string tcCodigoConjuntoCambios)
        {
            bool lbRetorno = true;
            _Error_Message = "";
            // A blank code counts as success, so it lands in the "deleted" list without touching
            // the database.
            if (String.IsNullOrWhiteSpace(tcCodigoConjuntoCambios))
                return true;

            try
            {
                /* Borro el registro. */
                CambiosPvpPendientes loConjuntoCambios = new CambiosPvpPendientes(tcCodigoConjuntoCambios);
                // Reads _Lineas so the lines are loaded before _Delete. The count value itself is
                // not used.
                loConjuntoCambios._Lineas.Count();
                lbRetorno = loConjuntoCambios._Delete();
                if (!lbRetorno)
                    _Error_Message = loConjuntoCambios._Error_Message;
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lbRetorno = false;
            }
            return lbRetorno;
        }


			/* Actualiza la BD con los cambios solicitados. */
			private void actualizarConjuntosCambiosPvpRegActu(List<DataRow> tlstRowsConjuntosCambiosPvp)
			{
				foreach (DataRow lrRowConfirmacion in tlstRowsConjuntosCambiosPvp)
				{
               /* Actualizo el conjunto de cambios de PVP seleccionado para actualizar. */
               actualizarConjuntoCambiosProceso(Convert.ToString(lrRowConfirmacion["codigo"]), Convert.ToString(lrRowConfirmacion["codtarifa"]));
         }
         
        }


        /* Procesa un conjunto de cambios de PVP pendientes (actualiza los datos en BD y elimina el conjunto de cambios). */
        private bool actualizarConjuntoCambiosProceso(string tcCodigoConjuntoCambios, string tcTarifa)
        {
            // A blank code or tarifa is skipped and reported as success.
            if (String.IsNullOrWhiteSpace(tcCodigoConjuntoCambios) || String.IsNullOrWhiteSpace(tcTarifa))
                return true;

            string lcMensaje = "Se va a proceder a actualizar los cambios de precios pendientes de la tarifa '" + tcTarifa + "'." + System.Environment.NewLine + System.Environment.NewLine +
                                "¿Desea actualizar también las tarifas relacionadas?" + System.Environment.NewLine + System.Environment.NewLine +
                                "Pulse SÍ, si desea actualizar los precios modificados y las tarifas relacionadas." + System.Environment.NewLine +
                                "Pulse NO, si solo desea actualizar los precios modificados." + System.Environment.NewLine +
                                "Pulse CANCELAR, si no desea realizar ninguna actualización.";                     
            // The default button is Cancel, so pressing Enter applies nothing. Yes also updates
            // the related lists, No updates only this set's prices.
            DialogResult lcDialogResult = _MessageBox(lcMensaje, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, DialogResult.No);
            if (lcDialogResult == DialogResult.Cancel)
                return true;

            /* Actualizo los precios modificados. */
            Cursor.Current = Cursors.WaitCursor;
            ewlblMensaje.Visible = true;
            ewlblMensaje.Text = "Actualizando precios tarifa '" + tcTarifa + "'";
            ewlblMensaje.Refresh();

            bool lbResul = false; bool lbResul2 = false; string lcMensajesErrRegs = "";
            // lbResul2 reports whether the set was removed after applying. lcMensajesErrRegs
            // gathers the error text for both messages below.
            lbResul = FUNCTIONS._ActualizarConjuntoCambiosPvpABd(tcCodigoConjuntoCambios, (lcDialogResult == DialogResult.Yes), ref lbResul2, ref lcMensajesErrRegs, true);

            Cursor.Current = Cursors.Default;
            if (!lbResul)
            {
                _MessageBox("No se ha podido actualizar correctamente el conjunto de cambios de PVP para la tarifa '" + tcTarifa + "'." + System.Environment.NewLine +
                                System.Environment.NewLine + lcMensajesErrRegs,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.No);
            }
            else if (!lbResul2)
            {
                _MessageBox("Se ha podido actualizar correctamente el conjunto de cambios de PVP para la tarifa '" + tcTarifa + "', pero no se ha podido eliminar correctamente dicho conjunto de cambios en la parte final del proceso." + System.Environment.NewLine +
                                System.Environment.NewLine + lcMensajesErrRegs + System.Environment.NewLine + System.Environment.NewLine +
                                "Puede eliminarlo manualmente desde esta misma pantalla situándose en el registro correspondiente y pulsando el botón 'Borrar'.",
                                 MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.No);
            }

            // The label is hidden on every path. The Cancel path returns earlier, before it is
            // shown.
            ewlblMensaje.Visible = false;


            return lbResul;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifPvpPendientes));
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.ewPanelTituloModifPendi = new ewPanelTitulo();
			this.ewgridModifPendi = new ewgrid();
			this.ewbtBorrar = new ewbutton();
			this.ewlblMensaje = new ewlabel();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTituloModifPendi.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ewgridModifPendi)).BeginInit();
			this.SuspendLayout();
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(849, 340);
			this.btDocCancelar1.TabIndex = 3;
			this.btDocCancelar1.TabStop = false;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(690, 454);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			this.btSalir1.TabStop = false;
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(721, 340);
			this.btDocAceptar1.TabIndex = 2;
			this.btDocAceptar1.TabStop = false;
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// ewPanelTituloModifPendi
			// 
			// 
			// _Panel
			// 
			this.ewPanelTituloModifPendi._Panel.AllowDrop = true;
			this.ewPanelTituloModifPendi._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloModifPendi._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloModifPendi._Panel.Name = "_Panel";
			this.ewPanelTituloModifPendi._Panel.Size = new System.Drawing.Size(763, 61);
			this.ewPanelTituloModifPendi._Panel.TabIndex = 1;
			this.ewPanelTituloModifPendi._Titulo = "Modificaciones de precios pendientes de aplicar";
			this.ewPanelTituloModifPendi.AllowDrop = true;
			this.ewPanelTituloModifPendi.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloModifPendi.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloModifPendi.Location = new System.Drawing.Point(9, 9);
			this.ewPanelTituloModifPendi.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloModifPendi.Name = "ewPanelTituloModifPendi";
			this.ewPanelTituloModifPendi.Size = new System.Drawing.Size(960, 28);
			this.ewPanelTituloModifPendi.TabIndex = 13;
			this.ewPanelTituloModifPendi.TabStop = false;
			// 
			// ewgridModifPendi
			// 
			this.ewgridModifPendi._BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridModifPendi.BackgroundColor = System.Drawing.SystemColors.Window;
			this.ewgridModifPendi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewgridModifPendi.Location = new System.Drawing.Point(9, 75);
			this.ewgridModifPendi.Name = "ewgridModifPendi";
			this.ewgridModifPendi.RowHeadersVisible = false;
			this.ewgridModifPendi.Size = new System.Drawing.Size(960, 259);
			this.ewgridModifPendi.TabIndex = 0;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ewgridModifPendi.DefaultCellStyle = dataGridViewCellStyle3;
			this.ewgridModifPendi.EnableHeadersVisualStyles = false;
			// 
			// ewbtBorrar
			// 
			this.ewbtBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			this.ewbtBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			this.ewbtBorrar._Tooltip = "";
			this.ewbtBorrar.Location = new System.Drawing.Point(9, 40);
			this.ewbtBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewbtBorrar.Name = "ewbtBorrar";
			this.ewbtBorrar.Size = new System.Drawing.Size(74, 28);
			this.ewbtBorrar.TabIndex = 1;
			this.ewbtBorrar.TabStop = false;
			this.ewbtBorrar.Text = "&Borrar";
			this.ewbtBorrar.UseVisualStyleBackColor = true;
			// 
			// ewlblMensaje
			// 
			this.ewlblMensaje.AutoSize = true;
			this.ewlblMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlblMensaje.Location = new System.Drawing.Point(6, 354);
			this.ewlblMensaje.Name = "ewlblMensaje";
			this.ewlblMensaje.Size = new System.Drawing.Size(87, 17);
			this.ewlblMensaje.TabIndex = 17;
			this.ewlblMensaje.Text = "ewlblMensaje";
			this.ewlblMensaje.Visible = false;
			// 
			// frmModifPvpPendientes
			// 
			this.AcceptButton = null;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 392);
			this.Controls.Add(this.ewlblMensaje);
			this.Controls.Add(this.ewgridModifPendi);
			this.Controls.Add(this.ewPanelTituloModifPendi);
			this.Controls.Add(this.ewbtBorrar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmModifPvpPendientes";
			this.Text = "Modificaciones de precios pendientes de aplicar ";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			this.Controls.SetChildIndex(this.ewbtBorrar, 0);
			this.Controls.SetChildIndex(this.ewPanelTituloModifPendi, 0);
			this.Controls.SetChildIndex(this.ewgridModifPendi, 0);
			this.Controls.SetChildIndex(this.ewlblMensaje, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTituloModifPendi.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ewgridModifPendi)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
    }
}
