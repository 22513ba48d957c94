/*
 * Generates numeric codes for a single-key maintenance table, optionally under a prefix. The
 * constructor takes the code length from the `_Codigo` column's maximum length and rejects
 * unusable setups. Incremental generation reads the largest all-digit code, adds one and pads it,
 * stopping when the prefix's range of nines is exhausted. A separate query instead finds the first
 * free code after an existing one.
 */
namespace brinoria.ewbase
{
    public class GeneradorCodigosMantenimientos<T> where T : ewMante
    {
        private readonly T _mante;
        private readonly int _longitudCodigo;
        private readonly string _prefijo;

        public GeneradorCodigosMantenimientos(T mante, string prefijo)
        {
            if (mante == null)
            {
                throw new System.NotSupportedException();
            }
            _mante = mante;
            _prefijo = prefijo ?? string.Empty;
            _longitudCodigo = _mante._GetMaxLength("_Codigo");
            // At least one digit position must remain after the prefix, e.g. a length of 6 with
            // prefix "ABCDEF" throws.
            if (_prefijo.TrimEnd().Length >= _longitudCodigo)
            {
                throw new System.NotSupportedException("Longitud del prefijo igual o superior a la longitud del código");
            }
            if (_mante._Multiclave)
            {
                throw new System.NotSupportedException("Generador no compatible con mantenimientos multiclave");
            }
        }

        public virtual string ObtenerPrefijoPorDefecto()
        {
            return "";
        }

        public virtual bool EsPrefijoDeSistema(string codigo)
        {
            return false;
        }

        public virtual bool EsValorDeCodigoMaximo(string codigo)
        {
            // The comparison is ordinal on strings against the prefix padded with nines: prefix
            // "12" with length 5 gives "12999", and any code at or above that counts as the
            // maximum.
            return this._prefijo.TrimEnd().PadRight(this._longitudCodigo, '9').CompareTo(codigo) <= 0;
        }

        public virtual string ObtenerCodigoMaximo()
        {
            string cCodigo = "";
            System.Data.DataTable dt = new System.Data.DataTable();
            // Only codes made entirely of digits count, since '%[^0-9]%' matches any code
            // containing a non-digit. A prefix also limits rows to codes starting with it, with
            // quotes doubled.
            brinoria.db.DB.SQLExec("select max(codigo) as maximo, count(codigo) as numero from " + brinoria.db.DB.SQLDatabase(_mante._DataBase, _mante._Tabla) + " where codigo not like '%[^0-9]%' " +
                (!string.IsNullOrWhiteSpace(this._prefijo) ? " and codigo like '" + this._prefijo.Trim().Replace("'", "''") + "%'" : " "), ref dt, 0, false);
            if (dt.Rows.Count > 0)
            {
                cCodigo = System.Convert.ToString(dt.Rows[0]["maximo"]);
            }
            // When no code matches, the result is the prefix followed by zeros, minus one, so the
            // next increment lands on the first code. For example, prefix "12" with length 5 gives
            // 12000 − 1 = 11999; an empty prefix gives −1, which increments to "00000".
            if (string.IsNullOrWhiteSpace(cCodigo))
            {
                cCodigo = System.Convert.ToString(System.Convert.ToInt64(this._prefijo + new string('0', this._longitudCodigo - this._prefijo.TrimEnd().Length)) - 1);
            }
            return cCodigo;
        }

        public virtual bool ObtenerCodigoRellenoHuecos(string prefijo, out string primerHueco)
        {
            string cSql;
            System.Data.DataTable dt = new System.Data.DataTable();
            string sFiltro = !string.IsNullOrWhiteSpace(prefijo) ? " and codigo like '" + prefijo.Trim().Replace("'", "''") + "%'" : " ";
            int iLongParteNum = this._longitudCodigo - prefijo.TrimEnd().Length;
            // The numeric part is kept to at least one digit; `sMaxNum` is that many nines and
            // caps the rows read on the second side of the query.
            iLongParteNum = System.Math.Max(iLongParteNum, 1);
            string sMaxNum = new string('9', iLongParteNum);
            bool lExito = false;
            primerHueco = string.Empty;
            // Each code plus one, minus the existing codes, leaves free successors, and the
            // smallest is taken. For example, codes 1, 2 and 4 give candidates 2, 3 and 5, of
            // which 3 and 5 remain, so the result is 3.
            cSql = "SELECT TOP(1) COALESCE(DATOS.CODIGO, '') AS CODIGO " +
                "FROM ( " +
                "SELECT  C1.CODIGO " +
                "FROM (select CODIGO + Convert(bigint, 1) as CODIGO FROM " + brinoria.db.DB.SQLDatabase(_mante._DataBase, _mante._Tabla) + "  where codigo not like '%[^0-9]%' " + sFiltro + ") C1 " +
                "EXCEPT " +
                "SELECT C2.CODIGO FROM(select TOP(" + sMaxNum + ") CODIGO " +
                " FROM " + brinoria.db.DB.SQLDatabase(_mante._DataBase, _mante._Tabla) + "  where codigo not like '%[^0-9]%' " + sFiltro + ") C2 " +
                ") DATOS " +
                "ORDER BY CODIGO ASC ";

            if (brinoria.db.DB.SQLExec(cSql, ref dt, 0, false) && dt.Rows.Count > 0)
            {
                // The query yields a number, so it is padded back to the code length, e.g. 3
                // becomes "0003" for length 4.
                primerHueco = System.Convert.ToString(dt.Rows[0]["CODIGO"]).PadLeft(this._longitudCodigo, '0');
                lExito = true;
            }
            return lExito;
        }

        public virtual bool ObtenerNuevoCodigoIncremental(string prefijo, out string nuevoCodigo)
        {
            string cMaxCodigo = this.ObtenerCodigoMaximo();
            // Once the range is exhausted, the maximum is returned unchanged with false, and no
            // code is generated.
            if (this.EsValorDeCodigoMaximo(cMaxCodigo))
            {
                nuevoCodigo = cMaxCodigo;
                return false;
            }
            // Parsing as a number drops leading zeros, so the result is padded back to the code length: "0041" becomes "0042".
            nuevoCodigo = (System.Convert.ToInt64(cMaxCodigo) + 1).ToString().PadLeft(this._longitudCodigo, '0');
            return true;
        }
    }
}
