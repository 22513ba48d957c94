/*
 * Loads an accounting entry with all its lines from the database and writes those lines back. Load
 * builds one query for every line of the entry. Load_Asiento fills the header fields from a single
 * row. Load_Asiento_Lineas creates one line object per row; each line adds its own VAT, retention
 * and secondary-data queries to shared lists, which LoadLineas then runs as a batch before handing
 * each result row to the line with the same Asi key. Save_Asiento_Lineas saves the lines in order,
 * and saves cadastral, EOS and currency data only after every line has saved.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        #region METODOS PRIVADOS
        /// <summary>
        /// Builds one query for every line of entry tnNumero of company tcEmpresa and returns the
        /// result of the string overload of Load. A blank database name, or one equal to _lcAny
        /// after trimming, falls back to "GESTION". Any other name marks the entry as read from a
        /// previous year's database and is remembered in _cDatabaseDocumento.
        /// </summary>
        [ExcludeFromCodeCoverage]
        /// <summary>
        /// metodo privado donde se busca el conjunto total de datos de un asiento.
        /// </summary>
        /// <param name="tcEmpresa">Empresa a tratar </param>
        /// <param name="tnNumero">Numero de documento</param>        
        private bool Load(string tcEmpresa, int tnNumero, string tcDataBase = "GESTION")
        {
            String lcDataBase = tcDataBase.Trim();
            if (String.IsNullOrWhiteSpace(lcDataBase) || lcDataBase.Trim() == _lcAny.Trim())
            {
                lcDataBase = "GESTION";
            }

            // True for any database other than GESTION. For example, a tcDataBase of " " or one
            // equal to _lcAny becomes GESTION and gives false.
            _llDocumentoEjercicioAnterior = lcDataBase.Trim() != "GESTION";

            if (_llDocumentoEjercicioAnterior)
            {
                // Set only for a non-GESTION database; for GESTION the field keeps whatever value
                // it already had.
                _cDatabaseDocumento = lcDataBase;
            }

            String lcToken = "";
            String lcWith = "";
            // ConsultaSecundaria fills lcWith and lcToken by reference. Both are spliced verbatim
            // into the query below: lcWith into the SELECT list and lcToken after the joins.
            ConsultaSecundaria(ref lcWith, ref lcToken, tcEmpresa, tnNumero, lcDataBase);

            // Gives the database's true value when the line's account has SECUNDARIA 'S' or 'T'.
            // It gives false otherwise, including when the account is not in CUENTAS, since the
            // left join yields null and coalesce turns it into ''.
            String isSecundarias = DB.SQLIif("coalesce(C.SECUNDARIA, '') = 'S' or coalesce(C.SECUNDARIA, '') = 'T'", DB.SQLTrue(), DB.SQLFalse());

            // The left joins keep every ASIENTOS row even when it has no account, observation or
            // IVA_EXEN row. The joined columns then come back null, except OBSERVACION, which
            // becomes an empty string. Rows are ordered by LINEA, so the lines are later built in
            // line order.
            String lcSQLCommand = @"
                    SELECT A.USUARIO, A.EMPRESA, A.NUMERO, A.CUENTA, A.FECHA, A.DEFINICION, A.DEBE, A.HABER, A.FACTURA, A.PROVEEDOR, A.INVOICEID, A.ASI, A.LINEA, A.IMPORTEDIV, 
                    A.DIVISA, A.DEBEDIV, A.HABERDIV, A.CAMBIO, A.ARQUEO, A.GUID, A.TIPO, A.REFERENCIA, A.ARCHIVO, A.LIBRO, A.PUNTEO, A.SE_IMPORT, A.SE_REPID, 
                    " + DB.SQLNvl("O.OBSERVACIO", DB.SQLString("")) + @"  as OBSERVACION, A.OPERACION, A.CAPTURE, A.TIPO_MOV, A.ISV, A.EXPORTAR, A.CONCICONCEP, A.SUPLIDO, A.DTS, A.MANUAL, A.ENTRADAMAN, A.CONTRAPAR,
                    E.CUENTA as CUENTA_EXEN, E.FACTURA AS FACTURA_EXEN, E.ASI AS ASI_EXEN, E.IMPORTE AS IMPORTE_EXEN, E.TIPO AS TIPO_EXEN, E.FECHA AS FECHA_EXEN, E.TIPO_IVA AS TIPO_IVA_EXEN, 
                    E.PORCEN_IVA AS PORCEN_IVA_EXEN, E.IVA AS IVA_EXEN, E.PORCEN_REC AS PORCEN_REC_EXEN, E.RECARGO AS RECARGO_EXEN, 
                    E.SIIORITIP, E.SIIORICAN, E.SIIORIFRA, E.SIIORIFEC, E.SIIORIFOP, E.SIIORIEJE, 
                    E.SIIORIBAS, E.SIIORIIVA, E.SIIORIREC, E.SIIORIMOT, E.SIIESTADO, E.SIITERCERO, E.TBTERCERO, E.SIINUMINI, E.SIINUMFIN, E.IMPORTEDIV AS IMPORTEDIV_EXEN, E.SIITRANSF,
                    E.SIIDESCOPE, E.FEORIRAZCO, E.FEORIRAZDE, E.FEORITIPDE, E.FEULTFRA, E.SIIF1NOID, E.SIIF2, E.SIIF2ID, E.SIIGAS, E.SIIPREVIO, E.SIINIFSUC, E.SIIRAZSUC, E.SIIEXENTA, 
                    E.SIIDUAORI, E.SIIDUAFRE, E.SIINUMDER, E.SII25PAGO, E.SII25TBIEN, E.SII25TDOC, E.SII25PROT, E.SII25NOTA, E.SIIRECM, E.SII412JUS, E.SII412FEC, E.SII424JUS, E.SII424FEC, 
                    E.SIIDUA599, E.SIIDUACLC, E.SIIDUALC, E.siifregis as FECHAREGIS, E.FECHAOPER, E.TIPOC, E.SIIDEVFRA, E.SIIDEVFEC, E.SIIDEVFOP, E.SIIDEVEJE, E.SIIDEVBAS, E.SIIDEVTPC, E.SIIDEVCUO, 
                    E.SIIDEVREC, E.SIIPERIOD, E.SIIFRAMOD, E.SIICASUEX, E.SIICASECA, E.SIICANOSU, E.SIIDOIOPE, E.SIIDOIDEC, E.SIIDOIPLA, E.SIIDOIDES, E.SIIDOIDOC, 
                    E.SIITIPENV, E.SIIAUTORIZ, E.SIIRECTDAT, E.GUID_ID AS GUID_ID_EXEN, E.EJER_LIQ AS EJER_LIQ_EXEN, E.LIQUIDACIO AS LIQUIDACIO_EXEN, E.EJERLIQ_OP AS EJERLIQ_OP_EXEN, E.LIQ_OP AS LIQ_OP_EXEN,
                    E.TRASEJANT, E.ASIEJEPOST, 
                    " + isSecundarias + @" as SECUNDARIA, " + lcWith + @",
                    E.SIICUOTAAIEM, E.SIICAC, E.SIICUOTACAC, E.SIIEXENCAC, E.SIIREGSUSCAC, E.SIIENCADEP
               FROM " + DB.SQLDatabase(lcDataBase, "ASIENTOS") + @" A 
               LEFT JOIN " + DB.SQLDatabase(lcDataBase, "CUENTAS") + @" C ON C.CODIGO = A.CUENTA 
               LEFT JOIN " + DB.SQLDatabase(lcDataBase, "OBSERASI") + @" O ON O.ASI = A.ASI 
               LEFT JOIN " + DB.SQLDatabase(lcDataBase, "IVA_EXEN") + @" E ON E.ASI = A.ASI      
               " + lcToken + @"
               WHERE A.EMPRESA = " + DB.SQLString(tcEmpresa) + " AND A.NUMERO = " + DB.SQLString(tnNumero) + @"
               ORDER BY A.LINEA ";

            return Load(lcSQLCommand);
        }
        /// <summary>
        /// Método privado donde se cargan las variables principales de un asiento
        /// </summary>
        /// <param name="tdrAsiento">Datarow con todas las columnas de un asiento de una empresa</param>
        private void Load_Asiento(DataRow tdrAsiento)
        {
            // The progress form is optional; with none attached, no step is shown.
            _ofrmProgreso?._PerformStep();

            _dFecha = Convert.ToDateTime(tdrAsiento["FECHA"]);
            _cTipo = Convert.ToString(tdrAsiento["TIPO"]);
            _cFactura = Convert.ToString(tdrAsiento["FACTURA"]);
            _cGuidFactura = Convert.ToString(tdrAsiento["INVOICEID"]);
            // The row's currency is compared with the global currency after trimming both. A
            // different currency is built from its code and cloned, and the temporary Divisa is
            // disposed when the using block ends, so only the clone is kept.
            if (brinoria.global.EW_GLOBAL._Moneda._Codigo.Trim() != tdrAsiento["DIVISA"].ToString().Trim())
            {
                using (ewbase.Divisa oDivisa = new ewbase.Divisa())
                {
                    oDivisa._Codigo = tdrAsiento["DIVISA"].ToString();
                    _oDivisa = oDivisa._Clonar();
                }
            }
            else
            {
                _oDivisa = global.EW_GLOBAL._Moneda._Clonar();
            }
            // Old and new values are set to the same loaded value, so the fields start with no
            // pending change; Save_Asiento_Lineas later calls _Update on both.
            _ewCampoDivisa._NewVal = _ewCampoDivisa._OldVal = tdrAsiento["DIVISA"].ToString();
            _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = Convert.ToDecimal(tdrAsiento["CAMBIO"]);
            _nArqueo = Convert.ToInt32(tdrAsiento["ARQUEO"]);
            _cGuid = Convert.ToString(tdrAsiento["GUID"]);
            // Trimmed here, but Load_Asiento_Lineas replaces it with the first line's _Referencia
            // whenever any lines were loaded.
            _cReferencia = (Convert.ToString(tdrAsiento["REFERENCIA"])).Trim();
            _cArchivo = Convert.ToString(tdrAsiento["ARCHIVO"]);
            _Libro = Convert.ToString(tdrAsiento["LIBRO"]);
            _nOperacion = Convert.ToInt32(tdrAsiento["OPERACION"]);
            _nTipo_mov = Convert.ToInt16(tdrAsiento["TIPO_MOV"]);
            _lISV = Convert.ToBoolean(tdrAsiento["ISV"]);
            // SE_IMPORT and SE_REPID are read only when the row's table has those columns;
            // otherwise _lExpenses and _cReportId keep their previous values.
            if (tdrAsiento.Table.Columns.Contains("SE_IMPORT"))
            {
                _lExpenses = Convert.ToBoolean(tdrAsiento["SE_IMPORT"]);
            }
            if (tdrAsiento.Table.Columns.Contains("SE_REPID"))
            {
                _cReportId = Convert.ToString(tdrAsiento["SE_REPID"]);
            }
            // A null EXPORTAR is mapped to a null date directly, because Convert.ToDateTime throws
            // on DBNull.
            if (tdrAsiento["EXPORTAR"] == DBNull.Value)
            {
                _dExportarISV = null;
            }
            else
            {
                _dExportarISV = Convert.ToDateTime(tdrAsiento["EXPORTAR"]);
            }

            _nDTS = Convert.ToInt32(tdrAsiento["DTS"]);

            // Once the header is read, the entry counts as existing and any earlier error flag is
            // cleared.
            _lEsNuevo = false;
            _lErrorAsiento = false;
        }
        /// <summary>
        /// Método privado donde se cargan todas la lineas de un asiento
        /// </summary>
        /// <param name="tdtAsientos">DataTable de un asiento con todas sus lineas</param>
        private void Load_Asiento_Lineas(DataTable tdtAsientos)
        {
            // All rows share these three lists. Each line appends its own queries to them, so all
            // VAT, retention and secondary data is fetched after the loop in one pass over the
            // lists.
            List<StringBuilder> tcIVA = new List<StringBuilder>();
            List<StringBuilder> tcRetencion = new List<StringBuilder>();
            List<StringBuilder> tcSecundarias = new List<StringBuilder>();
            // LoadLineas does nothing unless this flag is true, so it is set before the loop and
            // cleared straight after the batch load.
            _lLoadAsiento = true;
            bool lSecund = false;
            foreach (DataRow lrAsiento in tdtAsientos.Rows)
            {
                _ofrmProgreso?._PerformStep();

                IAsientosLinea oLinea = new AsientosLinea(this, lrAsiento);
                // Every row must carry a HaySecund column that converts to a boolean. The value is
                // passed to _ConsultasLoadLinea together with the lists it fills by reference.
                lSecund = Convert.ToBoolean(lrAsiento["HaySecund"]);
                ((AsientosLinea)oLinea)._ConsultasLoadLinea(ref tcIVA, ref tcRetencion, ref tcSecundarias, lSecund);
                // Lines are added in row order, which is LINEA order from the query.
                _Lineas.Add(oLinea);
            }
            LoadLineas(tcIVA, tcRetencion, tcSecundarias);
            _lLoadAsiento = false;

            // With an empty DataTable no line exists, and the reference read in Load_Asiento
            // stays.
            if (_Lineas.Count > 0)
            {
                _cReferencia = _Lineas[0]._Referencia;
            }
        }
        /// <summary>
        /// Método Privado que, una vez cargadas todas las lineas, llama a las distintas funciones encargadas de los datos secundarios
        /// </summary>
        /// <param name="tcIVA">StringBuilder</param>
        /// <param name="tcRetencion">StringBuilder</param>
        /// <param name="tcSecundarias">StringBuilder</param>
        private void LoadLineas(List<StringBuilder> tcIVA, List<StringBuilder> tcRetencion, List<StringBuilder> tcSecundarias)
        {
            // Guard that ties this method to the loading pass of Load_Asiento_Lineas.
            if (_lLoadAsiento == false)
            {
                return;
            }
            LoadLineasIVA(tcIVA);
            LoadLineasRetencion(tcRetencion);
            // Secondary data is loaded only when the global variable wl_secundar converts to true;
            // otherwise the collected secondary queries are not run.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_secundar")))
            {
                LoadLineasSecundarias(tcSecundarias);
            }
        }
        /// <summary>
        /// Método privado que carga las lineas de iva de una determinada factura
        /// </summary>        
        /// <param name="tlstConsultaIVA">List<StringBuilder></param>
        private void LoadLineasIVA(List<StringBuilder> tlstConsultaIVA)
        {
            // A null or empty list does nothing, and no table is created.
            if (tlstConsultaIVA != null && tlstConsultaIVA.Count > 0)
            {
                DataTable ldtLineasIva = new DataTable();
                DataTable ldtLineaIVA_Tmp;
                foreach (StringBuilder lsbstConsulta in tlstConsultaIVA)
                {
                    //ENVIAR A COMBINAR SOLO SI SE DIERON VALORES
                    ldtLineaIVA_Tmp = new DataTable();

                    // Each query runs into a fresh table. A query for which SQLExec returns false
                    // adds no rows, and the loop goes on with the next one.
                    if (DB.SQLExec(lsbstConsulta.ToString(), ref ldtLineaIVA_Tmp) == true)
                    {
                        // The accumulated rows are unioned with the new ones and rebuilt into a
                        // new table by __CopyToDataTable, so ldtLineasIva is replaced after each
                        // successful query.
                        ldtLineasIva = ExtensionesListados.__CopyToDataTable(ldtLineasIva.AsEnumerable().Union(ldtLineaIVA_Tmp.AsEnumerable()));
                    }
                    ldtLineaIVA_Tmp.Clear();
                    ldtLineaIVA_Tmp = null;
                }

                if (ldtLineasIva != null)
                {
                    if (ldtLineasIva.Rows.Count > 0)
                    {
                        // Only lines with both an invoice and an ASI key, on an output- or
                        // input-VAT account, take VAT data. Each such line takes the first row
                        // whose trimmed Asi matches.
                        List<IAsientosLinea> l = _Lineas.Where(l => !String.IsNullOrWhiteSpace(l._Factura) && !String.IsNullOrWhiteSpace(l._Asi) && (((AsientosLinea)l)._eTipoLinea == eTipoCuenta.IVARepercutido || ((AsientosLinea)l)._eTipoLinea == eTipoCuenta.IVASoportado)).ToList();
                        foreach (AsientosLinea loLin in l)
                        {
                            // Only the column value is trimmed before comparing; _Asi is compared
                            // as it stands. A line with no matching row keeps its VAT data
                            // unchanged.
                            DataRow ldrIVA = ldtLineasIva.AsEnumerable().Where(l => Convert.ToString(l["Asi"]).Trim() == loLin._Asi).FirstOrDefault();
                            if (ldrIVA != null)
                            {
                                loLin._LoadIVALinea(ldrIVA);
                            }
                        }
                    }
                }
                // The combined table is disposed whether or not any rows were found.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtLineasIva);
            }
        }
        /// <summary>
        /// Método privado que carga las lineas de retención de una determinada factura
        /// </summary>        
        /// <param name="tlstConsultaIVA">List<StringBuilder></param>
        private void LoadLineasRetencion(List<StringBuilder> tlstConsultaIVA)
        {
            // Follows the same pattern as LoadLineasIVA, but rows are accumulated with
            // DataTable.Merge. Lines are chosen by a non-blank Asi and a retention account type
            // alone, with no invoice needed at this point.
            if (tlstConsultaIVA != null && tlstConsultaIVA.Count > 0)
            {
                DataTable ldtLineasRet = new DataTable();
                DataTable ldtLineaRet_Tmp;
                foreach (StringBuilder lsbstConsulta in tlstConsultaIVA)
                {
                    //ENVIAR A COMBINAR SOLO SI SE DIERON VALORES
                    ldtLineaRet_Tmp = new DataTable();

                    if (DB.SQLExec(lsbstConsulta.ToString(), ref ldtLineaRet_Tmp) == true)
                    {
                        // Merge appends the temporary table's rows to the accumulated table, which
                        // takes its columns from the first table merged into it.
                        ldtLineasRet.Merge(ldtLineaRet_Tmp);
                    }
                    ldtLineaRet_Tmp.Clear();
                    ldtLineaRet_Tmp = null;
                }

                if (ldtLineasRet != null)
                {
                    if (ldtLineasRet.Rows.Count > 0)
                    {
                        List<IAsientosLinea> l = _Lineas.Where(l => !String.IsNullOrWhiteSpace(l._Asi) && (((AsientosLinea)l)._eTipoLinea == eTipoCuenta.RetencionRepercutida || ((AsientosLinea)l)._eTipoLinea == eTipoCuenta.RetencionSoportada)).ToList();
                        foreach (AsientosLinea loLin in l)
                        {
                            // Only lines that also have an invoice take a retention row, namely
                            // the first row whose trimmed Asi equals the line's _Asi.
                            if (!String.IsNullOrWhiteSpace(loLin._Factura))
                            {
                                DataRow ldrRet = ldtLineasRet.AsEnumerable().Where(l => Convert.ToString(l["Asi"]).Trim() == loLin._Asi).FirstOrDefault();
                                if (ldrRet != null)
                                {
                                    loLin._LoadRetencionLinea(ldrRet);
                                }
                            }
                            // Runs for every selected line, with or without an invoice or a
                            // matching row, but only when at least one retention row came back.
                            loLin._TipoCuentaRetencion(loLin._Cuenta);
                        }
                    }
                }

                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtLineasRet);
            }
        }
        /// <summary>
        /// Método privado que carga las lineas secundarias de una determinada factura
        /// </summary>        
        /// <param name="tlstSecundarias">List<StringBuilder></param>
        private void LoadLineasSecundarias(List<StringBuilder> tlstSecundarias)
        {
            if (tlstSecundarias != null && tlstSecundarias.Count > 0)
            {
                DataTable ldtLineasSecund = new DataTable();
                DataTable ldtLineaSecund_Tmp;
                foreach (StringBuilder lsbstConsulta in tlstSecundarias)
                {
                    //ENVIAR A COMBINAR SOLO SI SE DIERON VALORES
                    ldtLineaSecund_Tmp = new DataTable();

                    if (DB.SQLExec(lsbstConsulta.ToString(), ref ldtLineaSecund_Tmp) == true)
                    {
                        ldtLineasSecund.Merge(ldtLineaSecund_Tmp);
                    }
                    ldtLineaSecund_Tmp.Clear();
                    ldtLineaSecund_Tmp = null;
                }

                if (ldtLineasSecund != null)
                {
                    if (ldtLineasSecund.Rows.Count > 0)
                    {
                        // Gives the distinct asi values, trimmed. For example, rows with asi "A1",
                        // "A1" and "B2" give ["A1", "B2"].
                        List<string> lstAsiSecund = ldtLineasSecund.AsEnumerable()
                            .GroupBy(r => r.Field<string>("asi"))
                            .Select(gg => gg.First().Field<string>("asi").Trim())
                            .ToList();
                        // Picks the lines whose _Asi equals one of those values. So the filter
                        // below finds at least one row for each picked line, which CopyToDataTable
                        // needs because it throws on an empty sequence.
                        List<IAsientosLinea> l = _Lineas.Where(l => lstAsiSecund.Contains(l._Asi)).ToList();
                        foreach (AsientosLinea loLin in l)
                        {
                            // Unlike VAT and retention, each line gets a table holding all its
                            // matching rows. The table is disposed right after the line has loaded
                            // it.
                            DataTable ldtSecund = ldtLineasSecund.AsEnumerable().Where(l => Convert.ToString(l["Asi"]).Trim() == loLin._Asi).CopyToDataTable();
                            if (ldtSecund != null)
                            {
                                loLin._LoadSecundariasLinea(ldtSecund);
                            }
                            brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtSecund);
                        }
                    }
                }

                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtLineasSecund);
            }
        }
      
        /// <summary>
        /// Método que realiza la grabación de todas las lineas de un determinado asiento
        /// </summary>
        /// <returns>True si la grabación se llevó a cabo correctamente, False en caso contrario</returns>        
        private bool Save_Asiento_Lineas()
        {
            // Starts false, so the method returns false when there are no lines or when a form is
            // attached and the entry is read-only.
            bool lTodoBien = false;
            if (_Lineas.Count > 0)
            {
                // Saves when no form is attached or the form is not read-only. Before saving, a
                // last line with a blank account is removed with _Delete(false).
                if ((_oForm == null) || (_oForm != null && !_Solo_Lectura))
                {
                    //CHECK PARA BORRAR LINEA EN EL CASO DE QUE NO SE INTRODUZCA UNA CUENTA EN LA NUEVA LINEA INSERTADA
                    if (String.IsNullOrWhiteSpace(_Lineas[_Lineas.Count - 1]._Cuenta)) _Lineas[_Lineas.Count - 1]._Delete(false);

                    foreach (IAsientosLinea loLineaAsiento in _Lineas)
                    {
                        _ofrmProgreso?._PerformStep();

                        // Saving stops at the first line whose _Save returns false. Later lines
                        // are not saved, and lTodoBien stays false.
                        lTodoBien = loLineaAsiento._Save();
                        if (lTodoBien == false)
                        {
                            break;
                        }
                    }

                    // Cadastral data is saved only when the first entry has type "R". Every entry
                    // is then saved, and their results do not affect the return value.
                    if (lTodoBien && _oDatosReferenciaCatastral != null && _oDatosReferenciaCatastral.Count > 0 && _oDatosReferenciaCatastral[0]._Tipo == "R")
                    {
                        foreach (IAsientosDatosReferenciaCatastral oAsientosDatosReferenciaCatastral in _oDatosReferenciaCatastral)
                        {
                            oAsientosDatosReferenciaCatastral._Save();
                        }
                    }

                    // EOS data is saved only when the current company works with EOS and the
                    // collection exists; individual results are not checked.
                    if ((lTodoBien == true && brinoria.global.EW_GLOBAL._Empresa._TrabajaEOS) && _oDatosEOS != null)
                    {
                        foreach (IAsientosDatosEOS oAsientosDatosEOS in _oDatosEOS)
                        {
                            oAsientosDatosEOS._Save();
                        }
                    }

                    //ACTUALIZAMOS LA DIVISA DE LA CUENTA LIBRE
                    if (lTodoBien == true)
                    {
                        // After every line has saved, the currency and exchange-rate fields write
                        // their values through _Update.
                        _ewCampoDivisa._Update();
                        _ewCampoCambio._Update();
                    }

                    // Runs whenever the flag is set to true, whether or not the lines saved.
                    if (_lFechaFacturaChanged != null && _lFechaFacturaChanged.Value)
                    {
                        ActualizarFechaFacturaGestion();
                    }
                }
            }

            // True only when every line's _Save returned true.
            return lTodoBien;
        }
        #endregion
    }
}
