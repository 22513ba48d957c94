/*
 * Finds a free account code under a given prefix by scanning a table of existing codes for the
 * first gap. If there is no gap, it falls back to one past the last code. Every code is padded to
 * the configured digit width.
 */
using brinoria.@global;
using System;
using System.Data;

namespace CallaBex.S50.SageExpenses.Negocio
{
    public class MetodosAuxiliaresSincro
    {
        /// <summary>
        /// Code width, read once per instance from the global field-length settings.
        /// </summary>
        private int lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));


        /// <summary>
        /// Gaps are found by comparing each CODIGO with its predecessor plus one, so rows should
        /// arrive sorted ascending. tcCuenta needs at least three characters for the prefix test.
        /// Example at width 8 with tcCuenta "430": rows 43000000, 43000001, 43000003 give 43000002.
        /// </summary>
        public string _GetPrimeraCuentaPosible(DataTable loDt, string tcCuenta)
        {
            //Si la tabla esta vacia, salimos
            if (loDt == null || loDt.Rows.Count == 0)
            {
                return string.Empty;
            }
            string lcCodigoConLibres = string.Empty;
            string lcCodigoSiguente = string.Empty;

            //Buscamos el primer hueco de la cuenta.
            foreach (DataRow lr in loDt.Rows)
            {
                lcCodigoConLibres = Convert.ToString(lr["CODIGO"]).TrimEnd();
                if (string.IsNullOrEmpty(lcCodigoSiguente))
                {
                    // The first row is compared with tcCuenta padded to full width. If they
                    // differ, that padded code is returned at once, without the prefix check.
                    var lcCodigoDefecoto = tcCuenta.PadRight(this.lnDigitos, '0');
                    //Si es una cuenta vacía, que no es el mismo numero que la devuelta de la clase, retornamosla
                    if (lcCodigoConLibres != lcCodigoDefecoto)
                    {
                        return lcCodigoDefecoto;
                    }
                }
                else
                {
                    lcCodigoSiguente = this.IncrementarCodigoCuenta(lcCodigoSiguente, this.lnDigitos);
                    if (lcCodigoConLibres != lcCodigoSiguente && lcCodigoSiguente.StartsWith(tcCuenta.Substring(0,3)))
                    {
                        return lcCodigoSiguente;
                    }                    
                }
                lcCodigoSiguente = lcCodigoConLibres;
            }

            //Si no encotramos huecos, devolvemos la ultima
            var lcCodigoUltimo = Convert.ToString(loDt.Rows[loDt.Rows.Count - 1]["CODIGO"]).TrimEnd();
            lcCodigoSiguente = this.IncrementarCodigoCuenta(lcCodigoUltimo, this.lnDigitos);
            // Returns empty when incrementing leaves the prefix. For example, at width 8, 43099999
            // becomes 43100000, which no longer starts with "430".
            if (!lcCodigoSiguente.StartsWith(tcCuenta.Substring(0, 3)))
            {
                return string.Empty;
            }
            return lcCodigoSiguente;
        }

        /// <summary>
        /// Pads right with zeros before adding one, so "4301" at width 8 becomes 43010000 and then
        /// 43010001. A non-numeric code comes back padded but not incremented.
        /// </summary>
        private string IncrementarCodigoCuenta(string codigoCuenta, int anchoDigitos)
        {
            codigoCuenta = codigoCuenta.TrimEnd().PadRight(anchoDigitos, '0');
            if (long.TryParse(codigoCuenta, out long codigoCuentaNum))
            {
                return (codigoCuentaNum + 1).ToString().PadLeft(anchoDigitos, '0');
            }
            return codigoCuenta;
        }
    }
}
