/*
 * Maps entry-line codes to accounting operation types, creates missing invoice series, and
 * refreshes existing customer and supplier records from imported account data. Country and
 * currency codes are resolved along the way, and most problems are written through EscribirLog
 * rather than stopping the run. Each run is recorded as a HIST_ISV row holding a JSON detail and
 * the incidence log, with its entry ids in HIST_ASI; history and archived files older than one
 * year are purged first. A later run can find earlier imports of the same entries file by its
 * checksum. _FicheroAsientosImportadoAnteriormente stores those rows, which
 * _BorradoMasivoAsientosImportacionAnterior then deletes behind a progress bar, listing any
 * failures afterwards.
 */
namespace gardenix.imexasi.Negocio.Clases
{
    #region , 
    using gardenix.imexasi.Negocio.Enums;
    using gardenix.imexasi.Negocio.Interficies;
    using brinoria.cliente;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.docsven;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using brinoria.ewbase;
    using System.Data;
    using brinoria.formul.Classes;
    using brinoria.contabilidad.Procesos;
    using brinoria.ewbase.Clases;
    using brinoria.formul.Forms;
    using brinoria.listados.Clases;
    using brinoria.@global;
    using System.Text;
    #endregion

    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        #region , 
        /// <summary>
        /// Establece el tipo de operación de la línea del asiento contable.
        /// </summary>
        private void TipoOperacionLinea(IAsientos toAsiento, ILineaAsiento toLinea)
        {
            // A blank code returns without touching toAsiento._Operacion, so whatever operation
            // the entry already had is kept.
            if (string.IsNullOrWhiteSpace(toLinea._TipoOperacion))
            {
                return;
            }

            // Only exact matches count: every listed code is one letter except "51", and any other
            // non-blank value, such as "r" or " R", falls to Ninguna.
            switch (toLinea._TipoOperacion)
            {
                case "R":
                    toAsiento._Operacion = TipoOperacion.FacturaRectVenta;
                    break;
                case "S":
                    toAsiento._Operacion = TipoOperacion.FacturaRectManualVentas;
                    break;
                case "T":
                    toAsiento._Operacion = TipoOperacion.FacturaRectCompra;
                    break;
                case "U":
                    toAsiento._Operacion = TipoOperacion.FacturaRectManualCompra;
                    break;
                case "V":
                    toAsiento._Operacion = TipoOperacion.FacturaRectReversion;
                    break;
                case "W":
                    toAsiento._Operacion = TipoOperacion.FacturaRectManualReversion;
                    break;
                case "Q":
                    toAsiento._Operacion = TipoOperacion.TramitacionEfecto;
                    break;
                case "51":
                    toAsiento._Operacion = TipoOperacion.Individual;
                    break;
                default:
                    toAsiento._Operacion = TipoOperacion.Ninguna;
                    break;
            }
        }

        /// <summary>
        /// Agrega una nueva serie de facturas.
        /// </summary>
        private bool CrearSerieFactura(string tcSerieFactura, string tcNumero, bool tlRectificativa = false)
        {
            bool llCorrecto = true;

            // Codes are padded to two characters before the lookup, so "A" is looked up and saved
            // as "A ", while a longer code is kept unchanged.
            tcSerieFactura = tcSerieFactura.PadRight(2);

            using (Letras loLetras = new Letras
            {
                _Codigo = tcSerieFactura,
            })
            {
                // An existing series is left as it is and counts as success, so this only ever
                // adds series and never changes the rectifying flag of one already stored.
                if (!loLetras._Existe_Registro())
                {
                    loLetras._Nombre = "SERIE IMPORTADA";
                    loLetras._Fact_Rect = false;

                    if (tlRectificativa)
                    {
                        loLetras._Fact_Rect = tlRectificativa;
                    }

                    // A failed save is logged as a warning against the entry number and returned
                    // as false; no exception reaches the caller.
                    llCorrecto = loLetras._Save();

                    if (!llCorrecto)
                    {
                        EscribirLog("Incidencia en el asiento número " + tcNumero + ". La serie " + tcSerieFactura + " no se ha podido crear.", TipoValidacion.Aviso);
                    }
                }
            }

            return llCorrecto;
        }

        /// <summary>
        /// Valida la serie de factura del asiento.
        /// </summary>
        private bool ValidarSerieFactura(ILineaAsiento toLinea, bool tlRectificativa)
        {
            // No series on the line, or series creation switched off through _llSerFact, counts as
            // valid, so nothing is created.
            if (string.IsNullOrWhiteSpace(toLinea._SerieFactura) ||
                !_llSerFact)
            {
                return true;
            }

            // The entry number is passed only so a creation failure can be logged against it.
            return CrearSerieFactura(toLinea._SerieFactura, toLinea._Asiento.ToString().Trim(), tlRectificativa);
        }

        /// <summary>
        /// Devuelve el código del país de la cuenta del asiento.
        /// </summary>
        private string ObtenerPais(string tcPais, string tcCuenta)
        {
            string lcCodigoPais = "";

            // An empty or blank country gives an empty code with no log; a non-blank one is looked
            // up by its letter in the common PAISES table.
            if (!string.IsNullOrWhiteSpace(tcPais))
            {
                DataTable loTable = new DataTable();

                // When more than one country shares the letter, the first row returned is used.
                if (DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " WHERE letra =" + DB.SQLString(tcPais) + " ", ref loTable) && loTable.Rows.Count > 0)
                {
                    lcCodigoPais = Convert.ToString(loTable.Rows[0]["codigo"]);
                }
                else
                {
                    // A failed query and a letter with no row both end up here, and both return
                    // the empty code.
                    EscribirLog("Incidencia en la cuenta " + tcCuenta + ". No se ha podido informar el país", TipoValidacion.Aviso);
                }

                loTable.Clear();
                loTable = null;
            }

            return lcCodigoPais;
        }

        /// <summary>
        /// Obtiene el nombre de la cuenta
        /// </summary>
        private string ObtenerNombreCuenta(ILineaCuenta loCuenta)
        {
            // Fallback order is _Nombre, then _DescripcionCuenta, then _NombreLargo; the fixed
            // text is used only when all three are blank.
            string lcNombre = "CUENTA IMPORTADA";

            if (!string.IsNullOrWhiteSpace(loCuenta._Nombre))
            {
                lcNombre = loCuenta._Nombre;
            }
            else if (!string.IsNullOrWhiteSpace(loCuenta._DescripcionCuenta))
            {
                lcNombre = loCuenta._DescripcionCuenta;
            }
            else if (!string.IsNullOrWhiteSpace(loCuenta._NombreLargo))
            {
                lcNombre = loCuenta._NombreLargo;
            }

            return lcNombre;
        }

        /// <summary>
        /// Devuelve los datos del cliente o proveedor.
        /// </summary>
        private void DatosClienteProveedor(Cuenta toCuenCont, ILineaCuenta toCuenta)
        {
            // The level-3 account flags choose the target; when both are set the customer path
            // wins, and when neither is set nothing is updated.
            if (toCuenCont._Nivel3._Cliente)
            {
                DatosCliente(toCuenta);
            }
            else if (toCuenCont._Nivel3._Proveedor)
            {
                DatosProveedor(toCuenta);
            }
        }

        /// <summary>
        /// Actualiza los datos de la cuenta importada con datos del cliente 
        /// </summary>
        /// <param name="toCuenta">Cuenta a actualizar</param>
        private void DatosCliente(ILineaCuenta toCuenta)
        {
            string lcDivisa = string.Empty;

            // Only a customer that already exists is updated; this path never creates one.
            using (Cliente loCuenta = new Cliente())
            {
                loCuenta._Codigo = toCuenta._Codigo;
                if (loCuenta._Existe_Registro())
                {
                    // Address, town, province, postcode and email are copied exactly as imported,
                    // so blank imported values overwrite what is stored.
                    loCuenta._Direccion = toCuenta._Direccion;
                    loCuenta._Poblacion = toCuenta._Poblacion;
                    loCuenta._Provincia = toCuenta._Provincia;
                    loCuenta._CodPost = toCuenta._CPostal;
                    loCuenta._Email = toCuenta._Email;
                    loCuenta._Pais = ObtenerPais(toCuenta._Pais.Trim(), toCuenta._Codigo);

                    lcDivisa = ObtenerDivisa(toCuenta._Divisa);
                    // With _lRecc set, any currency other than _lcMoneda switches RECC off for
                    // this customer; the flag is never switched back on here.
                    if (_lRecc && lcDivisa != _lcMoneda)
                    {
                        loCuenta._RECC = false;
                    }

                    loCuenta._Moneda = lcDivisa;

                    if (!loCuenta._Save())
                    {
                        // A failed save is only logged, at Ok level, with the record's own error
                        // text, and the import carries on.
                        EscribirLog("No se ha guardado la información de la cuenta " + toCuenta._Codigo + ". " + loCuenta._Error_Message, TipoValidacion.Ok);
                    }
                }
            }
        }

        /// <summary>
        /// Actualiza los datos de la cuenta importada con datos del proveedor
        /// </summary>
        /// <param name="toCuenta">Cuenta a actualizar</param>
        private void DatosProveedor(ILineaCuenta toCuenta)
        {
            string lcDivisa = string.Empty;

            // Supplier twin of DatosCliente: the code goes to the constructor, and an existing
            // record is needed before the same fields, country, currency and RECC rule are
            // applied.
            using (Proveedor loCuenta = new Proveedor(toCuenta._Codigo))
            {
                if (loCuenta._Existe_Registro())
                {
                    loCuenta._Direccion = toCuenta._Direccion;
                    loCuenta._Poblacion = toCuenta._Poblacion;
                    loCuenta._Provincia = toCuenta._Provincia;
                    loCuenta._CodPost = toCuenta._CPostal;
                    loCuenta._Email = toCuenta._Email;
                    loCuenta._Pais = ObtenerPais(toCuenta._Pais.Trim(), toCuenta._Codigo);

                    lcDivisa = ObtenerDivisa(toCuenta._Divisa);
                    if (_lRecc && lcDivisa != _lcMoneda)
                    {
                        loCuenta._RECC = false;
                    }

                    loCuenta._Moneda = lcDivisa;

                    if (!loCuenta._Save())
                    {
                        // As with customers, a save failure is logged at Ok level and does not
                        // stop the import.
                        EscribirLog("No se ha guardado la información de la cuenta " + toCuenta._Codigo + ". " + loCuenta._Error_Message, TipoValidacion.Ok);
                    }

                }
            }
        }

        /// <summary>
        /// Obtiene un registro de moneda EC Contable.
        /// </summary>
        private string ObtenerDivisa(string tcDivisa)
        {
            // Blank input, a failed query or no match all return this default code.
            string lcMoneda = "000";
            if (!string.IsNullOrWhiteSpace(tcDivisa))
            {
                DataTable loTable = new DataTable();
                // One query matches the input against ISO code, abbreviation or internal code, so
                // "EUR" can hit a row by its iso column and a numeric code by codigo.
                if (DB.SQLExec("SELECT codigo,iso,abrev FROM " + DB.SQLDatabase("GESTION", "MONEDA") + " WHERE iso =" + DB.SQLString(tcDivisa) + " OR abrev = " + DB.SQLString(tcDivisa) + " OR codigo = " + DB.SQLString(tcDivisa), ref loTable) && loTable.Rows.Count > 0)
                {
                    // Matches are ranked in C# after the query: an exact, case-sensitive ISO match
                    // first, then an abbreviation match, then the first row returned.
                    var llRowPorISO = loTable.AsEnumerable().Where(a => a.Field<string>("iso") == tcDivisa);
                    var llRowPorAbrev = loTable.AsEnumerable().Where(a => a.Field<string>("abrev") == tcDivisa);

                    if (llRowPorISO != null && llRowPorISO.Count() > 0)
                    {
                        lcMoneda = Convert.ToString(llRowPorISO.First().Field<string>("codigo"));
                    }
                    else if (llRowPorAbrev != null && llRowPorAbrev.Count() > 0)
                    {
                        lcMoneda = Convert.ToString(llRowPorAbrev.First().Field<string>("codigo"));
                    }
                    else
                    {
                        // Reached when rows came back but neither comparison matched exactly, such
                        // as a match on codigo alone.
                        lcMoneda = Convert.ToString(loTable.Rows[0]["codigo"]);
                    }
                }
                loTable.Clear();
                loTable = null;
            }
            return lcMoneda;
        }

        /// <summary>
        /// Actualiza la barra de progreso
        /// </summary>
        private void ActualizarBarraProgreso()
        {
            // No worker or a zero total skips the step count entirely, which also avoids dividing
            // by zero.
            if (_oWorker != null && _TotalSteps > 0)
            {
                _StepActual++;
                // Integer division truncates: step 3 of 8 gives 300 / 8 = 37. Extra calls past the
                // total are capped at 100.
                int porcentaje = (_StepActual * 100) / _TotalSteps;
                if (porcentaje > 100) porcentaje = 100;
                _oWorker.ReportProgress(porcentaje);
            }
        }

        private void ActualizarProgresoDetalle()
        {
            // Sends the current detail text to the progress callback when one is attached; with
            // none it does nothing.
            _Mostrar_Progreso_Async?.Invoke(_TextStepDetalle);
        }

        /// <summary>
        /// Created on first use and reused afterwards, so every setter and _ToJSON in this class
        /// work on the same detail object.
        /// </summary>
        private DetalleImportacion _Detalle
        {
            get
            {
                if (_oDetalle == null)
                {
                    _oDetalle = new DetalleImportacion();
                }
                return _oDetalle;
            }
        }
        #endregion

        public List<DateTime> _FicheroAsientosImportadoAnteriormente()
        {
            List<DateTime> llRet = new List<DateTime>();
            DataTable lotData = new DataTable();
            // Quotes are doubled so the checksum can sit inside the SQL string literal below.
            string lcChecksum = (_oFuenteOrigenDatos._ChecksumAsientos ?? string.Empty).Replace("'", "''");

            // Finds runs of this company and fiscal year whose JSON detail holds the same
            // entries-file checksum. The inner join keeps only runs that still have rows in
            // HIST_ASI. The text match depends on _ToJSON writing the property name, colon and
            // value with no space between them.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("IMEXASI", "HIST_ISV")} h INNER JOIN (SELECT DISTINCT ID_PRO FROM {DB.SQLDatabase("IMEXASI", "HIST_ASI")}) a" +
                $"  ON a.ID_PRO = h.ID_PRO WHERE DETALLE LIKE '%_CheckSumFicheroAsientos\":\"{lcChecksum}\"%' AND EJERCICIO = {DB.SQLString(DB.Ejercicio_EW)} AND EMPRESA = {DB.SQLString(_lcEmpresa)} "
                , ref lotData);

            if (lotData.Rows.Count > 0)
            {
                // The matching rows are kept for the mass deletion; with no match the field keeps
                // whatever it held before.
                _oRowImportacionesAnteriores = lotData.AsEnumerable().ToList();
                // One date per matching run is returned, and FECHA must convert to DateTime or
                // this throws.
                llRet = lotData.AsEnumerable().Select(loHistISH => Convert.ToDateTime(loHistISH["FECHA"])).ToList();
            }

            return llRet;
        }

        public bool _BorradoMasivoAsientosImportacionAnterior()
        {
            // Works through the rows stored by _FicheroAsientosImportadoAnteriormente, so that
            // call must come first.
            if (_oRowImportacionesAnteriores.Count > 0)
            {
                // launch the progress bar
                _oProcessBar = new ProcessBar(true, "Eliminando asientos");
                // The work delegate fills _oProcessBar._Result, and the completion delegate reads
                // it back in _ShowResult.
                _oProcessBar._Delegar_Work += delegate
                {
                    _ExecuteDelete(_oRowImportacionesAnteriores);
                };

                _oProcessBar._Delegar_OnCompleteWork += delegate
                {
                    _ShowResult();
                };

                _oProcessBar._Start();
            }

            // Returns true whether or not anything was deleted; failures are reported only in the
            // grid shown afterwards.
            return true;
        }

        private void _ShowResult()
        {
            int lnErrores = 0;
            DataTable lotCodigos = new DataTable();
            // Nothing is shown unless the result is the dictionary built by _ExecuteDelete, keyed
            // by the run date text.
            if (_oProcessBar._Result is Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>)
            {
                var loDiccionario = (_oProcessBar._Result as Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>);
                lotCodigos = new DataTable();
                lotCodigos.Columns.Add("ID_PRO").Caption = "Proceso";
                // ASI holds the entry id needed to open it; it stays hidden and is used only when
                // a row is chosen.
                lotCodigos.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
                lotCodigos.Columns.Add("NUMERO").Caption = "Asiento";
                lotCodigos.Columns.Add("DESCRIPCION").Caption = "Motivo";

                // With a single run the run column adds nothing, so it is hidden too.
                if (loDiccionario.Count == 1)
                {
                    lotCodigos.Columns["ID_PRO"].ExtendedProperties.Add("NoVisible", true);
                }

                foreach (var item in loDiccionario)
                {
                    // Only failed deletions, where Resultado is false, become rows, sorted by
                    // entry number within each run.
                    var listadoOrdenado = item.Value.Where(loError => !loError.Resultado).OrderBy(loError => loError.Numero).ToList();
                    lnErrores += item.Value.Count;
                    foreach (ResultadoOperacionEliminacionAsientos loProbableIncidencia in listadoOrdenado)
                    {
                        var lloNewRow = lotCodigos.NewRow();
                        lloNewRow["ID_PRO"] = item.Key.Trim();
                        lloNewRow["NUMERO"] = loProbableIncidencia.Numero;
                        lloNewRow["ASI"] = loProbableIncidencia.Asi;
                        lloNewRow["DESCRIPCION"] = loProbableIncidencia.Mensaje.Trim();
                        lotCodigos.Rows.Add(lloNewRow);
                    }
                }

                // When every deletion succeeded the table is empty and no dialog appears.
                if (lotCodigos.Rows.Count > 0)
                {
                    Seleccionar loSeleccionar = new Seleccionar();
                    loSeleccionar._Titulo = "No se han podido borrar los siguientes asientos:";
                    loSeleccionar.MinimumSize = new System.Drawing.Size(550, 400);
                    loSeleccionar._Grid.Margin = new System.Windows.Forms.Padding(10);
                    loSeleccionar._Boto_Aceptar = true;
                    loSeleccionar._Width = 550;
                    loSeleccionar._Height = 400;
                    loSeleccionar._Texto_Aceptar = "Ver asiento";
                    loSeleccionar._Texto_Cancelar = "Salir";
                    loSeleccionar._Solo_lectura = true;
                    loSeleccionar._Redimensionable = true;

                    loSeleccionar._DataTable = lotCodigos;

                    // Each accept with a row selected opens that entry and shows the dialog again;
                    // Salir, or accepting with no row selected, ends the loop.
                    while (loSeleccionar.ShowDialog() == System.Windows.Forms.DialogResult.OK
                        && loSeleccionar._DataRowSelect != null)
                    {
                        new Asientos(Convert.ToString(loSeleccionar._DataRowSelect["ASI"]), eTipoOrigenAsiento.Defecto)._Show();
                    }
                }
            }
        }

        private void _ExecuteDelete(List<DataRow> toList)
        {
            string loID_PRO;
            // One deleter is reused for every run; warnings are switched off and it reports
            // progress to the shared bar.
            EliminarAsientos loEliminarAsientos = new EliminarAsientos();
            var loResult = new Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>();
            loEliminarAsientos._MostrarAviso = false;
            loEliminarAsientos.Subscribe(_oProcessBar);

            foreach (var item in toList)
            {
                loID_PRO = Convert.ToString(item["ID_PRO"]);
                // Runs whose entries no longer exist yield an empty list and are skipped, so they
                // get no dictionary key.
                loEliminarAsientos._Asis = _GetAsis(loID_PRO);

                if (loEliminarAsientos._Asis.Count > 0)
                {
                    _oProcessBar._SleepTime = 25;
                    _oProcessBar._Title = $"Eliminando asientos del proceso {item["FECHA"]}";
                    // The gauge restarts for each run, running from 0 to that run's entry count.
                    _oProcessBar.InitGauge(0, loEliminarAsientos._Asis.Count, _oProcessBar._Title);
                    loEliminarAsientos._Execute_Process();

                    // Keyed by FECHA as text, and Dictionary.Add throws if two runs give the same
                    // text.
                    loResult.Add(Convert.ToString(item["FECHA"]), loEliminarAsientos._ResultadoOperacion);
                }
            }

            // The dictionary is handed over through the bar so the completion handler can read it.
            _oProcessBar._Result = loResult;
        }

        private List<string> _GetAsis(string tcIdProceso)
        {
            DataTable lotData = new DataTable();
            // The join with ASIENTOS keeps only entries still present, listed from most recently
            // created to oldest.
            DB.SQLExec($"SELECT h.ASI " +
                $"FROM {DB.SQLDatabase("IMEXASI", "HIST_ASI")} h INNER JOIN {DB.SQLDatabase("GESTION", "ASIENTOS")} a ON a.ASI = h.ASI " +
                $"WHERE h.ID_PRO = {DB.SQLString(tcIdProceso)} ORDER BY a.CREATED desc", ref lotData);

            return lotData.AsEnumerable().Select(loRow => Convert.ToString(loRow["ASI"])).ToList();
        }

        private bool SaveResults()
        {
            // Sets the step text shown while the history is written.
            _TextStep = "Guardando logs";
            string lcFechaProceso;
            DateTime ldtFecha = DateTime.Now;
            // The one-year purge runs before the new row is written, and its result is not checked
            // here.
            RemoveDataISVLast365();

            // The same timestamp, in yyyyMMdd_HHmmss form, is given to every RenameFile call and
            // later stored as FECHA.
            lcFechaProceso = string.Format("{0:yyyyMMdd_HHmmss}", ldtFecha);

            // The checksum is saved only when an entries file was imported, so a later duplicate
            // check can match only runs that came from a file.
            _Detalle._CheckSumFicheroAsientos = !String.IsNullOrEmpty(_cRutaFicheroAsientos) ? _oFuenteOrigenDatos._ChecksumAsientos : string.Empty;
            _Detalle._ConfiguracionUsuario = _oConfiguracionImportacion;
            _Detalle._PathFicheroCuentas = RenameFile(_cRutaFicheroCuentas, lcFechaProceso);
            _Detalle._PathFicheroAsientos = RenameFile(_cRutaFicheroAsientos, lcFechaProceso);
            _Detalle._PathFicheroObservaciones = RenameFile(_cRutaFicheroObservaciones, lcFechaProceso);

            // The value returned comes solely from InsertDataISV.
            return InsertDataISV(ldtFecha);
        }

        private bool InsertDataISV(DateTime toDate)
        {
            string lcCadena;
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            string lcGuidOp = _cGuidOp;
            string lcEjercicio = DB.Ejercicio_EW;

            // Values must stay in the order of the column list below: user, company, year, run id,
            // TIPO 1, AUTO false, the three file names, counts, date, DESTINO 1, result,
            // widened-accounts flag and JSON detail.
            lcCadena = $"  {DB.SQLString(lcUsuario)}, ";
            lcCadena += $" {DB.SQLString(lcEmpresa)}, ";
            lcCadena += $" {DB.SQLString(lcEjercicio)}, ";
            lcCadena += $" {DB.SQLString(lcGuidOp)}, ";
            // TIPO 1 is the value the one-year purge filters on, so rows written here are subject
            // to it.
            lcCadena += $" {1}, ";
            lcCadena += $" {DB.SQLFalse()}, ";
            lcCadena += $" {DB.SQLString(_GetFileName(_Detalle._PathFicheroCuentas))}, ";
            lcCadena += $" {DB.SQLString(_GetFileName(_Detalle._PathFicheroAsientos))}, ";
            lcCadena += $" {DB.SQLString(_GetFileName(_Detalle._PathFicheroObservaciones))}, ";
            lcCadena += $" {_lstImpCuentas.Count()}, ";
            lcCadena += $" {_dicImpAsientos.Count()}, ";
            lcCadena += $" {DB.SQLString(toDate)}, ";
            lcCadena += $" {1}, ";
            // The ResultadoImportacion value is stored as its integer.
            lcCadena += $" {(int)_GetResult()}, ";
            lcCadena += $" {(_Validacion._AmpliarLenCuentas ? DB.SQLTrue() : DB.SQLFalse())}, ";
            lcCadena += $" {DB.SQLString(_Detalle._ToJSON())} ";

            // The log and entry rows are written only after this insert succeeds, because _SaveLog
            // updates this very row by ID_PRO.
            if (DB.SQLExec($"INSERT INTO {DB.SQLDatabase("IMEXASI", "HIST_ISV")} " +
                $"( USUARIO, EMPRESA, EJERCICIO, ID_PRO, TIPO, AUTO, IMP_RT_CTA, IMP_RT_ASI, IMP_RT_OBS, NUM_CTA , NUM_ASI, FECHA, DESTINO, IMP_RESULT, AMPLIADO, DETALLE)" +
                $" VALUES ({lcCadena});"))
            {
                // Log and entry rows are written in parallel, and both tasks are awaited before
                // returning.
                var loTarea = new System.Threading.Tasks.Task(() =>
                {
                    _SaveLog(lcGuidOp);
                });

                var loTarea2 = new System.Threading.Tasks.Task(() =>
                {
                    _SaveAsi(lcGuidOp);
                });

                loTarea.Start();
                loTarea2.Start();

                loTarea2.Wait();
                loTarea.Wait();
            }
            else
            {
                _Mensaje_Error = "Se ha producido un error al crea el registro de HIST_ISV.";
                return false;
            }

            // Reached once the insert succeeds; the tasks' return values are not read, so their
            // failures show only through _Mensaje_Error.
            return true;
        }

        private string _GetFileName(string tcPath)
        {
            string lcFileName = "";
            try
            {
                // A blank path gives an empty name; a null path throws inside the try and also
                // ends as an empty name.
                if (!string.IsNullOrEmpty(tcPath.Trim()))
                {
                    var loFileInfo = new System.IO.FileInfo(tcPath);
                    // Only the file name and extension are kept; the directory part is dropped.
                    lcFileName = loFileInfo.Name;
                }
            }
            catch { }

            return lcFileName;
        }

        private bool _SaveAsi(string tcGuidOp)
        {
            // Builds one row per imported entry value, each paired with this run's id, and bulk
            // loads them into HIST_ASI.
            DataTable loDtAsientos = _dicImpAsientos.Values.Select(lcAsiento => new { tcGuidOp, lcAsiento }).__CopyToDataTable();

            if (!DB._SQLVolcadoMasivo(loDtAsientos, DB.SQLDatabase("IMEXASI", "HIST_ASI"), 2700))
            {
                _Mensaje_Error = "Se ha producido un error al crear los registros de HIST_ASI.";
                return false;
            }
            return true;
        }

        private bool _SaveLog(string tcGuidOp)
        {
            var loSb = new StringBuilder();

            try
            {
                // Every incidence description is followed by a newline, so the stored log ends
                // with one.
                _lstIncidencias.Select(loIncidencia => loIncidencia._Descripcion).ToList().ForEach(item =>
                {
                    loSb.Append($"{item}{Environment.NewLine}");
                });

                // The SQLExec result is not checked; only an exception sets the error message and
                // returns false.
                DB.SQLExec($"UPDATE {DB.SQLDatabase("IMEXASI", "HIST_ISV")} SET LOG = {DB.SQLString(loSb.ToString())} WHERE ID_PRO = {DB.SQLString(tcGuidOp)} ");
            }
            catch
            {
                _Mensaje_Error = "Se ha producido un error al guardar el LOG";
                return false;
            }

            return true;
        }

        private ResultadoImportacion _GetResult()
        {
            bool llIncidenciasCuentas = false;
            bool llIncidenciasAsientos = false;

            // Only Error validations count; accounts or entries with warnings alone still give
            // Correcto.
            llIncidenciasCuentas = _Cuentas.Where(f => f._Validacion == TipoValidacion.Error).Count() > 0;
            llIncidenciasAsientos = _Asientos.Where(f => f._Validacion == TipoValidacion.Error).Count() > 0;

            // Cancellation takes precedence: a cancelled run is Cancelada even if errors were
            // found.
            if (!_CancelarProceso)
            {
                if (!llIncidenciasAsientos && !llIncidenciasCuentas)
                {
                    return ResultadoImportacion.Correcto;
                }
                else
                {
                    return ResultadoImportacion.ConIncidencias;
                }
            }
            else
            {
                return ResultadoImportacion.Cancelada;
            }
        }

        private bool RemoveDataISVLast365()
        {
            // The cutoff is exactly one year before now, to the time of day.
            DateTime ltDiaCorte = DateTime.Now.AddYears(-1);

            // Files go first because _RemoveFiles finds them through the HIST_ISV rows that the
            // DELETE below removes.
            _RemoveFiles(ltDiaCorte);

            // HIST_ASI rows are deleted before HIST_ISV because they are picked through the join
            // with those HIST_ISV rows.
            if (!DB.SQLExec($"DELETE a FROM {DB.SQLDatabase("IMEXASI", "HIST_ASI")} a INNER JOIN {DB.SQLDatabase("IMEXASI", "HIST_ISV")} h ON a.ID_PRO = h.ID_PRO " +
                $"                WHERE h.TIPO = 1 AND FECHA < {DB.SQLString(ltDiaCorte)}; DELETE {DB.SQLDatabase("IMEXASI", "HIST_ISV")} WHERE TIPO = 1 AND FECHA < {DB.SQLString(ltDiaCorte)}"))
            {
                _Mensaje_Error = "Se ha producido un error al eliminar los registros de los últimos 365 dias.";
                return false;
            }

            return true;
        }

        private void _RemoveFiles(DateTime toFechaCorte)
        {
            string lcFecha, lcRootPath, lcPathDestino;
            DataTable loDt = new DataTable();
            // Uses the same TIPO 1 and cutoff filter as the DELETE in RemoveDataISVLast365.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("IMEXASI", "HIST_ISV")} WHERE TIPO = 1 AND FECHA < {DB.SQLString(toFechaCorte)}", ref loDt);
            if (loDt.Rows.Count > 0)
            {
                // The archive root is looked for under the server folder, first at
                // MODULOS\imexasi\imexasi.
                lcRootPath = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi\\imexasi");
                // Falls back to MODULOS\imexasi only if the deeper folder is missing and the
                // shallower one exists; otherwise the deeper path is kept.
                if (!System.IO.Directory.Exists(lcRootPath) && System.IO.Directory.Exists(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi")))
                {
                    lcRootPath = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi");
                }

                lcPathDestino = System.IO.Path.Combine(lcRootPath, "procesados");

                foreach (DataRow row in loDt.Rows)
                {
                    lcFecha = string.Format("{0:yyyyMMdd_HHmmss}", row["FECHA"]);
                    // Each stored file name is the archived name that RenameFile returned, date
                    // prefix included, so it is looked for in "procesados" as it is.
                    _RemoveFile(lcPathDestino, lcFecha, Convert.ToString(row["IMP_RT_CTA"]));
                    _RemoveFile(lcPathDestino, lcFecha, Convert.ToString(row["IMP_RT_ASI"]));
                    _RemoveFile(lcPathDestino, lcFecha, Convert.ToString(row["IMP_RT_OBS"]));
                }
            }
        }

        private void _RemoveFile(string lcPathDestino, string lcFecha, string tcNameFile)
        {
            try
            {
                if (!string.IsNullOrEmpty(tcNameFile))
                {
                    // FileInfo.Name strips any directory; the stored name already carries the
                    // prefix. Missing files are skipped, and any error is swallowed so one
                    // file cannot stop the purge.
                    var loInfo = new System.IO.FileInfo(tcNameFile);
                    string lcFileDestino = System.IO.Path.Combine(lcPathDestino, loInfo.Name);
                    if (System.IO.File.Exists(lcFileDestino))
                    {
                        System.IO.File.Delete(lcFileDestino);
                    }
                }
            }
            catch { }
        }
    }
}
