/*
 * Reads and writes a company's lot-module settings through the shared db.DB helper, building each
 * SQL statement as a string. Reads return the company's CONFIGURA settings, the width of the lote
 * column in artlotes and the whole SINMOV table. Writes set one SINMOV flag per document code and
 * upsert the company's CONFIGURA row. They also add any missing CONTADOR incidence row for the
 * blank series and for each code in the COMUNES Letras table. GetSeriesContadorIncidencias reads
 * those counters back, one row per series.
 */
using brinoria.@global.DataAccess.Interfaces;
using System.Collections.Generic;
using System.Data;
using System;


namespace brinoria.@global.DataAccess
{
    public class LotesConfigDA : ILotesConfigDA
    {
        /// <summary>
        /// Returns the company's CONFIGURA lot settings as the dictionary built by
        /// db.DB.SQLREGValor.
        /// </summary>
        public Dictionary<string, object> GetConfigEmpresaLotes(string empresa)
        {
           return db.DB.SQLREGValor("CONFIGURA", "EMPRESA", empresa, "LOTES");
        }

        /// <summary>
        /// Returns the width that db.DB.SQLAnchuraCampo reports for the lote column of artlotes in
        /// the LOTES database.
        /// </summary>
        public int GetAnchoCampoLote()
        {
            return db.DB.SQLAnchuraCampo("LOTES", "artlotes", "lote");
        }

        public DataTable GetSinMov()
        {
            DataTable SinMov = new DataTable();
            // Loads every SINMOV row and column into the table; SaveSimov writes these same rows
            // by codigo.
            db.DB.SQLExec("Select * From " + db.DB.SQLDatabase("LOTES", "SINMOV"), ref SinMov, 0);
            return SinMov;
        }

        /// <summary>
        /// Makes sure CONTADOR holds a TipoDoc 2 row for this company for the blank series and for
        /// each Letras code. Existing rows are left untouched, so running it again only adds rows
        /// for series that still lack one.
        /// </summary>
        public void ActualizarSeriesIncidencias(string codigoEmpresa)
        {
           string lsComando = "";
           // Two spaces stand for the blank series, which is handled before the Letras codes.
           string Serie = "  ";
           int TipoDoc = 2; //2=incidencias
           DataTable ldtLetras = new DataTable();

            //TIPO INCIDENCIAS SERIE "  "
            if (string.IsNullOrWhiteSpace(Convert.ToString(db.DB.SQLValor("CONTADOR", "EMPRESA = " + db.DB.SQLString(codigoEmpresa) + "" + "AND SERIE = " + db.DB.SQLString(Serie) + "" + "AND TIPODOC ", db.DB.SQLString(TipoDoc), "EMPRESA", "LOTES"))))
            {//si está vacío inserta el valor 
                // Only Empresa, Serie and TipoDoc are given, so every other CONTADOR column takes
                // its column default or NULL.
                lsComando = "INSERT INTO " + db.DB.SQLDatabase("LOTES", "Contador") + " (Empresa, Serie, TipoDoc)  VALUES (" + db.DB.SQLString(codigoEmpresa) + ", "
                    + db.DB.SQLString(Serie) + ", " + db.DB.SQLString(TipoDoc) + ") ";
                db.DB.SQLExec(lsComando);
            }

            //COMPRA - VENTAS
            db.DB.SQLExec("SELECT codigo FROM " + db.DB.SQLDatabase("COMUNES", "Letras"), ref ldtLetras);
            // When Letras has no rows, only the blank-series row is ensured.
            foreach (DataRow row in ldtLetras.Rows)
            {
                // Serie is reused: each code replaces the blank series for the check and insert
                // below.
                Serie = Convert.ToString(row["codigo"]);

                if (string.IsNullOrWhiteSpace(Convert.ToString(db.DB.SQLValor("CONTADOR", "EMPRESA = " + db.DB.SQLString(codigoEmpresa) + "" + "AND SERIE = " + db.DB.SQLString(Serie) + "" + "AND TIPODOC ", db.DB.SQLString(TipoDoc), "EMPRESA", "LOTES"))))
                {//si está vacío inserta el valor incidencias por default (2)
                    lsComando = "INSERT INTO " + db.DB.SQLDatabase("LOTES", "Contador") + " (Empresa, Serie, TipoDoc)  VALUES (" + db.DB.SQLString(codigoEmpresa) + ", "
                        + db.DB.SQLString(Serie) + ", " + db.DB.SQLString(TipoDoc) + ") ";
                    db.DB.SQLExec(lsComando);
                }
            }
        }
   

        /// <summary>
        /// Returns one row per Letras code, ordered by CODIGO. Each row holds NOMBRE as code and
        /// name joined (code A with name Ventas gives "A - Ventas"), the company's INCIDEN counter
        /// for that series with TipoDoc 2, and the bare CODIGO.
        /// </summary>
        public DataTable GetSeriesContadorIncidencias(string codigoEmpresa)
        {
            string lsComando;
            DataTable dstTipoDoc = new DataTable();

            lsComando = "SELECT CODIGO + ' - ' + NOMBRE as NOMBRE, ";

            // ISNULL only replaces a stored NULL. When no CONTADOR row matches, the subquery
            // itself yields NULL, so INCIDEN can still come back NULL. The subquery must find at
            // most one row per company and series.
            lsComando += " (SELECT ISNULL(INCIDEN, 0) FROM " + db.DB.SQLDatabase("LOTES", "CONTADOR") + " WHERE EMPRESA= " + db.DB.SQLString(codigoEmpresa) +
                " AND SERIE = l.CODIGO " +
                " AND TIPODOC=2 ) AS INCIDEN, ";


            // The alias l is what ties the correlated subquery above to each Letras row.
            lsComando += " CODIGO FROM " + db.DB.SQLDatabase("COMUNES", "LETRAS") + " AS l ORDER BY CODIGO ";

            db.DB.SQLExec(lsComando, ref dstTipoDoc, 0);

            return dstTipoDoc;
        }

        /// <summary>
        /// Writes each of the 15 SinMov flags of lotesConfig as the text 'true' or 'false' into the
        /// SINMOV row with the matching codigo: 01 to 13, then 20 and 21.
        /// </summary>
        public bool SaveSimov(LotesConfig lotesConfig)
        {
            bool lbReturn = true;

            // The non-short-circuit & keeps every later UPDATE running after one fails; the result
            // is true only when all 15 calls report success.
            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '01' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltalbve ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '02' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltalbco ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '03' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltalbtr ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '04' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltalbre ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '05' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltdepve ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '06' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltdepco ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '07' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltcprod ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '08' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltdprod ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '09' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltdtran ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '10' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltctran ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '11' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltstini ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '12' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltregul ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '13' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltticket ? "true" : "false"));

            // Codes jump from 13 to 20, so rows 14 to 19 are never written here.
            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '20' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltpedve ? "true" : "false"));

            lbReturn = lbReturn & db.DB.SQLExec(string.Format("UPDATE {0} SET sinmov = '{1}' WHERE codigo = '21' ",
            db.DB.SQLDatabase("LOTES", "SINMOV"), lotesConfig._SinMov_Ltpedco ? "true" : "false"));

            // A false result does not undo the updates that already succeeded.
            return lbReturn;
        }

        /// <summary>
        /// Upserts the company's CONFIGURA row. It inserts a row holding only the company code when
        /// none exists, then overwrites every listed column from lotesConfig in one UPDATE.
        /// </summary>
        public bool SaveConfigura(LotesConfig lotesConfig, string codigoEmpresa)
        {
            DataTable ldtLotesConfigura = new DataTable();
            //Comprobú que existe un registro en la tabañas y si no, lo grabú
            db.DB.SQLExec("Select * From " + db.DB.SQLDatabase("LOTES", "CONFIGURA") +
    " Where empresa = " + db.DB.SQLString(codigoEmpresa), ref ldtLotesConfigura);

            // If the select leaves the table null, the insert is skipped and the UPDATE below
            // still runs.
            if (ldtLotesConfigura != null && ldtLotesConfigura.Rows.Count == 0)
            {
                // The insert's result is ignored; the method's result comes from the UPDATE alone.
                db.DB.SQLExec("Insert into " + db.DB.SQLDatabase("LOTES", "CONFIGURA") +
                 " (empresa) Values (" + db.DB.SQLString(codigoEmpresa) + ")");
            }

            // Every value goes through SQLString, and the WHERE clause limits the change to this
            // company's row.
            return (db.DB.SQLExec("UPDATE " + db.DB.SQLDatabase("LOTES", "CONFIGURA") +
            " SET DEF = " + db.DB.SQLString(lotesConfig._Definicion) +
            " , ORD_CAMPO = " + db.DB.SQLString(lotesConfig._Ord_Campo) +
            " , ORD_TIPO = " + db.DB.SQLString(lotesConfig._Ord_Tipo) +
            " , EAN128 = " + db.DB.SQLString(lotesConfig._Ean128) +
            " , EANASIS = " + db.DB.SQLString(lotesConfig._EanAsis) +
            " , SINCAD = " + db.DB.SQLString(lotesConfig._Sin_Caducidad) +
            " , PROALM = " + db.DB.SQLString(lotesConfig._Origen) +
            " , AUTO_TPV = " + db.DB.SQLString(lotesConfig._Auto_Tpv) +
            " , AUTO_VEN = " + db.DB.SQLString(lotesConfig._Auto_Venta) +
            " , AUTO_PROD = " + db.DB.SQLString(lotesConfig._Auto_Produccion) +
            " , AUTO_TRAS = " + db.DB.SQLString(lotesConfig._Auto_Traspaso) +
            " , MERMAS = " + db.DB.SQLString(lotesConfig._Mostrar_Rendimiento) +
            " , AVANMER = " + db.DB.SQLString(lotesConfig._Mermas) +
            " , UNIPESO = " + db.DB.SQLString(lotesConfig._UniPeso) +
            " , TIPO_REG = " + db.DB.SQLString(lotesConfig._Tipo_Reg) +
            " , TIPOALM = " + db.DB.SQLString(lotesConfig._Tipo_Alm) +
            " , VENINV = " + db.DB.SQLString(lotesConfig._Ven_Inv) +
            " , LCOSTE = " + db.DB.SQLString(lotesConfig._Coste) +
            " , AUTO = " + db.DB.SQLString(lotesConfig._Reasigna) +
            " , VERAUTO = " + db.DB.SQLString(lotesConfig._Ver_Asigna) +
            " , CONSUMIR = " + db.DB.SQLString(lotesConfig._Consumir) +
            " , AUTO_COM = " + db.DB.SQLString(lotesConfig._Crear_Compra) +
            " , CREA_PROD = " + db.DB.SQLString(lotesConfig._Crear_Produccion) +
            " , CREA_TRANS = " + db.DB.SQLString(lotesConfig._Crear_Transformacion) +
            " , TIPO_CREA = " + db.DB.SQLString(lotesConfig._Tipo_Construccion) +
            " , PRE_CONT = " + db.DB.SQLString(lotesConfig._Prefijo_Contador) +
            " , CONTADOR = " + db.DB.SQLString(lotesConfig._Contador) +
            " , IMP_AGRU = " + db.DB.SQLString(lotesConfig._Impresion_Agrupada) +
            " , DEFECTO = " + db.DB.SQLString(lotesConfig._Tratamiento_Lotes) +
            " , PROFORM = " + db.DB.SQLString(lotesConfig._Utilizar_Formulas) +
            " , MULT_PRO = " + db.DB.SQLString(lotesConfig._Produccion_Multiple) +
            " , ASIGAUTO = " + db.DB.SQLString(lotesConfig._Asignacion_Necesarias) +
            " , UNI_PREVIS = " + db.DB.SQLString(lotesConfig._Unidades_Previstas) +
            " , BASCULA = " + db.DB.SQLString(lotesConfig._Captura_Bascula) +
            " , ETIPESADA = " + db.DB.SQLString(lotesConfig._Etiqueta_Pesada) +
            " , FITO = " + db.DB.SQLString(lotesConfig._FitoSanitario) +
            " WHERE EMPRESA = " + db.DB.SQLString(codigoEmpresa)));

        }
    }
}
