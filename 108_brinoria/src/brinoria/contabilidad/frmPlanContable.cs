#pragma warning disable 472
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.botones.UserControls;
using brinoria.contabilidad.Form;
using System.Xml.Xsl;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase.Clases;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Maintenance form for the analytic levels of a plan. Each grid row pairs a level 1 account
    /// with an optional level 2 account. The checkbox switches between two modes: a grouped view,
    /// where level 1 cells of follow-on rows are dimmed and locked, and a full view with per-column
    /// filters.
    /// </summary>
    public class frmPlanContable : brinoria.formul.Forms.FormMante
    {
        private bool _lReadOnly;
        private IContainer components;
        private Mantegrid mtgSecundarias;
        private ewcheckbox chkMostrarInfo;
        private btInfo ewbtnMostrarInfo;
        public PlanContable _PlanContable
        {
            get
            {
                return (PlanContable)_ewMante;
            }
        }
        /// <summary>
        /// Level 2 columns count as visible only when the global "Wl_Secunico" is false. Many
        /// checks below branch on this flag: insert, duplicate detection and delete confirmation.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_Secunico"));
        private int _nLongSecundaria = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_secundarias)); // Tamaño en número de caracteres del campo _Secundaria
        /// <summary>
        /// Holds the value a level 1 or level 2 cell had when editing began, so CellEndEdit can put
        /// it back after a rejected duplicate. CellEndEdit always resets it to "".
        /// </summary>
        private string _cOldValue = "";
        /// <summary>
        /// A handler can set tlOk to false to cancel entering Nuevo or Editar.
        /// </summary>
        public delegate void _NuevoEditar_Before_Handler(ref bool tlOk);
        public delegate void _ValorActual_Change_Before_Handler();
        public event _NuevoEditar_Before_Handler _NuevoEditar_Before;
        public frmPlanContable()
        {
            InitializeComponent();
            _Pantalla = "PLANS";
            ewbtnMostrarInfo._TextoInformacion = CrearTextoMostrarInformacion();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;
            this.MinimumSize = new Size(800, 500);
            this.AutoSize = false;
            this.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.PerformLayout();
        }

        /// <summary>
        /// The filter state is read before base._Nuevo() and written back afterwards. The new
        /// record's binding would otherwise reset _ActFiltros, and the checkbox would lose the
        /// remembered setting.
        /// </summary>
        protected override void _Nuevo()
        {
            bool tlNuevoOk = true;
            if (_NuevoEditar_Before != null)
            {
                _NuevoEditar_Before(ref tlNuevoOk);
            }
            if (tlNuevoOk == false)
            {
                return;
            }
            bool llActFiltros = _PlanContable.ObtenerActFiltros();
            base._Nuevo();
            _PlanContable._ActFiltros = llActFiltros;
            chkMostrarInfo.Checked = llActFiltros;
        }

        protected override void _Editar()
        {
            bool tlNuevoOk = true;
            if (_NuevoEditar_Before != null)
            {
                _NuevoEditar_Before(ref tlNuevoOk);
            }
            if (tlNuevoOk == false)
            {
                return;
            }
            base._Editar();
        }

        /// <summary>
        /// Checked is bound with OnValidation, so the checkbox value only reaches _ActFiltros when
        /// the control validates. That is why WriteValue is forced before ReadValue on each
        /// rebinding.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();
            //En el caso de que hubiera un binding anterior se borra y se vuelve a crear, pues en cada nuevo o editar hay que refrescarlo
            if (chkMostrarInfo.DataBindings["Checked"] != null)
            {
                // Write first so a pending checkbox change is saved to the current object before
                // the bound value is read back.
                chkMostrarInfo.DataBindings["Checked"].WriteValue();//Guarda los datos actuales
                chkMostrarInfo.DataBindings["Checked"].ReadValue();//Muestra los datos del Molonguis
            }
            else
            {//Crea
                chkMostrarInfo.DataBindings.Add("Checked",
                    _ewMante, "_ActFiltros", true,
                    DataSourceUpdateMode.OnValidation
                );
            }
        }
        /// <summary>
        /// Grid wiring runs only when a maintenance object exists. Lines 159 onward still
        /// dereference _PlanContable and _ewMante, so they assume it is not null.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_ewMante != null)
            {
                _PlanContable._SecundariasPlan._Grid = mtgSecundarias;
                mtgSecundarias._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                mtgSecundarias._Grid.RowValidating += new DataGridViewCellCancelEventHandler(_Grid_Secundarias_RowValidating);
                mtgSecundarias._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(this.mtgSecundarias__Row_Delete_Before);
                mtgSecundarias._Grid.CellValueChanged += new DataGridViewCellEventHandler(_Grid_CellValueChanged);
                mtgSecundarias._Grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this._Grid_RowPrePaint);
                mtgSecundarias._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this.mtgSecundarias__Row_New_Before);
                mtgSecundarias._Row_New_After += new Mantegrid._Row_New_After_Handler(this.mtgSecundarias__Row_New_After);
                mtgSecundarias._Grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(_Grid_CellBeginEdit);
                mtgSecundarias._Grid.CellEndEdit += new DataGridViewCellEventHandler(_Grid_CellEndEdit);
                mtgSecundarias._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                mtgSecundarias._Grid.AllowUserToResizeColumns = true;
                //Buscar campo "btInsertar" que es el botón de inserción
                FieldInfo fi = typeof(Mantegrid).GetField("btInsertar", BindingFlags.Instance | BindingFlags.NonPublic);
                Control btInsertar = fi != null ? fi.GetValue(mtgSecundarias) as Control : null;

                if (btInsertar != null)
                {
                    // Crear ToolTip si se quiere mostrar info adicional
                    ToolTip tooltip = new ToolTip();
                    tooltip.SetToolTip(btInsertar, "Pulsa para insertar un nuevo Nivel 2 dentro del Nivel 1 en el que estás situado");
                }
            }
            MinimizeBox = true;
            MaximizeBox = true;
            mtgSecundarias._Grid.AllowUserToResizeColumns = true;
            // Per-column filtering follows the checkbox from the first load, before any
            // CheckedChanged event fires.
            mtgSecundarias._Grid._FiltrarPorColumna = chkMostrarInfo.Checked;
            _PlanContable._SecundariasPlan._CamposTRel_Validar_Valor_After += new PlanContable.SecundariasPlan._CamposTRel_Validar_Valor_After_Handler(SecundariasPlan__CamposTRel_Validar_Valor_After);
            _ewMante.Navegacion._ValorActual_Change_Before += new brinoria.ewbase.ewBonotera._ValorActual_Change_Before_Handler(Navegacion__ValorActual_Change_Before);
            _NuevoEditar_Before += new frmPlanContable._NuevoEditar_Before_Handler(Navegacion_NuevoEditar_Before);
        }

        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            toMenuStrip.Items.Add("Desglose del plan analítico");
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "desgloseplan";
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Click += new EventHandler(opcMenu_Desglose_Click);
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Visible = true;
        }
        protected override void _MenuOpcProc()
        {
            #region " Control se cumplen condiciones mínimas para activar las opciones del menú "
            if (string.IsNullOrWhiteSpace(ewtextboxCodigo.Text) || string.IsNullOrWhiteSpace(ewtextboxNombre.Text))
            {
                _MessageBox("Para acceder a las opciones es necesario tener informados el código y nombre del plan analítico.",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            #endregion " Control se cumplen condiciones mínimas para activar las opciones del menú "
            base._MenuOpcProc();
        }

        /// <summary>
        /// Before moving to another record, the current checkbox state is pushed to every plan
        /// unless the record is locked. The checkbox handler is then rerun so filters and header
        /// icons match.
        /// </summary>
        protected void Navegacion__ValorActual_Change_Before(ref bool tlOk)
        {   //CUANDO SE CAMBIE DE REGISTRO ACTUALIZA LOS FILTROS Y REAPLICA EL ESTADO DEL CHECK BOX.
            if (_PlanContable._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Bloqueado)
            {
                //Cambiar los filtros al resto de planes
                _PlanContable.ActualizarFiltrosTodosLosPlanes(chkMostrarInfo.Checked);
            }

            chkMostrarInfo_CheckedChanged(null, null);
        }

        /// <summary>
        /// Same sequence as on record change, run before Nuevo or Editar. The base action is still
        /// cancelled if this handler sets tlOk to false.
        /// </summary>
        protected void Navegacion_NuevoEditar_Before(ref bool tlOk)
        {   //CUANDO SE ENTRE A MODIFICAR O INSERTAR ACTUALIZA LOS FILTROS Y REAPLICA EL ESTADO DEL CHECK BOX.

            if (_PlanContable._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.Bloqueado)
            {
                //Cambiar los filtros al resto de planes
                _PlanContable.ActualizarFiltrosTodosLosPlanes(chkMostrarInfo.Checked);
            }

            chkMostrarInfo_CheckedChanged(null, null);
        }

        /// <summary>
        /// The duplicate checks run only in grouped mode (checkbox off). In the filtered view no
        /// duplicate is reverted here. Column 0 is level 1 and column 2 is level 2.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (!this.chkMostrarInfo.Checked) //Si la info de títulos NO está marcada (la tabla se muestra normal)
            {
                #region "Registro duplicado Secundaria1"
                if (e.ColumnIndex == 0)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value)))
                    {
                        DataGridViewRow row = mtgSecundarias._Grid.Rows[e.RowIndex];
                        PlanContable.SecundariasPlan.SecundariaPlan loSecundaria = (PlanContable.SecundariasPlan.SecundariaPlan)row.DataBoundItem;
                        var q = (PlanContable.SecundariasPlan)mtgSecundarias._ManteTRel;
                        // The edited row is in _Items itself, so it only counts as a duplicate
                        // against rows that are not _PrimeraSecundaria. With one item there is
                        // nothing to compare.
                        if (q._Items.Count > 1 && q._Items.Where(lin => (lin._Secundaria1.Trim() == loSecundaria._Secundaria1.Trim() && (lin._PrimeraSecundaria == false))).Count() > 0)
                        {
                            FUNCTIONS._MessageBox("La cuenta de nivel 1 " + loSecundaria._Secundaria1.Trim() + " ya ha sido introducida." +
                                   Environment.NewLine + Environment.NewLine
                                   + "Si lo que desea es añadir otra cuenta de nivel 2 a la " + Environment.NewLine
                                   + "cuenta " + loSecundaria._Secundaria1.Trim() + ", sitúese en el registro de la cuenta " + loSecundaria._Secundaria1.Trim() + Environment.NewLine
                                   + " pulse 'Insertar', y declare la cuenta de nivel 2 en el " + Environment.NewLine + "registro en blanco que aparecerá a continuación.",
                                   "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value = this._cOldValue;
                        }
                    }
                }
                #endregion "Registro duplicado Secundaria1"

                #region "Registro duplicado Secundaria2"
                if (e.ColumnIndex == 2)
                {
                    if (this._lColNivel2Visible)
                    {   //CONTROL SOLO PARA NIVEL2 PORQUE PARA NIVEL1 ESTÁ PROGRAMADO EN EL LOSTFOCUS DE LOS TEXTBOX PARA NO DEJAR FOCARLOS
                        // Y COMO AQUÍ PUEDEN CAMBIAR DE FILA CON EL RATÓN, EN ESE CASO SALTA EL MENSAJE INFORMATIVO DE REGISTRO DUPLICADO.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value))
                            && !string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria2"].Value)))
                        {
                            DataGridViewRow row = mtgSecundarias._Grid.Rows[e.RowIndex];
                            PlanContable.SecundariasPlan.SecundariaPlan loSecundaria = (PlanContable.SecundariasPlan.SecundariaPlan)row.DataBoundItem;
                            var q = (PlanContable.SecundariasPlan)mtgSecundarias._ManteTRel;
                            // The edited row matches itself, so a count above 1 means a real
                            // duplicate of the level 1 + level 2 pair.
                            if (q._Items.Count > 0 && q._Items.Where(lin => (lin._Secundaria1 == loSecundaria._Secundaria1 && lin._Secundaria2 == Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria2"].Value).Trim())).Count() > 1)
                            {
                                FUNCTIONS._MessageBox("Este registro de nivel analítico (Nivel1 = " + loSecundaria._Secundaria1.Trim() + Environment.NewLine
                                    + ", Nivel2 = " + Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria2"].Value).Trim() + ") ya ha sido introducido.",
                                    "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria2"].Value = this._cOldValue;
                                //PARA CUANDO SE DEJAN LIBRES LAS COLUMNAS PORQUE EL B201B_ES_SECUNDAR.WS_CODIGO1 = 'N':
                                if (string.IsNullOrWhiteSpace(this._cOldValue)) //SI EN EL OLD NO ESTABA EL DATO ES UNA COLUMNA VIRGEN
                                {   //ADEMÁS SI SE CONFIRMA LA CREACIÓN DESPUÉS DE SECUNDARIASPLAN__CAMPSTREL_VALIDAR_VALOR_AFTER RELLENA LA "_Secundaria1" CON "" PARA EVITAR ESTE MENSAJE:
                                    //Este registro de nivel analítico (Nivel1 = 1, Nivel2 = 1) ya ha sido introducido.
                                    mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        // With level 2 hidden, a message appears whenever level 1 is filled and
                        // any item exists. This branch does not compare values and does not revert
                        // the cell.
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value)))
                        {
                            PlanContable.SecundariasPlan.SecundariaPlan loSecundaria = (PlanContable.SecundariasPlan.SecundariaPlan)mtgSecundarias._Grid.Rows[e.RowIndex].DataBoundItem;
                            if (((PlanContable.SecundariasPlan)mtgSecundarias._ManteTRel)._Items.Count > 0)
                            {
                                brinoria.functions.FUNCTIONS._MessageBox("Este registro de nivel analítico Nivel1 = " + loSecundaria._Secundaria1.Trim() + Environment.NewLine
                                    + " ya ha sido introducido.",
                                    "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                }
                #endregion "Registro duplicado Secundaria2"
            }
            //EN TODO CASO LIMPIA CELL_OLDVALUE PARA NO TENER QUE HACERLO EN CADA CONTROL.
            this._cOldValue = "";
        }

        /// <summary>
        /// Only columns 0 and 2 are saved. The cast assumes the cell value is a string or null.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //Guarda en variable el valor original del campo al entrar en modo edición. Esto se utiliza para reponerlo cuando no se 
            //cumplen las condiciones de extratificación de cuentas secundarias.
            if (e.ColumnIndex == 0 || e.ColumnIndex == 2)
                this._cOldValue = (string)mtgSecundarias._Grid[e.ColumnIndex, e.RowIndex].Value;
        }

        /// <summary>
        /// Runs after Añadir (tlInsert false) or Insertar (tlInsert true). It moves focus to a
        /// useful cell, then reapplies the column filters so the new blank row is not hidden.
        /// </summary>
        private void mtgSecundarias__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {   //CUANDO INSERTAS O AÑADES FILA COMPRUEBA SI EL PANELFILTROSCOLUMNAS ESTÁ PUESTO ACTIVO,
            if (mtgSecundarias._Grid.CurrentRow == null)
            {   //Si no estamos en fila enfocada nos vamos.
                return;
            }
            #region "Posicionamiento focus"
            if (!tlInsert)   //Si pulsó añadir, vuelve a colocar el focus en la fila añadida o que aún lo mantenga la actual.
            {
                if (tdgvRowLastInsert.Index == 0)
                {
                    mtgSecundarias._Grid.CurrentCell = mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"];
                }
            }
            else    //Si pulsó insertar..
            {
                var z = mtgSecundarias._Grid.CurrentCell.RowIndex;
                z++;
                // z can equal Rows.Count here, and Rows[z] would then be out of range. The check
                // only lets z through when it is smaller than Rows.Count.
                if (z < mtgSecundarias._Grid.Rows.Count)
                {
                    if (this._lColNivel2Visible)
                    {   //Si se ven las 2 columnas
                        mtgSecundarias._Grid.CurrentCell = mtgSecundarias._Grid.Rows[z].Cells["_Secundaria2"];
                    }
                    else
                    {   //Si sólo se ve 1 columna
                        mtgSecundarias._Grid.CurrentCell = mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"];
                    }
                }
                else
                {
                    mtgSecundarias._Grid.CurrentCell = mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"];   //Coloca en la fila que pulsó insertar.  
                }
            }
            #endregion "Posicionamiento focus"

            #region "Hacer visible la nueva fila"
            //SI AL PULSAR INSERTAR O AÑADIR UNA FILA EL FILTRO ESTÁ PUESTO, PARA HACER VISIBLE IR CADA FILA Y LA COMPARA CON LOS FILTROSCOLUMNAS Y LA MUESTRA.
            //TAMBIÉN FUNCIONARÍA PARA EL CASO DE QUE SI HACE UN FILTRO, LUEGO EN EDICIÓN EMPEZARA A BORRAR EL FILTRO Y EL NUEVO REGISTRO QUE CUMPLE AHORA EL FILTRO SE VERÍA.
            if (chkMostrarInfo.Checked == true && mtgSecundarias._Grid._PanelFiltrosColumnas != null)
            {
                foreach (DataGridViewRow row in mtgSecundarias._Grid.Rows)
                {
                    // Blank or new rows are always shown. A row still being filled in would not
                    // match any filter and would disappear.
                    if (row.IsNewRow || row.Cells["_Secundaria1"].Value == null || string.IsNullOrWhiteSpace(row.Cells["_Secundaria1"].Value.ToString()))
                    {
                        row.Visible = true;
                        continue;
                    }
                    row.Visible = mtgSecundarias._Grid._PanelFiltrosColumnas.FilaCumpleFiltros(row);
                }
            }
            #endregion "Hacer visible la nueva fila"
        }

        /// <summary>
        /// Refuses a new row while a blank one is still waiting, and for Insertar it requires the
        /// current row to be fully declared. Skipped entirely in filtered mode.
        /// </summary>
        private void mtgSecundarias__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {   //SI AÑADE O SI INSERTA ENTRA Y ESTANDO VISTA LA COLUMNA HE MIRADO SI NO HAY COINCIDENCIAS CON LA FILA AÑADIDA ANTERIORMENTE
            //SINO AVISA QUE HAY QUE RELLENAR LA ANTERIOR ANTES.
            if (chkMostrarInfo.Checked == true)
            {   //SI ESTÁ MARCADO EL CHECKBOX NO SE EJECUTA ESTE CÓDIGO
                return;
            }
            if (this._lColNivel2Visible)
            {   // SE VEN LAS 2 COLUMNAS, habrá que comprobar columna a columna y si ambas coinciden, avisar
                // Uses == on object, which is reference comparison with the "" literal. A cell
                // holding null or a different empty string instance does not match.
                if (mtgSecundarias._Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells["_Secundaria1"].Value == ("") && r.Cells["_Secundaria2"].Value == ("")) != null)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Ya existe una fila en blanco pendiente de rellenar sus valores", "Niveles analíticos",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    tlOk = false;
                    return;
                }
            }
            else
            {   //SI SOLO SE MUESTRA UNA COLUMNA Y SE AÑADE UNA NUEVA, TENDRÁ QUE BUSCAR SI EN LA COLUMNA 1 (Secundaria1) HAY UNA FILA EN BLANCO.
                if (mtgSecundarias._Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells["_Secundaria1"].Value == ("")) != null)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Ya existe una fila en blanco pendiente de rellenar sus valores", "Niveles analíticos",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    tlOk = false;
                    return;
                }
            }
            if (tlInsert) //Si está insertando exige que se haya informado un nº de cuenta Secundaria l       
            {
                if (mtgSecundarias._Grid.CurrentCell == null)
                {
                    FUNCTIONS._MessageBox("Para insertar un nuevo registro de nivel 1 debe estar situado previamente en un registro con nivel 1 declarado.", "Niveles analíticos",
                               MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    tlOk = false;
                    return;
                }

                if (this._lColNivel2Visible)
                {   //SI ESTÁ VISIBLE EL NIVEL 2, NO PUEDE HABER NINGUN REGISTRO CON NIVEL2 VACÍO
                    var z = mtgSecundarias._Grid.CurrentCell.RowIndex;
                    PlanContable.SecundariasPlan.SecundariaPlan loSecundaria = (PlanContable.SecundariasPlan.SecundariaPlan)mtgSecundarias._Grid.Rows[z].DataBoundItem;
                    if (string.IsNullOrWhiteSpace(loSecundaria._Secundaria2) || string.IsNullOrWhiteSpace(loSecundaria._Secundaria1))
                    {
                        //Si se intenta Insertar una cuenta secundaria teniendo en pantalla una linea en blanco, se rechaza la inserción, ya que en esa
                        // situación el sistema entiende que estamos insertando un registro en una "Rama", y no queremos que eso pase.
                        FUNCTIONS._MessageBox("Para insertar un nuevo registro de nivel 2 debe estar situado previamente en un registro con nivel 2 declarado.", "Niveles analíticos",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        tlOk = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Restyles level 1 and name cells on every paint. Properties are assigned only when they
        /// differ, because writing a style during paint raises another repaint.
        /// </summary>
        private void _Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            brinoria.objetos.ewgrid loGrid = mtgSecundarias._Grid;

            DataGridViewRow row = loGrid.Rows[e.RowIndex];
            bool ePrimeraSecundaria = ((PlanContable.SecundariasPlan.SecundariaPlan)row.DataBoundItem)._PrimeraSecundaria;
            // True when at least one row follows this one. The name suggests the opposite, but the
            // value is used to make level 1 read-only on every row except the last.
            bool ultimaFilaReal = loGrid.Rows.Count > e.RowIndex + 1;
            // Referencia a celdas
            DataGridViewCell secundaria1Cell = row.Cells["_Secundaria1"];
            DataGridViewCell nombreCell = row.Cells["_Nombre"];

            // Colores y fuentes para filtros
            Color azul_claro = loGrid.DefaultCellStyle.ForeColor;
            Color gris = loGrid.DefaultCellStyle.BackColor;
            Color azul_claro_seleccionado = loGrid.DefaultCellStyle.SelectionForeColor;
            Color gris_seleccionado = loGrid.DefaultCellStyle.SelectionBackColor;

            if (this.chkMostrarInfo.Checked)   //Si está marcado el filtro, muestra las celdas con estilo normal
            {
                // Solo si cambia el estilo o estado readonly para evitar lag
                if (secundaria1Cell.ReadOnly != false || secundaria1Cell.Style.ForeColor != azul_claro)
                {
                    secundaria1Cell.Style.ForeColor = azul_claro;
                    secundaria1Cell.ReadOnly = false;
                    secundaria1Cell.Style.SelectionForeColor = azul_claro_seleccionado;
                }
                if (nombreCell.ReadOnly != false || nombreCell.Style.ForeColor != azul_claro)
                {
                    nombreCell.Style.ForeColor = azul_claro;
                    nombreCell.ReadOnly = false;
                    nombreCell.Style.SelectionForeColor = azul_claro_seleccionado;
                }
            }
            else if (!ePrimeraSecundaria)
            {
                // Atenuar y bloquear si no es primera secundaria
                if (secundaria1Cell.ReadOnly != true || secundaria1Cell.Style.ForeColor != gris)
                {
                    secundaria1Cell.Style.ForeColor = gris;
                    secundaria1Cell.ReadOnly = true;
                    secundaria1Cell.Style.SelectionForeColor = gris_seleccionado;
                }
                if (nombreCell.ReadOnly != true || nombreCell.Style.ForeColor != gris)
                {
                    nombreCell.Style.ForeColor = gris;
                    nombreCell.ReadOnly = true;
                    nombreCell.Style.SelectionForeColor = gris_seleccionado;
                }
            }
            else
            {
                // Primera secundaria: solo lectura si no es la última fila
                if (secundaria1Cell.ReadOnly != ultimaFilaReal || secundaria1Cell.Style.ForeColor != azul_claro)
                {
                    secundaria1Cell.Style.ForeColor = azul_claro;
                    secundaria1Cell.ReadOnly = ultimaFilaReal;
                    secundaria1Cell.Style.SelectionForeColor = azul_claro_seleccionado;
                }
                if (nombreCell.ReadOnly != true || nombreCell.Style.ForeColor != azul_claro)
                {
                    nombreCell.Style.ForeColor = azul_claro;
                    nombreCell.ReadOnly = true;
                    nombreCell.Style.SelectionForeColor = azul_claro_seleccionado;
                }
            }
        }

        /// <summary>
        /// Level 2 may not be filled while level 1 is empty. In that case the level 2 cell is
        /// cleared straight away.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 || e.ColumnIndex == 2)
            {
                if (this._lColNivel2Visible)
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria1"].Value))
                            && !string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.CurrentRow.Cells["_Secundaria2"].Value)))
                    {
                        FUNCTIONS._MessageBox("No se puede crear registro con sólo la cuenta de nivel 2", "Nivel 2", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mtgSecundarias._Grid.CurrentRow.Cells[2].Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when the row holds data; an empty row is deleted without
        /// asking. The plan's _Delete_Nivel has the final say through tlOk.
        /// </summary>
        private void mtgSecundarias__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete != null)
            {
                if (this._lColNivel2Visible)
                {	// SI SE VEN LAS 2 COLUMNAS SE AVISA EN CASO DE QUE TENGA ALGÚN DATO RELLENADO EN UNA DE ELLAS						
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowDelete.Cells["_Secundaria1"].Value)) || !string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowDelete.Cells["_Secundaria2"].Value)))
                    {
                        if (brinoria.functions.FUNCTIONS._MessageBox("¿Desea eliminar el registro actual de nivel analítico para este plan?",
                                    "Eliminar nivel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            tlOk = false;
                        }
                    }
                }
                else
                {	// COMO SOLO SE MUESTRA UNA COLUMNA, COMPRUEBA SI ESTÁ RELLENA ESA Y SI LO ESTÁ AVISA.																				
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(tdgvRowDelete.Cells["_Secundaria1"].Value)))
                    {
                        if (brinoria.functions.FUNCTIONS._MessageBox("¿Desea eliminar el registro actual de nivel analítico para este plan?",
                                    "Eliminar nivel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            tlOk = false;
                        }
                    }
                }
            }
            // If tdgvRowDelete is null, tlOk keeps its incoming value, and reaching here would
            // then dereference the null row.
            if (tlOk)
            {
                string lcSecSecundaria1, lcSecSecundaria2;
                lcSecSecundaria1 = Convert.ToString(tdgvRowDelete.Cells["_Secundaria1"].Value);
                // With level 2 hidden, the delete goes by level 1 only, with an empty level 2.
                lcSecSecundaria2 = string.Empty;
                if (this._lColNivel2Visible)
                {   //SI SE VE LA COLUMNA 2 CONFIGURA LA SECUNDARIA 2
                    lcSecSecundaria2 = Convert.ToString(tdgvRowDelete.Cells["_Secundaria2"].Value);
                }
                tlOk = _PlanContable._Delete_Nivel(lcSecSecundaria1, lcSecSecundaria2);
            }
        }

        /// <summary>
        /// Validates only in EditandoRegistro or EntrandoNuevo. On a duplicate, or on a mix of
        /// empty and filled level 2 under the same level 1, the row's cells are blanked instead of
        /// cancelling the validation.
        /// </summary>
        private void _Grid_Secundarias_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {	//Validación del registro en edición, en este caso en tabla de secundarias mirar si los campos duplicados están bien controlados.
            PlanContable loPlanContable = (brinoria.contabilidad.PlanContable)base._ewMante;
            if (loPlanContable._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                || loPlanContable._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {	//Al validar la fila comprueba que al entrar en edición o inserción no hay nada mal declarado: Que no existen duplicados nivel 1 o combinación de nivel 1+ nivel 2
                //Y nivel 1 y distintos niveles 2... eso de momento, no se controla.
                if (loPlanContable._Existen_Duplicados())
                {
                    FUNCTIONS._MessageBox("No se pueden crear registros duplicados de cuentas analíticas de nivel 1 y 2 para este plan",
                                "Existen duplicados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    if (this._lColNivel2Visible)
                    {   //SI ESTÁ VISIBLE LA COLUMNA NIVEL2 BORRA EN LA FILA ACTUAL EL CONTENIDO DE ESA COLUMNA
                        mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria2"].Value = "";
                    }
                    mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria1"].Value = ""; //BORRA SIEMPRE EL NIVEL 1
                }
                // Runs after the duplicate check, so a row just blanked by it skips this check.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria1"].Value)))
                {	// (1) Ahora la utilizo para Atte por problema en la función _Existen_Duplicados_Nivel1_Nivel2_Vacio después del Delete. 
                    // (2) Añado la validación para que si ya existe el nivel 1 borre, antes de seguir como estaba
                    //Valida si existe el mismo nivel 1
                    if (loPlanContable._Existen_Duplicados_Nivel1_Nivel2_Vacio(Convert.ToString(mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria1"].Value)))
                    {
                        FUNCTIONS._MessageBox("No se pueden crear registros con nivel analítico 2 vacío si ya existe un registro con nivel analítico 2 lleno para el mismo nivel 1" + Environment.NewLine + Environment.NewLine
                        + "No se pueden crear registros con nivel analítico 2 lleno si ya existe un registro con nivel analítico 2 vacío para el mismo nivel 1",
                            "Validación de niveles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                        if (this._lColNivel2Visible)
                        {   //SI ESTÁ VISIBLE LA COLUMNA NIVEL2 BORRA EN LA FILA ACTUAL EL CONTENIDO DE ESA COLUMNA
                            mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria2"].Value = "";
                        }
                        mtgSecundarias._Grid.Rows[e.RowIndex].Cells["_Secundaria1"].Value = ""; //BORRA SIEMPRE EL NIVEL 1
                    }
                }
            }
        }
        /// <summary>
        /// The current checkbox state is pushed to every plan on close, even when the record is
        /// locked.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _PlanContable.ActualizarFiltrosTodosLosPlanes(chkMostrarInfo.Checked);

            base.OnFormClosing(e);
        }

        /// <summary>
        /// When a new plan is refused by _ComprobarNumeroPlanesExistentes, the entry is cancelled.
        /// Otherwise the grid is read-only exactly when the name box is, and Insertar is shown only
        /// when level 2 is visible.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool tlComprobarPlanesExistentes = true;
            if (_PlanContable._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                tlComprobarPlanesExistentes = _PlanContable._ComprobarNumeroPlanesExistentes();
            }

            if (tlComprobarPlanesExistentes)
            {
                //SI EL CAMPO DE DESCRIPCIÓN ES READONLY, HACE READONLY EL MANTEGRID
                bool tlReadOnlyDescripcion = this.ewtextboxNombre.ReadOnly;
                this._lReadOnly = tlReadOnlyDescripcion;
                this.mtgSecundarias._ReadOnly = this._lReadOnly;
                this.mtgSecundarias._Insertar_Visible = this._lColNivel2Visible; //SI NO ES VISIBLE LA COLULMNA 2, NO PUEDE INSERTAR
            }
            else
            {
                _Cancelar();
            }
        }

        private void btnArbolPlan_Click(object sender, EventArgs e)
        {
            PlanContable loPlan = (PlanContable)_ewMante;
            if (loPlan != null)
            {
                frmArbolPlanesContables foFormArbolPlan = new brinoria.contabilidad.frmArbolPlanesContables();
                foFormArbolPlan._PlanContable = loPlan._Codigo;
                foFormArbolPlan._ShowDialog();
            }
        }

        private void opcMenu_Desglose_Click(object sender, EventArgs e)
        {
            PlanContable loPlan = (PlanContable)_ewMante;
            if (loPlan != null)
            {
                frmArbolPlanesContables foFormArbolPlan = new brinoria.contabilidad.frmArbolPlanesContables();
                foFormArbolPlan._PlanContable = loPlan._Codigo;
                foFormArbolPlan._Show();
            }
        }


        /// <summary>
        /// Also called directly with null arguments to reapply the current state. Toggles filtering
        /// on each column, and sets or clears the header icon, through reflection.
        /// </summary>
        private void chkMostrarInfo_CheckedChanged(object sender, EventArgs e)
        {
            bool lbInfoMarcada = chkMostrarInfo.Checked;   //Guardar el estado del filtro
            mtgSecundarias._Grid._FiltrarPorColumna = lbInfoMarcada;

            //Guarda el estado del _Filtrar PARA ACTIVAR/DESACTIVAR TODOS LOS FILTROS, uno a uno porque la DataGridViewColumnCollection es protegida y no me permite 
            //modificar directamente la propiedad del filtro. Columnas propias para modificar filtros propios.
            foreach (DataGridViewColumn column in mtgSecundarias._Grid.Columns)
            {
                // Columns that do not expose a writable _Filtrar or _ColumnHeaderImage are skipped
                // silently.
                System.Reflection.PropertyInfo propFiltrar = column.GetType().GetProperty("_Filtrar", BindingFlags.Public | BindingFlags.Instance);
                if (propFiltrar != null && propFiltrar.CanWrite)
                {
                    propFiltrar.SetValue(column, lbInfoMarcada);
                }
                // Solo cambiar imagen si es necesario
                System.Reflection.PropertyInfo prop = column.GetType().GetProperty("_ColumnHeaderImage", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (prop != null && prop.CanWrite)
                {
                    if (lbInfoMarcada)
                    {
                        prop.SetValue(column, brinoria.images.Properties.Resources.icon_down_16_gray);
                        System.Reflection.PropertyInfo propAlign = column.GetType().GetProperty("_ColumnHeaderImageAlign", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                        if (propAlign != null && propAlign.CanWrite)
                        {
                            propAlign.SetValue(column, HorizontalAlignment.Left);
                        }
                    }
                    else
                    {
                        prop.SetValue(column, null);
                    }
                }
            }
            //Limpia todos los filtros, usando el QuitarTodosFiltros del PanelFiltrosColumnas
            if (mtgSecundarias._Grid._PanelFiltrosColumnas != null && lbInfoMarcada == false)
            {
                mtgSecundarias._Grid._PanelFiltrosColumnas._QuitarTodosFiltros();
            }

            // TRUCO: Cambiar aspecto visual del header provocando un refresco real
            // Hay que resetear el DefaultCellStyle y sus propiedades para forzar el repaint.

            var estiloPrev = mtgSecundarias._Grid.ColumnHeadersDefaultCellStyle.Clone();
            mtgSecundarias._Grid.ColumnHeadersDefaultCellStyle.Padding = new Padding(
                estiloPrev.Padding.Left + 1,
                estiloPrev.Padding.Top,
                estiloPrev.Padding.Right,
                estiloPrev.Padding.Bottom
            );
            // Restaurar el padding original
            mtgSecundarias._Grid.ColumnHeadersDefaultCellStyle.Padding = estiloPrev.Padding;

            mtgSecundarias._Grid.Refresh();
        }

        /// <summary>
        /// After a failed lookup of a level 1 or level 2 code that the user agreed to create, opens
        /// the secondary account form in new mode with that code. The new cell value is written
        /// only if the code then exists at that level.
        /// </summary>
        private void SecundariasPlan__CamposTRel_Validar_Valor_After(string tcCampo, object toValor, object toLinia, bool tlHayError)
        {
            if (tlHayError == true)
            {
                if (tcCampo == "_Secundaria1" || tcCampo == "_Secundaria2")
                {
                    if (this._PlanContable._SecundariasPlan._UsuarioConfirmoCreacion == false)
                    {
                        return;
                    }
                    if (this._PlanContable._SecundariasPlan._ListDefCampos.ContainsKey(tcCampo))
                    {
                        ewCampoTRel loCampo = this._PlanContable._SecundariasPlan._ListDefCampos[tcCampo];
                        if (loCampo?._Mante != null)
                        {
                            // _Secundaria1 maps to level 1, and anything else reaching here
                            // (_Secundaria2) maps to level 2. This value is passed to the form on
                            // entering Nuevo.
                            int lnNivel = tcCampo == "_Secundaria1" ? 1 : 2;
                            btMantes lbtMantes = new btMantes
                            {
                                _NombreMante = loCampo._Mante._NombreManteNet,
                                _Codigo = Convert.ToString(toValor),
                                _CrearNuevoCodigo = true,
                                _ShowDialog = true
                            };

                            lbtMantes._ewMante_Created += loMante =>
                            {
                                if (loMante is CuentaSecundaria)
                                {
                                    loMante._Mantenimiento_Estado_Change += (teEstado) =>
                                    {	//Cambio en el estado del Mante
                                        if (teEstado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                                        {	//Al entrar en nuevo.....
                                            var lfrmCuentaSecundaria = loMante._FormMante as frmCuentaSecundaria;
                                            if (lfrmCuentaSecundaria != null)
                                            {	//Le pasa el nivel cuenta inicial dependiendo de desde cuál ventana se ha creado una nueva cuenta
                                                lfrmCuentaSecundaria._NivelCuentaInicial = (CuentaSecundaria.NivelCuenta)lnNivel;
                                            }
                                        }
                                    };
                                }
                            };

                            //Click sobre Botón navegador cuentassecundarias "..."
                            lbtMantes.PerformClick();
                            // PerformClick shows the form modally (_ShowDialog), so the existence
                            // check runs after the user closes it.
                            if (this.mtgSecundarias._Grid.CurrentCell != null)
                            {
                                string lcNuevaSecun = Convert.ToString(toValor);
                                if (!string.IsNullOrWhiteSpace(lcNuevaSecun) && this._PlanContable._CodigoExisteEnSecundar(lcNuevaSecun.Trim(), (CuentaSecundaria.NivelCuenta)lnNivel))
                                    this.mtgSecundarias._Grid.CurrentCell.Value = lcNuevaSecun;
                            }
                        }
                    }
                }
            }
        }
        private brinoria.ewbase.Clases.TextoInformacion CrearTextoMostrarInformacion()
        {
            brinoria.ewbase.Clases.TextoInformacion loTextoInformacion = new brinoria.ewbase.Clases.TextoInformacion();

            loTextoInformacion._Titulo = "Mostrar información en todas las filas y activar filtros";
            List<string> laTexto = new List<string>();
            laTexto.Add("Seleccionando esta opción, todas las filas de Nivel 1 mostrarán información.");
            laTexto.Add("Se activan también los filtros por columnas, que te facilitarán la búsqueda de un determinado nivel analítico.");
            loTextoInformacion._TextoParrafos = laTexto;

            return loTextoInformacion;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mtgSecundarias = new brinoria.objetos.UserControls.Mantegrid();
            this.chkMostrarInfo = new brinoria.objetos.ewcheckbox();
            this.ewbtnMostrarInfo = new brinoria.botones.UserControls.btInfo();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1042, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1034, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(1042, 483);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewbtnMostrarInfo);
            this.tpGeneral.Controls.Add(this.chkMostrarInfo);
            this.tpGeneral.Controls.Add(this.mtgSecundarias);
            this.tpGeneral.Size = new System.Drawing.Size(1034, 451);
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1042, 655);
            this._oToolStripContainer.Size = new System.Drawing.Size(1042, 655);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(9548, 25);
            this.ewPanelTituloLineaDetalles._Titulo = "Niveles analíticos";
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 71);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(9548, 25);
            //
            //ewLinea1
            //
            this.ewLinea1.Size = new System.Drawing.Size(9562, 1);
            // 
            // mtgSecundarias
            // 
            this.mtgSecundarias._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgSecundarias._Anadir_Text = "Añadir";
            this.mtgSecundarias._Anadir_Tooltip = "";
            this.mtgSecundarias._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgSecundarias._Borrar_Text = "Borrar";
            this.mtgSecundarias._Borrar_Tooltip = "";
            this.mtgSecundarias._CurrentCel = null;
            this.mtgSecundarias._Insertar_Text = "Insertar";
            this.mtgSecundarias._Insertar_Tooltip = "";
            this.mtgSecundarias._Insertar_Visible = true;
            this.mtgSecundarias._InsertarConIntro = true;
            this.mtgSecundarias._ManteTRel = null;
            this.mtgSecundarias._MostrarBrowMante = false;
            this.mtgSecundarias._PrintTitle = null;
            this.mtgSecundarias._ReadOnly = false;
            this.mtgSecundarias._RecuadroVisible = true;
            this.mtgSecundarias._Tactil = false;
            this.mtgSecundarias._Texto_Borrar_Registro = "";
            this.mtgSecundarias.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgSecundarias.Location = new System.Drawing.Point(2, 3);
            this.mtgSecundarias.Name = "mtgSecundarias";
            this.mtgSecundarias.Size = new System.Drawing.Size(1029, 411);
            this.mtgSecundarias.TabIndex = 1;
            // 
            // chkMostrarInfo
            // 
            this.chkMostrarInfo._DescripcionError = "";
            this.chkMostrarInfo._DescripcionOpcional = null;
            this.chkMostrarInfo._EditMode = false;
            this.chkMostrarInfo._EsOpcionalConfigUser = false;
            this.chkMostrarInfo._GuardarEnSettings = false;
            this.chkMostrarInfo._OpcionConfiguracion = "";
            this.chkMostrarInfo._PermitirConfigUser = true;
            this.chkMostrarInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkMostrarInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkMostrarInfo._UsuarioPermiteConfigUser = false;
            this.chkMostrarInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkMostrarInfo.AutoSize = true;
            this.chkMostrarInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkMostrarInfo.Location = new System.Drawing.Point(8, 420);
            this.chkMostrarInfo.Name = "chkMostrarInfo";
            this.chkMostrarInfo.Size = new System.Drawing.Size(329, 20);
            this.chkMostrarInfo.TabIndex = 3;
            this.chkMostrarInfo.Text = "Mostrar información en todas las filas y activar filtros";
            this.chkMostrarInfo.UseVisualStyleBackColor = true;
            this.chkMostrarInfo.CheckedChanged += new System.EventHandler(this.chkMostrarInfo_CheckedChanged);
            // 
            // ewbtnMostrarInfo
            // 
            this.ewbtnMostrarInfo._NavegadorExterno = false;
            this.ewbtnMostrarInfo._UrlMasInformacion = null;
            this.ewbtnMostrarInfo._UrlWeb = null;
            this.ewbtnMostrarInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtnMostrarInfo.Location = new System.Drawing.Point(340, 417);
            this.ewbtnMostrarInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtnMostrarInfo.Name = "ewbtnMostrarInfo";
            this.ewbtnMostrarInfo.Size = new System.Drawing.Size(27, 26);
            this.ewbtnMostrarInfo.TabIndex = 70;
            // 
            // frmPlanContable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1042, 688);
            this.Name = "frmPlanContable";
            this.Text = "frmPlanContable";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
