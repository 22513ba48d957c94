using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Esta es la clase que contiene las líneas de asientos contables.
    /// </summary>
    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// Función interna que comprueba si el número de asiento es correcto o no.
        /// </summary>
        protected internal bool _ValidarNumeroAsiento()
        {
            if (_Numero <= 0)
            {
                DB.Escribir_En_Log_Analisis((_oAsiento != null ? _oAsiento._Mensaje_Error : "") + $"El número de asiento es 0.", DB.Modo_Analisis.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Función que aplica la modificación a la tabla de histórico de porcentaje de prorrata cuando un asiento de 
        /// tipo 6 o 7.
        /// </summary>
        private void TratamientoProrrata()
        {
            // Only entry types 6 and 7 touch the proration history; every other type leaves the
            // company percentage unchanged.
            switch (_Tipo)
            {
                case "6":
                case "7":
                    if (_MessageBox("¿Desea actualizar el % de prorrata de la empresa con el porcentaje que tenía definido antes de crear el asiento de regularización?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                    {
                        // The regularization rows for this company and year are deleted before the
                        // lookup below, so the query can only return a percentage that was in
                        // force before the regularization entry.
                        DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("COMUNES", "HISTPRTPRC") + " WHERE empresa = " + DB.SQLString(_Empresa)
                                   + " AND ejercicio = " + DB.SQLString(_Fecha.Year) + " AND regula = " + DB.SQLString("1"));

                        DataTable loTablaProrrata = new DataTable();

                        // If the history has no rows left, the current global value is kept, so
                        // the company is rewritten with the percentage it already has.
                        decimal lnPorcenProrrata =
                            Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));

                        // Rows from earlier years also qualify, and the newest one by date and
                        // time wins.
                        if (DB.SQLExec(" SELECT prcprorrat" +
                                       " FROM " + DB.SQLDatabase("comunes", "histprtprc") +
                                       " WHERE empresa = " + DB.SQLString(_Empresa) +
                                       " AND ejercicio <= " + DB.SQLString(_Fecha.Year) +
                                       " ORDER BY fecha desc, hora desc", ref loTablaProrrata) && loTablaProrrata.Rows.Count > 0)
                        {
                            lnPorcenProrrata = Convert.ToDecimal(loTablaProrrata.Rows[0]["prcprorrat"]);
                        }

                        FUNCTIONS._DisposeDatatable(ref loTablaProrrata);

                        // The company record and the global variable are both updated so that
                        // later operations in this session see the same percentage as the
                        // database.
                        DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET prtprc = " +
                                   DB.SQLString(lnPorcenProrrata) + ", modified = " + DB.SQLString(DateTime.Now) + " WHERE codigo = " + DB.SQLString(_Empresa));

                        EW_GLOBAL._SetVariable("wn_prorrata_porcen", lnPorcenProrrata);
                    }
                    break;
            }
        }

        /// <summary>
        /// Función que incluye analítica en la cuenta de la línea o no según ciertos valores.
        /// </summary>
        private bool IncluirAnaliticaCuenta()
        {
            if (_oAsiento != null)
            {
                // Entries edited from the frmAsientos form always include cost analysis. Outside
                // that form, the listed entry types and movement types exclude it.
                if (_oAsiento._oForm == null  || ( _oAsiento._oForm != null && !(_oAsiento._oForm is frmAsientos)))
                {
                    return !(_oAsiento._Tipo == "1")
                       && !(_oAsiento._Tipo == "4")
                       && !(_oAsiento._Tipo == "3")
                       && !(_oAsiento._Tipo == "8")
                       && _oAsiento._Tipo_mov != 7
                       && _oAsiento._Tipo_mov != 10
                       && !(_oAsiento._Tipo == "2")
                       && !(_oAsiento._Tipo == "5")
                       && !(_oAsiento._Tipo == "6")
                       && !(_oAsiento._Tipo == "7")
                       && _oAsiento._Tipo_mov != 18
                       && _oAsiento._Tipo_mov != 19;
                }
            }

            // A line with no owning entry also counts as including cost analysis.
            return true;
        }

        /// <summary>
        ///     Evento que se dispara antes de borrar la línea del asiento.
        /// </summary>
        /// <param name="tlDesdeBorrarAsiento">
        ///     Indicador de si el borrado de la línea se hace en el evento de BorrarAsiento,
        ///     o si se ha llamado para cada asiento.
        /// </param>
        /// <param name="tcAsi">
        ///     Concepto a cambiar en la tabla de asimem temporal del concepto.
        /// </param>
        private void CambiarAsiMem(bool tlDesdeBorrarAsiento, string tcAsi)
        {
            // Only the first line of an entry owns the note record. When the whole entry is being
            // deleted, the notes are not moved.
            if (tlDesdeBorrarAsiento || !EsPrimeraLinea())
            {
                return;
            }

            NotasAsiMem loTablaAsiMem = new NotasAsiMem();
            loTablaAsiMem._Codigo = tcAsi;

            // The notes are moved to the second line's identifier so they survive when the first
            // line is removed. A single-line entry has nowhere to move them to.
            if (!tlDesdeBorrarAsiento && _oAsiento._Lineas.Count > 1)
            {
                loTablaAsiMem._ChangeAsi(_oAsiento._Lineas[1]._Asi, "");
            }
        }

        /// <summary>
        /// Función interna sobre cualquier validaciones a faltar cuando una línea se desmarca o marca como conciliado.
        /// </summary>
        /// <param name="tlNewValue">Indica si el valor actual es el nuevo.</param>
        protected internal bool _ValidacionesConciliado(bool tlOldValue, bool tlNewValue)
        {
            // Every check below applies only when the bank feeds option is on. Otherwise any
            // change is allowed.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
            {
                return true;
            }

            if (tlOldValue != tlNewValue)
            {
                // No se ha entrado previamente por el evento de Marcado.
                if (!tlNewValue && !llRevisarNoConciliado)
                {
                    DataTable loTablaConciConcilia = new DataTable();

                    // The self-join returns every CONCIASI row that shares a bank line with this
                    // line's identifier. More than one row means the bank movement is matched to
                    // several entry lines, and that matching can only be undone from bank
                    // reconciliation.
                    if (DB.SQLExec("Select c1.empresa, c1.linia, c1.asi " +
        " From " + brinoria.db.DB.SQLDatabase("GESTION", "CONCIASI") + " c " +
        " Inner Join " + brinoria.db.DB.SQLDatabase("GESTION", "CONCIASI") + " c1 On c.empresa = c1.empresa and c.linia = c1.linia " +
                                   "where c.asi = " + DB.SQLString(_Asi), ref loTablaConciConcilia) &&
                        loTablaConciConcilia.Rows.Count > 1)
                    {
                        _oAsiento._MessageBox("Para poder desmarcar el apunte como conciliado debe acceder a la conciliación bancaria.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        FUNCTIONS._DisposeDatatable(ref loTablaConciConcilia);

                        return false;
                    }
                    else if (loTablaConciConcilia.Rows.Count == 1 && !tlNewValue &&
                             !llRevisarNoConciliado)
                    {
                        // With exactly one match, the unmark is allowed but only flagged here. The
                        // reconciliation rows are cleaned up later in ValidacionNoConciliados.
                        llRevisarNoConciliado = true;
                    }

                    FUNCTIONS._DisposeDatatable(ref loTablaConciConcilia);
                }
                else if (tlNewValue && llRevisarNoConciliado)
                {
                    // Marking the line again before saving cancels the pending cleanup.
                    llRevisarNoConciliado = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Función interna que ejecuta por consulta la eliminación del asiento en las table de conciasi y conciconcilia.
        /// </summary>
        private void ValidacionNoConciliados()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
            {
                return;
            }

            // The cleanup runs only if the line is still unmarked. The flag is cleared on every
            // path, so the cleanup cannot run twice.
            if (llRevisarNoConciliado && !_Punteo)
            {
                DataTable loTablaConciConcilia = new DataTable();

                // This requires exactly one match again, the same condition under which the flag
                // was set.
                if (DB.SQLExec("Select empresa, linia, asi " +
                               " From " + brinoria.db.DB.SQLDatabase("GESTION", "CONCIASI") + " where asi = " + DB.SQLString(_Asi),
                            ref loTablaConciConcilia) && loTablaConciConcilia.Rows.Count == 1)
                {

                    var lcStrSQL = new System.Text.StringBuilder();

                    // The bank line is first set back to not reconciled, and then its link to this
                    // entry line is removed. Both statements are sent as one batch.
                    lcStrSQL.Append(" Update " + DB.SQLDatabase("GESTION", "CONCILIA") +
                                    " set conciliado = " + DB.SQLFalse() + ", MODIFIED = " + DB.SQLString(DateTime.Now) + 
                                    "  Where empresa = " + DB.SQLString(Convert.ToString(loTablaConciConcilia.Rows[0]["empresa"])) + 
                                    " and linia = " + DB.SQLString(Convert.ToString(loTablaConciConcilia.Rows[0]["linia"])) + ";");

                    lcStrSQL.Append(" Delete from " + DB.SQLDatabase("GESTION", "CONCIASI") + " Where empresa = " +
                                    DB.SQLString(Convert.ToString(loTablaConciConcilia.Rows[0]["empresa"])) + 
                                    " and asi = " + DB.SQLString(Convert.ToString(loTablaConciConcilia.Rows[0]["asi"])) + " and linia = " +
                                    DB.SQLString(Convert.ToString(loTablaConciConcilia.Rows[0]["linia"])) + ";");

                    if (lcStrSQL.Length != 0)
                    {
                        DB.SQLExec(lcStrSQL.ToString());
                    }
                }

                FUNCTIONS._DisposeDatatable(ref loTablaConciConcilia);
            }

            llRevisarNoConciliado = false;
        }

        /// <summary>
        /// Función interna que gestiona la propiedad Factura y la propiedad Proveedor sobre 
        /// </summary>
        protected internal void _RevisarNumeroFacturaOtrasLineas()
        {
            string lcNumeroFra = string.Empty;
            string lcProvFrasRelacionadas = string.Empty;

            /////<summary>
            ///// PROPIEDAD FACTURA
            /////</summary>
            if (_lEsTipoEntradaAsientosNegocio)
            {
                // When the entry has several invoices, ordinary lines get no invoice number. VAT,
                // withholding, RECC and exempt lines keep whatever was chosen before.
                if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 1 && !(_EsIva || _EsRetencion || _EsIvaRECC || _EsIvaExento))
                {
                    lcNumeroFra = string.Empty;
                }
                else if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() == 1)
                {
                    lcNumeroFra = _oAsiento._Facturas[0]._Factura;
                    // The supplier account is taken only when the single invoice actually has a
                    // number.
                    lcProvFrasRelacionadas = !string.IsNullOrWhiteSpace(lcNumeroFra) ? _oAsiento._Facturas[0]._Cuenta : string.Empty;
                }
                else if (!string.IsNullOrWhiteSpace(_cFactura))
                {
                    lcNumeroFra = _cFactura.Trim();
                    lcProvFrasRelacionadas = _oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 1 && !string.IsNullOrWhiteSpace(lcNumeroFra) ? _oAsiento._Facturas[0]._Cuenta : string.Empty;
                }
            }
            else if (_oAsiento != null)
            {
                // On purchase invoice entries, a VAT line on an accounting account keeps its own
                // invoice number instead of the entry's.
                if (_oAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && _EsIva && _eTipoLinea == eTipoCuenta.Defecto)
                    lcNumeroFra = _Factura;
                else
                    lcNumeroFra = _oAsiento._Factura;

                lcProvFrasRelacionadas = _cProveedor;
            }

            // Only supplier or worker accounts are kept as the related party. Any other account is
            // cleared.
            if (!string.IsNullOrWhiteSpace(lcProvFrasRelacionadas) && !CONTABILIDAD._EsProveedor(lcProvFrasRelacionadas) && !CONTABILIDAD._EsTrabajador(lcProvFrasRelacionadas))
            {
                lcProvFrasRelacionadas = string.Empty;
            }

            _cProveedor = lcProvFrasRelacionadas;

            // The number is right-aligned by padding with spaces. For example, "123" padded to 10
            // becomes seven spaces followed by "123". Purchase invoices use the configured
            // purchase width instead of 10.
            if (_oAsiento?._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                _cFactura = lcNumeroFra.Trim().PadLeft(_nLongFactCompra);
            else
                _cFactura = lcNumeroFra.Trim().PadLeft(10);
        }

        /// <summary>
        /// Función que reparte las secundarias de forma automática si el artículo está marcado para ello.
        /// </summary>
        /// <param name="tcPlanContable">Código del plan contable. 'NAGLOBAL' es el defecto.</param>
        /// <param name="tlBotonReparto">Indica si el reparto de secundarias se dispara por el reparto de secundarias del ActiveGrid.</param>
        /// <param name="toSecundariaPorcentaje">Opcional. Si el reparto se dispara por el botón de reparto de secundarias automáticas del Active Grid, se envía la fila de la que se ha
        /// cambiado el porcentaje manualmente. Esto permite distinguir si se ha cambiado el porcentaje de la línea 1 o la línea 2.
        /// Además, si el porcentaje de la primera línea se pone a 100, esta no se cambia y por tanto se tiene que poder diferenciar de la 1º o 2º línea dependiendo de qué se cambie, incluso
        /// con el valor 100.
        /// En caso de que se haya puesto el 100 en la 1º línea y se cambie la 1º a 0, se pondrá automáticamente el 100 en la segunda línea (que también se envía). En toSecundariaPorcentaje llegará
        /// el valor de la 1º línea, que será 0, pero el reparto lo tiene que hacer basado en la segunda línea, ya que es la que tiene el valor 100 actualmente.
        /// </param>
        protected internal bool _RepartirSecundarias(string tcPlanContable, bool tlBotonReparto = false, IAsientosDatosSecundarias toSecundariaPorcentaje = null)
        {
            bool llDistribucionPorcentaje = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));

            bool llReparteConValor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));

            bool llReparteSec = llDistribucionPorcentaje || llReparteConValor || tlBotonReparto;

            bool llEsPorcentajeCero = false;
            // The method returns false when cost analysis is off for the company, the line has no
            // secondary accounts, or no kind of distribution applies. In every other case it
            // returns true.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !_Secundaria || !llReparteSec)
            {
                return false;
            }

            if (_ExisteNivelAnaliticoAsiento(tcPlanContable))
            {
                (from lin in _DatosNivelesAnaliticos[tcPlanContable] // if para eliminar las cuentas que no tengan nada en cuenta.
                 where string.IsNullOrWhiteSpace(lin._CuentaNA1) || (!string.IsNullOrWhiteSpace(lin._CuentaNA1) && string.IsNullOrWhiteSpace(lin._CuentaNA2))
                       && !lin._PrimeraSecundaria
                 select lin).ToList().ForEach(lin => lin._Delete(true));
            }

            var lcNiveles1 =
                _ExisteNivelAnaliticoAsiento(tcPlanContable)
                    ? (from lin in _DatosNivelesAnaliticos[tcPlanContable]
                       group lin by lin._CuentaNA1).ToList()
                    : null;
            // When the grid sends the row whose percentage changed, only the level-1 group
            // matching that row's level-1 and level-2 accounts is redistributed.
            if (toSecundariaPorcentaje != null)
                lcNiveles1 = _ExisteNivelAnaliticoAsiento(tcPlanContable)
                    ? (from lin in _DatosNivelesAnaliticos[tcPlanContable]
                       where
                           lin._CuentaNA1 == toSecundariaPorcentaje._CuentaNA1 &&
                           lin._CuentaNA2 == toSecundariaPorcentaje._CuentaNA2
                       group lin by lin._CuentaNA1).ToList()
                    : null; // Agrupar por cuentas de nivel 1

            var lnCtaCount = lcNiveles1?.Count() ?? 0;
            var lnDecimalesEmpresa = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            var lnDecimalesDivisa = _oAsiento._oDivisa._Decimales;

            decimal lnImporte = _Debe + _Haber,
                    lnImporteDiv = _DebeDiv + _HaberDiv,
                    lnPorcen = 0, lnImporteRepasi = 0,
                    lnImporteRepasiDiv = 0, lnResto, lnRestoDiv;

            int lnIndice = 0;

            if (lnCtaCount > 0)
            {
                // The share is split evenly across the level-1 groups. For example, with 3 groups
                // each gets 33.333… percent.
                lnPorcen = Convert.ToDecimal(100 / (decimal)lnCtaCount);
            }

            if (llReparteConValor && !tlBotonReparto)
            {
                // When distributing by the stored percentages, the remainder starts at the full
                // amount, and each group's amount is subtracted from it below.
                lnResto = lnImporte;
                lnRestoDiv = lnImporteDiv;
            }
            else
            {
                // Each share is rounded to the company's decimals, and the remainder is whatever
                // rounding left over. For example, 100.00 over 3 groups gives 33.33 each, leaving
                // a remainder of 0.01.
                lnImporteRepasi = FUNCTIONS._Round(lnImporte * lnPorcen / 100, lnDecimalesEmpresa);
                lnResto = lnImporte - lnImporteRepasi * lnCtaCount;

                lnImporteRepasiDiv = FUNCTIONS._Round(lnImporteDiv * lnPorcen / 100, lnDecimalesDivisa);
                lnRestoDiv = lnImporteDiv - lnImporteRepasiDiv * lnCtaCount;
            }

            decimal lnPorcenNivel1;

            if (lcNiveles1 != null)
            {
                var llConversion = _oAsiento._Conversion;

                foreach (var loNivel1 in lcNiveles1)
                {
                    var loSecundaria = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key).First();

                    if (llReparteConValor && !tlBotonReparto)
                    {
                        lnPorcenNivel1 =
                            _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key)
                                .Sum(lin => lin._Porcentaje);

                        if (!llEsPorcentajeCero && lnPorcenNivel1 != decimal.Zero && toSecundariaPorcentaje == null)
                            llEsPorcentajeCero = true;

                        loSecundaria._ImporteNA1 = FUNCTIONS._Round(lnImporte * lnPorcenNivel1 / 100, lnDecimalesEmpresa);
                        loSecundaria._ImporteDivNA1 = FUNCTIONS._Round(lnImporteDiv * lnPorcenNivel1 / 100, lnDecimalesDivisa);

                        lnResto -= loSecundaria._ImporteNA1;
                        lnRestoDiv -= loSecundaria._ImporteDivNA1;
                    }
                    else
                    {
                        llEsPorcentajeCero = toSecundariaPorcentaje == null;

                        if (lnIndice <= lnCtaCount - 1)
                        {
                            // Conversion is switched off so that setting one currency's amount
                            // does not recompute the other. It is restored right after.
                            _oAsiento._Conversion = false;

                            if (_Divisa != EW_GLOBAL._Moneda._Codigo)
                            {
                                loSecundaria._ImporteNA1 = lnImporteRepasi;
                                loSecundaria._ImporteDivNA1 = lnImporteRepasiDiv;
                            }
                            else
                            {
                                loSecundaria._ImporteDivNA1= lnImporteRepasiDiv;
                                loSecundaria._ImporteNA1 = lnImporteRepasi;
                            }

                            _oAsiento._Conversion = llConversion;
                        }
                    }

                    IAsientosDatosSecundarias loEsPorcentaje0 = toSecundariaPorcentaje;

                    if (!llEsPorcentajeCero && toSecundariaPorcentaje == null && loSecundaria._Porcentaje != 0)
                        loEsPorcentaje0 = loSecundaria;

                    // The rounding remainder is added only to the last group, so the group amounts
                    // add up exactly to the line amount. Clearing loEsPorcentaje0 tells level 2
                    // that no row needs special handling.
                    if (llEsPorcentajeCero && lnIndice == lnCtaCount - 1
                        && (lnResto != decimal.Zero || lnRestoDiv != decimal.Zero))
                    {
                        _oAsiento._Conversion = false;

                        loSecundaria._ImporteDivNA1 = loSecundaria._ImporteDivNA1 + lnRestoDiv;
                        loSecundaria._ImporteNA1 = loSecundaria._ImporteNA1 + lnResto;

                        _oAsiento._Conversion = llConversion;

                        loEsPorcentaje0 = null;
                    }

                    // Every row in the same level-1 group is given the group's amount, in the
                    // currency that the line uses.
                    if (_Divisa != EW_GLOBAL._Moneda._Codigo)
                        _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loSecundaria._CuentaNA1)
                            .ToList()
                            .ForEach(lin => lin._ImporteDivNA1 = loSecundaria._ImporteDivNA1);
                    else
                        _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loSecundaria._CuentaNA1)
                            .ToList()
                            .ForEach(lin => lin._ImporteNA1 = loSecundaria._ImporteNA1);

                    // The amount is added back before the level-2 call and subtracted again after
                    // it. The net effect is that any change level 2 makes to this group's amount
                    // is reflected in the remainder.
                    lnResto += loSecundaria._ImporteNA1;
                    lnRestoDiv += loSecundaria._ImporteDivNA1;

                    RepartirSecundariasNivel2(tcPlanContable, loSecundaria._CuentaNA1, tlBotonReparto, loEsPorcentaje0);

                    lnResto -= loSecundaria._ImporteNA1;
                    lnRestoDiv -= loSecundaria._ImporteDivNA1;

                    loSecundaria = null;

                    lnIndice++;
                }
            }

            return true;
        }
    }
}
