// Written from its caller, the note updating process ActualizacionPagaresCobro, which after
// posting a received note's collection (or its discount) marks the note's collection forecasts as
// collected, as PagarePago._ActualizarCamposPagoEnPrevis does for the notes issued: the forecasts
// of PREVI_CL that carry the note (EMPRESA, CLIENTE, PAGARE) get the entry (ASIENTO, ASI), the
// collection date (COBRO), the bank (BANCO) and, for a discount, the discount date (FECHADES).
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;

namespace brinoria.contabilidad
{
    public partial class PagareCobro
    {
        public bool _ActualizarCamposCobroEnPreviCls(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null)
        {
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@asi", tcAsi, SqlDbType.VarChar),
                new DB.QueryParams("@cobro", tdFechaAsiento.ToString("yyyy-MM-dd"), SqlDbType.DateTime),
                new DB.QueryParams("@banco", tcCuentaContableBanco ?? string.Empty, SqlDbType.VarChar),
                new DB.QueryParams("@empresa", _Empresa, SqlDbType.VarChar),
                new DB.QueryParams("@cliente", _Cliente, SqlDbType.VarChar),
                new DB.QueryParams("@pagare", _Pagare, SqlDbType.VarChar)
            };
            string lcDescuento = string.Empty;
            if (tdFechaDescuento.HasValue)
            {
                lcDescuento = ", FECHADES = @fechades";
                llParametros.Add(new DB.QueryParams("@fechades", tdFechaDescuento.Value.ToString("yyyy-MM-dd"), SqlDbType.DateTime));
            }

            bool llOk = DB.SQLExecParams("UPDATE " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                                         " SET ASIENTO = 1, ASI = @asi, COBRO = @cobro, BANCO = @banco" + lcDescuento +
                                         " WHERE EMPRESA = @empresa AND CLIENTE = @cliente AND PAGARE = @pagare", llParametros);
            if (!llOk)
                _Error_Message = "No se pudieron actualizar los campos de cobro en las previsiones del pagaré " + Convert.ToString(_Pagare).Trim() +
                                 " del cliente " + Convert.ToString(_Cliente).Trim() + "." + Environment.NewLine + Environment.NewLine + DB.Error_Message;
            return llOk;
        }
    }
}
