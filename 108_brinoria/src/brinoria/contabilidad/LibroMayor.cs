/*
 * Builds the general ledger listing on top of the shared Listados base. Option values are read
 * into fields, and those fields choose which report template is printed and how the results grid
 * behaves. Reading _ReportFile reloads the options first, so incluirSecundarias, the order and the
 * grouping match the option screen only after that read. When a results form is assigned without
 * analytic detail, its Shown event wires grid handlers. These keep only the punteo column editable
 * and write each accepted punteo toggle straight to the asientos table.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {
        #region Variables globales

        //
        // Tipo ordenacion listado Cuentas Contables/Analiticas
        //
        private LibroMayor.TipoOrden _tipoOrden;

        //
        // Tipo agrupacion listado Cuentas Contables/Analiticas
        //
        private LibroMayor.TipoAgrupacion _tipoAgrupacion = TipoAgrupacion.Sin_agrupar;

        //
        // Variables pantalla hechos
        //
        private bool excluirAsientoApertura = false;
        private bool excluirAsientoCierre = false;
        private bool excluirSaldoCero = false;

        /// <summary>
        /// imprimirVertical, incluirDatosIva, incluirSecundarias and saltoPagina are overwritten by
        /// OpcionesListado on every read of _ReportFile, and together with the order and grouping
        /// they select the report template.
        /// </summary>
        private bool imprimirVertical = false;
        private bool incluirObservaciones = false;
        private bool incluirDatosIva = false;
        private bool incluirAcumulados = false;
        private bool incluirSecundarias = false;
        private bool saltoPagina = false;

        private bool _lAgrupadoporejercicio = false;
        private bool incluirreferencia = false;

        // Es el año del ejercicio activo
        private readonly string _cAnyActual;

        //Nombre impuesto contable IVA(por configuracion impuestos regimenes especiales)
        private readonly String nombreImpuesto;

        //Longitud de si es cuenta contable o analitica
        private readonly int _lnLenCuenta;

        //Flag para usar analíticas o no
        private readonly bool _lUsarSecundariasFlag;

        //Contemplar la columna procedente de la plantilla de personalización de la columna "Secundarias"
        private readonly bool _lColSecUnico;

        //Para calcular la cuenta como "IMPUTAR_POR"
        private readonly bool _lImputarpor = EW_GLOBAL._Empresa._ImputarPor == 0 ? true : false;

        /// <summary>
        /// Column names for the base layout without currency; the two GroupSageReports entries come
        /// first, ahead of the entry columns.
        /// </summary>
        private readonly List<string> listaCamposBase = new List<string>()
        {
            //Columnas de GROUPS
            "GroupSageReports2","GroupSageReports3",

            "numero",
            "fecha",
            "definicion",
            "debe",
            "haber",
            "saldo",
            "comentario"
       };

        /// <summary>
        /// Same layout as listaCamposBase plus a divisa column and a divisa_ companion placed right
        /// after each of debe, haber and saldo.
        /// </summary>
        private readonly List<string> listaCamposBaseDivisa = new List<string>()
        {
            //Columnas de GROUPS
            "GroupSageReports2","GroupSageReports3",

            "numero",
            "fecha",
            "definicion",
            "divisa",
            "debe",
            "divisa_debe",
            "haber",
            "divisa_haber",
            "saldo",
            "divisa_saldo",
            "comentario"
        };

        /// <summary>
        /// Level-1 analytic columns; listaCamposSecundariasConNivel2 holds the extra columns for a
        /// second analytic level.
        /// </summary>
        private readonly List<string> listaCamposSecundarias = new List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
            "debena1",
            "haberna1"
        };
        private readonly List<string> listaCamposSecundariasConNivel2 = new List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "haberna2"
        };
        /// <summary>
        /// Currency version of the level-1 analytic columns, with each analytic debit and credit
        /// followed by its divisa_ companion.
        /// </summary>
        private readonly List<string> listaCamposSecundariasDivisa = new List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
            "debena1",
            "divisa_debena1",
            "haberna1",
            "divisa_haberna1"
        };
        private readonly List<string> listaCamposSecundariasDivisaConNivel2 = new List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "divisa_debena2",
            "haberna2",
            "divisa_haberna2"
        };

        //Campos columnas plan -> nivel1
        private readonly List<string> listaCamposSecundariasOPA_N1 = new List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
        };

        /// <summary>
        /// Debit and credit for level 1, held apart from the plan and level columns in
        /// listaCamposSecundariasOPA_N1; listaCamposSecundariasOPA_N2_2 does the same for level 2.
        /// </summary>
        private readonly List<string> listaCamposSecundariasOPA_N1_2 = new List<string>()
        {
            "debena1",
            "haberna1"
        };


        //Campos columnas plan -> nivel2
        private readonly List<string> listaCamposSecundariasOPA_N2 = new List<string>()
        {
            "plananalitico",
            "nivelanalitico2",
        };

        private readonly List<string> listaCamposSecundariasOPA_N2_2 = new List<string>()
        {
            "debena2",
            "haberna2"
        };



        //Campos columnas codigoanalítico
        private readonly List<string> listaCamposSecundariasConNivel2OPA = new List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "haberna2"
        };
        /// <summary>
        /// Holds the same entries, in the same order, as listaCamposSecundariasDivisa; the
        /// following list likewise matches listaCamposSecundariasDivisaConNivel2.
        /// </summary>
        private readonly List<string> listaCamposSecundariasDivisaOPA = new List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
            "debena1",
            "divisa_debena1",
            "haberna1",
            "divisa_haberna1"
        };
        private readonly List<string> listaCamposSecundariasDivisaConNivel2OPA = new List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "divisa_debena2",
            "haberna2",
            "divisa_haberna2"
        };


        //Campos columnas de iva, cuando el parámetro lDatoscontrapartida es true
        private readonly List<string> listaCamposIva = new List<string>
        {   
            "documento",
            "contrapartida",
            "nombrecontrapartida"
        };


        //Campos columnas de "Salto de página"
        private readonly List<string> listaSaltoPagina = new List<string>
        {   
            "GroupSageReports",
        };

        /// <summary>
        /// Name of a computed column used for grouping, paired with the expression on the next
        /// line.
        /// </summary>
        private readonly string nombreColumnaFicticiaAgrupacion = "colagrupacion";
        /// <summary>
        /// Joins account code and account name with " - ", so cuenta "4300001" and nombrecuenta
        /// "Cliente A" give "4300001 - Cliente A".
        /// </summary>
        private readonly string expresionColumnaFicticiaAgrupacion = "cuenta + ' - ' + nombrecuenta";
        private readonly string nombreColumnaAgupacion = "definicion";
        /// <summary>
        /// Literal for the carried-forward balance row, matching the incluirAcumulados option.
        /// </summary>
        private readonly string _cLiteralAcumuladoAnterior = "Acumulado anterior";

        //Se inicializan en el constructor
        private bool usarFiltroSecundarias;
        /// <summary>
        /// Set once in the constructor from wl_divisaconta and not changed afterwards.
        /// </summary>
        private readonly bool _usarDivisa;

        private ewlabel loLabelAgrupado;
        private brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica loComboAgrupado;
        private ewlabel loLabelOrdenado;
        private ewcombobox loComboOrdenado;

        #endregion

        #region Inicialización de la pantalla

        //
        // El constructor de esta clase
        //
        public LibroMayor()
        {
            // Convert.ToString turns a null variable into an empty string, so _cAnyActual is never
            // null when the punteo check compares it.
            _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            nombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            _lnLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // Analytic accounts are enabled only when the wl_secundar flag is true and wn_TipoProd
            // is also greater than zero; either condition failing leaves the flag false.
            _lUsarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;
            _lColSecUnico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));
            _usarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));
            //Imprime la fecha al final
            _Imprimir_CambiarFecha = true;
            // These base-class print settings are fixed per instance and are not affected by the
            // listing options read later.
            _Imprimir_CambiarNumPagina = true;
            VerImportes0 = true;

        }

        #endregion

        /// <summary>
        /// Exportación csv
        /// </summary>
        public override bool _ExportarCSV(ref String tcNombreFichero)
        {
            // The ref file name is passed on by value, so this override never changes the caller's
            // variable.
            return ExportacionCSVGenerica(tcNombreFichero);
        }
        public override bool _PrintPersonalize(System.Data.DataTable tdtDataTableListado)
        {
            // Guarantees a nivelanalitico2 string column exists before the base print runs; a
            // column already present is left as it is.
            if (!tdtDataTableListado.Columns.Contains("nivelanalitico2"))
            {
                System.Data.DataColumn myDataColumn = new System.Data.DataColumn("nivelanalitico2");
                myDataColumn.DataType = System.Type.GetType("System.String");
                tdtDataTableListado.Columns.Add(myDataColumn);
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }
        /// <summary>
        /// Assigning the results form also decides whether the punteo editing handlers get
        /// attached.
        /// </summary>
        public override brinoria.formul.Forms.FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                // The base stores the form first, so the getter used in the test below already
                // returns the new value.
                base._FormListadoResultados = value;
                // The test uses incluirSecundarias as last loaded by OpcionesListado, so
                // _ReportFile must have been read before the form is assigned for the current
                // option to count; with analytic detail, no handlers are attached.
                if (!incluirSecundarias && _FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += new System.EventHandler(this.FormListadoResultados_Shown);
                    // After the user drags columns into a new order, the read-only layout is
                    // applied again.
                    _FormListadoResultados._AfterColumnReorder += new brinoria.formul.Forms.FormListadoResultados._AfterColumnReorderEvent(_FormListadoResultados__AfterColumnReorder);
                }
            }
        }

        void _FormListadoResultados__AfterColumnReorder()
        {
            _TratamientoColumnaPunteo();
        }

        /// <summary>
        /// Makes the grid editable as a whole but locks every column except punteo, then locks the
        /// punteo cell of rows flagged bold, so only non-bold rows can be toggled.
        /// </summary>
        void _TratamientoColumnaPunteo()
        {
            // The grid is looked up by name on the results form; if it isn't found, nothing is
            // changed.
            gridViewList _gridViewList1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (_gridViewList1 != null)
            {
                // The grid-level ReadOnly must be false or no column could be edited; the
                // per-column flags below then narrow editing down to punteo.
                _gridViewList1.ReadOnly = false;
                foreach (System.Windows.Forms.DataGridViewColumn _loColumn in _gridViewList1.Columns)
                {
                    if (_loColumn == _gridViewList1.Columns["punteo"])
                        _loColumn.ReadOnly = false;
                    else
                        _loColumn.ReadOnly = true;
                }

                //Apaño, porque después de reordenar columnas no actualiza la columna punteo
                int _LfilaActual = 0;
                // DataTable row i is paired with grid row i by position, so this relies on the
                // grid showing rows in DataSource order; a null bold value counts as not bold.
                foreach (System.Data.DataRow _loDataRow in ((System.Data.DataTable)_gridViewList1.DataSource).Rows)
                {
                    if (_loDataRow["bold"] != System.DBNull.Value && System.Convert.ToBoolean(_loDataRow["bold"]))
                    {
                        // A bold row keeps its punteo cell locked even though the punteo column
                        // itself is editable.
                        _gridViewList1.Rows[_LfilaActual].Cells["punteo"].ReadOnly = true;
                    }
                    _LfilaActual++;
                }
            }
        }
        /// <summary>
        /// Shown fires once the form is first displayed, so the grid exists by then; the column
        /// layout is applied before the change handlers are attached.
        /// </summary>
        void FormListadoResultados_Shown(object sender, System.EventArgs e)
        {
            _TratamientoColumnaPunteo();
            gridViewList _gridViewList1 = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
            if (_gridViewList1 != null)
            {
                // The four handlers form a chain: dirty-state commits the edit, CellValueChanged
                // stores or rejects it, DataError suppresses value errors, and ReadOnlyChanged
                // restores the column layout.
                _gridViewList1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid_CellValueChanged);
                _gridViewList1.CurrentCellDirtyStateChanged += new System.EventHandler(this.Grid_CurrentCellDirtyStateChanged);
                _gridViewList1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.Logrid_DataError);
                _gridViewList1.ReadOnlyChanged += new System.EventHandler(this.Logrid_ReadOnlyChanged);
            }
        }
        /// <summary>
        /// Set while the handler reverts a cell itself, so the CellValueChanged raised by that
        /// revert returns at once instead of being checked and reverted again.
        /// </summary>
        private bool _lEvitarRecursivitat = false;
        void Grid_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header row, which has no entry to update.
            if (e.RowIndex < 0)
                return;

            if (_lEvitarRecursivitat)
                return;

            // Any column other than punteo is ignored, so only punteo changes reach the database.
            gridViewList _gridViewList = (gridViewList)sender;
            // Only handle events on the "punteo" column.
            if (_gridViewList.Columns[e.ColumnIndex] == _gridViewList.Columns["punteo"])
            {
                // The new punteo value comes from the bound row, while ejercicio and the keys are
                // read from _ResultadoOriginal at the same index, so the grid's row order must
                // match _ResultadoOriginal.
                System.Data.DataRowView _loDataRow = (System.Data.DataRowView)_gridViewList.Rows[e.RowIndex].DataBoundItem;
                if (_loDataRow != null)
                {
                    //Si el ejercicio no es "vacio", y el anyo de ejercicio es diferente al activo, no se pueden puntear esas lineas.
                    if (!String.IsNullOrWhiteSpace(System.Convert.ToString(_ResultadoOriginal.Rows[e.RowIndex]["ejercicio"])) && _cAnyActual != System.Convert.ToString(_ResultadoOriginal.Rows[e.RowIndex]["ejercicio"]))
                    {
                        // Worked case: with active year A, a row whose ejercicio is blank or equal
                        // to A passes to the UPDATE; a row whose ejercicio is B, different from A,
                        // is rejected and its check is flipped back.
                        _lEvitarRecursivitat = true;

                        // Writing the negated value undoes the user's toggle; this raises
                        // CellValueChanged again, and the guard set just above absorbs it.
                        _gridViewList.CurrentCell.Value = !Convert.ToBoolean(_gridViewList.CurrentCell.Value);
                        _gridViewList.Refresh();
                        using (FormBase _FormBase = new FormBase())
                        {
                            // The FormBase instance exists only to show this warning and is
                            // disposed by the using block.
                            _FormBase._MessageBox("No se permite puntear registros de otros ejercicios diferentes al ejercicio activo (" + _cAnyActual + ").", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        // RefreshEdit reloads the cell being edited from the reverted value, so
                        // the check shown matches the value held.
                        _gridViewList.RefreshEdit();

                        // The guard is cleared before leaving; the return below skips the UPDATE,
                        // so nothing is written for the rejected row.
                        _lEvitarRecursivitat = false;


                        return;
                    }
                    // Stores the new punteo on the single asientos line identified by empresa,
                    // numero and linea; this runs on every accepted toggle, one statement per
                    // click, with each value formatted through DB.SQLString.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("asientos") + " SET punteo = " + DB.SQLString(_loDataRow["punteo"], 0, ' ', false) + "\r\n" +
                                          "                WHERE empresa = " + DB.SQLString(_ResultadoOriginal.Rows[e.RowIndex]["empresa"], 0, ' ', false) + "\r\n" +
                                          "                   AND numero = " + DB.SQLString(_ResultadoOriginal.Rows[e.RowIndex]["numero"], 0, ' ', false) + "\r\n" +
                                          "                   AND linea = " + DB.SQLString(_ResultadoOriginal.Rows[e.RowIndex]["linea"], 0, ' ', false)
                    );

                }
            }
        }
        /// <summary>
        /// Committing as soon as the cell turns dirty makes a checkbox toggle reach
        /// CellValueChanged immediately, rather than only when the cell loses focus.
        /// </summary>
        void Grid_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            gridViewList _gridViewList = (gridViewList)sender;
            // This event handler manually raises the CellValueChanged event  
            // by calling the CommitEdit method. 
            if (_gridViewList.IsCurrentCellDirty)
            {
                _gridViewList.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// _TratamientoColumnaPunteo sets ReadOnly back to false, which raises this event again
        /// only if the value was true; the second pass finds nothing to change, so the cycle ends.
        /// </summary>
        void Logrid_ReadOnlyChanged(object sender, System.EventArgs e)
        {
            // Re-set up ReadOnly columns.
            _TratamientoColumnaPunteo();
        }
        void Logrid_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // Handling the event hides the grid's default error dialog; the value error is marked
            // cancelled and not reported anywhere.
            e.Cancel = true;
        }
        /// <summary>
        /// Each read reloads the options through OpcionesListado, so the template matches the
        /// current option values, and the fields checked by the results-form setter are updated as
        /// a side effect.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                // Stays empty when the order or grouping matches none of the cases below.
                string _ReportFile = string.Empty;
                OpcionesListado();

                // The name is built from pieces: "Paginado" when there are page breaks, then
                // "Completo" with analytic detail or "Ampliado" with only IVA or observation data,
                // then OCC or OPA for the order, an optional _SD, a PA/N1/N2/CA grouping suffix
                // and "_vertical". Example: page breaks, analytic detail, Plan_analitico, Nivel_1,
                // no IVA, no observations, no _DivisaTodas, vertical gives
                // list_LibroMayorPaginadoCompletoOPA_SDN1_vertical.report.
                if (saltoPagina)
                {
                    if (incluirDatosIva || incluirSecundarias || incluirObservaciones)
                    {
                        //PAGINADO INCLUYE ANALITICAS
                        if (incluirSecundarias)
                        {
                            // Ordering by Cuenta_contable has a single template per grouping,
                            // while Plan_analitico also chooses between a full and an _SD
                            // template.
                            switch (_tipoOrden)
                            {
                                case TipoOrden.Cuenta_contable:
                                    switch (_tipoAgrupacion)
                                    {
                                        case TipoAgrupacion.Sin_agrupar:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompleto_vertical.report" : "list_LibroMayorPaginadoCompleto.report";
                                            break;
                                        case TipoAgrupacion.Plan:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOCC_PA_vertical.report" : "list_LibroMayorPaginadoCompletoOCC_PA.report";
                                            break;
                                        case TipoAgrupacion.Nivel_1:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOCC_N1_vertical.report" : "list_LibroMayorPaginadoCompletoOCC_N1.report";
                                            break;
                                        case TipoAgrupacion.Nivel_2:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOCC_N2_vertical.report" : "list_LibroMayorPaginadoCompletoOCC_N2.report";
                                            break;
                                        case TipoAgrupacion.Codigo_analitico:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOCC_CA_vertical.report" : "list_LibroMayorPaginadoCompletoOCC_CA.report";
                                            break;
                                    }
                                    break;
                                case TipoOrden.Plan_analitico:
                                    switch (_tipoAgrupacion)
                                    {
                                        case TipoAgrupacion.Sin_agrupar:
                                            // Inside the analytic branch, this test looks only at
                                            // IVA data, observations and
                                            // _DivisaConfig._DivisaTodas; when all three are off,
                                            // the _SD templates are used.
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)                                            
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_vertical.report" : "list_LibroMayorPaginadoCompletoOPA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_SD_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_SD.report";
                                            break;
                                        case TipoAgrupacion.Plan:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_PA_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_PA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_SDPA_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_SDPA.report";
                                            break;
                                        case TipoAgrupacion.Nivel_1:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_N1_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_N1.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_SDN1_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_SDN1.report";
                                            break;
                                        case TipoAgrupacion.Nivel_2:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_N2_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_N2.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_SDN2_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_SDN2.report";
                                            break;
                                        case TipoAgrupacion.Codigo_analitico:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_CA_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_CA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoCompletoOPA_SDCA_vertical.report" : "list_LibroMayorPaginadoCompletoOPA_SDCA.report";
                                            break;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //PAGINADO AMPLIADO IVA+ANALITICAS
                            _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginadoAmpliado_vertical.report" : "list_LibroMayorPaginadoAmpliado.report";
                        }
                    }
                    else
                    {
                        //PAGINADO
                        _ReportFile = this.imprimirVertical ? "list_LibroMayorPaginado_vertical.report" : "list_LibroMayorPaginado.report";
                    }
                }
                else
                {
                    // The continuous branch mirrors the paginated one with the same tests, using
                    // the same template names without "Paginado".
                    if (incluirDatosIva || incluirSecundarias || incluirObservaciones)
                    {
                        //CONTINUO INCLUYE ANALITICAS
                        if (incluirSecundarias)
                        {
                            switch (_tipoOrden)
                            {
                                case TipoOrden.Cuenta_contable:
                                    switch (_tipoAgrupacion)
                                    {
                                        case TipoAgrupacion.Sin_agrupar:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorCompleto_vertical.report" : "list_LibroMayorCompleto.report";
                                            break;
                                        case TipoAgrupacion.Plan:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOCC_PA_vertical.report" : "list_LibroMayorCompletoOCC_PA.report";
                                            break;
                                        case TipoAgrupacion.Nivel_1:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOCC_N1_vertical.report" : "list_LibroMayorCompletoOCC_N1.report";
                                            break;
                                        case TipoAgrupacion.Nivel_2:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOCC_N2_vertical.report" : "list_LibroMayorCompletoOCC_N2.report";
                                            break;
                                        case TipoAgrupacion.Codigo_analitico:
                                            _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOCC_CA_vertical.report" : "list_LibroMayorCompletoOCC_CA.report";
                                            break;
                                    }
                                    break;
                                case TipoOrden.Plan_analitico:
                                    switch (_tipoAgrupacion)
                                    {
                                        case TipoAgrupacion.Sin_agrupar:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_vertical.report" : "list_LibroMayorCompletoOPA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_SD_vertical.report" : "list_LibroMayorCompletoOPA_SD.report";
                                            break;
                                        case TipoAgrupacion.Plan:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_PA_vertical.report" : "list_LibroMayorCompletoOPA_PA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_SDPA_vertical.report" : "list_LibroMayorCompletoOPA_SDPA.report";
                                            break;
                                        case TipoAgrupacion.Nivel_1:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_N1_vertical.report" : "list_LibroMayorCompletoOPA_N1.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_SDN1_vertical.report" : "list_LibroMayorCompletoOPA_SDN1.report";
                                            break;
                                        case TipoAgrupacion.Nivel_2:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_N2_vertical.report" : "list_LibroMayorCompletoOPA_N2.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_SDN2_vertical.report" : "list_LibroMayorCompletoOPA_SDN2.report";
                                            break;
                                        case TipoAgrupacion.Codigo_analitico:
                                            if (incluirDatosIva || incluirObservaciones || _DivisaConfig._DivisaTodas)
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_CA_vertical.report" : "list_LibroMayorCompletoOPA_CA.report";
                                            else
                                                _ReportFile = this.imprimirVertical ? "list_LibroMayorCompletoOPA_SDCA_vertical.report" : "list_LibroMayorCompletoOPA_SDCA.report";
                                            break;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            //LISTADO AMPLIADO
                            _ReportFile = this.imprimirVertical ? "list_LibroMayorAmpliado_vertical.report" : "list_LibroMayorAmpliado.report";
                        }
                    }
                    else
                    {
                        //LISTADO GENERAL
                        _ReportFile = this.imprimirVertical ? "list_LibroMayor_vertical.report" : "list_LibroMayor.report";
                    }
                }

                return _ReportFile;
            }
        }

        #region Opciones Listado

        //
        // Carga las opciones del listado
        //
        private void OpcionesListado()
        {
            // Every logical option defaults to false when it is not set. _tipoOrden is a plain
            // cast from an integer, so a value outside the enum is stored as is and later matches
            // no case. An empty ctxtFiltroAgrupacion gives grouping value 1; any other text must
            // parse as an integer, or Convert.ToInt32 throws a FormatException.
            saltoPagina = _Opcion_Logico("lSaltodepagina", false);
            incluirSecundarias = _Opcion_Logico("lIncluirdetalleanal", false);
            incluirDatosIva = _Opcion_Logico("lDatoscontrapartida", false);
            imprimirVertical = _Opcion_Logico("lImprimirenvertical", false);
            incluirreferencia = _Opcion_Logico("lIncluirreferenciad", false);
            incluirAcumulados = _Opcion_Logico("lAcumuladoanterior", false);

            // Cargamos configuracion tipo ordenacion de cuentas en listado
            _tipoOrden = (LibroMayor.TipoOrden)(_Opcion_Entero("nCuentacontablePla", 0));

            // Cargamos configuracion tipo agrupacion de cuentas en listado
            _tipoAgrupacion = (LibroMayor.TipoAgrupacion)(String.IsNullOrEmpty(_Opcion_String("ctxtFiltroAgrupacion", "")) ? 1 : Convert.ToInt32(_Opcion_String("ctxtFiltroAgrupacion", "")));

        }
        #endregion
    }
}
