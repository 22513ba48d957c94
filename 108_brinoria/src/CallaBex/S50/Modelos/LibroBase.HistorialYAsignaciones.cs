/*
 * Builds SQL text for invoice history and link updates, and derives each invoice row's tax-agency
 * fields from its stored codes. The two statement builders only append INSERT or UPDATE text to
 * the caller's StringBuilder, which runs it later. They get their rows from
 * _FilaIdentificadorFactura, with the history flag true for history tables and false for the other
 * tables. Each _Asignar method reads codes on one DatosIVABase row and writes derived properties
 * back onto it, and most leave a property unchanged when no rule applies. Some read what others
 * wrote: the received operation type reads _ClaveOperacion, and the Canary exemption cause reads
 * _TipoOperacion and _Territorio, so those have to be assigned first.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        #region Datatables
        /// <summary>
        /// Appends one INSERT per matching row and history table to tcEstado and executes nothing
        /// here. A row matches a table when its identification is not blank, its exempt flag equals
        /// the table's, and the table either lists no origins or lists the row's origin. Rows are
        /// fetched again for every table, with the history flag set.
        /// </summary>
        protected virtual void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            // With no history tables nothing is appended and tcEstado is left as received.
            if(_lstTablasHistorial == null || _lstTablasHistorial.Count == 0)
            {
                return;
            }

            string lcLinea = string.Empty;
            // The user column stores the session user with a _NET suffix, so a user ADM is written
            // as ADM_NET.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            foreach (ILibroTabla lFicha in _lstTablasHistorial)
            {
                var lActual = _FilaIdentificadorFactura(toResp, true);

                if(lActual != null && lActual.Count > 0)
                {
                    foreach(DatosIVABase lFila in lActual)
                    {
                        if(!string.IsNullOrWhiteSpace(lFila._IdentificacionFactura))
                        {
                            bool lHistOrigenValida = lFicha._OrigenInformacionModelos == null || lFicha._OrigenInformacionModelos.Contains(lFila._Origen);

                            if(lFila._EsIvaExento == lFicha._Exento && lHistOrigenValida)
                            {
                                // The line number is a subquery evaluated when the batch runs: the
                                // highest line already stored for the same company, padded invoice
                                // and account, plus one, or 1 when none exists, because coalesce
                                // turns the empty max into 0. The inserts run in order, so two
                                // rows for the same invoice in one batch get consecutive lines,
                                // such as 4 and 5 after an existing 3. The invoice is trimmed and
                                // left-padded to 75 characters here and in the INSERT, so both use
                                // the same text.
                                lcLinea = @" 
                                        (select coalesce(max(linea),0)+1 from " + DB.SQLDatabase(lFicha._BD, lFicha._Tabla) + @" 
                                        where 
                                        empresa = " + DB.SQLString(lcEmpresa) + @" and                                     
                                        factura = " + DB.SQLString(lFila._Factura.Trim().PadLeft(75)) + @" and
                                        cuenta = " + DB.SQLString(toResp._Cuenta) + @") ";

                                // Status and send type are written as the integer values of the
                                // response enums. The reason column takes the response's error
                                // description, and siiframod holds the row's issued invoice
                                // number.
                                tcEstado.Append(@"
                                    INSERT INTO " + DB.SQLDatabase(lFicha._BD, lFicha._Tabla) + @"
                                    (usuario, empresa, factura, cuenta, linea, fecha, fechafra, 
                                     estado, tipoenvio, motivo, siiframod, guid_id, fichero, mayus)  
                                    Values(
                                    " + DB.SQLString(lcUsuario) + ", " + DB.SQLString(lcEmpresa) + ", " + DB.SQLString(lFila._Factura.Trim().PadLeft(75)) + @",
                                    " + DB.SQLString(toResp._Cuenta) + ", " + lcLinea + ", " + DB.SQLString(DateTime.Now) + @", 
                                    " + DB.SQLString(lFila._FechaExpedicion) + ", " + DB.SQLString((int)toResp._Estado) + ", " + DB.SQLString((int)toResp._Envio) + @", 
                                    " + DB.SQLString(toResp._Error._Descripcion) + ", " + DB.SQLString(lFila._NumeroFacturaExpedicion) + @", 
                                    " + DB.SQLString(lFila._Guid_Hist) + ", " + DB.SQLString(toResp._Fichero) + ", " + DB.SQLString(lFila._SIIHistMayus) + @")
                                    ;");
                                // Subclasses can add extra statements for each inserted row here;
                                // the base hook appends nothing.
                                _DatosActualizarHistorialAdicional(lFicha, lFila, ref tcEstado);
                            }
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Empty extension point called after each history INSERT, receiving the table, the row and
        /// the same builder.
        /// </summary>
        protected virtual void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {
        }

        /// <summary>
        /// Picks the history GUID shared by all rows of one invoice. It takes the GUID of the row
        /// whose identification equals the response's, or the first row's GUID when there is no
        /// such row or its GUID is blank. The list must hold at least one row because the fallback
        /// casts its first element; the caller in this class checks that before calling.
        /// </summary>
        protected internal string _IdentificadorFactura_Historial(List<ILibroFila> tolstAct, IRespuestaFactura toResp)
        {
            string lcIdentificadorFactura = string.Empty;

            if (!string.IsNullOrWhiteSpace(toResp._IdentificacionFactura))
            {
                // The element is cast to DatosIVABase, so the items in the list have to be of that
                // type.
                var lDatosIvaBase = (DatosIVABase)tolstAct.Where(i => i._IdentificacionFactura == toResp._IdentificacionFactura).FirstOrDefault();

                if (lDatosIvaBase != null)
                {
                    lcIdentificadorFactura = lDatosIvaBase._Guid_Hist;
                }
            }

            if (string.IsNullOrWhiteSpace(lcIdentificadorFactura))
            {
                lcIdentificadorFactura = ((DatosIVABase)tolstAct.FirstOrDefault())._Guid_Hist;
            }

            return lcIdentificadorFactura;
        }

        /// <summary>
        /// Appends one UPDATE per row and per table in _lstTablas. Each row is found by company and
        /// by its own identification in guid_id, linked to the single history GUID chosen for the
        /// invoice, and stamped in modified with the current time. Rows are fetched without the
        /// history flag.
        /// </summary>
        protected virtual void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (_lstTablas == null || _lstTablas.Count == 0)
                return;

            foreach (ILibroTabla lFicha in _lstTablas)
            {
                var lActual = _FilaIdentificadorFactura(toResp, false);

                if (lActual != null && lActual.Count > 0)
                {
                    // Computed once per table, so every row of the invoice receives the same
                    // guid_hist.
                    string lcIdentificadorFactura = _IdentificadorFactura_Historial(lActual, toResp);

                    foreach (DatosIVABase lFila in lActual)
                    {
                        tcEstado.Append("                   \r\n" +
                            $@"UPDATE {DB.SQLDatabase(lFicha._BD, lFicha._Tabla)}
                            SET guid_hist = {DB.SQLString(lcIdentificadorFactura)}, modified = {DB.SQLString(DateTime.Now)}
                            WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} and guid_id = {DB.SQLString(lFila._IdentificacionFactura)}
                    
                            ;");
                    }
                }
            }
        }
        #endregion

        #region _Objetos

        #region _ObjetosGeneral

        /// <summary>
        /// The base implementation does nothing with the flag; overrides supply the behavior.
        /// </summary>
        public virtual void _SeleccionarTodos(bool tlSeleccion)
        {
        }

        #endregion _ObjetosGeneral

        #region _ObjetosAEAT

        /// <summary>
        /// Copies the numeric state into _EstadoAEAT only when the row has both a state and a send
        /// type above zero, or has state 8 whatever its send type. The number must also be a
        /// defined EstadoAEATModelos value. For example, state 2 with send type 0 leaves
        /// _EstadoAEAT untouched, while state 8 with send type 0 is copied.
        /// </summary>
        protected virtual void _AsignarEstadoAEAT(DatosIVABase toFila)
        {
            if ((toFila._SIIEstado > 0 && toFila._SIITipEnv > 0) || toFila._SIIEstado == 8)
            {
                if (Enum.IsDefined(typeof(EstadoAEATModelos), toFila._SIIEstado))
                {
                    toFila._EstadoAEAT = (EstadoAEATModelos)toFila._SIIEstado;
                }
            }
        }

        /// <summary>
        /// Maps the stored send type code: 1 gives Alta, 2 Modificacion and 3 Baja. Codes 0 and 4
        /// give Pendiente while the state is zero or negative, and Nada once a state exists. Any
        /// other code leaves _TipoEnvio as it was.
        /// </summary>
        protected virtual void _AsignarTipoEnvio(DatosIVABase toFila)
        {
            switch (toFila._SIITipEnv)
            {
                case 0:
                case 4:
                    if (toFila._SIIEstado <= 0)
                        toFila._TipoEnvio = TipoEnvioModelos.Pendiente;
                    else
                        toFila._TipoEnvio = TipoEnvioModelos.Nada;
                    break;

                case 1:
                    toFila._TipoEnvio = TipoEnvioModelos.Alta;
                    break;

                case 2:
                    toFila._TipoEnvio = TipoEnvioModelos.Modificacion;
                    break;

                case 3:
                    toFila._TipoEnvio = TipoEnvioModelos.Baja;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fills a blank authorization with the first code whose predet column is true, but only
        /// when the row's send type is unset (0) or Nada. That default returns at once and skips
        /// the later check. A non-blank authorization is kept only if some codigo matches it with
        /// both sides trimmed. Otherwise it is cleared, and it is also cleared when the table is
        /// missing or empty.
        /// </summary>
        protected virtual void _AsignarAutorizacion(DatosIVABase toFila)
        {
            if (string.IsNullOrWhiteSpace(toFila._Autorizacion))
            {
                if (_dtAutorizaciones != null)
                {
                    if (toFila._TipoEnvio == 0 || toFila._TipoEnvio == TipoEnvioModelos.Nada)
                    {
                        // Reads predet as a non-null boolean; if several rows are flagged, the
                        // first one wins.
                        DataRow lrPredet = _dtAutorizaciones.AsEnumerable().Where(c => c.Field<Boolean>("predet") == true).FirstOrDefault();
                        if (lrPredet != null)
                        {
                            toFila._Autorizacion = Convert.ToString(lrPredet["codigo"]);
                            return;
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(toFila._Autorizacion))
            {
                if (_dtAutorizaciones == null || _dtAutorizaciones.Rows.Count == 0 || _dtAutorizaciones.AsEnumerable().Where(c => c.Field<string>("codigo").Trim() == toFila._Autorizacion.Trim()).Count() == 0)
                {
                    toFila._Autorizacion = "";
                }
            }
        }

        /// <summary>
        /// Sets Generado when a state exists and either the send type is 0 or the state is 8. Any
        /// other positive state with a non-negative send type gives Enviado. A state of zero or
        /// less, or a negative send type, leaves _Estado as it was.
        /// </summary>
        protected virtual void _AsignarEstado(DatosIVABase toFila)
        {
            if (toFila._SIIEstado > 0 && toFila._SIITipEnv >= 0)
            {
                if (toFila._SIITipEnv == 0 || toFila._SIIEstado == 8)
                {
                    toFila._Estado = EstadoModelos.Generado;
                }
                else
                {
                    toFila._Estado = EstadoModelos.Enviado;
                }
            }
        }

        /// <summary>
        /// Needs at least one configured territory. With a single territory every row gets its
        /// acronym. With two, rows whose _IVATipo is 1 get TERRITORIO_CANARIAS and all others get
        /// whichever of the two is not Canarias; for example, territories Canarias and X give X to
        /// a row with _IVATipo 0.
        /// </summary>
        protected virtual void _AsignarTerritorio(DatosIVABase toFila)
        {
            if (_oModeloFiscalLibros?._Territorios != null)
            {
                if (_oModeloFiscalLibros?._Territorios.Count > 0)
                {
                    // A null model or flag converts to false, which takes the single-territory
                    // branch.
                    if (!Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
                    {
                        toFila._Territorio = _oModeloFiscalLibros?._Territorio._Sigla;
                    }
                    else
                    {
                        string lcTerritorioNoCanario = _oModeloFiscalLibros?._Territorio._Sigla == TERRITORIO_CANARIAS ? _oModeloFiscalLibros?._Territorio2._Sigla : _oModeloFiscalLibros?._Territorio._Sigla;
                        toFila._Territorio = toFila._IVATipo == 1 ? TERRITORIO_CANARIAS : lcTerritorioNoCanario;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps an existing period. Only a blank one is derived from the expedition date, which
        /// must convert to a DateTime.
        /// </summary>
        protected virtual void _AsignarPeriodo(DatosIVABase toFila)
        {
            if (string.IsNullOrWhiteSpace(toFila._PeriodoFactura))
            {
                toFila._PeriodoFactura = _ObtenerPeriodo(Convert.ToDateTime(toFila._FechaExpedicion));
            }
        }

        /// <summary>
        /// Runs the colour checks in fixed order: green, orange, blue, red. The first that returns
        /// true ends the chain, and _EsNegro is called only when all four return false. Reordering
        /// them changes which rule wins for a row that meets several.
        /// </summary>
        protected virtual void _AsignarColor(DatosIVABase toFila)
        {
            if (_EsVerde(toFila))
            {
                return;
            }
            if (_EsNaranja(toFila))
            {
                return;
            }
            if (_EsAzul(toFila))
            {
                return;
            }
            if (_EsRojo(toFila))
            {
                return;
            }
            _EsNegro(toFila);
        }

        /// <summary>
        /// Each later rule overrides an earlier one, so the last matching rule decides. Nada for
        /// _SIITeSig 4 beats Baja for a row marked no-invoice, which beats Modificacion, which
        /// beats Alta. With no match _ProximoEnvio keeps its previous value.
        /// </summary>
        protected virtual void _AsignarProximoEnvio(DatosIVABase toFila)
        {
            if (toFila._SIIEstado == 0 || toFila._SIIEstado == 3)
            {
                if (!toFila._SIINoFact)
                {
                    toFila._ProximoEnvio = TipoEnvioModelos.Alta;
                }
            }
            // Since && binds tighter than ||, this reads as three alternatives. The first is state
            // 2 and still invoiced. The second is history present, state 0, and a history state
            // and send type that are not both 3 and 1. The third is state 3, still invoiced and
            // send type 2. For example, state 3 with send type 2 on an invoiced row gets Alta
            // first and then Modificacion.
            if (toFila._SIIEstado == 2 && !toFila._SIINoFact || (toFila._SIIHist && toFila._SIIEstado == 0 && (toFila._SIIHistEstado != 3 || toFila._SIIHistTipEnv != 1) || toFila._SIIEstado == 3 && !toFila._SIINoFact && toFila._SIITipEnv == 2))
            {
                toFila._ProximoEnvio = TipoEnvioModelos.Modificacion;
            }
            if (toFila._SIINoFact)
            {
                toFila._ProximoEnvio = TipoEnvioModelos.Baja;
            }
            if (toFila._SIITeSig == 4)
            {
                toFila._ProximoEnvio = TipoEnvioModelos.Nada;
            }
        }

        /// <summary>
        /// Chooses the issued or received rules by origin; for exempt rows, _Tipo 2 counts as
        /// issued and 1 as received. Any other case writes an empty key, overwriting whatever was
        /// stored.
        /// </summary>
        protected virtual void _AsignarClaveOperacion(DatosIVABase toFila)
        {
            string oClave = string.Empty;

            switch (toFila._Origen)
            {
                case InformacionModelos.IVARepercutido:
                    oClave = _AsignarClaveOperacionEmitidas(toFila);
                    break;

                case InformacionModelos.IVASoportado:
                    oClave = _AsignarClaveOperacionRecibidas(toFila);
                    break;

                case InformacionModelos.IvaExento:
                    if ((toFila._Tipo == 2))
                    {
                        oClave = _AsignarClaveOperacionEmitidas(toFila);
                    }
                    else if ((toFila._Tipo == 1))
                    {
                        oClave = _AsignarClaveOperacionRecibidas(toFila);
                    }
                    break;
            }
            toFila._ClaveOperacion = oClave;

        }

        /// <summary>
        /// A type T register gives J for a single document and B otherwise. J is cleared when a NIF
        /// is present. In every other case the else-if chain still runs, so an R register or an
        /// operation code 2, 3, 4, 5 or 7 replaces J or B. For example, register T with three
        /// documents and operation 3 ends as S.
        /// </summary>
        protected virtual string _AsignarClaveOperacionEmitidas(DatosIVABase toFila)
        {
            string oClave = string.Empty;

            if (toFila._TipoRegIVA == "T")
                oClave = toFila._NumeroDocumentos == 1 ? "J" : "B";
            if (oClave == "J" && !string.IsNullOrWhiteSpace(toFila._NIF))
                oClave = "";
            else if (toFila._TipoRegIVA == "R")
                oClave = "D";
            else if (toFila._Operacion == 2)
                oClave = "R";
            else if (toFila._Operacion == 3)
                oClave = "S";
            else if (toFila._Operacion == 4)
                oClave = "T";
            else if (toFila._Operacion == 5)
                oClave = "U";
            else if (toFila._Operacion == 7)
                oClave = "W";

            return oClave;
        }

        /// <summary>
        /// Codes are tested in order and the first match wins; a row that matches none returns an
        /// empty key.
        /// </summary>
        protected virtual string _AsignarClaveOperacionRecibidas(DatosIVABase toFila)
        {
            string oClave = string.Empty;

            // A community row from a supplier of type 1 gets "I", and any other community row
            // gets "P".
            if (toFila._ComunitarioProveedor == 1 && toFila._Comunitario)
                oClave = "I";
            else if (toFila._Comunitario)
                oClave = "P";
            else if (toFila._Operacion == 2)
                oClave = "R";
            else if (toFila._Operacion == 3)
                oClave = "S";
            else if (toFila._Operacion == 5)
                oClave = "U";
            else if (toFila._Operacion == 6)
                oClave = "V";
            else if (toFila._Operacion == 7)
                oClave = "W";
            else if (toFila._Operacion == 8)
                oClave = "X";

            return oClave;
        }

        /// <summary>
        /// Stores the enum's description text rather than the enum itself. Rows that are neither
        /// issued nor received, including exempt rows with another _Tipo, get the description of
        /// Ninguna from eRec, because the flag stays false.
        /// </summary>
        protected virtual void _AsignarTipoOperacion(DatosIVABase toFila)
        {
            bool llEmitidas = false;
            eTipoOperacionEmitidasSII eEmi = eTipoOperacionEmitidasSII.Ninguna;
            eTipoOperacionRecibidasSII eRec = eTipoOperacionRecibidasSII.Ninguna;

            switch (toFila._Origen)
            {
                case InformacionModelos.IVARepercutido:
                    eEmi = _AsignarTipoOperacionEmitidas(toFila);
                    llEmitidas = true;
                    break;

                case InformacionModelos.IVASoportado:
                    eRec = _AsignarTipoOperacionRecibidas(toFila);
                    break;

                case InformacionModelos.IvaExento:
                    if ((toFila._Tipo == 2))
                    {
                        eEmi = _AsignarTipoOperacionEmitidas(toFila);
                        llEmitidas = true;
                    }
                    else if ((toFila._Tipo == 1))
                    {
                        eRec = _AsignarTipoOperacionRecibidas(toFila);
                    }
                    break;
            }

            if (llEmitidas)
            {
                toFila._TipoOperacion = FUNCTIONS._GetEnumDescription(eEmi);
            }
            else
            {
                toFila._TipoOperacion = FUNCTIONS._GetEnumDescription(eRec);
            }
        }

        /// <summary>
        /// Delegates entirely to _oTipoOperSII, which is dereferenced here and so must be set
        /// before an issued row is processed.
        /// </summary>
        protected virtual eTipoOperacionEmitidasSII _AsignarTipoOperacionEmitidas(DatosIVABase toFila)
        {
            eTipoOperacionEmitidasSII eEmi;

            eEmi = _oTipoOperSII._TipoOperacionEmitidasSII(toFila);

            return eEmi;
        }

        /// <summary>
        /// Rules are applied in sequence and each match overwrites the result, so the last match
        /// wins; the order below runs from lowest to highest priority. For example, a row with
        /// _Operacion 13 first gets NacionalesCorrientes and ends as FacturaRecibidaNoSujeta. Three
        /// of the checks read _ClaveOperacion, which needs to be assigned before this runs.
        /// </summary>
        protected virtual eTipoOperacionRecibidasSII _AsignarTipoOperacionRecibidas(DatosIVABase toFila)
        {
            eTipoOperacionRecibidasSII eRec = eTipoOperacionRecibidasSII.Ninguna;

            if (toFila._ComunitarioProveedor == 1 && !toFila._Comunitario || toFila._Operacion == 13)
            {
                eRec = eTipoOperacionRecibidasSII.NacionalesCorrientes;
            }

            // Uses the company's 303 VAT types grouped under the DED_03, DED_S3 and DED_B3 keys.
            // A null result counts as no matching type.
            List<string> lstTiposIvaOperacion = _oModeloFiscalLibros?._GetTiposIvaOperacion(brinoria.@global.EW_GLOBAL._Empresa._TiposModelo303, new List<string>() { "DED_03", "DED_S3", "DED_B3" });

            // Type 2 suppliers count as intra-community when the VAT type is among those keys or
            // the operation is 27. _SIITransf forces this result for any supplier.
            if ((toFila._ComunitarioProveedor == 2 && ((lstTiposIvaOperacion != null && lstTiposIvaOperacion.Contains(toFila._TipoIVA)) || toFila._Operacion == 27)) || toFila._SIITransf)
            {
                eRec = eTipoOperacionRecibidasSII.IntracomunitariasBienesServicios;
            }

            if ((toFila._ComunitarioProveedor == 3) && (toFila._Operacion == 9 || toFila._Operacion == 24))
            {
                eRec = eTipoOperacionRecibidasSII.ImportacionesBienes;
            }

            // A type 1 community supplier lands here unless a later rule replaces it.
            if ((toFila._IVAServ && toFila._ComunitarioProveedor == 3 && toFila._Comunitario) || (toFila._ComunitarioProveedor == 1 && toFila._Comunitario))
            {
                eRec = eTipoOperacionRecibidasSII.OperacionesSujetasISP;
            }

            if (toFila._ClaveOperacion == "W")
            {
                eRec = eTipoOperacionRecibidasSII.OperacionesSujetasIPSI_IGIC;
            }

            if (toFila._ComunitarioProveedor == 1 && toFila._ClaveOperacion == "X")
            {
                eRec = eTipoOperacionRecibidasSII.CompensacionesAgricolas;
            }

            if (toFila._ClaveOperacion == "R")
            {
                eRec = eTipoOperacionRecibidasSII.ArrendamientoLocalNegocio;
            }

            if (toFila._Operacion == 16)
            {
                eRec = eTipoOperacionRecibidasSII.AduanaLiquidacionComplementaria;
            }

            if (toFila._Operacion == 15)
            {
                eRec = eTipoOperacionRecibidasSII.FacturaRecibidaREBU;
            }

            if (toFila._EsIvaExento || toFila._Operacion == 13)
            {
                eRec = eTipoOperacionRecibidasSII.FacturaRecibidaNoSujeta;
            }

            return eRec;
        }

        /// <summary>
        /// For the Canary territory, issued rows (repercutido, or exempt with _Tipo 2) get their
        /// Canary cause recomputed, other rows keep the stored one, and the ordinary cause is
        /// zeroed either way. Elsewhere the ordinary cause is recomputed by origin, and other
        /// origins keep the stored value. This relies on _Territorio being assigned first.
        /// </summary>
        protected virtual void _AsignarCausaOperacionSujetaExenta(DatosIVABase toFila)
        {
            CausaOperacionSujetaExentaModelos lCausa;

            if (toFila._Territorio == TERRITORIO_CANARIAS)
            {
                lCausa = (CausaOperacionSujetaExentaModelos)toFila._CausaOperacionSujetaCanarias;
                if (toFila._Origen == InformacionModelos.IVARepercutido || (toFila._Origen == InformacionModelos.IvaExento && toFila._Tipo == 2))
                {
                    lCausa = _AsignarCausaOperacionCanariasSujetaExentaEmitidas(toFila);
                }

                toFila._CausaOperacionSujetaCanarias = (int)lCausa;
                toFila._CausaOperacionSujeta = 0;
            }
            else
            {
                lCausa = (CausaOperacionSujetaExentaModelos)toFila._CausaOperacionSujeta;

                switch (toFila._Origen)
                {
                    case InformacionModelos.IVARepercutido:
                        lCausa = _AsignarCausaOperacionSujetaExentaEmitidas(toFila);
                        break;

                    case InformacionModelos.IVASoportado:
                        lCausa = _AsignarCausaOperacionSujetaExentaRecibidas(toFila);
                        break;

                    case InformacionModelos.IvaExento:
                        if ((toFila._Tipo == 2))
                        {
                            lCausa = _AsignarCausaOperacionSujetaExentaEmitidas(toFila);
                        }
                        else if ((toFila._Tipo == 1))
                        {
                            lCausa = _AsignarCausaOperacionSujetaExentaRecibidas(toFila);
                        }
                        break;
                }
                toFila._CausaOperacionSujeta = (int)lCausa;
            }
        }

        /// <summary>
        /// Starts from the stored Canary cause and applies rules only while the cause is still 0,
        /// so the first matching rule wins and a stored nonzero cause is never replaced. Model 417
        /// types are used when _IVATipo is nonzero and model 303 types otherwise, read under the
        /// DEV_OP key.
        /// </summary>
        protected virtual CausaOperacionSujetaExentaModelos _AsignarCausaOperacionCanariasSujetaExentaEmitidas(DatosIVABase toFila)
        {
            CausaOperacionSujetaExentaModelos lCausa = (CausaOperacionSujetaExentaModelos)toFila._CausaOperacionSujetaCanarias;
            // The row's _TipoOperacion is compared with these enum descriptions, so
            // _AsignarTipoOperacion must have run first. lcNoInteriores holds the
            // NacionalSujetaExenta text and lcOpInteriores the ExtracomunitariaSujetaExenta text.
            string lcNoInteriores = FUNCTIONS._GetEnumDescription(eTipoOperacionEmitidasSII.NacionalSujetaExenta);
            string lcOpInteriores = FUNCTIONS._GetEnumDescription(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta);
            string lcTipoOperacion = toFila._TipoOperacion;
            brinoria.interficies.ITiposModelo lTiposModelo = toFila._IVATipo != 0 ? brinoria.@global.EW_GLOBAL._Empresa._TiposModelo417 : brinoria.@global.EW_GLOBAL._Empresa._TiposModelo303;
            var lstTiposIvaOperacion = _oModeloFiscalLibros?._GetTiposIvaOperacion(lTiposModelo, new List<string>() { "DEV_OP" });

            if (lCausa == 0 && lstTiposIvaOperacion != null && lstTiposIvaOperacion.Contains(toFila._TipoIVA))
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesAsimiladasExportaciones;
            // Example: a row with the NacionalSujetaExenta text, no stored cause, a VAT type
            // outside DEV_OP and operation 17 gets ExencionesRelativasZonasFrancas. With operation
            // 30 it falls through to ExencionesOperacionesInteriores.
            if ((lcTipoOperacion == lcNoInteriores) && lCausa == 0 && toFila._Operacion == 17)
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesRelativasZonasFrancas;
            if ((lcTipoOperacion == lcNoInteriores) && lCausa == 0 && toFila._Operacion == 21 && toFila._CausaOperacionSujetaCanarias != 7)
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesRelativasRegimenes;
            if ((lcTipoOperacion == lcNoInteriores) && lCausa == 0 && toFila._Operacion == 20 && toFila._CausaOperacionSujetaCanarias != 7)
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesEntregasBienes;
            if ((lcTipoOperacion == lcNoInteriores) && lCausa == 0 && toFila._CausaOperacionSujetaCanarias == 0)
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesInteriores;
            if ((lcTipoOperacion == lcOpInteriores) && lCausa == 0 && toFila._CausaOperacionSujetaCanarias == 0)
                lCausa = CausaOperacionSujetaExentaModelos.ExencionesExportacionesBienes;
            return lCausa;
        }
        #endregion


        #endregion
    }
}
