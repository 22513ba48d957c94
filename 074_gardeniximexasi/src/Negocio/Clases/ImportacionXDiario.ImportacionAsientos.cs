/*
 * Imports journal entries from lines that have already been read and validated. After per-run
 * setup, the lines are grouped by entry number. Any group with an Error-validated line, or with
 * only one line, is skipped, and each remaining group becomes a new Asientos that is built line by
 * line, saved with its IVA or retention data, and logged. The _OnBefore and _OnAfter handlers wrap
 * each step, and a handler can veto a step by setting _Return to false. The entry numbers
 * collected in _dicImpAsientos are later used to stamp the usuario column of every imported entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using brinoria.db;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.cliente;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

using brinoria.interficies;


namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        /// <summary>
        /// Looks up the _ContraPartidaIVA code as a client first, then as a supplier, then as a
        /// worker account. Only the first kind that matches is handled. The record is changed only
        /// if it exists and either has retention switched off or has a blank retention type.
        /// tlModo_Ret true stores SobreFactura and false stores SobreBase, which applies to clients
        /// and suppliers only.
        /// </summary>
        private void RevisarRetencionCuenta(ILineaAsiento toLineaCuenta, string tcCodigoRetencion, bool tlModo_Ret)
        {

            if (FUNCTIONS._Es_Cliente(toLineaCuenta._ContraPartidaIVA))
            {
                using (Cliente loCliente = new Cliente())
                {
                    loCliente._Codigo = toLineaCuenta._ContraPartidaIVA;
                    if (loCliente._Existe_Registro())
                    {
                        // An existing retention setup is never overwritten. For example, a client
                        // with _RetencionFiscal true and type "A" keeps "A" even if
                        // tcCodigoRetencion is "B".
                        if (!loCliente._RetencionFiscal || string.IsNullOrWhiteSpace(loCliente._RetencionTipo))
                        {
                            loCliente._RetencionFiscal = true;
                            loCliente._RetencionTipo = tcCodigoRetencion;
                            loCliente._RetencionBaseFactura = tlModo_Ret ? Cliente.TipoRetencion.SobreFactura : Cliente.TipoRetencion.SobreBase;
                            loCliente._Save();
                        }
                    }
                }
            }
            else if (FUNCTIONS._Es_Proveedor(toLineaCuenta._ContraPartidaIVA))
            {
                using (Proveedor loProveedor = new Proveedor())
                {
                    loProveedor._Codigo = toLineaCuenta._ContraPartidaIVA;
                    if (loProveedor._Existe_Registro())
                    {
                        if (!loProveedor._RetencionFiscal || string.IsNullOrWhiteSpace(loProveedor._RetencionTipo))
                        {
                            loProveedor._RetencionFiscal = true;
                            loProveedor._RetencionTipo = tcCodigoRetencion;
                            loProveedor._RetencionBaseFactura = tlModo_Ret ? Proveedor.TipoRetencion.SobreFactura : Proveedor.TipoRetencion.SobreBase;
                            loProveedor._Save();
                        }
                    }
                }
            }
            else if (CONTABILIDAD._EsTrabajador(toLineaCuenta._ContraPartidaIVA))
            {
                // Workers are handled as plain Cuenta records, so only the flag and type are set
                // here and no base mode is stored.
                using (Cuenta loTrabajador = new Cuenta())
                {
                    loTrabajador._Codigo = toLineaCuenta._ContraPartidaIVA;
                    if (loTrabajador._Existe_Registro())
                    {
                        if (!loTrabajador._RetencionFiscal || string.IsNullOrWhiteSpace(loTrabajador._RetencionTipo))
                        {
                            loTrabajador._RetencionFiscal = true;
                            loTrabajador._RetencionTipo = tcCodigoRetencion;
                            loTrabajador._Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without setting the step text when there are no accounts. Otherwise the
        /// result comes from the overload that takes the account list.
        /// </summary>
        protected internal bool _ImportarCuentas()
        {
            if (_Cuentas.Count == 0) { return false; }
            _TextStep = "Importando cuentas";
            return _ImportarCuentas(_Cuentas);
        }

        private void RevisarCuentasEquivalentes()
        {
            _oTratamientoTipoIVA._RevisarCuentasEquivalentes();
        }

        /// <summary>
        /// Must run before an import. The IVA and retention handlers are created only once and are
        /// then reused by later runs, but the incident list is cleared and a new upper-case GUID is
        /// made on every call. That GUID reaches OnAfter handlers as "Guid_Op".
        /// </summary>
        private void InicializarImportacion()
        {
            _lstIncidencias.Clear();
            if (_oTratamientoTipoIVA == null) { _oTratamientoTipoIVA = new TratamientoTipoIVA(this); }
            if (_oTratamientoTipoRetencion == null) { _oTratamientoTipoRetencion = new TratamientoTipoRetencion(this); }
            _cGuidOp = Convert.ToString(Guid.NewGuid()).ToUpper();
            if (_lAnalitica)
            {
                ConsultarPlanesAnaliticos();
            }
        }

        /// <summary>
        /// Rebuilds _dictTiposIvaNoSujetos from the exempt tax types, keyed by codigo. If the query
        /// returns no rows, the dictionary stays empty. A repeated codigo would make ToDictionary
        /// throw.
        /// </summary>
        private void ConsultarTiposIvaNoSujetos()
        {
            DataTable loTabla = new DataTable();
            if (_dictTiposIvaNoSujetos.Count > 0) { _dictTiposIvaNoSujetos.Clear(); }
            DB.SQLExec("SELECT codigo, nombre, iva, recarg, cta_iv_sop, cta_iv_rep, cta_re_sop, cta_re_rep, " +
                " pendedsop, pendevrep, recsopcdev, recrepcdev " +
                " FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE exento = " + DB.SQLTrue(), ref loTabla);
            if (loTabla != null)
            {
                if (loTabla.Rows.Count > 0)
                {
                    _dictTiposIvaNoSujetos = loTabla.AsEnumerable()
                        .ToDictionary(row => Convert.ToString(row["codigo"]), row => row);
                }
                FUNCTIONS._DisposeDatatable(loTabla);
            }
        }

        private bool ImportarTiposIVA()
        {
            return _oTratamientoTipoIVA._Importar();
        }

        private void CuentasAsientos()
        {
            _oTratamientoTipoIVA._CuentasAsientos();
        }

        private bool ImportarTiposRetencion()
        {
            return _oTratamientoTipoRetencion._Importar();
        }

        /// <summary>
        /// Stops at the first failed check, putting the reason in _Mensaje_Error. The data source
        /// object is checked before the path.
        /// </summary>
        private bool ValidacionesLeerFichero(string tcRutaFichero)
        {
            if (_oFuenteOrigenDatos == null)
            {
                _Mensaje_Error = "Objeto fuente origen de datos no creado";
                return false;
            }

            if (string.IsNullOrWhiteSpace(tcRutaFichero))
            {
                _Mensaje_Error = "La ruta del fichero no puede estar vacia";
                return false;
            }
            return true;

        }

        /// <summary>
        /// Returns true, not false, when there is nothing to import or the process was cancelled.
        /// It returns false only when the OnBefore handler vetoes. Entries that fail to import are
        /// reported through the log and do not change the return value.
        /// </summary>
        private bool ImportarAsientosYObserva()
        {
            if (_Asientos.Count == 0 || _CancelarProceso) { return true; }
            _TextStep = "Importando asientos";
            if (!Evento_OnBefore_ImportarAsientos()) { return false; }

            // Keeps one line for each entry number that has at least one Error line. Because the
            // query is deferred, it is evaluated again over _Asientos each time it is tested
            // inside the loop.
            IEnumerable<ILineaAsiento> loLineasConProblemas = (from a in _Asientos where a._Validacion == TipoValidacion.Error group a by a._Asiento into g select g.FirstOrDefault());
            // Error lines are removed from these groups, which is why each group must also be
            // checked against the problem list. For example, entry 5 with three lines, one of them
            // Error, gives a group of two lines that is still skipped as a whole.
            IEnumerable<List<ILineaAsiento>> loLineasAsientos = (from a in _Asientos where a._Validacion != TipoValidacion.Error group a by a._Asiento into agrup select agrup.ToList());
            if (loLineasAsientos == null)
            {
                _Mensaje_Error = "Error al agrupar asientos a importar"; return false;
            }
            foreach (List<ILineaAsiento> loAsi in loLineasAsientos)
            {
                if (_CancelarProceso) { break; }
                if ((from p in loLineasConProblemas where p._Asiento == loAsi.First()._Asiento select p).Count() == 0)
                {
                    // An entry left with a single line cannot balance, so it is logged as an error
                    // and not imported.
                    if (loAsi.Count > 1) { GenerarAsiento(loAsi); }
                    else
                    {
                        EscribirLog("No se ha importado el asiento " + Convert.ToString(loAsi.First()._Asiento).Trim() + ". Tiene una sola linia", TipoValidacion.Error);
                    }
                }
            }
            // Clears per-run working lists after the loop, which also happens after a
            // cancellation.
            _lstRetenciones = null;
            loLineasConProblemas = null;
            loLineasAsientos = null;
            // Runs even after a mid-loop cancellation, so the entries already saved still get
            // their usuario stamp. The OnAfter result is ignored here.
            ActualizarUsuarioAsiento();
            Evento_OnAfter_ImportarAsientos();
            return true;
        }

        /// <summary>
        /// This hook passes no parameters. An exception thrown by the handler is logged and
        /// swallowed, and the decision then rests on _Return as the handler left it, which is true
        /// unless the handler changed it.
        /// </summary>
        private bool Evento_OnBefore_ImportarAsientos()
        {
            if (_OnBefore != null)
            {
                Dictionary<string, object> loDicParams = null;
                EventoArgs loEventArgs = new EventoArgs() { _Method = nameof(ImportarAsientosYObserva), _Parameters = loDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnBefore(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gives the handler this importer and the run GUID so it can find the entries created in
        /// this run.
        /// </summary>
        private bool Evento_OnAfter_ImportarAsientos()
        {
            if (_OnAfter != null)
            {
                Dictionary<string, object> loDicParams = null;
                loDicParams = new Dictionary<string, object>();
                loDicParams.Add("ImportacionXDiario", this);
                loDicParams.Add("Guid_Op", _cGuidOp);
                EventoArgs loEventArgs = new EventoArgs() { _Method = nameof(ImportarAsientosYObserva), _Parameters = loDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnAfter(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the label from a fixed prefix and the upper-case file name, cut to 64 characters.
        /// It sends one UPDATE per imported entry number in batches of 10,000 statements. For
        /// example, 25,000 entries are sent in three calls of 10,000, 10,000 and 5,000 statements.
        /// </summary>
        private void ActualizarUsuarioAsiento()
        {
            string cUsuario = "ASIENTO IMPORTADO " + _GetFileName(_cRutaFicheroAsientos).Trim().ToUpper();
            if (cUsuario.Trim().Length > 64) { cUsuario = cUsuario.Substring(0, 64); }
            int lnContadorItems = 0;
            StringBuilder loSb = new StringBuilder();
            foreach (var item in _dicImpAsientos)
            {
                lnContadorItems++;
                loSb.Append(" Update " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                    " set usuario = " + DB.SQLString(cUsuario) + " Where empresa = " + DB.SQLString(_lcEmpresa) +
                    " and numero = " + DB.SQLString(item.Key) + ";");
                if (lnContadorItems == 10000)
                {
                    if (loSb.Length > 0)
                    {
                        DB.SQLExec(loSb.ToString());
                        lnContadorItems = 0;
                        loSb.Clear();
                    }
                }
            }
            // Sends the last partial batch. When the count is an exact multiple of 10,000, the
            // counter is already zero and nothing more is sent.
            if (lnContadorItems != 0)
            {
                if (loSb.Length > 0)
                {
                    DB.SQLExec(loSb.ToString());
                    lnContadorItems = 0;
                    loSb.Clear();
                }
            }
        }

        /// <summary>
        /// Returns true if any line's account starts with 129, 120 or 121. Lines whose account is
        /// null or shorter than three characters are ignored, and a null or empty list gives false.
        /// The result is passed to every ImportarLineaAsiento call for the entry.
        /// </summary>
        private bool CuentasEspeciales(List<ILineaAsiento> toAsi)
        {
            if (toAsi == null || toAsi.Count == 0) { return false; }
            List<string> lstCuentas = new List<string>() { "129", "120", "121" };
            var loQ = toAsi.Where(c => c._Cuenta != null && c._Cuenta.Length >= 3 && lstCuentas.Contains(c._Cuenta.Substring(0, 3)));
            bool lReturn = loQ != null && loQ.Count() > 0;
            loQ = null;
            return lReturn;
        }

        /// <summary>
        /// Resets the per-entry state that ImportarLineaAsiento and DatosAutofactura share, then
        /// builds a new entry with the next number and the first line's date.
        /// </summary>
        private void GenerarAsiento(List<ILineaAsiento> loAsi)
        {
            _lSaveIVA = false;
            lstLinIVA = null;
            _cNumeroFacturaExterna = "";
            if (!Evento_OnBefore_GenerarAsiento(loAsi)) { return; }
            Asientos loAsiento = new Asientos(eTipoOrigenAsiento.Defecto);
            loAsiento._New(eTipoOrigenAsiento.Defecto);
            loAsiento._Numero = loAsiento._ObtenerNumeroAsiento();
            loAsiento._Fecha = loAsi.First()._Fecha;
            AsignarDivisaAsiento(loAsi, loAsiento);
            bool lCuentasEspeciales = CuentasEspeciales(loAsi);
            bool lRes = true;
            int i = 0;
            // Finds the last line that has an account and a non-zero amount in either the local or
            // the foreign currency. It is matched by reference in the loop, so
            // ImportarLineaAsiento is told which line is the last active one.
            var lLastActive = loAsi.Where(l => !string.IsNullOrWhiteSpace(l._Cuenta) && (l._Debe != 0 || l._Haber != 0 || l._DivisaDebe != 0 || l._DivisaHaber != 0)).LastOrDefault();
            foreach (var loLin in loAsi)
            {
                // The first line is flagged through i == 0. The loop stops at the first line that
                // fails, leaving lRes false.
                lRes = ImportarLineaAsiento(loAsiento, (LineaAsiento)loLin, i == 0, lCuentasEspeciales, (lLastActive != null && loLin == lLastActive));
                if (!lRes) { break; }
                i++;
            }
            lLastActive = null;
            // Pending autoinvoice IVA lines are saved only if every line imported, because of the
            // && short-circuit. The exempt-IVA and rectification steps below run either way.
            lRes = lRes && DatosAutofactura();
            RevisarOperacionesIVAExento(loAsiento);
            DatosRectificativa(loAsiento, loAsi);
            if (lRes)
            {
                // _lSaveIVA is set while the lines are imported. IVA lines are saved when the
                // entry has any, and otherwise only its retention lines are saved.
                if (_lSaveIVA)
                {
                    if (loAsiento._LineasIVA.Count > 0)
                    {
                        loAsiento._LineasIVA.ToList().ForEach(l => l._Save(true));
                    }
                    else
                    {
                        var loLineasRetenciones = loAsiento._Lineas.Where(l => l._EsRetencion);
                        if (loLineasRetenciones != null && loLineasRetenciones.Count() > 0)
                        {
                            loLineasRetenciones.ToList().ForEach(l => l._Save());
                        }
                        loLineasRetenciones = null;
                    }
                }
                ObtenerReferenciaAsiento(loAsi, loAsiento);
                RevisarOperacionAsiento(loAsi, loAsiento);
            }
            // SII checks are skipped for every imported entry. Sales and purchase invoice entries
            // without a GUID get a new one before saving.
            loAsiento._SaltarComprobacionSII = true;
            if (loAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || loAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                if (string.IsNullOrWhiteSpace(loAsiento._GuidFactura))
                {
                    loAsiento._GuidFactura = Guid.NewGuid().ToString().Trim();
                }
            }
            // When a line failed, _Save is never called because of the short-circuit. In both
            // failure cases the entry's message is logged and the entry is deleted.
            if (!lRes || !loAsiento._Save())
            {
                EscribirLog("No se ha importado el asiento " + Convert.ToString(loAsi.First()._Asiento).Trim() + ". " + loAsiento._Mensaje_Error, TipoValidacion.Error);
                _Mensaje_Error = loAsiento._Mensaje_Error;
                loAsiento._Delete();
            }
            else
            {
                string cSufijo = "";
                // Forecasts are made only for invoice entries and only when the configuration asks
                // for them. If they fail, the error is logged but the entry stays imported.
                if (_oConfiguracionImportacion._CrearPrevisionesAsientosFacturas)
                {
                    if (loAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || loAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        if (!loAsiento._GenerarPrevisiones())
                        {
                            EscribirLog(loAsiento._Mensaje_Error.Trim() + " . Asiento " + Convert.ToString(loAsi.First()._Asiento).Trim() + " importado con el número " + Convert.ToString(loAsiento._Numero).Trim(), TipoValidacion.Error);
                        }
                        else { cSufijo = "/Previsiones"; }
                    }
                }
                EscribirLog("Se ha importado el asiento " + Convert.ToString(loAsi.First()._Asiento).Trim() + cSufijo + " con el número " + Convert.ToString(loAsiento._Numero).Trim(), TipoValidacion.Ok);
                // Records the new entry number against the first line's _Asi. A repeated number is
                // ignored, and this dictionary drives ActualizarUsuarioAsiento.
                if (!_dicImpAsientos.ContainsKey(loAsiento._Numero)) { _dicImpAsientos.Add(loAsiento._Numero, loAsiento._Lineas[0]._Asi); }
            }
            // The after hook fires for both saved and deleted entries, before the entry data is
            // released.
            Evento_OnAfter_GenerarAsiento(loAsiento);
            loAsiento._DescargarDatos();
        }

        /// <summary>
        /// Passes the source lines, the file path and this importer. A veto skips the entry before
        /// any number is taken, and only the handler's message is logged.
        /// </summary>
        private bool Evento_OnBefore_GenerarAsiento(List<ILineaAsiento> toAsi)
        {
            if (_OnBefore != null)
            {
                Dictionary<string, object> loDicParams = new Dictionary<string, object>();
                loDicParams.Add("ListLineasAsi", toAsi);
                loDicParams.Add("RutaFicheroAsi", _cRutaFicheroAsientos);
                loDicParams.Add("ImportacionXDiario", this);
                EventoArgs loEventArgs = new EventoArgs() { _Method = nameof(GenerarAsiento), _Parameters = loDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnBefore(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        private bool Evento_OnAfter_GenerarAsiento(Asientos toAsiento)
        {
            if (_OnAfter != null)
            {
                Dictionary<string, object> loDicParams = new Dictionary<string, object>();
                loDicParams.Add("Asiento", toAsiento);
                EventoArgs loEventArgs = new EventoArgs() { _Method = nameof(GenerarAsiento), _Parameters = loDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnAfter(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A generic before hook for any method name. A null parameter dictionary is replaced with
        /// an empty one, so handlers never receive null parameters from here.
        /// </summary>
        private bool Evento_OnBefore_General(string tcMethod, Dictionary<string, object> toDicParams = null)
        {
            if (_OnBefore != null)
            {
                if (toDicParams == null) { toDicParams = new Dictionary<string, object>(); }
                EventoArgs loEventArgs = new EventoArgs() { _Method = tcMethod, _Parameters = toDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnBefore(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The after counterpart of Evento_OnBefore_General, with the same exception and veto
        /// handling.
        /// </summary>
        private bool Evento_OnAfter_General(string tcMethod, Dictionary<string, object> toDicParams = null)
        {
            if (_OnAfter != null)
            {
                if (toDicParams == null) { toDicParams = new Dictionary<string, object>(); }
                EventoArgs loEventArgs = new EventoArgs() { _Method = tcMethod, _Parameters = toDicParams, _ErrorMessage = "", _Return = true };
                try
                { _OnAfter(this, loEventArgs); }
                catch (Exception loex)
                {
                    DB.Registrar_Error(loex);
                    EscribirLog(loex.Message, TipoValidacion.Error);
                }
                if (!loEventArgs._Return)
                {
                    if (!string.IsNullOrWhiteSpace(loEventArgs._ErrorMessage)) { _Mensaje_Error = loEventArgs._ErrorMessage; EscribirLog(loEventArgs._ErrorMessage, TipoValidacion.Error); }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the IVA lines collected in lstLinIVA during line import and stops at the first one
        /// that fails. A null or empty list returns true. The list is cleared only when it had
        /// items.
        /// </summary>
        private bool DatosAutofactura()
        {
            bool lReturn = true;
            if (lstLinIVA != null && lstLinIVA.Count > 0)
            {
                foreach (var item in lstLinIVA)
                {
                    lReturn = item._Save();
                    if (!lReturn) { break; }
                }
                lstLinIVA = null;
            }
            return lReturn;
        }

        /// <summary>
        /// Acts only when some source line has _TipoOperacion "D" and _Rectificada set. It takes
        /// the first entry line with an IVA invoice number, or else one with an exempt-IVA invoice
        /// number, and does nothing if neither exists.
        /// </summary>
        private void DatosRectificativa(Asientos toAsiento, List<ILineaAsiento> tlstAsi)
        {
            var loRectificativa = tlstAsi.Where(l => l._TipoOperacion == "D" && l._Rectificada).ToList();
            if (loRectificativa.Count > 0)
            {
                var loLin = toAsiento._Lineas.AsEnumerable().Where(lin => lin._DatosIva != null && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura)).ToList();
                if (loLin.Count == 0)
                {
                    loLin = toAsiento._Lineas.AsEnumerable().Where(lin => lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura)).ToList();
                }
                if (loLin.Count > 0)
                {
                    IAsientosLinea loDatos_Rect = loLin.First();
                    var loLine = (LineaAsiento)loRectificativa.First();
                    // Passes the first rectifying source line and all rectifying lines. The chosen
                    // entry line is passed by ref, so ObtenerDatosRectificada may replace it.
                    ObtenerDatosRectificada(toAsiento, loLine, ref loDatos_Rect, loRectificativa);
                }
            }
        }
    }
}
