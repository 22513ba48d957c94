/*
 * Sets up the payment lines of a forecast entry. When currency values are loaded for an account, a
 * supplier is looked up by that code, and its own exchange rate is used as a fixed rate if it
 * applies. Payment-line accounts are checked by a SQL query that returns the account name only
 * when the code starts with an allowed prefix.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public class AsientosPagosGeneradorLinea : AsientosPrevisionesGeneradorLinea
    {
        private brinoria.docscompra.Proveedor _oProveedor;

        public AsientosPagosGeneradorLinea()
        {
        }

        public AsientosPagosGeneradorLinea(brinoria.contabilidad.AsientosPrevisionesGenerador tacGenerador) : base(tacGenerador)
        {
        }

        public brinoria.docscompra.Proveedor _Proveedor
        {
            get
            {
                return _oProveedor;
            }
        }

        protected override void _CargarValoresDivisa(string tcCuenta)
        {
            brinoria.docscompra.Proveedor oProveedor;

            oProveedor = new brinoria.docscompra.Proveedor(tcCuenta);

            base._CargarValoresDivisa(tcCuenta);

            // The fixed-rate flag and the cached supplier are reset on each call, so a previous
            // account's supplier never carries over.
            _CambioFijo = false;
            _oProveedor = null;

            if (oProveedor._Existe_Registro()==true)
            {
                // The supplier rate applies only if its currency is set and equals the line
                // currency, its rate is positive, and its limit date is empty, MinValue or
                // strictly after the header date. A limit equal to the header date does not apply.
                if ((String.IsNullOrEmpty(oProveedor._Moneda) == false && oProveedor._Cambio > 0 && oProveedor._Moneda == _Divisa) && (oProveedor._FechaLimiteCambio == null || oProveedor._FechaLimiteCambio == System.DateTime.MinValue || oProveedor._FechaLimiteCambio > _CabeceraPrevisiones._Fecha))
                {
                    // Si es mayor de la fecha de la cabecera, entonces usamos el canvio del proveedor
                    _Cambio = oProveedor._Cambio;
                    _CambioFijo = true;
                }

               // The supplier is kept even when its rate was not applied.
               _oProveedor = oProveedor;
            }
        }

        public override string _Validar_Cuenta(string tcCuenta)
        {
            DataTable tDatos;
            string cSql;

            tDatos = new DataTable();

            // Only the first three characters of each configured account are used as a prefix, so
            // "4000001" matches codes starting "400".
            cSql = " SELECT nombre FROM " +
                   DB.SQLDatabase("GESTION", "CUENTAS") +
                   "  WHERE codigo = " + DB.SQLString(tcCuenta) +
                   " AND (codigo like '" + EW_GLOBAL._GetVariable("wc_GtosBanc").ToString().Trim().Substring(0, 3).Replace("'", "''") + "%'" +
                   " OR  codigo like '" + EW_GLOBAL._GetVariable("wc_remupenpag").ToString().Trim().Substring(0, 3).Replace("'", "''") + "%'" +
                   " OR  codigo like '" + EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Substring(0, 3).Replace("'", "''") + "%'" +
                   " OR  codigo like '" + EW_GLOBAL._GetVariable("wc_acreed").ToString().Trim().Substring(0, 3).Replace("'", "''") + "%' ";

            foreach (System.Data.DataRow oRow in CONTABILIDAD._PrefijosProveedores().Rows)
            {
                cSql += " OR CODIGO LIKE '" + Convert.ToString(oRow["codigo"]).TrimEnd().Replace("'", "''") + "%' ";
            }

            foreach (System.Data.DataRow oRow in CONTABILIDAD._CuentasDeudaCortoLargoPlazo().Rows)
            {
                cSql += " OR CODIGO LIKE '" + Convert.ToString(oRow["codigo"]).TrimEnd().Replace("'", "''") + "%' ";
            }


            // The closing parenthesis groups every prefix alternative, so the exact code match
            // applies to all of them.
            cSql += ")";

            DB.SQLExec(cSql, ref tDatos);
            // An empty string means the account was not found or has no allowed prefix.
            if (tDatos != null && tDatos.Rows.Count > 0)
                return tDatos.Rows[0]["nombre"].ToString();
            else
                return String.Empty;
        }

    }
}
