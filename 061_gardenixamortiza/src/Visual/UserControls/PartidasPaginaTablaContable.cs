/*
 * Shows an asset item's accounting depreciation plan as an editable grid, with one row per period
 * holding an annual amount and twelve monthly amounts, each paired with a "posted" checkbox. The
 * data is the Partidas object stored in _ewMante: _Binding rebuilds the columns, binds
 * _PlanAmortizacionContable and shows the plan total and its difference from _Importe. Edits to
 * the annual amount go back through ModificarTabla. Ticking or unticking a posted box goes through
 * TratamientoChecks, which amortizes or de-amortizes that quota and may add its accounting entry
 * to a deletion list. Both grid handlers share the _lRecursiu flag so that cell changes they make
 * themselves are not handled again. Only the two-argument constructor sets _ewMante and _oForm,
 * which the binding, locking and button code cast to Partidas and frmPartidas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.amortiza.Negocio.Clases;
using gardenix.amortiza.Negocio.Mantes;
using gardenix.amortiza.Visual.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.@global.EW_GLOBAL;
using brinoria.@global.Diccionarios;
using brinoria.formul;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.amortiza.Visual.UserControls
{
    /// <summary>
    /// Pestaña de las partidas que contiene el listado de registros que se han de contabilizar
    /// </summary>
    public class PartidasPaginaTablaContable : PaginaManteBase, ITabMante
    {
        #region Variables

        #region varNuevas

        /// <summary>
        /// Re-entrancy guard shared by both grid handlers: each sets it before changing the grid or
        /// the plan and clears it at the end, and returns at once while it is set, so a Refresh or
        /// a CurrentCell move made inside a handler does not run the handling a second time.
        /// </summary>
        private bool _lRecursiu;

        /// <summary>
        /// Header texts for the amount columns, read by CrearColumnaImporte at index 0 for the
        /// annual column and indexes 1 to 12 for the months, so the list needs at least 13 entries.
        /// </summary>
        private readonly List<string> _lisDesplazamientoDefiniciones = AMORTIZA._Get_Objeto_Amortiza().DesplazamientoDefiniciones;
        /// <summary>
        /// Mask for total amounts; supplies the display format for the totals and the format,
        /// decimal places and min/max range of every amount column.
        /// </summary>
        private readonly ewMascara _oMascaraImporte = new ewMascara(_GetMascara(KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Current fiscal year as text; TratamientoChecks compares it with a row's _Periodo as
        /// integers, while ewcmdVerAsiento_Click compares the two as strings.
        /// </summary>
        private readonly string _lcAny = Convert.ToString(_GetVariable("wc_any"));

        #endregion

        #region Controles

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it
        /// through its null check.
        /// </summary>
        private IContainer components;
        private ewPanelTitulo ewPanelTablaContable;
        private ewgrid ewgridTablaContable;
        private ewbutton ewcmdVerAsiento;
        private ewlabel ewlabelTotalContable;
        private ewtextbox ewtxtTotalContable;
        private ewtextbox ewtxtDescuadre;
        private ewlabel ewlabelDescuadre;
        private ewbutton ewcmdCuadrarImportes;

        #endregion

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor de la clase, que llama al método de inicialización de componentes.
        /// </summary>
        public PartidasPaginaTablaContable()
        {
            // Builds the controls only: no grid handlers are wired and _ewMante stays unset, so
            // binding or locking an instance built this way fails when it casts _ewMante to
            // Partidas.
            InitializeComponent();
        }

        /// <summary>
        /// Runtime constructor: receives the Partidas maintenance object and the owning form, which
        /// the "Cuadrar Importes" button later casts to frmPartidas.
        /// </summary>
        public PartidasPaginaTablaContable(ewMante toPartida, FormBase loForm = null)
        {
            InitializeComponent();
            // In the designer, event wiring and data setup are skipped so the surface renders
            // without a Partidas object.
            if (!DesignMode)
            {
                eventosControles();
                _ewMante = toPartida;
                _oForm = loForm;
                // The grid handlers are attached only after _ewMante is stored, because both of
                // them cast it to Partidas.
                constructorVarios();
            }
        }

        private void constructorVarios()
        {
            // DirtyStateChanged fires as soon as a checkbox is clicked, before the new value is
            // committed, so the posted checkboxes are handled there; committed edits to the amount
            // column arrive through CellValueChanged.
            ewgridTablaContable.CurrentCellDirtyStateChanged += EwgridTablaContable_CurrentCellDirtyStateChanged;
            ewgridTablaContable.CellValueChanged += EwgridTablaContable_CellValueChanged;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Método que bloquea los controles si es necesario (en función de si el maestro está en modo lectura) 
        /// </summary>
        /// <param name="llReadOnlyPaginas">Indicar si el maestro está en modo lectura para bloquear los controles</param>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Locking is split: in read-only mode the grid is locked and the view-entry button is
            // enabled, while in edit mode the grid is editable and the button is disabled.
            ewgridTablaContable.ReadOnly = llReadOnlyPaginas;
            ewcmdVerAsiento.Enabled = llReadOnlyPaginas;
            // The total is always computed and never typed, so it stays read-only in both modes.
            ewtxtTotalContable.ReadOnly = true;

            // The difference box, its label and the balancing button appear only in edit mode.
            ewlabelDescuadre.Visible = !llReadOnlyPaginas;
            ewtxtDescuadre.Visible = !llReadOnlyPaginas;
            ewtxtDescuadre.ReadOnly = true;
            ewcmdCuadrarImportes.Visible = !llReadOnlyPaginas;

            // In edit mode the balancing button is shown only while the annual amounts do not add
            // up to _Importe; for example _Importe 1000 with annual amounts 500 and 450 leaves 50,
            // so the button is visible.
            if (!llReadOnlyPaginas)
            {
                var ldToBase = ((Partidas)_ewMante)._PlanAmortizacionContable.Sum(x => x._ImporteAnual);
                ewcmdCuadrarImportes.Visible = ((Partidas)_ewMante)._Importe - ldToBase != 0;
            }
        }

        /// <summary>
        /// Método para bindear los datos de la tabla contable a mostrar
        /// </summary>
        public override void _Binding()
        {
            // The columns are rebuilt on every binding because _ConfigurarGrid clears them first.
            _ConfigurarGrid();

            // Each row of the grid is one entry of the accounting plan list.
            ewgridTablaContable.DataSource = ((Partidas)_ewMante)._PlanAmortizacionContable;
            //Recorremos cada DataGridViewColumn y seteamos su valor DataPropertiName con su mismo Name
            foreach (DataGridViewColumn loCol in ewgridTablaContable.Columns)
            {
                // Column names equal the plan's property names, so copying Name into
                // DataPropertyName binds each column to its same-named property.
                loCol.DataPropertyName = loCol.Name;
            }
            ewgridTablaContable.Refresh();

            // Same total and difference as shown after an annual edit: for example _Importe 1200
            // with annual amounts 400, 400 and 300 shows a total of 1100 and a difference of 100.
            var ldToTabContable = ((Partidas)_ewMante)._PlanAmortizacionContable.Sum(x => x._ImporteAnual);
            ewtxtTotalContable.Text = ldToTabContable.ToString(_oMascaraImport._Mascara_Net);
            ewtxtDescuadre.Text = (((Partidas)_ewMante)._Importe - ldToTabContable).ToString(_oMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Builds 27 columns in a fixed order: the period, then the annual amount and its checkbox,
        /// then an amount and checkbox pair for each month. CrearColumnaImporte makes only the
        /// annual amount editable, and CrearColumnaAsentado shows either the annual checkbox or the
        /// twelve monthly ones, depending on the amortization type.
        /// </summary>
        private void _ConfigurarGrid()
        {
            ewgridTablaContable.Columns.Clear();
            // With automatic generation off, the bound list adds no columns of its own, so only
            // the columns built here appear.
            ewgridTablaContable.AutoGenerateColumns = false;
            // Rows come only from the plan list, so the user cannot add a blank one.
            ewgridTablaContable.AllowUserToAddRows = false;
            ewgridTablaContable.ScrollBars = ScrollBars.Both;

            //Columna del ejercicio (para poderlo comprobar luego)
            var loColEjercicio = new ewDataGridViewTextBoxColumn
            {
                Name = "_Periodo",
                HeaderText = "Periodo",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = true,
                ReadOnly = true,
                Width = 60,
                Frozen = true
            };
            // The period column is read-only and frozen, so it stays visible while the monthly
            // columns scroll horizontally.
            ewgridTablaContable.Columns.Add(loColEjercicio);

            //Columna des valores de amortización - Amortizado anualmente
            var loCol3 = CrearColumnaImporte("_ImporteAnual", 0);
            // Freezing this column also freezes every column to its left, so the period and the
            // annual amount stay fixed together; this relies on the order in which the columns are
            // added.
            loCol3.Frozen = true;
            ewgridTablaContable.Columns.Add(loCol3);

            //Columna ASENTAR - Amortizado anualmente
            var loAsentadoAnual = CrearColumnaAsentado("_AsentadoAnual");
            // The checkbox column names match the cases in the dirty-state handler, which maps
            // each name to its month number.
            ewgridTablaContable.Columns.Add(loAsentadoAnual);

            //Columna des valores de amortización - 1er mes
            var loCol4 = CrearColumnaImporte("_ImporteMes01", 1);
            ewgridTablaContable.Columns.Add(loCol4);

            //Columna ASENTAR - 1er mes
            var loAsentado01 = CrearColumnaAsentado("_AsentadoMes01");
            ewgridTablaContable.Columns.Add(loAsentado01);



            //Columna des valores de amortización - 2º mes
            var loCol5 = CrearColumnaImporte("_ImporteMes02", 2);
            ewgridTablaContable.Columns.Add(loCol5);

            //Columna ASENTAR - 2º mes
            var loAsentado02 = CrearColumnaAsentado("_AsentadoMes02");
            ewgridTablaContable.Columns.Add(loAsentado02);



            //Columna des valores de amortización - 3er mes
            var loCol6 = CrearColumnaImporte("_ImporteMes03", 3);
            ewgridTablaContable.Columns.Add(loCol6);

            //Columna ASENTAR - 3er mes
            var loAsentado03 = CrearColumnaAsentado("_AsentadoMes03");
            ewgridTablaContable.Columns.Add(loAsentado03);



            //Columna des valores de amortización - 4º mes
            var loCol7 = CrearColumnaImporte("_ImporteMes04", 4);
            ewgridTablaContable.Columns.Add(loCol7);

            //Columna ASENTAR - 4º mes
            var loAsentado04 = CrearColumnaAsentado("_AsentadoMes04");
            ewgridTablaContable.Columns.Add(loAsentado04);



            //Columna des valores de amortización - 5º mes
            var loCol8 = CrearColumnaImporte("_ImporteMes05", 5);
            ewgridTablaContable.Columns.Add(loCol8);

            //Columna ASENTAR - 5º mes
            var loAsentado05 = CrearColumnaAsentado("_AsentadoMes05");
            ewgridTablaContable.Columns.Add(loAsentado05);



            //Columna des valores de amortización - 6º mes
            var loCol9 = CrearColumnaImporte("_ImporteMes06", 6);
            ewgridTablaContable.Columns.Add(loCol9);

            //Columna ASENTAR - 6º mes
            var loAsentado06 = CrearColumnaAsentado("_AsentadoMes06");
            ewgridTablaContable.Columns.Add(loAsentado06);



            //Columna des valores de amortización - 7º mes
            var loCol10 = CrearColumnaImporte("_ImporteMes07", 7);
            ewgridTablaContable.Columns.Add(loCol10);

            //Columna ASENTAR - 7º mes
            var loAsentado07 = CrearColumnaAsentado("_AsentadoMes07");
            ewgridTablaContable.Columns.Add(loAsentado07);



            //Columna des valores de amortización - 8º mes
            var loCol11 = CrearColumnaImporte("_ImporteMes08", 8);
            ewgridTablaContable.Columns.Add(loCol11);

            //Columna ASENTAR - 8º mes
            var loAsentado08 = CrearColumnaAsentado("_AsentadoMes08");
            ewgridTablaContable.Columns.Add(loAsentado08);



            //Columna des valores de amortización - 9º mes
            var loCol12 = CrearColumnaImporte("_ImporteMes09", 9);
            ewgridTablaContable.Columns.Add(loCol12);

            //Columna ASENTAR - 9º mes
            var loAsentado09 = CrearColumnaAsentado("_AsentadoMes09");
            ewgridTablaContable.Columns.Add(loAsentado09);



            //Columna des valores de amortización - 10º mes
            var loCol13 = CrearColumnaImporte("_ImporteMes10", 10);
            ewgridTablaContable.Columns.Add(loCol13);

            //Columna ASENTAR - 10º mes
            var loAsentado10 = CrearColumnaAsentado("_AsentadoMes10");
            ewgridTablaContable.Columns.Add(loAsentado10);



            //Columna des valores de amortización - 11º mes
            var loCol14 = CrearColumnaImporte("_ImporteMes11", 11);
            ewgridTablaContable.Columns.Add(loCol14);

            //Columna ASENTAR - 11º mes
            var loAsentado11 = CrearColumnaAsentado("_AsentadoMes11");
            ewgridTablaContable.Columns.Add(loAsentado11);



            //Columna des valores de amortización - 12º mes
            var loCol15 = CrearColumnaImporte("_ImporteMes12", 12);
            ewgridTablaContable.Columns.Add(loCol15);

            //Columna ASENTAR - 12º mes
            var loAsentado12 = CrearColumnaAsentado("_AsentadoMes12");
            ewgridTablaContable.Columns.Add(loAsentado12);
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Only the annual amount column is editable, so it is the only case handled; the row is
        /// taken from the grid's current cell rather than from the event arguments.
        /// </summary>
        private void EwgridTablaContable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var loGrid = (ewgrid)sender;
            var lcCelda = loGrid.CurrentCell;

            // Skips changes raised while either handler is already working, including those caused
            // by the Refresh below.
            if (_lRecursiu)
            {
                return;
            }

            if (lcCelda == null) return;
            // Raised before the plan is changed, because ModificarTabla and Refresh can raise
            // further value-change events.
            _lRecursiu = true;

            var lcColumna = lcCelda.OwningColumn.Name;

            switch (lcColumna)
            {
                case "_ImporteAnual":
                    var tnIndex = lcCelda.RowIndex;
                    var tdImporte = Convert.ToDecimal(lcCelda.Value);
                    ((Partidas)_ewMante).ModificarTabla(tnIndex, tdImporte, TablaAmortizacion.Contable);
                    ewgridTablaContable.Refresh();

                    // Recomputes the total, the difference and the balancing button's visibility
                    // with the same formulas as _Binding and _BloquearControles.
                    var ldToTabContable = ((Partidas)_ewMante)._PlanAmortizacionContable.Sum(x => x._ImporteAnual);
                    ewtxtTotalContable.Text = ldToTabContable.ToString(_oMascaraImport._Mascara_Net);
                    ewtxtDescuadre.Text = (((Partidas)_ewMante)._Importe - ldToTabContable).ToString(_oMascaraImport._Mascara_Net);
                    ewcmdCuadrarImportes.Visible = (((Partidas)_ewMante)._Importe - ldToTabContable) != 0;

                    break;
            }

            // Cleared only at the end, so the next user edit is processed again.
            _lRecursiu = false;
        }

        /// <summary>
        /// Handles posted checkboxes at the moment they are clicked, before the value is committed,
        /// so TratamientoChecks can still read the old value and cancel the edit.
        /// </summary>
        private void EwgridTablaContable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            var loGrid = (ewgrid)sender;
            var lcCelda = loGrid.CurrentCell;

            if (_lRecursiu)
            {
                return;
            }

            if (lcCelda == null) return;
            // This event also fires when the dirty state clears, so the handler acts only on the
            // transition to dirty.
            if (!((ewgrid)sender).IsCurrentCellDirty) return;

            _lRecursiu = true;
            var lcColumna = lcCelda.OwningColumn.Name;

            switch (lcColumna)
            {
                case "_AsentadoAnual":
                    // Month 0 stands for the annual checkbox. Moving the current cell to the next
                    // amount column ends the checkbox edit, committing the new value or keeping
                    // the old one if TratamientoChecks cancelled it.
                    TratamientoChecks(sender, lcCelda.RowIndex, 0);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes01"];
                    break;

                case "_AsentadoMes01":
                    TratamientoChecks(sender, lcCelda.RowIndex, 1);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes02"];
                    break;

                case "_AsentadoMes02":
                    TratamientoChecks(sender, lcCelda.RowIndex, 2);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes03"];
                    break;

                case "_AsentadoMes03":
                    TratamientoChecks(sender, lcCelda.RowIndex, 3);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes04"];
                    break;

                case "_AsentadoMes04":
                    TratamientoChecks(sender, lcCelda.RowIndex, 4);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes05"];
                    break;

                case "_AsentadoMes05":
                    TratamientoChecks(sender, lcCelda.RowIndex, 5);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes06"];
                    break;

                case "_AsentadoMes06":
                    TratamientoChecks(sender, lcCelda.RowIndex, 6);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes07"];
                    break;

                case "_AsentadoMes07":
                    TratamientoChecks(sender, lcCelda.RowIndex, 7);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes08"];
                    break;

                case "_AsentadoMes08":
                    TratamientoChecks(sender, lcCelda.RowIndex, 8);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes09"];
                    break;

                case "_AsentadoMes09":
                    TratamientoChecks(sender, lcCelda.RowIndex, 9);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes10"];
                    break;

                case "_AsentadoMes10":
                    TratamientoChecks(sender, lcCelda.RowIndex, 10);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes11"];
                    break;

                case "_AsentadoMes11":
                    TratamientoChecks(sender, lcCelda.RowIndex, 11);
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes12"];
                    break;

                case "_AsentadoMes12":
                    TratamientoChecks(sender, lcCelda.RowIndex, 12);
                    // December has no following column, so focus moves to its own amount cell.
                    ewgridTablaContable.CurrentCell = ewgridTablaContable.CurrentRow.Cells["_ImporteMes12"];
                    break;
            }

            _lRecursiu = false;
        }

        /// <summary>
        /// The cell's Value still holds the committed value, so lbAntes is the state the user is
        /// switching to. If the box was ticked, lbAntes is false and the unticking path runs; if it
        /// was unticked, the ticking path runs. Returns false whenever the change is rejected and
        /// the edit cancelled; the caller ignores the result.
        /// </summary>
        private bool TratamientoChecks(object sender, int tnIndex, int tnMes = 0)
        {
            var lbGo = true;
            var lbAntes = !(bool)((ewgrid)sender).CurrentCell.Value;
            var lcAsiento = string.Empty;
            var lcMes = string.Empty;
            // Unticking path: the posted quota is reversed and the link to its entry is handled.
            if (!Convert.ToBoolean(lbAntes))
            {
                //Eliminación de asiento 
                lcAsiento = ((Partidas)_ewMante).GetPropertiesString(tnIndex, tnMes, TablaAmortizacion.Contable);
                // With no entry, or a row from a period other than the current year, the plan is
                // de-amortized and the box left unticked, but the entry is not touched and the
                // user is told to delete it by hand.
                if (string.IsNullOrWhiteSpace(lcAsiento) || Convert.ToInt32(((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._Periodo) != Convert.ToInt32(_lcAny))
                {
                    FUNCTIONS._MessageBox("Debe borrar el asiento manualmente.", "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    //Pasa a desamortizar el anual
                    ((Partidas)_ewMante).CuotaDesmortizar(((Partidas)_ewMante).GetPropertiesDecimal(tnIndex, tnMes, TablaAmortizacion.Contable), TablaAmortizacion.Contable);

                    //pasa a no asentar el anual
                    ((Partidas)_ewMante).SetPropertiesBool(tnIndex, tnMes, false, TablaAmortizacion.Contable);
                }
                else
                {
                    //Cálculo del periodo para que aparezca en la ventana diponible.
                    if (((Partidas)_ewMante)._Tipo_Amortizacion == (int)TipoAmortizacion.Anual)
                    {
                        // Word used in the messages below, chosen by the item's amortization type.
                        lcMes = "año";
                    }
                    else
                    {
                        lcMes = "mes";
                    }


                    // An entry shared with other lines is not deleted: only this line's entry
                    // reference and posted flag are cleared and its quota de-amortized, and the
                    // user deletes the grouped entry by hand.
                    if (((Partidas)_ewMante).PerteneceAsientoAgrupado(lcAsiento, tnMes))
                    {
                        //Si pertenece a un asiento agrupado, eliminará el asiento de su propia línea, dejará sin el "check" del mes y volverá a calcular la parte de desamortización pendiente de nuevo.
                        FUNCTIONS._MessageBox("El " + lcMes + " está contabilizado en un asiento agrupado." + Environment.NewLine + "Debe borrar el asiento manualmente.", "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        //Limpio campo de asiento
                        ((Partidas)_ewMante).SetPropertiesString(tnIndex, tnMes, string.Empty, TablaAmortizacion.Contable);

                        //pasa a no asentar el anual
                        ((Partidas)_ewMante).SetPropertiesBool(tnIndex, tnMes, false, TablaAmortizacion.Contable);

                        //Pasa a desamortizar el anual
                        ((Partidas)_ewMante).CuotaDesmortizar(((Partidas)_ewMante).GetPropertiesDecimal(tnIndex, tnMes, TablaAmortizacion.Contable), TablaAmortizacion.Contable);
                    }
                    else
                    {
                        // Deleting the entry needs confirmation, with "No" as the default button.
                        if (FUNCTIONS._MessageBox("Al desmarcar el " + lcMes + ", automáticamente se eliminará el asiento asociado, ¿ Desea continuar ?", "Partidas de inventario", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // When the entry can be deleted, it is added to the item's
                            // _AsientosSeleccionados list rather than deleted here, and the line
                            // is then cleared and de-amortized as in the grouped case.
                            var loasiento = new Asientos(lcAsiento);
                            if (loasiento._SePuedeBorrarAsiento())
                            {
                                ((Partidas)_ewMante)._AsientosSeleccionados.Add(loasiento);
                                //Limpiamos campos
                                ((Partidas)_ewMante).SetPropertiesString(tnIndex, tnMes, string.Empty, TablaAmortizacion.Contable);

                                //pasa a no asentar el anual
                                ((Partidas)_ewMante).SetPropertiesBool(tnIndex, tnMes, false, TablaAmortizacion.Contable);

                                //Pasa a desamortizar el anual
                                ((Partidas)_ewMante).CuotaDesmortizar(((Partidas)_ewMante).GetPropertiesDecimal(tnIndex, tnMes, TablaAmortizacion.Contable), TablaAmortizacion.Contable);
                            }
                            else
                            {
                                // If the entry cannot be deleted, the reason is shown; the untick
                                // is cancelled only when the loaded entry has a non-zero number,
                                // otherwise the box stays unticked without the plan being changed.
                                FUNCTIONS._MessageBox(loasiento._Mensaje_Error, "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                if (loasiento._Numero != 0)
                                {
                                    //Cancelar
                                    lbGo = false;
                                    ((ewgrid)sender).CancelEdit();
                                }
                            }
                        }
                        else
                        {
                            //No permite desmarcar el "checked", Queremos el asiento.
                            lbGo = false;
                            ((ewgrid)sender).CancelEdit();
                        }
                    }
                }
            }
            else
            {
                // Ticking is allowed only for a row whose period is strictly earlier than the
                // current fiscal year: the quota is amortized and the posted flag set, with no
                // entry created here.
                if (Convert.ToInt32(((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._Periodo) < Convert.ToInt32(_lcAny))
                {
                    //Amortizar
                    ((Partidas)_ewMante).CuotaAmortizar(((Partidas)_ewMante).GetPropertiesDecimal(tnIndex, tnMes,
                        TablaAmortizacion.Contable), TablaAmortizacion.Contable);

                    //Pasa a Asentado = true
                    ((Partidas)_ewMante).SetPropertiesBool(tnIndex, tnMes, true, TablaAmortizacion.Contable);
                }
                else
                {
                    // A row from the current year or later is rejected and the edit cancelled, so
                    // the box stays unticked.
                    lbGo = false;
                    FUNCTIONS._MessageBox("No se puede marcar para amortizar una partida del mismo año que el ejercicio actual o superior.", "Partidas de inventario", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ((ewgrid)sender).CancelEdit();
                }
            }

            // The result is false whenever the change was rejected.
            return lbGo;
        }
        #endregion

        /// <summary>
        /// Builds a narrow, editable checkbox column bound to a posted flag. Its visibility follows
        /// the item's amortization type, so only one set of checkboxes ever shows.
        /// </summary>
        private ewDataGridViewCheckBoxColumn CrearColumnaAsentado(string tcName)
        {
            var loDgCb = new ewDataGridViewCheckBoxColumn
            {
                Name = tcName,
                HeaderText = "A.",
                ToolTipText = "Asentado",
                ValueType = typeof(bool)
            };
            // The annual checkbox is visible only for annual amortization, and all twelve monthly
            // ones only for monthly amortization.
            if (tcName == "_AsentadoAnual")
            {
                loDgCb.Visible =
                    ((Partidas)_ewMante)._Tipo_Amortizacion == Convert.ToInt32(TipoAmortizacion.Anual);
            }
            else
            {
                loDgCb.Visible =
                    ((Partidas)_ewMante)._Tipo_Amortizacion == Convert.ToInt32(TipoAmortizacion.Mensual);
            }
            loDgCb._NoParar = false;
            loDgCb.ReadOnly = false;
            loDgCb.Width = 25;
            loDgCb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            loDgCb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            return loDgCb;
        }

        /// <summary>
        /// Builds an amount column whose header and tooltip come from the definitions list at
        /// tnIndice, and whose format, decimals and range come from the total mask. Only index 0,
        /// the annual amount, is editable; for example index 3 gives the read-only _ImporteMes03
        /// column with the fourth header in the list.
        /// </summary>
        private DataGridViewNumericUpDownColumn CrearColumnaImporte(string tcName, int tnIndice)
        {
            var loColImporte = new DataGridViewNumericUpDownColumn
            {
                Name = tcName,
                HeaderText = _lisDesplazamientoDefiniciones[tnIndice],
                ToolTipText = _lisDesplazamientoDefiniciones[tnIndice],
                ValueType = typeof(decimal),
                Visible = true,
                _NoParar = false,
                ReadOnly = tnIndice != 0,
                Width = 80,
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight, Format = _oMascaraImporte._Mascara_Net },
                DecimalPlaces = _oMascaraImporte._Num_Decimales,
                Maximum = _oMascaraImporte._Rango_Max,
                Minimum = _oMascaraImporte._Rango_Min,
                Increment = 1,
                ThousandsSeparator = false
            };

            return loColImporte;
        }

        /// <summary>
        /// Finds the entry number for the current row, from _AsiAnual for annual amortization or
        /// from the clicked month's amount or checkbox column for monthly amortization, and opens
        /// the entry if it has a positive number. Otherwise it reports why nothing was shown.
        /// </summary>
        private void ewcmdVerAsiento_Click(object sender, EventArgs e)
        {
            var tnIndex = 0;
            var lbEncontrado = false;
            var asiento = string.Empty;
            // Starts as a default instance so the _Numero check below still runs when no case
            // matches, for example in monthly mode with the period or annual column selected.
            var loasiento = new Asientos();
            if (ewgridTablaContable.RowCount > 0)
            {//Si hemos seleccionado alguna partida en la parrilla...
                tnIndex = ewgridTablaContable.CurrentRow.Index;
                switch (((Partidas)_ewMante)._Tipo_Amortizacion)
                {
                    case (int)TipoAmortizacion.Anual:
                        asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiAnual;
                        loasiento = new Asientos(asiento);
                        break;

                    case (int)TipoAmortizacion.Mensual:
                        {
                            switch (ewgridTablaContable.Columns[ewgridTablaContable.CurrentCell.ColumnIndex].Name)
                            {
                                case "_ImporteMes01":
                                case "_AsentadoMes01":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes01;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes02":
                                case "_AsentadoMes02":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes02;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes03":
                                case "_AsentadoMes03":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes03;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes04":
                                case "_AsentadoMes04":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes04;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes05":
                                case "_AsentadoMes05":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes05;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes06":
                                case "_AsentadoMes06":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes06;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes07":
                                case "_AsentadoMes07":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes07;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes08":
                                case "_AsentadoMes08":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes08;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes09":
                                case "_AsentadoMes09":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes09;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes10":
                                case "_AsentadoMes10":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes10;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes11":
                                case "_AsentadoMes11":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes11;
                                    loasiento = new Asientos(asiento);
                                    break;

                                case "_ImporteMes12":
                                case "_AsentadoMes12":
                                    asiento = ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._AsiMes12;
                                    loasiento = new Asientos(asiento);
                                    break;
                            }

                            break;
                        }
                }

                // The entry is shown only when it loaded with a positive number.
                if (loasiento._Numero > 0)
                {
                    lbEncontrado = true;
                    loasiento._Show();
                }
            }

            // Because && binds tighter than ||, the condition means an empty number, or a number
            // on a row whose period equals the current year. Both report a missing entry, and any
            // other stored number is reported as belonging to another fiscal year. With an empty
            // grid the number stays empty, so the row list is never indexed.
            if (!lbEncontrado)
            {
                if (string.IsNullOrWhiteSpace(asiento) || !string.IsNullOrWhiteSpace(asiento) &&
                    ((Partidas)_ewMante)._PlanAmortizacionContable[tnIndex]._Periodo == _lcAny)
                {
                    FUNCTIONS._MessageBox("No existe el asiento relacionado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                FUNCTIONS._MessageBox("Este asiento pertenece a otro ejercicio.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Balancing is done by the owning form for the accounting table, which requires the page
        /// to have been built with a frmPartidas.
        /// </summary>
        private void ewcmdCuadrarImportes_Click(object sender, EventArgs e)
        {
            ((frmPartidas)_oForm).CuadrarImportes(TablaAmortizacion.Contable);
        }

        #region Código generado por el diseñador

        /// <summary>
        /// Standard designer disposal; the base class is always disposed, even when the container
        /// is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a title panel above the grid, then the total, difference and both
        /// buttons anchored along the bottom edge. Only the two button clicks are wired here; the
        /// grid handlers are added in constructorVarios.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle loEstiloCeldas = new DataGridViewCellStyle();
            ewPanelTablaContable = new ewPanelTitulo();
            ewgridTablaContable = new ewgrid();
            ewcmdVerAsiento = new ewbutton();
            ewlabelTotalContable = new ewlabel();
            ewtxtTotalContable = new ewtextbox();
            ewtxtDescuadre = new ewtextbox();
            ewlabelDescuadre = new ewlabel();
            ewcmdCuadrarImportes = new ewbutton();
            ewPanelTablaContable.SuspendLayout();
            ((ISupportInitialize)ewgridTablaContable).BeginInit();
            SuspendLayout();
            // 
            // ewPanelTablaContable
            // 
            ewPanelTablaContable._Panel.Location = new Point(0, 0);
            ewPanelTablaContable._Panel.Name = "_Panel";
            ewPanelTablaContable._Panel.Size = new Size(200, 340);
            ewPanelTablaContable._Panel.TabIndex = 1;
            ewPanelTablaContable._Titulo = "Tabla contable";
            ewPanelTablaContable.AllowDrop = true;
            ewPanelTablaContable.BackColor = SystemColors.Control;
            ewPanelTablaContable.Dock = DockStyle.Top;
            ewPanelTablaContable.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTablaContable.Location = new Point(0, 0);
            ewPanelTablaContable.Margin = new Padding(0);
            ewPanelTablaContable.Name = "ewPanelTablaContable";
            ewPanelTablaContable.Size = new Size(750, 30);
            ewPanelTablaContable.TabIndex = 23;
            ewPanelTablaContable.TabStop = false;
            // 
            // ewgridTablaContable
            // 
            ewgridTablaContable._BackgroundColor = SystemColors.Window;
            ewgridTablaContable._FiltrarPorColumna = false;
            ewgridTablaContable.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridTablaContable.BackgroundColor = SystemColors.Window;
            ewgridTablaContable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            loEstiloCeldas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            loEstiloCeldas.BackColor = SystemColors.Window;
            loEstiloCeldas.Font = new Font("Segoe UI", 8.25F);
            loEstiloCeldas.ForeColor = SystemColors.WindowText;
            loEstiloCeldas.SelectionBackColor = SystemColors.Highlight;
            loEstiloCeldas.SelectionForeColor = SystemColors.HighlightText;
            loEstiloCeldas.WrapMode = DataGridViewTriState.False;
            ewgridTablaContable.DefaultCellStyle = loEstiloCeldas;
            ewgridTablaContable.EnableHeadersVisualStyles = false;
            ewgridTablaContable.Font = new Font("Segoe UI", 9.5F);
            ewgridTablaContable.Location = new Point(7, 33);
            ewgridTablaContable.Name = "ewgridTablaContable";
            ewgridTablaContable.RowHeadersVisible = false;
            ewgridTablaContable.Size = new Size(735, 307);
            ewgridTablaContable.TabIndex = 24;
            // 
            // ewcmdVerAsiento
            // 
            ewcmdVerAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewcmdVerAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewcmdVerAsiento._Tooltip = "";
            ewcmdVerAsiento.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ewcmdVerAsiento.Font = new Font("Segoe UI", 9.5F);
            ewcmdVerAsiento.Location = new Point(623, 348);
            ewcmdVerAsiento.Name = "ewcmdVerAsiento";
            ewcmdVerAsiento.Size = new Size(119, 26);
            ewcmdVerAsiento.TabIndex = 25;
            ewcmdVerAsiento.Text = "Ver &Asiento";
            ewcmdVerAsiento.UseVisualStyleBackColor = true;
            ewcmdVerAsiento.Click += ewcmdVerAsiento_Click;
            // 
            // ewlabelTotalContable
            // 
            ewlabelTotalContable.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewlabelTotalContable.AutoSize = true;
            ewlabelTotalContable.Font = new Font("Segoe UI", 9.5F);
            ewlabelTotalContable.ForeColor = SystemColors.ControlText;
            ewlabelTotalContable.Location = new Point(13, 351);
            ewlabelTotalContable.Name = "ewlabelTotalContable";
            ewlabelTotalContable.Size = new Size(94, 17);
            ewlabelTotalContable.TabIndex = 26;
            ewlabelTotalContable.Text = "Total contable:";
            // 
            // ewtxtTotalContable
            // 
            ewtxtTotalContable._CanChangeStyle = false;
            ewtxtTotalContable._ErrorValidation = false;
            ewtxtTotalContable._NoMostrarTecladoTactil = false;
            ewtxtTotalContable._PasswordChar = '\0';
            ewtxtTotalContable._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtTotalContable._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtTotalContable._SoloNumeros = false;
            ewtxtTotalContable._Tactil_Teclat_Numeric = false;
            ewtxtTotalContable._Tooltip = "";
            ewtxtTotalContable.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewtxtTotalContable.Font = new Font("Segoe UI", 9.5F);
            ewtxtTotalContable.Location = new Point(123, 349);
            ewtxtTotalContable.Name = "ewtxtTotalContable";
            ewtxtTotalContable.Size = new Size(101, 24);
            ewtxtTotalContable.TabIndex = 39;
            ewtxtTotalContable.TextAlign = HorizontalAlignment.Right;
            // 
            // ewtxtDescuadre
            // 
            ewtxtDescuadre._CanChangeStyle = false;
            ewtxtDescuadre._ErrorValidation = false;
            ewtxtDescuadre._NoMostrarTecladoTactil = false;
            ewtxtDescuadre._PasswordChar = '\0';
            ewtxtDescuadre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtDescuadre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtDescuadre._SoloNumeros = false;
            ewtxtDescuadre._Tactil_Teclat_Numeric = false;
            ewtxtDescuadre._Tooltip = "";
            ewtxtDescuadre.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewtxtDescuadre.Font = new Font("Segoe UI", 9.5F);
            ewtxtDescuadre.Location = new Point(383, 349);
            ewtxtDescuadre.Name = "ewtxtDescuadre";
            ewtxtDescuadre.Size = new Size(101, 24);
            ewtxtDescuadre.TabIndex = 42;
            ewtxtDescuadre.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlabelDescuadre
            // 
            ewlabelDescuadre.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewlabelDescuadre.AutoSize = true;
            ewlabelDescuadre.Font = new Font("Segoe UI", 9.5F);
            ewlabelDescuadre.ForeColor = SystemColors.ControlText;
            ewlabelDescuadre.Location = new Point(273, 351);
            ewlabelDescuadre.Name = "ewlabelDescuadre";
            ewlabelDescuadre.Size = new Size(73, 17);
            ewlabelDescuadre.TabIndex = 41;
            ewlabelDescuadre.Text = "Descuadre:";
            // 
            // ewcmdCuadrarImportes
            // 
            ewcmdCuadrarImportes._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewcmdCuadrarImportes._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewcmdCuadrarImportes._Tooltip = "Este botón recalculará el pendiente entre todos los meses y años que no estén amortizados";
            ewcmdCuadrarImportes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            ewcmdCuadrarImportes.Font = new Font("Segoe UI", 9.5F);
            ewcmdCuadrarImportes.Location = new Point(498, 348);
            ewcmdCuadrarImportes.Name = "ewcmdCuadrarImportes";
            ewcmdCuadrarImportes.Size = new Size(119, 26);
            ewcmdCuadrarImportes.TabIndex = 43;
            ewcmdCuadrarImportes.Text = "Cuadrar &Importes";
            ewcmdCuadrarImportes.UseVisualStyleBackColor = true;
            ewcmdCuadrarImportes.Click += ewcmdCuadrarImportes_Click;
            // 
            // PartidasPaginaTablaContable
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewcmdCuadrarImportes);
            Controls.Add(ewtxtDescuadre);
            Controls.Add(ewlabelDescuadre);
            Controls.Add(ewtxtTotalContable);
            Controls.Add(ewlabelTotalContable);
            Controls.Add(ewPanelTablaContable);
            Controls.Add(ewgridTablaContable);
            Controls.Add(ewcmdVerAsiento);
            Name = "PartidasPaginaTablaContable";
            Size = new Size(750, 384);
            ewPanelTablaContable.ResumeLayout(false);
            ((ISupportInitialize)ewgridTablaContable).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
