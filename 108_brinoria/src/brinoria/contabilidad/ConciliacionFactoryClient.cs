/*
 * Supports bank reconciliation in three ways: it pairs bank statement lines with collection and
 * payment forecasts by amount, posts a forecast to the accounts against the treasury account, and
 * turns lines read from a CSB43 file into saved statement lines. The import path relies on flags
 * on each file line. ExisteFichero sets _ExisteFichero. TratarInformacion then runs
 * RegistrosRepetidosFichero before RegistrosRepetidosImportados, so the user's picks in the first
 * dialog feed the filter of the second, and only lines left with _Importar true are copied. The
 * nested ExtractoBancario properties call _Save when an assignment changes their stored value.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.formul;
using System.ComponentModel;
using brinoria.listados;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.listados.Clases;
using brinoria.docscompra;
using Sage.ConnectedServicesHub.Control.Common;
using brinoria.global;
using brinoria;

namespace brinoria.contabilidad
{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, INotifyPropertyChanged
    {
        public partial class ExtractoBancario
        {
            private bool _lConciliado = false;
            private bool _lConciliadoAsiento = false;
            private bool _lImportar = false;
            private bool _lExisteFichero = false;
            private bool _lExisteConcilia = false;
            private ConciliacionReglasMovimientos _loReglasMovi;
            private Conciliacion _oConciliacion;
            private DataTable _dtLineaCopia = null;
            private DataRow _drLineaCopia = null;

            public string _Empresa
            {
                get 
                {
                    // Reading replaces a null stored value with an empty string in place, so the
                    // trimmed result is never null.
                    if (_cEmpresa._NewVal == null) _cEmpresa._NewVal = string.Empty;
                    return Convert.ToString(_cEmpresa._NewVal).Trim(); 
                }
                set 
                {
                    // The old value is recorded before the new one is written, and _Save runs only
                    // when _cEmpresa._Changed() returns true for that old and new pair.
                    if (_cEmpresa._NewVal == null) _cEmpresa._NewVal = string.Empty; 
                    _cEmpresa._OldVal = _cEmpresa._NewVal; 
                    _cEmpresa._NewVal = value;
                    if (_cEmpresa._Changed()) _Save();
                }
            }

            public int _Orden
            {
                get
                {
                    // A null stored order is replaced by 0 before conversion, so a line with no
                    // order reads as 0.
                    if (_nOrden._NewVal == null) _nOrden._NewVal = 0;
                    return Convert.ToInt32(_nOrden._NewVal); ;
                }
                set
                {
                    // Same pattern as _Empresa: the old value is recorded first, then _Save runs
                    // only when _nOrden._Changed() is true.
                    if (_nOrden._NewVal == null) _nOrden._NewVal = 0;
                    _nOrden._OldVal = _nOrden._NewVal;
                    _nOrden._NewVal = value;
                    if (_nOrden._Changed()) _Save();
                }
            }
        }

        #region MOVIMIENTOS COINCIDENTES
        /// <summary>
        /// Fills tdtMov with statement lines that are candidates for matching, ordered by line
        /// number. Only lines whose _ConciliadoAsiento equals (_Conciliado == 1) are considered.
        /// Four sources are merged: exact debit/credit matches with forecasts, the two
        /// sign-reversed matches below, and every line with a non-blank contrapartida even when no
        /// forecast matches it. Always returns true.
        /// </summary>
        private bool ConsultarMovimientosCoincidentes(DataTable tdtPrevisiones, ref DataTable tdtMov)
        {
            // A forecast of type D becomes the key (importe, 0) and any other type becomes (0,
            // importe), so a line with Debe 120 and Haber 0 joins a D forecast of 120. Grouping by
            // the line's own fields collapses several matching forecasts into one row per line;
            // the forecasts themselves are not kept in the output.
            var converted = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1)).AsEnumerable()
                .Join(tdtPrevisiones.AsEnumerable(), Extracto => new { Debe = Extracto._Debe, Haber = Extracto._Haber },
                                                     Previ => new
                                                     {
                                                         Debe = (string)Previ["tipo"] == "D" ? (decimal)Previ["importe"] : decimal.Zero,
                                                         Haber = (string)Previ["tipo"] == "H" ? (decimal)Previ["importe"] : decimal.Zero
                                                     },
                                                     (Extracto, Previ) => new { Extracto, Previ })
                .GroupBy(a => new
                {
                    linia = a.Extracto._Orden,
                    Fecha = a.Extracto._Fecha,
                    Referencia = a.Extracto._Referencia,
                    Concepto = a.Extracto._Concepto,
                    ConceptoComun = a.Extracto._ConceptoComun,
                    NombreConceptoComun = a.Extracto._NombreConceptoComun,
                    Contrapartida = a.Extracto._Contrapartida,
                    Debe = a.Extracto._Debe,
                    Haber = a.Extracto._Haber,
                    Conciliado = a.Extracto._Conciliado
                }, a => a.Previ)
                .Select(g => new
                {
                    g.Key.linia,
                    g.Key.Fecha,
                    g.Key.Referencia,
                    g.Key.Concepto,
                    g.Key.ConceptoComun,
                    g.Key.NombreConceptoComun,
                    g.Key.Contrapartida,
                    g.Key.Debe,
                    g.Key.Haber,
                    g.Key.Conciliado,
                    conciliadoAsiento = false
                });
            // _Debe == 0 sumo el debe de la previsión de cobro
            var converted2 = _LineasExtractoBancario.Where(lin => lin._Debe == decimal.Zero && lin._ConciliadoAsiento == (_Conciliado == 1)).AsEnumerable()
                .Join(tdtPrevisiones.AsEnumerable(), Extracto => new { Debe = Extracto._Debe - Extracto._Haber },
                                                     Previ => new
                                                     {
                                                         Debe = (string)Previ["tipo"] == "D" ? (decimal)Previ["importe"] : decimal.Zero,
                                                     },
                                                     (Extracto, Previ) => new { Extracto, Previ })
                .GroupBy(a => new
                {
                    linia = a.Extracto._Orden,
                    Fecha = a.Extracto._Fecha,
                    Referencia = a.Extracto._Referencia,
                    Concepto = a.Extracto._Concepto,
                    ConceptoComun = a.Extracto._ConceptoComun,
                    NombreConceptoComun = a.Extracto._NombreConceptoComun,
                    Contrapartida = a.Extracto._Contrapartida,
                    Debe = a.Extracto._Debe,
                    Haber = a.Extracto._Haber,
                    Conciliado = a.Extracto._Conciliado
                }, a => a.Previ)
                .Select(g => new
                {
                    g.Key.linia,
                    g.Key.Fecha,
                    g.Key.Referencia,
                    g.Key.Concepto,
                    g.Key.ConceptoComun,
                    g.Key.NombreConceptoComun,
                    g.Key.Contrapartida,
                    g.Key.Debe,
                    g.Key.Haber,
                    g.Key.Conciliado,
                    conciliadoAsiento = false
                });
            // The preceding query takes lines with Debe 0 and uses Debe − Haber, the negated
            // Haber, as its key against the importe of D forecasts (0 for other types). A line
            // with Haber 50 therefore joins a D forecast whose importe is -50. The anonymous types
            // share property names, types and order, so they are the same type and Concat is
            // allowed. Count() runs the query, and the join is evaluated again when the result is
            // enumerated later.
            if (converted2 != null && converted2.Count() > 0)
            {
                // When the first query is empty, its result is replaced rather than concatenated.
                converted = converted != null && converted.Count() > 0 ? converted.Concat(converted2) : converted2;
            }
            // _Haber == 0 sumo de haber la previsión del cobro
            var converted3 = _LineasExtractoBancario.Where(lin => lin._Haber == decimal.Zero && lin._ConciliadoAsiento == (_Conciliado == 1)).AsEnumerable()
                .Join(tdtPrevisiones.AsEnumerable(), Extracto => new { Debe = Extracto._Haber - Extracto._Debe },
                                                     Previ => new
                                                     {
                                                         Debe = (string)Previ["tipo"] == "H" ? (decimal)Previ["importe"] : decimal.Zero,
                                                     },
                                                     (Extracto, Previ) => new { Extracto, Previ })
                .GroupBy(a => new
                {
                    linia = a.Extracto._Orden,
                    Fecha = a.Extracto._Fecha,
                    Referencia = a.Extracto._Referencia,
                    Concepto = a.Extracto._Concepto,
                    ConceptoComun = a.Extracto._ConceptoComun,
                    NombreConceptoComun = a.Extracto._NombreConceptoComun,
                    Contrapartida = a.Extracto._Contrapartida,
                    Debe = a.Extracto._Debe,
                    Haber = a.Extracto._Haber,
                    Conciliado = a.Extracto._Conciliado
                }, a => a.Previ)
                .Select(g => new
                {
                    g.Key.linia,
                    g.Key.Fecha,
                    g.Key.Referencia,
                    g.Key.Concepto,
                    g.Key.ConceptoComun,
                    g.Key.NombreConceptoComun,
                    g.Key.Contrapartida,
                    g.Key.Debe,
                    g.Key.Haber,
                    g.Key.Conciliado,
                    conciliadoAsiento = false
                });
            // The preceding query mirrors the previous one for lines with Haber 0: its key is
            // Haber − Debe, the negated Debe, compared against H forecast amounts. A line with
            // Debe 30 therefore joins an H forecast of -30.
            if (converted3 != null && converted3.Count() > 0)
            {
                converted = converted != null && converted.Count() > 0 ? converted.Concat(converted3) : converted3;
            }
            // Lines with a non-blank contrapartida are included whether or not any forecast
            // matches them.
            var converted4 = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && !string.IsNullOrWhiteSpace(lin._Contrapartida)).AsEnumerable()
                .Select(Extracto => new
                {
                    linia = Extracto._Orden,
                    Fecha = Extracto._Fecha,
                    Referencia = Extracto._Referencia,
                    Concepto = Extracto._Concepto,
                    ConceptoComun = Extracto._ConceptoComun,
                    NombreConceptoComun = Extracto._NombreConceptoComun,
                    Contrapartida = Extracto._Contrapartida,
                    Debe = Extracto._Debe,
                    Haber = Extracto._Haber,
                    Conciliado = Extracto._Conciliado,
                    conciliadoAsiento = false
                });


            if (converted != null)
            {
                // Distinct relies on the value equality of anonymous types, so a line produced by
                // more than one source appears once. Ordering by linia keeps the rows in statement
                // order before __CopyToDataTable builds the table.
                tdtMov = converted4 != null
                    ? converted.Concat(converted4).Distinct().OrderBy(l => l.linia).__CopyToDataTable()
                    : converted.Concat(converted4).OrderBy(l => l.linia).__CopyToDataTable();
            }
            else if (converted4 != null)
            {
                tdtMov = converted4.Concat(converted4).OrderBy(l => l.linia).__CopyToDataTable();
            }

            // Clearing these locals does not affect tdtMov, which already holds the copied rows.
            converted = null;
            converted4 = null;
            return true;
        }

        #endregion MOVIMIENTOS COINCIDENTES

        #region CONTABILIZAR PREVISIONES

        /// <summary>
        /// Posts one forecast and returns the entry number from _Asi, or an empty string when
        /// nothing was posted. Forecasts in a currency other than the global wc_moneda are skipped
        /// without an incidence. A failed posting adds an incidence built from the invoice, order,
        /// year, account and the object's error message instead of throwing.
        /// </summary>
        private string ContabilizarPrevision(string tcTipo, int tnPeriodo, string tcFactura, int tnOrden, DateTime tdFecha, decimal tnImporte, string tcCuenta, string tcDivisa)
        {
            var lcRetorno = "";
            if (tcDivisa != Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")))
            {
                return lcRetorno;
            }
            // Type D is handled as a customer collection; any other value, not only H, goes to the
            // supplier payment branch.
            if (tcTipo == "D")
            {
                var lo = new PrevisionCobro();
                lo._Empresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                lo._Ejercicio = tnPeriodo;
                // Collection invoices are right-aligned to 10 characters, so "123" becomes seven
                // spaces followed by "123". Trim first drops any padding already present.
                lo._Factura = tcFactura.Trim().PadLeft(10);
                lo._Orden = tnOrden;

                // The posting goes against _CuentaTesoreria, and the date's time part is dropped.
                if (lo._Contabilizar(_CuentaTesoreria, tdFecha.Date, tnImporte))
                    lcRetorno = lo._Asi;
                else
                {
                    AnadirIncid("Factura: " + lo._Factura.Trim() + " Orden: " + lo._Orden.ToString() + " Año: " + lo._Ejercicio.ToString()
                        + " del cliente " + tcCuenta.Trim() + ". " + lo._Error_Message, false);
                }
            }
            else
            {
                var lo = new PrevisionPago();
                lo._Empresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString();
                lo._Ejercicio = tnPeriodo;
                // Payment invoices are padded to the configured wn_factcompra field length instead
                // of a fixed 10.
                lo._Factura = tcFactura.Trim().PadLeft(Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
                lo._Numereb = tnOrden;
                // Unlike the collection branch, the supplier account is set on the object and the
                // order goes into _Numereb.
                lo._Proveedor = tcCuenta;

                if (lo._Contabilizar(_CuentaTesoreria, tdFecha.Date, tnImporte))
                    lcRetorno = lo._Asi;
                else
                {
                    AnadirIncid("Factura: " + lo._Factura.Trim() + " Orden: " + lo._Numereb.ToString() + " Año: " + lo._Ejercicio.ToString()
                       + " del proveedor " + tcCuenta.Trim() + ". " + lo._Error_Message, false);
                }
            }
            return lcRetorno;
        }

        #endregion CONTABILIZAR PREVISIONES 

        #region VERIFICACIONES
        /// <summary>
        /// Looks for a file line with the same concept, value date and amount whose debit or credit
        /// equals the amount. The debit is checked when lcDebeHaber is D, ignoring case and
        /// surrounding spaces, and the credit otherwise. Only the first match is flagged
        /// _ExisteFichero, and that flag is what RegistrosRepetidosFichero later lists. Returns
        /// false on a null or empty list.
        /// </summary>
        bool ExisteFichero(string lcConcepto, DateTime ldFechaValor, decimal lnImporte, string lcDebeHaber)
        {
            if (_lisLineasFichero == null || _lisLineasFichero.Count == 0)
            {
                return false;
            }
            var exiteFichero = _lisLineasFichero.AsEnumerable().Where(x => x._Concepto == lcConcepto &&
                                            x._Fecha == ldFechaValor && x._Importe == lnImporte &&
                                            (lcDebeHaber.ToUpper().Trim() == "D" ? x._Debe == lnImporte : x._Haber == lnImporte))
                                            .FirstOrDefault();
            if (exiteFichero != null)
            {
                exiteFichero._ExisteFichero = true;
                return true;
            }
            return false;
        }
        #endregion VERIFICACIONES

        #region TRATAR INFORMACION IMPORTADA
        /// <summary>
        /// Resolves duplicates and saves the chosen file lines as new statement lines.
        /// lnRegRecuperados receives how many lines will be imported and lnRegEncontrados the rest
        /// of _LineasFichero. Both counts are taken after the two duplicate dialogs have run.
        /// </summary>
        void TratarInformacion(ref int lnRegRecuperados, ref int lnRegEncontrados)
        {
            int lnOrden = 0;

            // The file-duplicate dialog must run first, because its choices set _Importar, which
            // the already-imported filter reads.
            RegistrosRepetidosFichero();
            RegistrosRepetidosImportados();

            var registrosGuardar = _LineasFichero.AsEnumerable().Where(x => x._Importar == true).ToList();
            lnRegRecuperados = registrosGuardar.Count();
            lnRegEncontrados = _LineasFichero.Count() - registrosGuardar.Count();

            foreach (var liFichero in registrosGuardar)
            {
                var nuevoExtracto = ExtractoNuevo(true);
  
                // The order assigned by ExtractoNuevo is saved and restored around _Clonar, so the
                // new line keeps its own order whatever _Clonar copies from the file line.
                lnOrden = nuevoExtracto._Orden;
                nuevoExtracto._Clonar(liFichero);
                nuevoExtracto._Orden = lnOrden;
                nuevoExtracto._ConceptoComun = liFichero._ConceptoComun;
                _LineasExtractoBancario.Add(nuevoExtracto);
                nuevoExtracto._Save();
            }
        }

        /// <summary>
        /// Shows the rows in a modal selection grid and writes each row's tick back to _Importar on
        /// every line in _lisLineasFichero with the same _Orden. Nothing happens for a null or
        /// empty table. If the dialog is not closed with OK, the existing _Importar values stay as
        /// they were.
        /// </summary>
        void PresentarRegistrosRepetidos(DataTable dtExtractoAgrupa, string tcTituloForm, string tcInfoForm)
        {
            if (dtExtractoAgrupa == null || dtExtractoAgrupa.Rows.Count == 0)
            {
                return;
            }
            dtExtractoAgrupa.Columns["sel"].Caption = "Sel.";
            dtExtractoAgrupa.Columns["definicion"].Caption = "Definición";
            // The orden column stays in the table as the key for writing choices back but is
            // hidden from the user.
            dtExtractoAgrupa.Columns["orden"].ExtendedProperties["NoVisible"] = true;

            var frmSel = new Seleccionar();
            frmSel.MinimumSize = new System.Drawing.Size(1000, 400);
            frmSel.Width = 1000;
            frmSel._Ajustar_Alto_A_Registros = false;
            frmSel._Titulo = tcTituloForm;
            frmSel._DataTable = dtExtractoAgrupa;
            frmSel._MostrarCheckTodos = true;
            frmSel._CampoSeleccion = "sel";
            frmSel._Redimensionable = true;
            frmSel._Info = tcInfoForm;
            frmSel._AfterLoadEvent += frmSel__AfterLoadEvent;
            frmSel._ShowDialog();
            if (frmSel.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                foreach (DataRow ldrSel in frmSel._DataTable.Rows)
                {
                    _lisLineasFichero
                        .Where(x => x._Orden == Convert.ToInt32(ldrSel["orden"]))
                        .ToList()
                        .ForEach(gru => { gru._Importar = Convert.ToBoolean(ldrSel["sel"]); });
                }
            }
        }

        /// <summary>
        /// Runs after the form loads, once the grid columns exist. Every column except sel is made
        /// read-only, so the user can only tick or untick rows.
        /// </summary>
        void frmSel__AfterLoadEvent(object sender)
        {
            var frmSel = (Seleccionar)sender;
            frmSel._Grid.Columns["sel"].Width = 50;
            frmSel._Grid.Columns["sel"].Resizable = DataGridViewTriState.False;
            frmSel._Grid.Columns["definicion"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            frmSel._Grid.Columns["fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            frmSel._Grid.Columns["importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            foreach (DataGridViewColumn column in frmSel._Grid.Columns)
            {
                if (column.Name != "sel")
                    column.ReadOnly = true;
                else
                    column.ReadOnly = false;
            }
        }

        /// <summary>
        /// Lists file lines flagged as duplicates within the file itself, ticked according to their
        /// current _Importar. They are sorted by concept, date and amount so identical entries sit
        /// next to each other.
        /// </summary>
        void RegistrosRepetidosFichero()
        {
            var dtExtractoAgrupa = _LineasFichero.AsEnumerable().Where(x => x._ExisteFichero == true)
                                        .Select(ExtractoBancario => new
                                        {
                                            sel = ExtractoBancario._Importar,
                                            definicion = ExtractoBancario._Concepto,
                                            fecha = ExtractoBancario._Fecha,
                                            importe = ExtractoBancario._Importe,
                                            orden = ExtractoBancario._Orden
                                        })
                                        .OrderBy(x => x.definicion)
                                        .ThenBy(n => n.fecha)
                                        .ThenBy(n => n.importe)
                                        .__CopyToDataTable();

            PresentarRegistrosRepetidos(dtExtractoAgrupa, "Registros fichero CSB43", "Existen registros en el fichero con misma definición, fecha e importe. Seleccione los registros a importar.");
        }

        /// <summary>
        /// When _PresentarImportados is set, lists lines already present in the reconciliation that
        /// are either not file duplicates or were kept in the previous dialog, so a duplicate
        /// rejected there is not offered again.
        /// </summary>
        void RegistrosRepetidosImportados()
        {
            if (_PresentarImportados)
            {
                var dtExtractoAgrupaImport = _LineasFichero.AsEnumerable().Where(x => x._ExisteConcilia == true && (x._ExisteFichero == false || x._Importar == true))
                                                .Select(ExtractoBancario => new
                                                {
                                                    sel = ExtractoBancario._Importar,
                                                    definicion = ExtractoBancario._Concepto,
                                                    fecha = ExtractoBancario._Fecha,
                                                    importe = ExtractoBancario._Importe,
                                                    orden = ExtractoBancario._Orden
                                                })
                                                .__CopyToDataTable();
                PresentarRegistrosRepetidos(dtExtractoAgrupaImport, "Registros ya importados", "Los siguientes registros ya han sido importados. Seleccione los registros a importar de nuevo.");
            }
            // Runs whether or not the dialog was shown. Lines with neither flag set are always
            // marked for import, while flagged lines keep whatever _Importar value the dialogs or
            // earlier code left.
            _LineasFichero.Where(x => x._ExisteConcilia == false && x._ExisteFichero == false).ToList().ForEach(y => y._Importar = true);
        }
        #endregion TRATAR INFORMACION IMPORTADA
    }
}
