/*
 * Series-side queries and navigation for one record: counting a client's purchased articles by
 * family, opening the sales or deposit document a series was delivered on, and writing series
 * lines into the REGUSER and TRASPSER tables. _Navegar_a_Venta reads the record's alb_venta or
 * alb_depo field and splits it into number and letter. It then calls
 * _ComprobarAlbaranSerieEnEjercicio or _ComprobarDepositoSerieEnEjercicio, and only when that
 * returns true does it click a navigation button. Both check methods search the document header
 * table first, then the series link table, then the header again, and report failure through a ref
 * message. SQL text is built by string concatenation, with values passed through DB.SQLString.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Data;

namespace brinoria.serie
{
    public partial class Serie : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Returns one row per family with the number of COMPRAS rows for the client, named through
        /// a left join so that families missing from FAMILIAS still appear with a null name.
        /// </summary>
        public DataTable _Series_Vendidas_Familia(string tcCliente, string tcFamilia = "")
        {
            DataTable ldtDatos = new DataTable();
            string sql = string.Empty;
            sql = "SELECT a.FAMILIA, b.NOMBRE as NOMBRE_FAMILIA, COUNT(a.ARTICULO) as UNIDADES" +
                $" FROM {DB.SQLDatabase("COMUNES", "COMPRAS")} AS a" +
                $" LEFT JOIN {DB.SQLDatabase("GESTION", "FAMILIAS")} AS b ON a.FAMILIA = b.CODIGO" +
                $" WHERE a.CLIENTE = {DB.SQLString(tcCliente)}";

            // A null, empty or blank family means no family filter, so every family of the client
            // is counted.
            if (!string.IsNullOrWhiteSpace(tcFamilia))
            {
                sql = $"{sql} AND a.FAMILIA = {DB.SQLString(tcFamilia)}";
            }

            sql = $"{sql} group by a.FAMILIA, b.nombre";
            // The CASE key sorts families that have no name in FAMILIAS after all named ones, and
            // named ones alphabetically.
            sql = $"{sql} order by case when b.NOMBRE is null then 1 else 0 end, b.NOMBRE";

            // When the query fails, a fresh empty table is returned rather than whatever SQLExec
            // left in ldtDatos.
            if (DB.SQLExec(sql, ref ldtDatos))
            {
                return ldtDatos;
            }

            return new DataTable();
        }

        /// <summary>
        /// Opens the document a series was delivered on and, on any failure, writes a message into
        /// tcError; the two check methods decide whether a button is clicked at all.
        /// </summary>
        public void _Navegar_a_Venta(ref string tcError)
        {
            string lcMensaje = "";
            string lcAlbaran = "";
            string lcNumero = "";
            string lcLetra = "";
            string lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            bool lbVenta = false;

            // Convert.ToString gives an empty string for null and PadRight(12) adds only spaces,
            // so a blank alb_venta stays blank and the code falls back to alb_depo; lbVenta then
            // selects the deposit branch below.
            lcAlbaran = Convert.ToString(_Campo("alb_venta")).TrimEnd().PadRight(12);
            if (string.IsNullOrWhiteSpace(lcAlbaran))
            {
                lbVenta = true;
                lcAlbaran = Convert.ToString(_Campo("alb_depo")).TrimEnd().PadRight(12);
            }

            // After padding, the value has at least 12 characters, so the last two become the
            // letter and the rest the number; for example "      1234AB" gives number "      1234"
            // and letter "AB".
            if (lcAlbaran.Length > 2)
            {
                lcNumero = lcAlbaran.Substring(0, lcAlbaran.Length - 2);
                lcLetra = lcAlbaran.Substring(lcAlbaran.Length - 2);
            }

            // Both fields blank, or a series with no _Codigo, stops here without querying.
            if (string.IsNullOrWhiteSpace(lcAlbaran) || string.IsNullOrWhiteSpace(_Codigo))
            {
                lcMensaje = "La serie o el número del documento no se han definido.";
            }
            else if (lbVenta)
            {
                // The deposit check also filters on this series code, so navigation happens only
                // when the document holds this series.
                if (_ComprobarDepositoSerieEnEjercicio(lcNumero, ref lcMensaje, lcLetra, _Codigo))
                {
                    using (brinoria.botones.Clases.btNavegarDeposito lbtBoton = new brinoria.botones.Clases.btNavegarDeposito())
                    {
                        lbtBoton._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
                        lbtBoton._Empresa = lcEmpresa;
                        lbtBoton._Numero = lcNumero;
                        lbtBoton._Letra = lcLetra;
                        // PerformClick runs the button's navigation inside the using block, before
                        // the button is disposed.
                        lbtBoton.PerformClick();
                    }
                }

                // Any message set by the check gets advice to change the fiscal year appended.
                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    lcMensaje = $"{lcMensaje} Cambie de ejercicio para navegar al mismo.";
                }
            }
            else
            {
                if (_ComprobarAlbaranSerieEnEjercicio(lcNumero, ref lcMensaje, lcLetra, _Codigo))
                {
                    using (brinoria.botones.Clases.btNavegarAlbaran lbtBoton = new brinoria.botones.Clases.btNavegarAlbaran())
                    {
                        lbtBoton._TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Ventas;
                        lbtBoton._Empresa = lcEmpresa;
                        lbtBoton._Numero = lcNumero;
                        lbtBoton._Letra = lcLetra;
                        lbtBoton.PerformClick();
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    lcMensaje = $"{lcMensaje} Cambie de ejercicio para navegar al mismo.";
                }
            }

            // tcError is left unchanged on success, so a caller should reset it before calling if
            // it reuses the variable.
            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                tcError= lcMensaje;
            }
        }

        public void _Navegar_a_Compra(ref string tcError)
        {
        }

        /// <summary>
        /// Returns true when a D_ALBVEN row matches the number, the consolidated company filter and
        /// the optional letter and series. Otherwise it looks in VENSER and, if the series is
        /// listed there, confirms that the document header exists; every false result sets
        /// toMensajeError.
        /// </summary>
        public bool _ComprobarAlbaranSerieEnEjercicio(string lcNumero, ref string toMensajeError, string lcLetra = "", string lcSerie = "")
        {
            bool lbRetorno = false;
            DataTable ldatDatos = new DataTable();
            string lcOrden = string.Empty;

            lcOrden = "select * " +
                      $"from {DB.SQLDatabase("GESTION", "D_ALBVEN")} " +
                      $"where NUMERO = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                      $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

            if (!string.IsNullOrWhiteSpace(lcLetra))
            {
                lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
            }

            if (!string.IsNullOrWhiteSpace(lcSerie))
            {
                lcOrden = $"{lcOrden} and SERIE = {DB.SQLString(lcSerie)}";
            }

            // The boolean result of SQLExec is not used; only a non-null table with rows counts as
            // found.
            DB.SQLExec(lcOrden, ref ldatDatos);

            if (ldatDatos != null && ldatDatos.Rows.Count > 0)
            {
                lbRetorno = true;
            }

            // The header had no match, so the series is searched for in VENSER, where the document
            // number sits in the ALBARAN column.
            if (!lbRetorno)
            {
                ldatDatos = new DataTable();
                lcOrden = "select * " +
                          $"from {DB.SQLDatabase("GESTION", "VENSER")} " +
                          $"where ALBARAN = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                          $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

                if (!string.IsNullOrWhiteSpace(lcLetra))
                {
                    lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
                }

                if (!string.IsNullOrWhiteSpace(lcSerie))
                {
                    lcOrden = $"{lcOrden} and SERIE = {DB.SQLString(lcSerie)}";
                }

                DB.SQLExec(lcOrden, ref ldatDatos);

                if (ldatDatos != null && ldatDatos.Rows.Count > 0)
                {
                    lbRetorno = true;

                    // This recheck filters on number, company and letter only, without SERIE,
                    // because VENSER has already tied the series to this document.
                    lcOrden = "select * " +
                              $"from {DB.SQLDatabase("GESTION", "D_ALBVEN")} " +
                              $"where NUMERO = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                              $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

                    if (!string.IsNullOrWhiteSpace(lcLetra))
                    {
                        lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
                    }

                    DB.SQLExec(lcOrden, ref ldatDatos);

                    // The series is recorded in VENSER but the header is not found under the
                    // current company filter.
                    if (ldatDatos == null || ldatDatos.Rows.Count <= 0)
                    {
                        toMensajeError = $"Aunque la serie consta como vendida, no encontramos el documento de la misma ({lcNumero}).";

                        lbRetorno = false;
                    }
                }
                else
                {
                    // The series is in neither table under the current company filter, which the
                    // message calls the current fiscal year.
                    toMensajeError = "No hemos encontrado la serie en ningún documento del ejercicio actual.";
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Same three-step search as _ComprobarAlbaranSerieEnEjercicio, using the deposit tables
        /// D_ALBDEP and DEPSER instead of the sales ones.
        /// </summary>
        public bool _ComprobarDepositoSerieEnEjercicio(string lcNumero, ref string toMensajeError, string lcLetra = "", string lcSerie = "")
        {
            bool lbRetorno = false;
            DataTable ldatDatos = new DataTable();
            string lcOrden = string.Empty;

            lcOrden = "select * " +
                      $"from {DB.SQLDatabase("GESTION", "D_ALBDEP")} " +
                      $"where NUMERO = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                      $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

            if (!string.IsNullOrWhiteSpace(lcLetra))
            {
                lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
            }

            if (!string.IsNullOrWhiteSpace(lcSerie))
            {
                lcOrden = $"{lcOrden} and SERIE = {DB.SQLString(lcSerie)}";
            }

            DB.SQLExec(lcOrden, ref ldatDatos);

            if (ldatDatos != null && ldatDatos.Rows.Count > 0)
            {
                lbRetorno = true;
            }

            if (!lbRetorno)
            {
                ldatDatos = new DataTable();
                // DEPSER holds the deposit number in its DEPOSITO column, not ALBARAN.
                lcOrden = "select * " +
                          $"from {DB.SQLDatabase("GESTION", "DEPSER")} " +
                          $"where DEPOSITO = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                          $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

                if (!string.IsNullOrWhiteSpace(lcLetra))
                {
                    lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
                }

                if (!string.IsNullOrWhiteSpace(lcSerie))
                {
                    lcOrden = $"{lcOrden} and SERIE = {DB.SQLString(lcSerie)}";
                }

                DB.SQLExec(lcOrden, ref ldatDatos);

                if (ldatDatos != null && ldatDatos.Rows.Count > 0)
                {
                    lbRetorno = true;

                    // As in the sales version, the header is searched again without the SERIE
                    // filter.
                    lcOrden = "select * " +
                              $"from {DB.SQLDatabase("GESTION", "D_ALBDEP")} " +
                              $"where NUMERO = {DB.SQLString(lcNumero, 10, ' ', true)} and " +
                              $"{EW_GLOBAL._Consolida("EMPRESA", false, false, "")}";

                    if (!string.IsNullOrWhiteSpace(lcLetra))
                    {
                        lcOrden = $"{lcOrden} and LETRA = {DB.SQLString(lcLetra)}";
                    }

                    DB.SQLExec(lcOrden, ref ldatDatos);

                    if (ldatDatos == null || ldatDatos.Rows.Count <= 0)
                    {
                        toMensajeError = $"Aunque la serie consta como vendida, no encontramos el documento de la misma ({lcNumero}).";

                        lbRetorno = false;
                    }
                }
                else
                {
                    toMensajeError = "No hemos encontrado la serie en ningún documento del ejercicio actual.";
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Inserts one REGUSER row from the row's Empresa, Albaran, Linea, Numero, Serie and
        /// Articulo columns and returns whether SQLExec succeeded. The DataRow indexer throws if
        /// any of these columns is missing.
        /// </summary>
        public bool _PedInt_Reguser(DataRow ldrLinia)
        {
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "REGUSER") + "  (EMPRESA,ALBARAN,LINEA,NUMERO,SERIE,ARTICULO) " +
                           "VALUES(" + DB.SQLString(ldrLinia["Empresa"]) + ", " +
                                   DB.SQLString(ldrLinia["Albaran"].ToString().Trim().PadLeft(10)) + ", " +
                                   DB.SQLString(ldrLinia["Linea"]) + ", " +
                                   DB.SQLString(ldrLinia["Numero"]) + ", " +
                                   DB.SQLString(ldrLinia["Serie"]) + ", " +
                                   DB.SQLString(ldrLinia["Articulo"]) + ") "))
            {
                // No retry and no message; the caller only sees false.
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Same insert as _PedInt_Reguser, but into TRASPSER, with the same column mapping and the
        /// same right-aligned 10-character Albaran.
        /// </summary>
        public bool _PedInt_Traspser(DataRow ldrLinia)
        {
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "TRASPSER") + "  (EMPRESA,ALBARAN,LINEA,NUMERO,SERIE,ARTICULO) " +
                           "VALUES(" + DB.SQLString(ldrLinia["Empresa"]) + ", " +
                                   DB.SQLString(ldrLinia["Albaran"].ToString().Trim().PadLeft(10)) + ", " +
                                   DB.SQLString(ldrLinia["Linea"]) + ", " +
                                   DB.SQLString(ldrLinia["Numero"]) + ", " +
                                   DB.SQLString(ldrLinia["Serie"]) + ", " +
                                   DB.SQLString(ldrLinia["Articulo"]) + ") "))
            {
                return false;
            }
            
            return true;
        }
    }
}
