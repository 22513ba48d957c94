/*
 * Classifies an accounting entry's VAT or IGIC line into an SII operation type for issued and
 * received invoices, lists the exemption causes that fit an issued type, and keeps the output-VAT
 * register row in step when the operation date falls in the previous fiscal year. Both classifiers
 * read the same instance state: the line's entry, the tax type, the customer or supplier, and the
 * model 303 code stored in MODTIPO for this company and tax type. Each classifier starts at
 * Ninguna and runs a chain of separate ifs, so a later match overwrites an earlier one and the
 * order of the blocks sets precedence. _ObtenerCausasExencionSII calls the issued classifier and
 * turns its result into a table.
 */
#region Espace de noms
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using CallaBex.S50.Update;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.empresa;
using brinoria.docscompra;
using brinoria.cliente;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.@global;
using brinoria.enumerations;
#endregion

namespace brinoria.contabilidad
{
    /// <summary>
    /// Summary description for AsientosDatosIva.
    /// </summary>
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        #region SII
        /// <summary>
        /// Returns Ninguna when there is no line or no entry. Otherwise it picks a counterparty
        /// type, reads the MODTIPO code and runs the rule chain. The supplier type is used only
        /// when the entry is flagged exempt and its exempt data has type 1. In every other case the
        /// customer type is used.
        /// </summary>
        public eTipoOperacionEmitidasSII _TipoOperacionEmitidasSII()
        {
            eTipoOperacionEmitidasSII nRet = eTipoOperacionEmitidasSII.Ninguna;
            // Both guards return before the MODTIPO query runs, so an unattached line costs no
            // database round trip.
            if (_oAsientoLinea == null)
            {
                return nRet;
            }
            if (_oAsientoLinea._oAsiento == null)
            {
                return nRet;
            }

            var llRECargOn = false;
            // The special regime flag is set only for IGIC. It also needs the company to be marked
            // as covered and to have a registration date. It matters only in the two else-if
            // branches that treat a zero or negative IGIC rate as exempt but subject.
            if (_oTipoIva != null && _oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC)
            {
                var empresa = EW_GLOBAL._Empresa;
                llRECargOn = empresa._SIIAcogidaRECM && empresa._SIIFFechaAltaRECM != null;
            }

            bool lIvaExento = _oAsientoLinea._oAsiento._llIvaExento;
            // The initial 1 is always replaced by one of the two branches below.
            int Ctc_sii_f = 1;
            if (lIvaExento && _oAsientoLinea._oAsiento._DatosIvaExento._Tipo == 1)
            {
                Ctc_sii_f = (int)_oProveedor._TipoProveedor;
            }
            else
            {
                Ctc_sii_f = (int)_oCliente._TipoCliente;
            }

            // When MODTIPO has no row, the code stays empty and no code-based rule below can
            // match. When there are several rows, only the first is used.
            string cCodimodtipo = "";
            DataTable oDtbModtipo = new DataTable();
            DB.SQLExec($"SELECT tipo FROM {DB.SQLDatabase("MODTIPO")} WHERE empresa = {DB.SQLString(_Empresa)} AND tipo_iva = {DB.SQLString(_TipoIva)} AND modelo = '303' ", ref oDtbModtipo);
            if (oDtbModtipo != null && oDtbModtipo.Rows.Count > 0)
            {
                cCodimodtipo = oDtbModtipo.Rows[0][0].ToString().Trim();
            }
            FUNCTIONS._DisposeDatatable(oDtbModtipo);

            int nOperacion = _oAsientoLinea._oAsiento._Operacion;
            // Because && binds tighter than ||, a national customer alone is enough here.
            // Community or foreign customers, or a NIF starting with "N", also need a rate above
            // zero and code "DEV_IN". For example, a community customer at 21 with "DEV_IN" gets
            // NacionalSujetaNoExenta here, but the community block further down then turns it into
            // ComunitariaNoSujeta.
            if (Ctc_sii_f == (int)eClientTipo.NACIONAL
                || (_oCliente._NIF.StartsWith("N") || Ctc_sii_f == (int)eClientTipo.COMUNITARIO || Ctc_sii_f == (int)eClientTipo.EXTRANJERO) && (_oTipoIva._IVA > 0 && (cCodimodtipo == "DEV_IN")))
            {
                nRet = eTipoOperacionEmitidasSII.NacionalSujetaNoExenta;
            }

            // This exempt-but-subject rule runs before the not-subject rule below it, which
            // overrides it when the entry is flagged exempt or the operation is
            // CobroTerceros.
            if ((Ctc_sii_f == (int)eClientTipo.NACIONAL && cCodimodtipo == "ODD390" && lIvaExento == false)
                || (Ctc_sii_f == (int)eClientTipo.NACIONAL && cCodimodtipo == "NSECDD" || (nOperacion == (int)eOperacionesAsientos.IPSI_IGIC && lIvaExento == false)))
            {
                // Because of the grouping, a non-exempt IPSI_IGIC operation reaches this result
                // whatever the customer type. "ODD390" also requires the entry not to be flagged
                // exempt, while "NSECDD" needs only a national customer.
                nRet = eTipoOperacionEmitidasSII.NacionalSujetaExenta;
            }
            else if (Ctc_sii_f == (int)eClientTipo.NACIONAL && lIvaExento == false && llRECargOn && _oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC && _oTipoIva._IVA <= 0)
            {
                // Reached only when the previous condition failed. It covers a national,
                // non-exempt line taxed at zero or less under the IGIC special regime.
                nRet = eTipoOperacionEmitidasSII.NacionalSujetaExenta;
            }

            // CobroTerceros becomes NacionalNoSujeta for any customer type. Later blocks can still
            // overwrite it, for example a "DEV_OP" code in the extra-community block.
            if ((Ctc_sii_f == (int)eClientTipo.NACIONAL && lIvaExento == true) || (nOperacion == (int)eOperacionesAsientos.IPSI_IGIC && lIvaExento == true) || nOperacion == (int)eOperacionesAsientos.CobroTerceros)
            {
                nRet = eTipoOperacionEmitidasSII.NacionalNoSujeta;
            }

            // Goods only (_IVA_Servicios false), not exempt, with code "DEV_EI". The next block
            // needs exempt, services or "DEV_IN", so the two community results cannot both match
            // one line.
            if (Ctc_sii_f == (int)eClientTipo.COMUNITARIO && cCodimodtipo == "DEV_EI" && lIvaExento == false && _oTipoIva._IVA_Servicios == false)
            {
                nRet = eTipoOperacionEmitidasSII.ComunitariaSujetaExenta;
            }

            if (Ctc_sii_f == (int)eClientTipo.COMUNITARIO)
            {
                if (lIvaExento == true || _oTipoIva._IVA_Servicios == true || cCodimodtipo == "DEV_IN")
                {
                    nRet = eTipoOperacionEmitidasSII.ComunitariaNoSujeta;
                }
            }

            // Because of operator precedence, a "DEV_OP" code or a travellers-regime invoice modification
            // makes the line ExtracomunitariaSujetaExenta whatever the customer type, unless the
            // operation is IPSI_IGIC.
            if ((Ctc_sii_f == (int)eClientTipo.EXTRANJERO && lIvaExento == false && _oTipoIva._IVA_Servicios == false && nOperacion != (int)eOperacionesAsientos.IPSI_IGIC)
                || (cCodimodtipo == "DEV_OP" || nOperacion == (int)eOperacionesAsientos.RegimenViajeros) && nOperacion != (int)eOperacionesAsientos.IPSI_IGIC)
            {
                nRet = eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta;
            }
            else if (Ctc_sii_f == (int)eClientTipo.EXTRANJERO && lIvaExento == false && llRECargOn && _oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC && _oTipoIva._IVA <= 0)
            {
                nRet = eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta;
            }

            // Runs last, so a foreign exempt or services line that is not IPSI_IGIC ends as
            // ExtracomunitariaNoSujeta. This holds even if one of the two previous branches set
            // ExtracomunitariaSujetaExenta.
            if (Ctc_sii_f == (int)eClientTipo.EXTRANJERO && nOperacion != (int)eOperacionesAsientos.IPSI_IGIC)
            {
                if (lIvaExento == true || _oTipoIva._IVA_Servicios == true)
                {
                    nRet = eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta;
                }
            }
            return nRet;
        }

        /// <summary>
        /// Mirrors the issued classifier with the counterparty choice reversed. The customer type
        /// is used only when the entry is exempt and its exempt data has type 2. Later blocks
        /// override earlier ones, so Arrendamientos outranks every other result and IPSI_IGIC
        /// outranks all rules before it.
        /// </summary>
        public eTipoOperacionRecibidasSII _TipoOperacionRecibidasSII()
        {
            eTipoOperacionRecibidasSII nRet = eTipoOperacionRecibidasSII.Ninguna;
            if (_oAsientoLinea == null)
            {
                return nRet;
            }
            if (_oAsientoLinea._oAsiento == null)
            {
                return nRet;
            }

            bool lIvaExento = _oAsientoLinea._oAsiento._llIvaExento;

            int n_ctc_sii_f = 1;
            if (lIvaExento && _oAsientoLinea._oAsiento._DatosIvaExento._Tipo == 2)
            {
                n_ctc_sii_f = (int)_oCliente._TipoCliente;
            }
            else
            {
                n_ctc_sii_f = (int)_oProveedor._TipoProveedor;
            }

            string cCodimodtipo = "";
            DataTable oDtbModtipo = new DataTable();
            DB.SQLExec($"SELECT tipo FROM {DB.SQLDatabase("MODTIPO")} WHERE empresa = {DB.SQLString(_Empresa)} AND tipo_iva = {DB.SQLString(_TipoIva)} AND modelo = '303' ", ref oDtbModtipo);
            if (oDtbModtipo != null && oDtbModtipo.Rows.Count > 0)
            {
                cCodimodtipo = oDtbModtipo.Rows[0][0].ToString().Trim();
            }
            FUNCTIONS._DisposeDatatable(oDtbModtipo);

            int nOperacion = _oAsientoLinea._oAsiento._Operacion;
            // A national supplier with _Comunitari set does not stop here. It falls into the
            // reverse-charge (ISP) block below instead.
            if (n_ctc_sii_f == (int)eProveedorTipo.NACIONAL && _Comunitari == false)
            {
                nRet = eTipoOperacionRecibidasSII.NacionalesCorrientes;
            }

            // For an exempt entry the transfer flag comes from the exempt data's SII record,
            // otherwise from this line's own SII data. When set, the flag forces the
            // intra-community result whatever the supplier type, unless a later rule overwrites
            // it.
            bool lSIITransfer = lIvaExento ? _oAsientoLinea._oAsiento._DatosIvaExento._DatosSII._SIITransfer : _DatosSII._SIITransfer;
            if ((n_ctc_sii_f == (int)eProveedorTipo.COMUNITARIO && (cCodimodtipo == "DED_03" || cCodimodtipo == "DED_S3" || cCodimodtipo == "DED_B3")) || lSIITransfer)
            {
                nRet = eTipoOperacionRecibidasSII.IntracomunitariasBienesServicios;
            }

            // A DUA operation counts as an import of goods only for a foreign supplier.
            if (n_ctc_sii_f == (int)eProveedorTipo.EXTRANJERO && nOperacion == (int)eOperacionesAsientos.DUA)
            {
                nRet = eTipoOperacionRecibidasSII.ImportacionesBienes;
            }

            if ((_oTipoIva._IVA_Servicios && n_ctc_sii_f == (int)eProveedorTipo.EXTRANJERO && _Comunitari == true)
                || (n_ctc_sii_f == (int)eProveedorTipo.NACIONAL && _Comunitari == true))
            {
                nRet = eTipoOperacionRecibidasSII.OperacionesSujetasISP;
            }

            if (nOperacion == (int)eOperacionesAsientos.IPSI_IGIC)
            {
                nRet = eTipoOperacionRecibidasSII.OperacionesSujetasIPSI_IGIC;
            }

            if (n_ctc_sii_f == (int)eProveedorTipo.NACIONAL && nOperacion == (int)eOperacionesAsientos.CompensacionesAgricola)
            {
                nRet = eTipoOperacionRecibidasSII.CompensacionesAgricolas;
            }

            if (nOperacion == (int)eOperacionesAsientos.Arrendamientos)
            {
                nRet = eTipoOperacionRecibidasSII.ArrendamientoLocalNegocio;
            }
            return nRet;
        }

        /// <summary>
        /// The table always has the columns "codigo" (int) and "nombre" (string). It holds one row
        /// per cause that fits the issued operation type. Any other type, and a community exempt
        /// line under a non-IVA tax, give an empty table. Keys can differ from the label prefix:
        /// key 7 reads "E6" under IVA but "E8" under the other tax.
        /// </summary>
        public DataTable _ObtenerCausasExencionSII()
        {
            Dictionary<int, string> oLstCausasExencion = new Dictionary<int, string>();
            eTipoOperacionEmitidasSII TipoOperacion = _TipoOperacionEmitidasSII();
            // Only the IVA tax type takes the first branch. Every other tax type, IGIC included,
            // uses the second list.
            if (_oTipoIva._Tipo == TipoIVA.TipoImpuesto.IVA)
            {
                switch (TipoOperacion)
                {
                    case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                        oLstCausasExencion.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
                        oLstCausasExencion.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
                        oLstCausasExencion.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
                        oLstCausasExencion.Add(7, "E6-Exenciones por otros");
                        break;
                    case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                        oLstCausasExencion.Add(6, "E5-Art.25. Exenciones en las entregas de bienes a otro estado miembro");
                        oLstCausasExencion.Add(7, "E6-Exenciones por otros");
                        break;
                    case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                        oLstCausasExencion.Add(2, "E2-Art.21. Exenciones en las exportaciones de bienes");
                        oLstCausasExencion.Add(3, "E3-Art.22. Exenciones en las operaciones asimiladas a las exportaciones");
                        oLstCausasExencion.Add(4, "E4-Art.23. Exenciones relativas a las zonas francas, depósitos francos y otros");
                        oLstCausasExencion.Add(5, "E4-Art.24. Exenciones relativas a regímenes aduaneros y fiscales");
                        oLstCausasExencion.Add(7, "E6-Exenciones por otros");
                        break;
                    default: break;
                }
            }
            else
            {
                switch (TipoOperacion)
                {
                    case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                        oLstCausasExencion.Add(1, "E1-Art.50. Exenciones en operaciones interiores");
                        oLstCausasExencion.Add(4, "E4-Art.13. Exenciones relativas a las zonas francas, depósitos francos y regímenes arancelarios no sujetos");
                        oLstCausasExencion.Add(5, "E5-Art.25. Exenciones por incentivos a la inversión");
                        oLstCausasExencion.Add(6, "E6-Art.47. Exenciones en el IGIC (Entidades Zona Especial Canaria – ZEC)");
                        oLstCausasExencion.Add(7, "E8-Exenciones por otros");
                        break;
                    case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                        oLstCausasExencion.Add(2, "E2-Art.11. Exenciones en las exportaciones de bienes");
                        oLstCausasExencion.Add(3, "E3-Art.12. Exenciones en las operaciones asimiladas a las exportaciones");
                        oLstCausasExencion.Add(7, "E8-Exenciones por otros");
                        break;
                    default: break;
                }
            }
            DataTable oDtbCodCausa = new DataTable();
            oDtbCodCausa.Columns.Add("codigo", typeof(int));
            oDtbCodCausa.Columns.Add("nombre", typeof(string));
            foreach (KeyValuePair<int, string> oCausaExenc in oLstCausasExencion)
            {
                DataRow oRow = oDtbCodCausa.NewRow();
                oRow["codigo"] = oCausaExenc.Key;
                oRow["nombre"] = oCausaExenc.Value;
                oDtbCodCausa.Rows.Add(oRow);
            }
            return oDtbCodCausa;
        }
        #endregion // SII

        #region Metodos
        /// <summary>
        /// First, if there was an old operation date, the entry is asked to remove the old
        /// previous-year duplicate. Then the method checks whether the new date falls inside the
        /// previous year. If it does, it inserts or updates the row in the "gestion-1" ivareper
        /// table. Finally it writes trasejant and clears asiejepost on the current "gestion" row.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void RevisarDuplicarRegIvaReperEjerAntSegunFechaOper(DateTime? tdFechaOperAnt, DateTime? tdFechaOperNew)
        {
            if (tdFechaOperAnt != null)
            {
                // tenim una FacturaAnt, borram antic asiento IVA REPER
                _oAsientoLinea._oAsiento.RevisarBorrarRegIvaReperExenDuplEjerAnt(_Empresa, _Factura, _Asi, tdFechaOperAnt, tdFechaOperNew, 1);
            }

            // The current year's bounds come from global variables and go through
            // Convert.ToDateTime, so a missing or unparsable value throws here.
            DateTime dPerIniEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime dPerFinEjercicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            bool _llEnEjercAnt = false;
            // The date counts as previous-year only if it is before the current start and lies
            // inclusively between "periodoini" and "periodofin" of the stored previous-year data.
            // A null date or empty data leaves the flag false.
            if (tdFechaOperNew != null && tdFechaOperNew < dPerIniEjercicio)
            {
                // Facturas que son de ej anterior, estamos en ej.post
                if (_oAsientoLinea._oAsiento._DicEjerAntDatos.Count > 0
                    && tdFechaOperNew >= Convert.ToDateTime(_oAsientoLinea._oAsiento._DicEjerAntDatos["periodoini"])
                    && tdFechaOperNew <= Convert.ToDateTime(_oAsientoLinea._oAsiento._DicEjerAntDatos["periodofin"]))
                {
                    _llEnEjercAnt = true;
                }
            }

            // 100119 Cuando esto no es así, actualizar por seguridad _TrasEjAnt a false 
            List<DB.QueryParams> oLstParams = new List<DB.QueryParams>()
                {
                    new DB.QueryParams("@empresa", _Empresa, SqlDbType.NVarChar),
                    new DB.QueryParams("@factura", _Factura, SqlDbType.NVarChar),
                    new DB.QueryParams("@asi", _Asi, SqlDbType.NVarChar)
                };

            if (_llEnEjercAnt)
            {
                DataTable oDtbDatos = new DataTable();
                DB.SQLExecParams($"select empresa, numfra from {DB.SQLDatabase("gestion-1", "ivareper")} where empresa=@empresa and asi=@asi", ref oDtbDatos, oLstParams);
                // A row is inserted only when the previous-year table has no row yet for this
                // company and asi. Otherwise the existing row is updated.
                bool llInsert = oDtbDatos.Rows.Count == 0;
                FUNCTIONS._DisposeDatatable(oDtbDatos);
                if (llInsert)
                {
                    DataTable oDtbDatosIvaRepMismaFactura = new DataTable();
                    // Gathers the asi of every output-VAT line in this entry, so rows from the
                    // entry's own lines are not counted as another output-VAT record of the
                    // invoice.
                    var lstIvaRepercutidos = _oAsientoLinea._oAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido).Select(lin => lin._DatosIva._Asi).ToList();
                    string cWhereDistintoAsi = string.Empty;
                    // De la misma factura, solo hay que considerar posibles asientos IVA de REPERCUTIDO
                    foreach (string cAsiDistint in lstIvaRepercutidos)
                    {
                        // Each value is appended with " and " after the first. For two values A
                        // and B the clause becomes asi!='A' and asi!='B', using DB.SQLString
                        // quoting.
                        cWhereDistintoAsi = $"{cWhereDistintoAsi}{(!string.IsNullOrWhiteSpace(cWhereDistintoAsi) ? " and " : " ")} asi!={DB.SQLString(cAsiDistint)} ";
                    }
                    if (string.IsNullOrWhiteSpace(cWhereDistintoAsi))
                    {
                        // With no output-VAT lines found, only this line's own asi is excluded.
                        cWhereDistintoAsi = " asi!=@asi ";
                    }

                    DB.SQLExecParams($"select empresa, numfra, fecha, fechaoper from {DB.SQLDatabase("gestion-1", "ivareper")} where empresa=@empresa and numfra=@factura and {cWhereDistintoAsi}", ref oDtbDatosIvaRepMismaFactura, oLstParams);
                    bool llExisteIvaRep = oDtbDatosIvaRepMismaFactura.Rows.Count > 0;
                    FUNCTIONS._DisposeDatatable(oDtbDatosIvaRepMismaFactura);
                    // The early return skips the final update of the current-year row too, so
                    // trasejant and asiejepost are left as they were.
                    if (llExisteIvaRep)
                    {
                        // Ya existe en ej.anterior un IVA de REPERCUTIDO, en este caso el IVA será por fuera
                        return;
                    }
                }
                // These values are in place while InsertIVA or UpdateIVA builds the statement.
                // After it runs, _TrasEjAnt becomes true and _AsiEjePost is set back to false.
                _TrasEjAnt = false; // En ej.ant la TrasEjAnt siempre es falsa (De hecho, ni hace falta considerar-la, en fin, pero por cohherència..)
                _AsiEjePost = true; // En ej.ant la _AsiEjePost siempre es cierta
                string cSql = string.Empty;
                if (llInsert)
                {
                    cSql = InsertIVA("gestion-1");
                }
                else
                {
                    cSql = UpdateIVA("gestion-1");
                }
                DB.SQLExec(cSql);

                if (llInsert)
                {
                    // Lo hacemos aparte porque en INSERT tiene otro formato, los (:) los sustituye por los datos del parámetro que se le pasa
                    // y guid_id no podría guardar el valor tipo guid
                    string cGuidAsiSrc = Convert.ToString(DB.SQLValor("ivareper", $"empresa={DB.SQLString(_Empresa)} and asi", _Asi, "guid_id", "gestion"));
                    // The guid_id is read from the current "gestion" ivareper row for the same
                    // company and asi, then copied onto the new previous-year row.
                    cSql = $"update {DB.SQLDatabase("gestion-1", "ivareper")} set guid_id={DB.SQLString(cGuidAsiSrc)} where empresa={DB.SQLString(_Empresa)} and asi={DB.SQLString(_Asi)}";
                    DB.SQLExec(cSql);
                }
                _TrasEjAnt = true; // Indicamos que se trata d'una factura d'ej.ant que ya se tiene en cuenta en la declaraciÓn d'enguany

            }
            else
            {
                // An entry outside the previous year is always stored with trasejant false, which
                // clears any earlier true value.
                _TrasEjAnt = false;
            }

            _AsiEjePost = false;
            // The parameter list reused from the queries above gains @trasejant. Its bit value is
            // passed as the text "true" or "false".
            oLstParams.Add(new DB.QueryParams("@trasejant", (_TrasEjAnt ? "true" : "false"), SqlDbType.Bit));
            DB.SQLExecParams($"update {DB.SQLDatabase("gestion", "ivareper")} set trasejant=@trasejant, asiejepost=0 where empresa=@empresa and asi=@asi", oLstParams);
        }
        /// <summary>
        /// Creates the global currency only when none is set, taking its code from the "wc_moneda"
        /// variable. An existing currency is left untouched.
        /// </summary>
        private void InicializarAsientosDatosIva()
        {
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }
        }
        #endregion //Metodos
    }
}
