// Written from its callers (AsientosCobrosGenerador, frmAsientosCobros, PrevisionCobro, the
// exchange-difference process): the collections twin of AsientosPagosGeneradorLinea.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public class AsientosCobrosGeneradorLinea : AsientosPrevisionesGeneradorLinea
    {
        private Cliente _oCliente;

        public AsientosCobrosGeneradorLinea()
        {
        }

        public AsientosCobrosGeneradorLinea(AsientosPrevisionesGenerador tacGenerador) : base(tacGenerador)
        {
        }

        public Cliente _Cliente
        {
            get { return _oCliente; }
        }

        /// <summary>The unpaid-receipt counter of the forecast, part of its key (PREVI_CL.IMPAGADO).</summary>
        public int _Impagado { get; set; }

        /// <summary>
        /// The customer's fixed rate replaces the header's when its currency is the line's, the rate
        /// is positive and its limit date is unset or later than the header date.
        /// </summary>
        protected override void _CargarValoresDivisa(string tcCuenta)
        {
            Cliente oCliente = new Cliente(tcCuenta);

            base._CargarValoresDivisa(tcCuenta);

            _CambioFijo = false;
            _oCliente = null;

            if (oCliente._Existe_Registro())
            {
                if ((!String.IsNullOrEmpty(oCliente._Moneda) && oCliente._Cambio > 0 && oCliente._Moneda == _Divisa) && (oCliente._FechaLimiteCambio == null || oCliente._FechaLimiteCambio == DateTime.MinValue || oCliente._FechaLimiteCambio > _CabeceraPrevisiones._Fecha))
                {
                    _Cambio = oCliente._Cambio;
                    _CambioFijo = true;
                }
                _oCliente = oCliente;
            }
        }

        /// <summary>
        /// Returns the account's name when it is a customer, debtor or bank-charges account, else
        /// an empty string.
        /// </summary>
        public override string _Validar_Cuenta(string tcCuenta)
        {
            DataTable tDatos = new DataTable();
            List<DB.QueryParams> loParams = new List<DB.QueryParams> { new DB.QueryParams("@cuenta", tcCuenta, SqlDbType.NVarChar) };
            List<string> laPrefijos = new List<string> { Prefijo("wc_GtosBanc"), Prefijo("wc_cliente"), Prefijo("wc_deudor") };
            foreach (DataRow oRow in CONTABILIDAD._PrefijosClientes().Rows)
            {
                laPrefijos.Add(Convert.ToString(oRow["codigo"]).TrimEnd());
            }
            List<string> laCondiciones = new List<string>();
            for (int i = 0; i < laPrefijos.Count; i++)
            {
                laCondiciones.Add("codigo LIKE @prefijo" + i);
                loParams.Add(new DB.QueryParams("@prefijo" + i, laPrefijos[i] + "%", SqlDbType.NVarChar));
            }
            string cSql = " SELECT nombre FROM " + DB.SQLDatabase("GESTION", "CUENTAS") +
                          " WHERE codigo = @cuenta AND (" + string.Join(" OR ", laCondiciones) + ")";

            DB.SQLExecParams(cSql, ref tDatos, loParams);
            if (tDatos != null && tDatos.Rows.Count > 0)
                return tDatos.Rows[0]["nombre"].ToString();
            return String.Empty;
        }

        private static string Prefijo(string tcVariable)
        {
            string lcCuenta = Convert.ToString(EW_GLOBAL._GetVariable(tcVariable)).Trim();
            return lcCuenta.Length > 2 ? lcCuenta.Substring(0, 2) : lcCuenta;
        }
    }
}
