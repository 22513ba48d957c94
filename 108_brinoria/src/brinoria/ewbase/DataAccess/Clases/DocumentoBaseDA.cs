/*
 * Keeps document headers and per-table counters in step in the database through the DB helper.
 * _Update_Cabecera stamps audit fields and writes the fields of a header with one UPDATE.
 * _Suma_Numero hands out the next counter number for a document table, adding the DOCUMENTO and
 * EXPRESION columns to Contador first when they are absent. _Resta_Numero gives the last number
 * back. Both counter methods read and write the Contador row keyed by table name and key, inside
 * DB transactions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.db;
using brinoria.functions;

namespace brinoria.ewbase.DataAccess.Clases
{
    public class DocumentoBaseDA : BaseDA, IDocumentoBaseDA
    {
        /// <summary>
        /// Actualiza los valores en la base de datos de sage de los campos que se le pasa por parámetro, teniendo en cuenta los
        /// siguientes campos: COM_FECHA, COM_ESTADO, GUID_ID, MODIFIED.
        /// </summary>
        /// <param name="toDocumentoBase">Objeto DocumentoBase</param>
        /// <param name="toLisCampos">Lista de campos</param>
        /// <param name="tcCadenaWhere">Parte del where de la sentencia</param>
        /// <returns></returns>
        public bool _Update_Cabecera(DocumentoBase toDocumentoBase, Dictionary<string, ewCampo> toLisCampos, string tcCadenaWhere)
        {
            // vcFields builds the SET list as 'key = value' pairs; the dictionary key, not _Key,
            // becomes the column name.
            string vcFields = "";
            string vcSeparador = "";
            foreach (KeyValuePair<string, ewCampo> oEntry in toLisCampos)
            {
                ewCampo oCampo = oEntry.Value;
                // The tests use the upper-cased _Key, so 'com_fecha' also matches. COM_FECHA and
                // MODIFIED always get the current time, whatever value the caller set.
                if (oCampo._Key.ToUpper() == "COM_FECHA")
                {
                    oCampo._NewVal = DateTime.Now;
                }
                // A COM_ESTADO whose old value is 1 is moved to 2; any other old value keeps the
                // caller's new value.
                if (oCampo._Key.ToUpper() == "COM_ESTADO" && Convert.ToString(oCampo._OldVal) == "1")
                {
                    oCampo._NewVal = 2;
                }
                // GUID_ID gets a fresh upper-case GUID only when the caller left it blank, so an
                // existing identifier is kept.
                if (oCampo._Key.ToUpper() == "GUID_ID" && string.IsNullOrWhiteSpace(Convert.ToString(oCampo._NewVal)))
                {
                    oCampo._NewVal = (System.Guid.NewGuid().ToString()).ToUpper();
                }
                if (oCampo._Key.ToUpper() == "MODIFIED")
                {
                    oCampo._NewVal = DateTime.Now;
                }
                // A field joins the SET list only when DB.SQLString returns non-null for its
                // value.
                if (DB.SQLString(oCampo._NewVal) != null)
                {
                    vcFields = vcFields + vcSeparador + oEntry.Key;
                    vcFields += " = ";
                    vcFields += DB.SQLString(oCampo._NewVal);
                }
                vcSeparador = ", ";
            }
            // tcCadenaWhere is appended right after the last pair, so it must carry its own
            // leading space and WHERE keyword.
            return DB.SQLExec(" Update " + DB.SQLDatabase(toDocumentoBase._DataBase, toDocumentoBase._Tabla) + " Set " + vcFields + tcCadenaWhere);
        }
        /// <summary>
        /// Comprueba si el número actual en tabla contadores coincide con el número a restar y resta 1 al número del contador
        /// </summary>
        /// <param name="tcDataBase">Base de datos a actualizar (GESTION, CONTABILIDAD, TESORERIA, COMUNES)</param>
        /// <param name="tcTabla">Tabla a actualizar (FACTURAS_CLIENTE, MOVIMIENTOS_TESORERIA, etc...)</param>
        /// <param name="tcClave">Código en la tabla a actualizar (1, 2, CON, TES, RE, DE, GEN, etc...)</param>
        /// <param name="tcNumeroActual">Número que se le está restando a la tabla de contadores</param>
        /// <returns></returns>
        public bool _Resta_Numero(string tcDataBase, string tcTabla, string tcClave, string tcNumeroActual)
        {
            // Declaraciones	
            DataTable vdtContador = new DataTable();
            // Comenzar la transaccion
            DB.SQLBegin();

            // Reads the counter inside the transaction begun above, so the check and the decrement
            // run together.
            bool llResultado = DB.SQLExec("Select Numero From " + DB.SQLDatabase(tcDataBase, "Contador") +
                                          " Where Tabla = " + DB.SQLString(tcTabla) +
                                          " And Clave = " + DB.SQLString(tcClave), ref vdtContador);

            if (llResultado && vdtContador.Rows.Count > 0)
            {
                // Only the number last handed out can be returned. With Numero 57, a
                // tcNumeroActual of ' 57' trims to a match and the counter becomes 56, while '56'
                // leaves it unchanged.
                if (tcNumeroActual.Trim() == Convert.ToString(vdtContador.Rows[0]["Numero"]).Trim())
                {
                    llResultado = DB.SQLExec("Update " + DB.SQLDatabase(tcDataBase, "Contador") +
                                            " Set Numero = Numero - 1 " +
                                            " Where Tabla = " + DB.SQLString(tcTabla) +
                                            " And Clave = " + DB.SQLString(tcClave) + " ");
                }
            }

            // Confirmar la transaccion
            DB.SQLCommit();

            FUNCTIONS._DisposeDatatable(vdtContador);

            // With no row or a number mismatch, llResultado still holds the SELECT result, so true
            // does not show that a decrement happened.
            return llResultado;
        }

        /// <summary>
        /// Realiza el proceso de obtener el último número del Contador, y sumar 1
        /// </summary>
        /// <param name="toDocumentoBase">DocumentoBase</param>
        /// <param name="clave">Clave</param>
        /// <returns></returns>
        public string _Suma_Numero(DocumentoBase toDocumentoBase, string clave)
        {
            // Declaraciones
            bool llDescargaProceso = false;
            bool llActualizado = false;
            bool llTabDocu = false;
            bool llTabExpr = true;
            int lnIntentos = 0;
            string lsNumero = string.Empty;
            DataTable vdtContador;
            // Derives a lower-case name for the default constraints from the qualified Contador
            // name; [Gestion].dbo.Contador, for instance, becomes gestion__contador.
            string lsIndex = DB.SQLDatabase(toDocumentoBase._DataBase, "Contador").ToLower();
            lsIndex = lsIndex.Replace("].dbo.", "__");
            lsIndex = lsIndex.Replace("[", "");
            // llTabExpr ends true only when DOCUMENTO and EXPRESION both exist or were just added.
            // Each ALTER runs in its own transaction and is rolled back if it fails.
            llTabExpr = DB.SQLExisteCampo(toDocumentoBase._DataBase, "Contador", "DOCUMENTO");
            if (!llTabExpr)
            {
                DB.SQLBegin();
                llTabExpr = DB.SQLExec(" ALTER TABLE " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") +
                " ADD DOCUMENTO [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL CONSTRAINT [df__" + lsIndex + "__documento] DEFAULT ('')");
                if (llTabExpr)
                {
                    DB.SQLCommit();
                }
                else
                {
                    DB.SQLRollback();
                }
            }
            // EXPRESION is checked only once DOCUMENTO is in place. A failed first ALTER leaves
            // llTabExpr false, and the loop then uses the three-column insert.
            if (llTabExpr)
            {
                llTabExpr = DB.SQLExisteCampo(toDocumentoBase._DataBase, "Contador", "EXPRESION");
                if (!llTabExpr)
                {
                    DB.SQLBegin();
                    llTabExpr = DB.SQLExec(" ALTER TABLE " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") +
                    " ADD EXPRESION [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL CONSTRAINT [df__" + lsIndex + "__expresion]  DEFAULT ('')");
                    if (llTabExpr)
                    {
                        DB.SQLCommit();
                    }
                    else
                    {
                        DB.SQLRollback();
                    }
                }
            }
            do			// Repetir si falla o no se ha actualizado (asegura que el número es correcto)
            {
                vdtContador = new DataTable();			// Crear datatable para guardar número de contador.

                DB.SQLBegin();							// Comenzar la transaccion
                if (llTabExpr)
                {
                    // Increments the counter, or inserts a row starting at 1 when @@ROWCOUNT shows
                    // no match, so the first number for a new table and key is 1. This variant
                    // also stores the maintenance title and the key.
                    llDescargaProceso = DB.SQLExec("Update " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") +
                                                        " Set Numero = Numero + 1 " +
                                                        " Where Tabla = " + DB.SQLString(toDocumentoBase._Tabla) +
                                                        " And Clave = " + DB.SQLString(clave) + " " +
                                                " IF @@ROWCOUNT = 0 " +
                                                    " Insert into " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") + "  " +
                                                        " (Tabla, Clave, Numero, Documento, Expresion) " +
                                                    " Values(" + DB.SQLString(toDocumentoBase._Tabla) + ", " +
                                                    DB.SQLString(clave) + ", 1, " + DB.SQLString(toDocumentoBase._TituloMantenimiento) + "," + DB.SQLString(clave) + ")");
                }
                else
                {
                    llDescargaProceso = DB.SQLExec("Update " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") +
                                                        " Set Numero = Numero + 1 " +
                                                        " Where Tabla = " + DB.SQLString(toDocumentoBase._Tabla) +
                                                        " And Clave = " + DB.SQLString(clave) + " " +
                                                " IF @@ROWCOUNT = 0 " +
                                                    " INSERT INTO " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") + "  " +
                                                        " (Tabla, Clave, Numero) " +
                                                    " VALUES (" + DB.SQLString(toDocumentoBase._Tabla) + ", " +
                                                    DB.SQLString(clave) + ", 1)");
                }

                // Reads the number back in the same transaction as the increment, so it is the
                // value this pass produced.
                llActualizado = DB.SQLExec("Select Numero From " + DB.SQLDatabase(toDocumentoBase._DataBase, "Contador") +
                                        " Where Tabla = " + DB.SQLString(toDocumentoBase._Tabla) +
                                        " And Clave = " + DB.SQLString(clave), ref vdtContador);

                // Commits before the results are checked, whichever way the statements went.
                DB.SQLCommit();							// Confirmar la transaccion

                // A failed update or select, or a missing row, sets llTabDocu and ends the loop
                // with an empty string.
                if (!llDescargaProceso || !llActualizado || vdtContador.Rows.Count == 0)
                {
                    lsNumero = string.Empty;
                    llTabDocu = true;
                }
                else
                {
                    lsNumero = Convert.ToString(vdtContador.Rows[0]["Numero"]);
                    // When a document already uses the number, the loop runs again and bumps the
                    // counter once more. With Numero 41 and document 42 taken, the first pass
                    // reads 42 and the second returns '43'.
                    llTabDocu = !toDocumentoBase._Comprobar_Existe_Documento(lsNumero);
                }

                vdtContador = null;
                FUNCTIONS._DisposeDatatable(vdtContador);
                // The loop stops after 101 passes and returns the last number read.
                lnIntentos++;

            } while (!llTabDocu && lnIntentos <= 100);

            return lsNumero;
        }
    }
}
