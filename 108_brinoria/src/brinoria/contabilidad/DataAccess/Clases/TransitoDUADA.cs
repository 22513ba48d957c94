/*
 * Runs lookups for DUA transit entries. It finds the supplier invoice linked to an entry number
 * and reads single fields of suppliers, VAT types and entries from GESTION through DB.SQLValor and
 * DB.SQLREGValor. Each method is an independent query with no shared state.
 */
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;

namespace Brinoria.contabilidad.DataAccess.Clases
{
    /// <summary>
    /// Implementación para acceder a datos de BD
    /// 
    /// </summary>
    public class TransitoDUADA : DocumentoBaseDA, ITransitoDUADA
    {
        public DataTable _GetFacturaPorAsi(string asi, string tcDataBase, string tcTabla)
        {
            // The one @asi parameter is matched against both asi_trans and asi_dua, so an invoice
            // linked either way is found. The table is returned even when it is empty.
            string lcQuery = "Select proveedor, numero From " + DB.SQLDatabase(tcDataBase, tcTabla) + " Where asi_trans = @asi or asi_dua = @asi";
            List<DB.QueryParams> lqParametros = new List<DB.QueryParams> {
                new DB.QueryParams("@asi", asi, SqlDbType.Char)
            };
            DataTable loDatos = new DataTable();
            DB.SQLExecParams(lcQuery, ref loDatos, lqParametros);
            return loDatos;
        }
        public string _SetCuentaTran_GetContraparProveedor(string proveedor)
        {
            return DB.SQLValor("proveed", "codigo", proveedor, "contrapar", "GESTION").ToString();
        }
        public bool _EsValidoIvasDUA_GetInmovilTipoIva(string tipoIva)
        {
            return Convert.ToBoolean(DB.SQLValor("tipo_iva", "codigo", tipoIva, "inmovil", "GESTION"));
        }
        /// <summary>
        /// Both _Load_GetAsi methods read asi back from the asientos row keyed by that same asi, so
        /// they return the input value when the entry exists.
        /// </summary>
        public string _Load_GetAsi_AsientoAsiTrans(string asiTrans)
        {
            return DB.SQLValor("asientos", "asi", asiTrans, "asi", "GESTION").ToString();
        }
        public string _Load_GetAsi_AsientoAsiDUA(string asiDUA)
        {
            return DB.SQLValor("asientos", "asi", asiDUA, "asi", "GESTION").ToString();
        }
        public int _OtherValidations_GetTipoTipoIva(object tipoIva)
        {
            // tipoIva goes through ToString before the lookup, so a null argument throws.
            return Convert.ToInt32(DB.SQLValor("TIPO_IVA", "CODIGO", tipoIva.ToString(), "TIPO", "GESTION"));
        }

        public Dictionary<string, object> _GetPropsProveedor(string proveedor)
        {
            Dictionary<string, object> dicRetorno = DB.SQLREGValor("proveed", "codigo", proveedor, "GESTION");
            // Only the recargo and comunitari fields are kept, renamed to Recargo and
            // TipoProveedor. The dictionary indexer throws if either key is missing from the
            // returned record.
            Dictionary<string, object> dicRecargo = new Dictionary<string, object>() { { "Recargo", dicRetorno["recargo"] }, { "TipoProveedor", dicRetorno["comunitari"] }};
            return dicRecargo;
        }
    }
}
