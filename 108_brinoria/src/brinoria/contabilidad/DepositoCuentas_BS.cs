/*
 * Holds one line of the DC_BS table for a company and design code, filled either from a query row
 * or property by property. _Delete removes the matching rows. _Insert writes the key, code, memo
 * and balance columns, and _Save only inserts.
 */
using brinoria.db;
using System;
using System.Data;

namespace brinoria.contabilidad
{
    public class DepositoCuentas_BS
    {
        public string _Empresa { get; set; } = string.Empty;
        public string _CodigoDiseno { get; set; } = string.Empty;
        public string _Definicion { get; set; } = string.Empty;
        public string _CodigoDepositoCuentas { get; set; } = string.Empty;
        public string _CodigoImpuestoSociedades { get; set; } = string.Empty;
        public string _Memoria { get; set; } = string.Empty;
        public decimal _SaldoActual { get; set; }
        public decimal _SaldoAnterior { get; set; }
        public bool _ReadOnly { get; set; }
        public string _Padre { get; set; } = string.Empty;
        public string _ActivoPasivo { get; set; } = string.Empty;
        public string _FormulaCuenta { get; set; } = string.Empty;
        public bool _ColorActual { get; set; }
        public bool _ColorAnterior { get; set; }

        public DepositoCuentas_BS()
        {
        }

        /// <summary>
        /// Every column named here must exist in the row. Convert.ToString maps DBNull to an empty
        /// string, while Convert.ToDecimal and Convert.ToBoolean throw on it.
        /// </summary>
        public DepositoCuentas_BS(DataRow tdrItem)
        {
            this._Empresa = Convert.ToString(tdrItem["CODIGO"]);
            this._CodigoDiseno = Convert.ToString(tdrItem["CODIGODIS"]);
            this._Definicion = Convert.ToString(tdrItem["DEFINICION"]);
            this._CodigoDepositoCuentas = Convert.ToString(tdrItem["CODIGODC"]);
            this._CodigoImpuestoSociedades = Convert.ToString(tdrItem["CODIGOIS"]);
            this._Memoria = Convert.ToString(tdrItem["MEMORIA"]);
            this._SaldoActual = Convert.ToDecimal(tdrItem["EJERCICIO"]);
            this._SaldoAnterior = Convert.ToDecimal(tdrItem["EJERCICIOA"]);
            // Editable only when FC is exactly "C" and FET is false: FC "F" with FET false is
            // read-only, and so is FC "C" with FET true.
            this._ReadOnly = Convert.ToString(tdrItem["FC"]) != "C" || Convert.ToBoolean(tdrItem["FET"]);
            this._Padre = Convert.ToString(tdrItem["PARE"]);
            this._FormulaCuenta = Convert.ToString(tdrItem["FC"]);
            this._ActivoPasivo = Convert.ToString(tdrItem["AP"]);
            this._ColorActual = Convert.ToBoolean(tdrItem["COLORACTUAL"]);
            this._ColorAnterior = Convert.ToBoolean(tdrItem["COLORANTERIOR"]);
        }

        protected internal bool _Delete()
        {
            // Removes every row with this company and design code, not just one.
            string vcSql = "Delete from " + DB.SQLDatabase("GESTION", "DC_BS") + " Where codigo = " + DB.SQLString(_Empresa) +
                           "  and codigodis = " + DB.SQLString(_CodigoDiseno);

            return DB.SQLExec(vcSql);
        }

        protected internal bool _Insert()
        {
            // Only these seven columns are written; the definition, parent, AP, FC and colour
            // values held here are not stored.
            string vcSql = "Insert Into " + DB.SQLDatabase("GESTION", "DC_BS") +
                           " (CODIGO, CODIGODIS, CODIGODC, CODIGOIS, MEMORIA, EJERCICIO, EJERCICIOA ) " +
                           " Values(" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_CodigoDiseno) + ", " +
                           DB.SQLString(_CodigoDepositoCuentas) + ", " + DB.SQLString(_CodigoImpuestoSociedades) + ", " +
                           DB.SQLString(_Memoria) + ", " + DB.SQLString(_SaldoActual) + ", " +
                           DB.SQLString(_SaldoAnterior) + ") ";

            return DB.SQLExec(vcSql);
        }

        /// <summary>
        /// An insert only, with no update or delete of its own.
        /// </summary>
        protected internal bool _Save()
        {
            return _Insert();
        }
    }
}
