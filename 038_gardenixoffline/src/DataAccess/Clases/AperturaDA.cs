/*
 * Supplies the SQL data access used when opening a new ejercicio in the offline database. Every
 * statement is built as a string and run through the static DB helper, with text values quoted by
 * DB.SQLString. Three query methods return tables of the same shape (origen, destino, clave):
 * records already logged in APERTURA, every key of a maintenance table, and document lines.
 * ProcesarRegistro then takes one such key and copies the origen value stored under the source
 * ejercicio to the destination ejercicio, by update or insert. It uses the index column list that
 * DbIndicesCampos fills in. The remaining methods read, create and timestamp rows of the OFFLINE
 * EJERCICIOS table, and they branch on whether this installation is central.
 */
namespace gardenix.offline.DataAccess.Clases
{
    using gardenix.offline.DataAccess.Interfaz;
    using gardenix.offline.DataAccess.UnitOfWork;
    using gardenix.offline.DataAccess.Repository;
    using brinoria.db;
    using brinoria.ewbase.DataAccess;
    using brinoria.@global.DependencyInjection;
    using brinoria.interficies;
    using gardenix.offline.Negocio.Clases;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    /// <summary>
    /// Clase AperturaDA
    /// </summary>
    public class AperturaDA : BaseDA, IAperturaDA
    {
        /// <summary>
        /// Método DbIndicesCampos
        /// </summary>
        /// <param name="tcNombreBd"></param>
        /// <param name="tdtIndices"></param>
        /// <returns></returns>
        public bool DbIndicesCampos(string tcNombreBd, ref System.Data.DataTable tdtIndices)
        {
            // Turns the alias into the physical database name before asking DB for its index
            // columns, and fills tdtIndices by reference. ProcesarRegistro later filters this
            // table by tabla and indice_tipo_id. If the alias is unknown, an empty name is passed
            // on.
            return DB._DbIndicesCampos(this.ObtenerNombreBdReal(tcNombreBd), ref tdtIndices);
        }

        /// <summary>
        /// Método AperturaObtenerDatos
        /// </summary>
        /// <param name="tcTabla"></param>
        /// <param name="comunes"></param>
        /// <param name="ejerAnt"></param>
        /// <param name="ejerAct"></param>
        /// <returns></returns>
        public System.Data.DataTable AperturaObtenerDatos(string tcTabla, string comunes, string ejerAnt, string ejerAct)
        {
            // Rows are filtered on all four values and ordered by FECHAHORA, so callers see the
            // logged records oldest first. Only origen, destino and clave come back, which is the
            // same shape as the other two query methods.
            System.Data.DataTable ldtResultado = new System.Data.DataTable();

            DB.SQLExec(
                "SELECT origen, destino, clave " +
                "                              FROM " + DB.SQLDatabase("ZALLAVIASYS","APERTURA") + " " +
                "                              WHERE comunes = " + DB.SQLString(comunes) + " " +
                "                                  AND tabla = " + DB.SQLString(tcTabla) + "" +
                "                                  AND origen = " + DB.SQLString(ejerAnt) + " " +
                "                                  AND destino = " + DB.SQLString(ejerAct) + "" +
                "                            ORDER BY FECHAHORA"
                , ref ldtResultado
                , 0
                , false);

            return ldtResultado;
        }

        /// <summary>
        /// Método AperturaObtenerDatosMantenimientos
        /// </summary>
        /// <param name="ejerAnt"></param>
        /// <param name="ejerAct"></param>
        /// <param name="dataBase"></param>
        /// <param name="tabla"></param>
        /// <param name="claves"></param>
        /// <returns></returns>
        public System.Data.DataTable AperturaObtenerDatosMantenimientos(string ejerAnt, string ejerAct, string dataBase, string tabla, List<string> claves)
        {
            // lcClave becomes a SQL expression that joins the key columns with '|', and pcClave
            // joins them with no separator for ordering. Example: claves {EMPRESA, CODIGO} gives
            // "EMPRESA+'|'+CODIGO" and "EMPRESA+CODIGO".
            System.Data.DataTable ldtResultado = new System.Data.DataTable();
            string lcClave = string.Empty;
            string pcClave = string.Empty;
            string union = string.Empty;
            string union1 = string.Empty;

            // The separators start empty, so the first column gets no leading operator. They are
            // set only after it has been appended. An empty claves list leaves both expressions
            // empty.
            foreach (var item in claves)
            {
                lcClave = lcClave + union + item;
                pcClave = pcClave + union1 + item;
                union = "+'|'+";
                union1 = "+";
            }

            // ejerAnt and ejerAct are placed into the SELECT list exactly as given. Each returned
            // row therefore carries the same origen and destino, together with its own composite
            // clave.
            DB.SQLExec(
                "SELECT " + ejerAnt + " AS origen, " +  ejerAct + " AS destino, " + lcClave + " AS clave " +
                "                              FROM " + DB.SQLDatabase(dataBase, tabla) + " " +
                "                              ORDER BY " + pcClave
                , ref ldtResultado
                , 0
                , false);

            return ldtResultado;
        }

        /// <summary>
        /// Método AperturaObtenerDatosDocumentos
        /// </summary>
        /// <param name="ejerAnt"></param>
        /// <param name="ejerAct"></param>
        /// <param name="dataBase"></param>
        /// <param name="tcTabla"></param>
        /// <param name="comunes"></param>
        /// <returns></returns>
        public System.Data.DataTable AperturaObtenerDatosDocumentos(string ejerAnt, string ejerAct, string dataBase, string tcTabla, string comunes)
        {
            // Only D_PARTES gets a statement. The clave it builds is at line level:
            // EMPRESA|NUMERO|LINEA.
            System.Data.DataTable ldtResultado = new System.Data.DataTable();
            string lc = string.Empty;
            if (tcTabla == "D_PARTES")
                lc = "SELECT " + ejerAnt + " AS origen, " + ejerAct + " AS destino, EMPRESA+'|'+NUMERO+'|'+STR(LINEA,7) AS clave" +
                "                               FROM " + DB.SQLDatabase(dataBase, tcTabla) + "" +
                "                               WHERE EMPRESA+'|'+NUMERO IN (SELECT clave " +
                "                                                            FROM " + DB.SQLDatabase("ZALLAVIASYS", "APERTURA") +
                "                                                            WHERE comunes = " + DB.SQLString(comunes) + "" +
                "                                                                AND tabla = " + DB.SQLString("C_PARTES") + "" +
                "                                                                AND origen = " + DB.SQLString(ejerAnt) + "" +
                "                                                                AND destino = " + DB.SQLString(ejerAct) + ")  " +
                "                               ORDER BY EMPRESA+NUMERO+STR(LINEA,7)";

            DB.SQLExec(lc, ref ldtResultado);

            return ldtResultado;
        }

        /// <summary>
        /// Método ProcesarRegistro
        /// </summary>
        /// <param name="tcEjerOrigen"></param>
        /// <param name="tcEjerDestino"></param>
        /// <param name="tcClave"></param>
        /// <param name="tcTablaGestion"></param>
        /// <param name="tcTablaOffline"></param>
        /// <param name="dtIndices"></param>
        /// <param name="convertirLinea"></param>
        /// <param name="filtroEjercicio"></param>
        /// <returns></returns>
        public bool ProcesarRegistro(string tcEjerOrigen, string tcEjerDestino, string tcClave, string tcTablaGestion, 
            string tcTablaOffline, System.Data.DataTable dtIndices, bool convertirLinea = true, bool filtroEjercicio = true)
        {
            string lcSentencia = string.Empty;
            string pcSentencia = string.Empty;
            string lcSentenciaIns = string.Empty;
            string pcSentenciaIns = string.Empty;

            System.Data.DataRow[] laFilas;
            System.Data.DataTable ldt;
            // The clave is split on '|'. A single piece means a plain code key; "01|P5|3" gives
            // three pieces that are matched to index columns in order.
            string[] aClaves = tcClave.Split('|');
            string pcColumna;



            // A single-part key always matches and inserts the codigo column. No index lookup is
            // needed for it.
            if (aClaves.Length == 1)
            {
                lcSentencia = "SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + " ";

                // When the ejercicio filter is off, "WHERE 1=1" lets the " AND ..." key conditions
                // be appended the same way in both cases.
                if(filtroEjercicio)
                {
                    lcSentencia = lcSentencia + " WHERE ejercicio = " + DB.SQLString(tcEjerOrigen) + " ";
                }
                else
                {
                    lcSentencia += " WHERE 1=1 ";
                }

                // pcSentencia holds only the key conditions, so it can be reused later with a
                // different WHERE prefix. The Ins strings build a column list and a value list
                // side by side, each ending with a comma, so the trailing ejercicio and origen can
                // be appended.
                pcSentencia = " AND codigo = " + DB.SQLString(tcClave) + "";
                lcSentenciaIns = lcSentenciaIns + "CODIGO,";
                pcSentenciaIns = pcSentenciaIns + DB.SQLString(tcClave) + ",";
            }
            else
            {
                // The index rows for the gestion table with indice_tipo_id 1 supply the column
                // names. If their count differs from the number of key pieces, the method returns
                // false before running any SQL.
                laFilas = dtIndices.Select("tabla = " + DB.SQLString(tcTablaGestion) + " " +
                                           "AND indice_tipo_id = 1");
                if (laFilas.Length != aClaves.Length)
                {
                    return false;
                }
                int lci = 0;
                lcSentencia = "SELECT origen FROM " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + " ";

                //INICIO EJERCICIO FILTRO
                if (filtroEjercicio)
                {
                    lcSentencia = lcSentencia + " WHERE ejercicio = " + DB.SQLString(tcEjerOrigen) + " ";
                }
                else
                {
                    lcSentencia += " WHERE 1=1 ";
                }
                //FIN EJERCICIO FILTRO

                foreach (DataRow row in laFilas)
                {
                    pcColumna = row.Field<string>("COLUMNA");
                    // With convertirLinea (the default), a LINEA index column is written as LINIA
                    // in the offline table. Pass false to keep the name unchanged.
                    if (convertirLinea && pcColumna == "LINEA")
                        pcColumna = "LINIA";

                    // Each key piece is trimmed at the end, so trailing padding from fixed-width
                    // key fields does not stop the equality from matching. lci ties the n-th index
                    // row to the n-th key piece.
                    pcSentencia = pcSentencia + " AND " + pcColumna + " = " + DB.SQLString(aClaves[lci].TrimEnd());
                    lcSentenciaIns = lcSentenciaIns + pcColumna + ",";
                    pcSentenciaIns = pcSentenciaIns + DB.SQLString(aClaves[lci].TrimEnd()) + ",";
                    lci++;
                }
            }

            ldt = new System.Data.DataTable();
            // This looks up the origen stored for the key under the source ejercicio. If no row is
            // found, nothing is written and the method still returns true.
            DB.SQLExec(lcSentencia + pcSentencia, ref ldt);

            if (ldt != null && ldt.Rows.Count > 0)
            {
                if (filtroEjercicio)
                {
                    // The same key conditions are prefixed with the destination ejercicio. A
                    // single IF EXISTS batch then updates ORIGEN on the existing destination row,
                    // or inserts key, ejercicio and origen. Only the first found row's origen is
                    // used. Example: the key 01|P5 under E1 with origen X makes the 01|P5 row
                    // under E2 hold X.
                    pcSentencia = " WHERE ejercicio = " + DB.SQLString(tcEjerDestino) + pcSentencia;
                    lcSentencia = " IF EXISTS \r\n                        ( SELECT * FROM " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + " " + pcSentencia + " )\r\n                          BEGIN \r\n                                Update " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + @"
                                Set ORIGEN = " + DB.SQLString(Convert.ToString(ldt.Rows[0]["origen"])) + @"
                                " + pcSentencia + " \r\n                          END\r\n                          ELSE \r\n                          BEGIN \r\n                                INSERT INTO " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + @"
                                ( " + lcSentenciaIns + @" ejercicio, origen) 
                                Values(
                                " + pcSentenciaIns + " " + DB.SQLString(tcEjerDestino) + " , " + DB.SQLString(Convert.ToString(ldt.Rows[0]["origen"])) + ") \r\n                          END ";
                }
                else
                {
                    // Without the ejercicio filter, the update matches on the key alone. The
                    // insert omits the ejercicio column, so the value is effectively copied onto
                    // the same key.
                    pcSentencia = " WHERE 1=1 " + pcSentencia;
                    lcSentencia = " IF EXISTS \r\n                        ( SELECT * FROM " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + " " + pcSentencia + " )\r\n                          BEGIN \r\n                                Update " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + @"
                                Set ORIGEN = " + DB.SQLString(Convert.ToString(ldt.Rows[0]["origen"])) + @"
                                " + pcSentencia + " \r\n                          END\r\n                          ELSE \r\n                          BEGIN \r\n                                INSERT INTO " + DB.SQLDatabase("OFFLINE", tcTablaOffline) + @"
                                ( " + lcSentenciaIns + @" origen) 
                                Values(
                                " + pcSentenciaIns + " " + DB.SQLString(Convert.ToString(ldt.Rows[0]["origen"])) + ") \r\n                          END ";
                }
                DB.SQLExec(lcSentencia);
            }

            return true;
        }

        /// <summary>
        /// Método ValidaEjercicio
        /// </summary>
        /// <param name="ejercicioActual"></param>
        /// <returns></returns>
        public bool ValidaEjercicio(string ejercicioActual)
        {
            bool valido = true;

            // The unit of work is disposed when the using block ends.
            using (IOfflineUnitOfWork unit = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                // A central installation accepts any ejercicio without querying. Elsewhere, an
                // ejercicio is valid only if OFFLINE EJERCICIOS already has a row for it with
                // tipooff CENTRAL.
                if (!unit.VariablesRepository.EsCentral())
                {
                    System.Data.DataTable ldtResultado = new System.Data.DataTable();

                    DB.SQLExec("SELECT ejercicio \r\n                                       FROM " + DB.SQLDatabase("OFFLINE", "EJERCICIOS") + "\r\n                                       WHERE ejercicio = " + DB.SQLString(ejercicioActual) + " AND tipooff = " + DB.SQLString("CENTRAL")
                        , ref ldtResultado
                    );

                    valido = ldtResultado.Rows.Count > 0;
                }
            }

            return valido;
        }

        /// <summary>
        /// Método CrearEjercicio
        /// </summary>
        /// <param name="ejercicioAnterior"></param>
        /// <param name="ejercicioActual"></param>
        /// <returns></returns>
        public bool CrearEjercicio(string ejercicioAnterior, string ejercicioActual)
        {
            bool lExistsOff = true;           
            // Nothing is created unless _ComprobarConfigCentralSucursal returns true and
            // ValidaEjercicio accepts the new ejercicio. ValidaEjercicio opens and disposes its
            // own unit of work before this method retrieves another one.
            using (OfflineConfig _config = new OfflineConfig())
            {
                if (_config._ComprobarConfigCentralSucursal())
                {
                    //No configurado es una configuracion central, los ejercicios ya se crean al crear la central
                    //Si aún no existe el off de un ejercicio tendremos que crearlo, para ello copiarmos la estructura del anterior
                    if (ValidaEjercicio(ejercicioActual))
                    {
                        using (IOfflineUnitOfWork unit = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                        {
                            string base_off = "OFFLINE";
                            string tabla_off = "EJERCICIOS";

                            // The tipooff is CENTRAL for a central installation, otherwise the
                            // CODIGOSUCURSAL variable. This keeps each installation's rows apart
                            // within the shared table.
                            string lcTipoOff = unit.VariablesRepository.EsCentral()
                                           ? "CENTRAL"
                                           : unit.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL);

                            // A single timestamp is taken so that the inserted row and the
                            // previous ejercicio's row end up with the same TRASPEJER value.
                            DateTime ldFecha = DateTime.Now;

                            string ldFechaStr = null;
                            //si se desea realizar el traspaso
                            IDiccionariosLoaderDA oDa = DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>();
                            if (oDa.IsComunicaOfflineNet())
                                ldFechaStr = DB.SQLString(ldFecha);


                            DB.SQLExec(@"INSERT INTO " + DB.SQLDatabase(base_off, tabla_off) + @" (EJERCICIO, TIPOOFF, TRASPEJER)
                                            VALUES( " + DB.SQLString(ejercicioActual) + ", " + DB.SQLString(lcTipoOff) + ", " + (ldFechaStr ?? DB.SQLString(ldFechaStr)) + ")");

                            // When offline net communication is on, the previous ejercicio's row
                            // for the same tipooff is also stamped with the new timestamp.
                            if (oDa.IsComunicaOfflineNet())
                            {
                                DB.SQLExec(@"UPDATE " + DB.SQLDatabase(base_off, tabla_off) + @"
                                            SET TRASPEJER = " + DB.SQLString(ldFecha) + @"
                                       WHERE ejercicio = " + DB.SQLString(ejercicioAnterior) + " AND tipooff = " + DB.SQLString(lcTipoOff));
                            }
                        }
                    }
                }
            }
            return lExistsOff;
        }

        /// <summary>
        /// Método TraspasoEjercicio
        /// </summary>
        /// <param name="ejercicioAnterior"></param>
        /// <param name="ejercicioActual"></param>
        /// <returns></returns>
        public bool TraspasoEjercicio(string ejercicioAnterior, string ejercicioActual)
        {
            bool lExistsOff = true;

            using (OfflineConfig _config = new OfflineConfig())
            {
                if (_config._ComprobarConfigCentralSucursal())
                {
                    // The timestamp is written only when the configuration check passes and
                    // offline net communication is enabled. Otherwise the method changes nothing.
                    if (DependencyInjector.Instance.Retrieve<IDiccionariosLoaderDA>().IsComunicaOfflineNet())
                    {
                        using (IOfflineUnitOfWork unit = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                        {
                            string base_off = "OFFLINE";
                            string tabla_off = "EJERCICIOS";

                            DateTime ldFecha = DateTime.Now;

                            string lcTipoOff = unit.VariablesRepository.EsCentral()
                                           ? "CENTRAL"
                                           : unit.VariablesRepository.GetValorVariable(EnumVariables.CODIGOSUCURSAL);

                            // One UPDATE stamps the previous and the current ejercicio rows of
                            // this tipooff with the same moment. If either row is missing, that
                            // row is simply not updated.
                            DB.SQLExec(@"UPDATE " + DB.SQLDatabase(base_off, tabla_off) + @"
                                            SET TRASPEJER = " + DB.SQLString(ldFecha) + @"
                                       WHERE (ejercicio = " + DB.SQLString(ejercicioAnterior) + " OR ejercicio = " + DB.SQLString(ejercicioActual) + ") AND tipooff = " + DB.SQLString(lcTipoOff));
                        }
                    }
                }
            }


            return lExistsOff;
        }

        /// <summary>
        /// The alias is looked up as given first, then trimmed and upper-cased. An alias with no
        /// match returns an empty string.
        /// </summary>
        private string ObtenerNombreBdReal(string tcBd)
        {
            string cNombreBdResultado;

            DB._oAliasDB.TryGetValue(tcBd, out cNombreBdResultado);
            if (string.IsNullOrEmpty(cNombreBdResultado))
            {
                DB._oAliasDB.TryGetValue(tcBd.Trim().ToUpper(), out cNombreBdResultado);
            }
            if (string.IsNullOrEmpty(cNombreBdResultado)) return "";
            int i = cNombreBdResultado.LastIndexOf("[");
            int f = cNombreBdResultado.LastIndexOf("]");

            // If the stored value has a bracketed part, only the text inside the last [ ] pair is
            // kept. For example, "srv.[ABC]" gives "ABC", while a value without brackets is
            // returned unchanged.
            if (i >= 0 && f > 0 && f > i)
            {
                cNombreBdResultado = cNombreBdResultado.Substring(i + 1, f - i - 1);
            }

            return cNombreBdResultado;
        }
    }
}
