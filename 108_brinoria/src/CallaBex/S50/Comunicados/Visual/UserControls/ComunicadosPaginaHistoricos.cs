/*
 * Shows the send history of one communication record as a grid with one row per execution, and
 * lets the user open the per-recipient detail of any row. The constructor builds the grid columns
 * in code. _Binding then loads the detail rows for the current code and recipient type, groups
 * them by company, code and send into _listaAgrupada, and gives each group a status text. It binds
 * that list and turns each status text into an icon. Clicking a "Ver" cell filters _listaDetalle
 * again and opens a read-only dialog, colouring rows whose estado is not 1. _listaDetalle must be
 * loaded before the status or detail steps can find anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;
using System.Data;
using brinoria.listados.Clases;
using brinoria.objetos;
using CallaBex.S50.Comunicados.Negocio.Clases;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class ComunicadosPaginaHistoricos : PaginaManteBase, ITabMante
    {
        #region Variables

        /// <summary>
        /// Grid of the detail dialog that is open or was opened last; the RowPrePaint handler reads
        /// rows through this field rather than through its sender.
        /// </summary>
        private ewgrid _ewgridSel;
        private new System.ComponentModel.IContainer components;
        private ewPanelTitulo ewPanelTituloObservaciones;
        private ewgrid gridHistorico;

        #endregion

        #region Atributos Publicos

        /// <summary>
        /// Explicit cast of the base entity; it throws InvalidCastException if _ewMante holds
        /// another entity type, and yields null while no entity is set.
        /// </summary>
        public Negocio.Clases.Comunicados _oComunicado
        {
            get { return (Negocio.Clases.Comunicados)_ewMante; }
        }

        public String _Codigo
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// Raw history rows, one per detail entry, read again by GetEstado and MostrarDetalle after
        /// grouping.
        /// </summary>
        private List<_ComunicaHistoric> _listaDetalle = new List<_ComunicaHistoric>();
        /// <summary>
        /// One row per execution; this list is the grid's DataSource after _Binding.
        /// </summary>
        private List<_ComunicaHistoric> _listaAgrupada = new List<_ComunicaHistoric>();


        #endregion

        #region Constructores

        public ComunicadosPaginaHistoricos()
        {
            InitializeComponent();
            constructorVarios();
        }

        /// <summary>
        /// In design mode it returns before wiring events and before storing the entity and form,
        /// so _oComunicado stays null there.
        /// </summary>
        public ComunicadosPaginaHistoricos(ewMante toEntidad, FormBase toForm = null)
        {
            InitializeComponent();
            constructorVarios();

            if (true == this.DesignMode)
            {
                return;
            }
            else
            {
                this.eventosControles();

                this._ewMante = toEntidad;
                this._oForm = toForm;

            }
        }



        /// <summary>
        /// Builds the columns before any binding can happen and hooks the handlers that act on the
        /// built grid.
        /// </summary>
        private void constructorVarios()
        {
            this.LoadGridHistorial();
            this.gridHistorico.Paint += GridHistorico_Paint;
            this.gridHistorico.CellMouseEnter += GridHistorico_CellMouseEnter;
        }


        private void GridHistorico_Paint(object sender, PaintEventArgs e)
        {
            // The icon cells are filled by code, not by binding, so rows already bound when the
            // grid first paints get their icons here.
            this.RevisarDatos();
            //para que no vuelva a entrar, borramos el evento. Nos hacia falta para que cargar el estado de los comunicados si ir a la pestaña
            this.gridHistorico.Paint -= GridHistorico_Paint;
        }


        #endregion

        #region Funciones USerControlBase

        public override void Refresh()
        {
            base.Refresh();
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
        }

        /// <summary>
        /// Order matters: ObtenerDatos replaces _listaAgrupada with a new list, so DataSource must
        /// be set after it to show the fresh data, and RevisarDatos must come last because it walks
        /// the rows the binding created.
        /// </summary>
        public override void _Binding()
        {
            ObtenerDatos();
            this.gridHistorico.DataSource = this._listaAgrupada;
            RevisarDatos();
        }

        protected override void eventosControles()
        {
            base.eventosControles();
        }

        #endregion

        #region Funciones

        //Miramos cuales se ejecutaron en las dos empresas, las agrupamos y las mostramos en una nueva tabla
        void ObtenerDatos()
        {
            //Limpiamos la lista que mostraremos
            this._listaAgrupada = new List<_ComunicaHistoric>();

            //Guardamos la lista de todos los historiales de comunicados
            this._listaDetalle = FunctionsComu.HistorialEnvioComunicados(this._Codigo, _oComunicado._nTipoDestinatarios);

            // With no history the grid is bound to the empty list created above and shows no rows.
            if ((_listaDetalle == null) || (_listaDetalle.Count == 0))
                return;

            // Rows sharing company, code and send collapse into one row. Text fields take the
            // maximum value, inicio the earliest and final the latest, so the row spans the whole
            // execution. For example, details starting at 10:00 and 10:05 and ending at 10:02 and
            // 10:09 give 10:00 to 10:09. The result is sorted by fecha ascending.
            this._listaAgrupada =
                     _listaDetalle.AsEnumerable().GroupBy(c => new { c.empresa, c.codigo, c.envio }).
                     Select(g => new _ComunicaHistoric
                     {
                         empresa = g.Key.empresa,
                         codigo = g.Key.codigo,
                         envio = g.Key.envio,
                         usuario = g.Max(y => y.usuario),
                         tipoenvio = g.Max(y => y.tipoenvio),
                         tipoenviodesc = g.Max(y => y.tipoenviodesc),
                         manual = g.Max(y => y.manual),
                         manualdesc = g.Max(y => y.manualdesc),
                         fecha = g.Max(y => y.fecha),
                         inicio = g.Min(y => y.inicio),
                         final = g.Max(y => y.final)
                     }).OrderBy(c => c.fecha).ToList();

            //Añadimos si es correcto o si ha habido incidencias en la ejecución para el grid agrupado
            _listaAgrupada.AsEnumerable().ToList().ForEach(l => l.estadodesc = GetEstado(l));
        }

        //Si las empresas en este comunicado se ejecutaron correctamente, en caso de que alguna empresa se hubiese ejecutado correctamente devolvemos Warning, caso contrario error
        string GetEstado(_ComunicaHistoric loComunica)
        {
            // The empty initial value is never returned: counts are non-negative and the correct
            // count never exceeds the total, so exactly one branch below always matches. For 3
            // details with 2 having estado 1 the result is "Warning", with 0 "Error", with 3
            // "Correcto".
            string lsEstado = string.Empty;

            //Nos quedamos con todo lo de esta ejecución de este comunicado
            var UnComunicado = this._listaDetalle.ToList().Where(d => d.empresa == loComunica.empresa && d.codigo == loComunica.codigo && d.envio == loComunica.envio);
            //Miramos cuantas hay
            int TotalComunicados = UnComunicado.Count();

            //Nos quedamos de entre lo de este comunicado y esa ejecucion, solo los que se ejecutaron correctamente
            var UnComunicadoCorrecto = this._listaDetalle.ToList().Where(d => d.empresa == loComunica.empresa && d.codigo == loComunica.codigo && d.envio == loComunica.envio && d.estado == 1);
            //Miramos cuantas hay
            int TotalComunicadosCorrectos = UnComunicadoCorrecto.Count();

            //Si salen bien todos es que se ejecuto correctamente, si solo algunos se ejecutaron bien algo ha habido erroneo pero algo se ha ejecutado, y si ninguno ha salido correctamente es error
            if (TotalComunicados == TotalComunicadosCorrectos)
                lsEstado = "Correcto";
            else if ((TotalComunicados > 0) && (TotalComunicadosCorrectos > 0))
                lsEstado = "Warning";
            else if ((TotalComunicados > 0) && (TotalComunicadosCorrectos == 0))
                lsEstado = "Error";

            return lsEstado;

        }

        /// <summary>
        /// AutoGenerateColumns is off, so only the columns added here appear, each bound through
        /// DataPropertyName. The hidden "estadodesc" column exists only so RevisarDatos and the
        /// tooltip handler can read each row's status text.
        /// </summary>
        private void LoadGridHistorial()
        {

            this.gridHistorico.Columns.Clear();

            this.gridHistorico.AutoGenerateColumns = false;

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "Usuario";
                col.HeaderText = "Usuario";
                col.DataPropertyName = "Usuario";
                col.ValueType = typeof(string);
                col.Visible = true;
                col.ReadOnly = true;
                col.Width = 180;
                col.ToolTipText = "Usuario quien lo ejecutó";
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "Tipo";
                col.HeaderText = "Tipo envío";
                col.DataPropertyName = "tipoenviodesc";
                col.ValueType = typeof(string);
                col.Visible = true;
                col.ReadOnly = true;
                col.Width = 110;
                col.ToolTipText = "Tipo de envío";
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "Modo";
                col.HeaderText = "Modo envío";
                col.DataPropertyName = "manualdesc";
                col.ValueType = typeof(string);
                col.Visible = false;
                col.ReadOnly = true;
                col.Width = 120;
                col.ToolTipText = "Modo envío";
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "FechaEjecucion";
                col.HeaderText = "Fecha y hora de ejecución";
                col.DataPropertyName = "Inicio";
                col.ValueType = typeof(DateTime);
                col.Visible = true;
                col.ReadOnly = true;
                col.Width = 200;
                col.ToolTipText = "Fecha y hora de ejecución";
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "FechaEjecucionFin";
                col.HeaderText = "Fecha y hora fin ejecución";
                col.DataPropertyName = "Final";
                col.ValueType = typeof(DateTime);
                col.Visible = true;
                col.ReadOnly = true;
                col.Width = 200;
                col.ToolTipText = "Fecha y hora fin ejecución";
                // Fill lets this last date column take whatever width the fixed-width columns
                // leave.
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = "estadodesc";
                col.DataPropertyName = "estadodesc";
                col.Width = 90;
                col.Visible = false;
                col.ReadOnly = true;
                this.gridHistorico.Columns.Add(col);
            }

            // EstadoIcono and Ver hold images that RevisarDatos writes into the cells after
            // binding.
            using (DataGridViewImageColumn col = new DataGridViewImageColumn())
            {
                col.Name = "EstadoIcono";
                col.HeaderText = "Estado";
                col.DataPropertyName = "EstadoIcono";
                col.ValueType = typeof(ewbutton);
                col.Visible = true;
                col.ReadOnly = true;
                col.Width = 150;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.gridHistorico.Columns.Add(col);
            }

            using (ewDataGridViewImageColumn col = new ewDataGridViewImageColumn())
            {
                col.Name = "Ver";
                col.HeaderText = "Ver";
                col.DataPropertyName = "Ver";
                col.ValueType = typeof(ewbutton);
                col.Width = 80; col.Visible = true; col.ReadOnly = true;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.gridHistorico.Columns.Add(col);
            }

            // LoadGridHistorial runs once per constructor, so the click handler is attached once.
            gridHistorico.CellClick += gridHistorico_CellClick;
        }

        /// <summary>
        /// Maps each row's status text to an icon; the default branch covers "Correcto" and any
        /// other text. Every row gets the same table icon in "Ver".
        /// </summary>
        void RevisarDatos()
        {
            foreach (DataGridViewRow dr in this.gridHistorico.Rows)
            {
                switch (dr.Cells["estadodesc"].Value.ToString().Trim())
                {
                    case "Error":
                        dr.Cells["EstadoIcono"].Value = brinoria.images.Properties.Resources.cancel_16x16;
                        break;

                    case "Warning":
                        dr.Cells["EstadoIcono"].Value = brinoria.images.Properties.Resources.warning_16;
                        break;

                    default:
                        dr.Cells["EstadoIcono"].Value = brinoria.images.Properties.Resources.Form_Ok_16x16;
                        break;
                }
                dr.Cells["Ver"].Value= brinoria.images.Properties.Resources.table_grey_16;
            }
           
        }

        private void gridHistorico_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            // Negative indices come from header clicks and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                //Capturamos el registro seleccionado
                if (this.gridHistorico.Columns[e.ColumnIndex].Name == "Ver")
                {
                    // DataBoundItem is the grouped _ComunicaHistoric row behind the clicked grid
                    // row.
                    var row = (_ComunicaHistoric)gridHistorico.Rows[e.RowIndex].DataBoundItem;
                    if (row != null)
                        MostrarDetalle(row);
                }
            }
        }

        void MostrarDetalle(_ComunicaHistoric loDetalle)
        {
            //Mostramos el detalle de este registro, de entre los que tenemos en su lista de detalle (que tenemos en las empresas que se han ejecutado)
             DataTable lodt = _listaDetalle.Where(d => d.usuario == loDetalle.usuario && d.codigo == loDetalle.codigo && d.envio == loDetalle.envio)
               .Select(d => new { d.clave, d.nombre, d.destino,d.tipoenviodesc, d.asunto, d.inicio, d.final, d.incidencia, d.estado}).OrderBy(c => c.clave).__CopyToDataTable();

            if (lodt == null)
                return;
            
            //esto nos hace falta para poder cambiarles el color
            lodt.Columns["estado"].ExtendedProperties.Add("NoVisible", true);

            // Renames by position: clave, nombre, destino, tipoenviodesc, asunto, inicio, final
            // and incidencia become indices 0 to 7. estado, at index 8, keeps its name, so the
            // RowPrePaint handler can still find it.
            lodt.Columns[0].ColumnName  = "Destinatario";
            lodt.Columns[1].ColumnName  = "Nombre";
            // "nombre" still finds the column renamed to "Nombre" because DataTable column lookup
            // ignores case when there is no exact match.
            if (_oComunicado._TipoDestinatarios == TipoDestinatarios.FicheroExterno)
                lodt.Columns["nombre"].ExtendedProperties.Add("NoVisible", true);
            lodt.Columns[2].ColumnName  = "Destino envío";
            lodt.Columns[3].ColumnName = "Tipo envío";
            lodt.Columns[4].ColumnName  = "Asunto";
            lodt.Columns[5].ColumnName  = "Fecha inicio ejecución";
            lodt.Columns[6].ColumnName  = "Fecha fin ejecución";
            lodt.Columns[7].ColumnName = "Incidencia";

            // The dialog is set up as a read-only list with no accept button and a cancel button
            // labelled "Salir".
            brinoria.formul.Forms.Seleccionar frmSeleccionar = new brinoria.formul.Forms.Seleccionar();
            frmSeleccionar._CampoSeleccion = "Codigo";
            frmSeleccionar._DataTable = lodt;
            frmSeleccionar._Titulo = "Listado de comunicados";
            frmSeleccionar._Width = 1280;
            frmSeleccionar._Boto_Aceptar = false;
            frmSeleccionar._Texto_Cancelar = "Salir";
            frmSeleccionar._Imagen_Cancelar = false;
            frmSeleccionar._Solo_lectura = true;

            //Esto nos hace falta para poder cambiarle el color en la lista a los de la ultima columna que no esten correctos
            _ewgridSel = frmSeleccionar._Grid;
            //cuando se muestre la ventana añadimos nuevos estilos y eventos al grid
            frmSeleccionar.Shown += (sender, e) =>
            {
                // Widths and alignment are set in Shown because the dialog grid has no columns
                // from the DataTable until the form is displayed.
                frmSeleccionar._Grid.Columns["Nombre"].Width = 130;
                frmSeleccionar._Grid.Columns["Destino envío"].Width = 140;
                frmSeleccionar._Grid.Columns["Tipo envío"].Width = 100;
                frmSeleccionar._Grid.Columns["Asunto"].Width = 140;
                frmSeleccionar._Grid.Columns["Fecha inicio ejecución"].Width = 160;
                frmSeleccionar._Grid.Columns["Fecha inicio ejecución"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                frmSeleccionar._Grid.Columns["Fecha fin ejecución"].Width = 140;
                frmSeleccionar._Grid.Columns["Fecha fin ejecución"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //suscribimos el evento que nos pone los colores
                frmSeleccionar._Grid.RowPrePaint += frmSeleccionar_Grid_RowPrePaint;
            };

            // Modal call; the handler detach on the next line runs only after the user closes the
            // dialog.
            frmSeleccionar._ShowDialog();
            //despues de pintar esto, acabamos con el evento
            frmSeleccionar._Grid.RowPrePaint -= frmSeleccionar_Grid_RowPrePaint;

        }

        /// <summary>
        /// Rows whose estado is anything other than 1 are drawn in orange and the rest in black;
        /// estado 0 gives orange. The colour is reset on each paint because rows are reused.
        /// </summary>
        void frmSeleccionar_Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            var row = _ewgridSel.Rows[e.RowIndex];

            // The Contains check skips colouring if the grid has no "estado" column.
            if (_ewgridSel.Columns.Contains("estado"))
            {
                if (Convert.ToInt32(row.Cells["estado"].Value) != 1)
                  _ewgridSel.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Orange;
                            else _ewgridSel.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
        }


        /// <summary>
        /// Shows a hand cursor over "Ver" cells to mark them as clickable and the default cursor
        /// elsewhere.
        /// </summary>
        private void GridHistorico_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            String FieldName = this.gridHistorico.Columns[e.ColumnIndex].Name;
            Type cType = this.gridHistorico.Columns[e.ColumnIndex].ValueType;
            if (FieldName == "Ver")
            {
                //poner imagen cursor
                this.gridHistorico.Cursor = Cursors.Hand;
            }
            else
            {
                this.gridHistorico.Cursor = Cursors.Default;
            }

            //si estamos en la columna de estado, ponemos un mensaje en función de lo que hemos obtenido
            if (FieldName == "EstadoIcono" && e.RowIndex >= 0)
            { 
                // RowIndex is checked above because the header row has index -1 and has no status
                // cell.
                var estado = this.gridHistorico.Rows[e.RowIndex].Cells["estadodesc"].Value.ToString().Trim();
                string tooltip = string.Empty;
                switch (estado)
                {
                    case "Error":
                        tooltip = "No se ha podido ejecutar";
                        break;

                    case "Warning":
                        tooltip = "No se ha podido ejecutar totalmente";
                        break;
                    default:
                        tooltip = "Se ha ejecutado totalmente";
                        break;
                }
                this.gridHistorico.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = tooltip;
            }
        }
        #endregion

        #region Codigo generado por el asistente de .Net

        /// <summary>
        /// Disposes the designer component container when one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a title panel over the history grid, which is anchored on all four
        /// sides so it resizes with the page.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloObservaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.gridHistorico = new brinoria.objetos.ewgrid();
            this.ewPanelTituloObservaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHistorico)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloObservaciones._Panel
            // 
            this.ewPanelTituloObservaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservaciones._Panel.Name = "_Panel";
            this.ewPanelTituloObservaciones._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloObservaciones._Panel.TabIndex = 1;
            this.ewPanelTituloObservaciones._Titulo = "Detalle";
            this.ewPanelTituloObservaciones.AllowDrop = true;
            this.ewPanelTituloObservaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservaciones.Font = new System.Drawing.Font("Sage UI", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservaciones.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloObservaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloObservaciones.Name = "ewPanelTituloObservaciones";
            this.ewPanelTituloObservaciones.Size = new System.Drawing.Size(986, 27);
            this.ewPanelTituloObservaciones.TabIndex = 36;
            // 
            // gridHistorico
            // 
            this.gridHistorico._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridHistorico._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridHistorico._DescripcionOpcional = null;
            this.gridHistorico._EditMode = false;
            this.gridHistorico._EsOpcionalConfigUser = false;
            this.gridHistorico._PermitirConfigUser = false;
            this.gridHistorico._UsuarioPermiteConfigUser = false;
            this.gridHistorico.AllowUserToAddRows = false;
            this.gridHistorico.AllowUserToDeleteRows = false;
            this.gridHistorico.AllowUserToResizeRows = false;
            this.gridHistorico.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridHistorico.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridHistorico.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridHistorico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridHistorico.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridHistorico.EnableHeadersVisualStyles = false;
            this.gridHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.gridHistorico.Location = new System.Drawing.Point(9, 39);
            this.gridHistorico.Name = "gridHistorico";
            this.gridHistorico.RowHeadersVisible = false;
            this.gridHistorico.Size = new System.Drawing.Size(986, 398);
            this.gridHistorico.TabIndex = 0;
            // 
            // ComunicadosPaginaHistoricos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridHistorico);
            this.Controls.Add(this.ewPanelTituloObservaciones);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ComunicadosPaginaHistoricos";
            this.Size = new System.Drawing.Size(1009, 454);
            this.ewPanelTituloObservaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHistorico)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
