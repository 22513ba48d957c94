/*
 * Builds the additional-field rows for each service in MULTICA2 and then fills in their values.
 * _Import inserts one row for every service in C_SERVICIOS and every field code that MCAMPOS
 * defines for that service's family. Each row starts with the default from MULTICAM, or an empty
 * string. _DataChanges then overwrites VALOR for fixed field codes with data from the ORDRES and
 * SERVEIS tables of the SERVEIS database, matching on company, number, letter and year. Field 007
 * is written first by _TrataObervacionesBultosRtF, which turns each order's NOTABULT text, RTF or
 * plain, into plain text one row at a time.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace gardenix.services.Negocio.DTS
{
    public class DTSCamposAdicionales:BaseDTS
    {
        /// <summary>
        /// DTSManager.Run puts "Procesando " in front of this name when it reports the step.
        /// </summary>
        public override string _NombreProceso()
        {
            return "campos adicionales";
        }
        protected override bool _TruncateTable(string tcTable)
        {
            return true;
        }

        protected override List<string> _Tables
        {
            get
            {
                return new List<string>() { "MULTICA2" };

            }
        }
        /// <summary>
        /// Reads C_SERVICIOS, MCAMPOS and MULTICAM from the SERVICES database, so those tables must
        /// already hold data when this step runs. DTSManager.Run queues this step after DTSTipos
        /// and DTSServicios.
        /// </summary>
        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            string lcSQL = "";
            List<TraspasColumn> laColumns = new List<TraspasColumn>();
            if (tcTable == "MULTICA2")
            {
                laColumns = new List<TraspasColumn>();
                // The SELECT list uses _ColumnNameOri and the INSERT list uses _ColumnNameDest.
                // Both are projected from this one list in the same order, so the n-th expression
                // fills the n-th column.
                laColumns.Add(new TraspasColumn("c.EMPRESA", "EMPRESA"));
                // The service's EJERCICIO is stored as FICHERO, which is the year the updates in
                // _DataChanges compare against.
                laColumns.Add(new TraspasColumn("c.EJERCICIO", "FICHERO"));
                laColumns.Add(new TraspasColumn("c.LETRA", "LETRA"));
                laColumns.Add(new TraspasColumn("c.NUMERO", "NUMERO"));
                // m.CODIGO is the field code, the value that the updates in _DataChanges filter
                // on, such as '001'.
                laColumns.Add(new TraspasColumn("m.CODIGO", "CAMPO"));
                // When MULTICAM has no default for this service type and field, or its VALOR is
                // NULL, ISNULL turns it into an empty string, so VALOR is never NULL after the
                // insert.
                laColumns.Add(new TraspasColumn("ISNULL(mu.VALOR,'')", "VALOR"));
                // The INNER JOIN on TIPOSERV = FAMILIA yields one row per service per field of its
                // family. For example, a family with three fields gives each of its services three
                // rows, and a family with none gives no rows. The LEFT JOIN keeps rows that have
                // no default. Argument {4} is a line break placed before each JOIN.
                lcSQL = string.Format("SELECT {0} FROM {1} c {4}INNER JOIN {2}  m ON c.TIPOSERV = m.FAMILIA {4}LEFT JOIN {3} mu ON mu.CODIGO = c.TIPOSERV AND mu.CAMPO = m.CODIGO",
                                        string.Join(", ", laColumns.Select(f => f._ColumnNameOri)),
                                        DB.SQLDatabase("SERVICES", "C_SERVICIOS"),
                                        DB.SQLDatabase("SERVICES", "MCAMPOS"),
                                        DB.SQLDatabase("SERVICES", "MULTICAM"),
                                        Environment.NewLine);
                // Wrapping the SELECT in INSERT INTO MULTICA2 does the whole copy in one
                // server-side statement.
                lcSQL = string.Format("INSERT INTO {0} ({2}) {1} ", DB.SQLDatabase("SERVICES", tcTable), lcSQL,
                                                    string.Join(",", laColumns.Select(f => f._ColumnNameDest)));
            }


            return _SQLExec(lcSQL);


        }
        /// <summary>
        /// Each UPDATE touches only rows that _Import created. A field is set only when a source
        /// record matches the row's company, number, letter and year, and rows with no match keep
        /// their default.
        /// </summary>
        protected override bool _DataChanges(string tcTable, Dictionary<string, object> toParams)
        {
            
            
            List<string> laSQL = new List<string>();

            if (tcTable == "MULTICA2")
            {
                string lcLetras;
                // Despite the variable name, this is the ORDRES table of the SERVEIS database.
                // Under alias b it is the source for fields 001 to 006 and 008 to 010.
                string lcDBDest = DB.SQLDatabase("SERVEIS", "ORDRES");
                // DATAENTRA is cast to DATETIME before YEAR takes the year. That year is compared
                // with a.FICHERO.
                string lcEjerOrdres = "YEAR(CAST(b.DATAENTRA AS DATETIME))";
                // Ordres
                // Tipo de reparación
                lcLetras = _GetCaseLetras(toParams, "LETRA_ORDRES", "b.CODEMP", "b.LETRA");

                // This call executes its own UPDATEs for field 007 straight away, before any
                // statement collected in laSQL runs.
                _TrataObervacionesBultosRtF(toParams);
                

                // Every ORDRES update uses the same match: a.NUMERO to CODIGO, a.FICHERO to the
                // entry year, a.EMPRESA to CODEMP, and a.LETRA to the _GetCaseLetras expression
                // built from LETRA_ORDRES, CODEMP and the order's LETRA.
                laSQL = new List<string>();
                // Flag fields are stored as text. Fields 004 and 005 both read ESTADO. ESTADO 9
                // gives 'Cliente' and 'Entregará el servicio técnico'. ESTADO 10 gives 'Servicio
                // técnico' and 'Entregará el servicio técnico'. ESTADO 5 gives 'Cliente' and
                // 'Recogerá cliente'.
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO =  b.CODIGO AND a.FICHERO = {4} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE a.CAMPO = '001'; ",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    DB.SQLIif("b.TIPO_REP = 1", "'Interna'", "'Externa'"),
                                                    lcEjerOrdres));
                // Nº de entrada

                laSQL.Add(string.Format("UPDATE a SET a.VALOR = b.NENTRA " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO =b.CODIGO AND a.FICHERO = {3} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '002';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    lcEjerOrdres));

                // Nº de serie
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = b.NSURT " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {3} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '003';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    lcEjerOrdres));

                // Dondé se hará el servicio técnico
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                                   "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                   "WHERE  a.CAMPO = '004';",
                                                   DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                   lcDBDest,
                                                   lcLetras,
                                                   DB.SQLIif("b.ESTADO = 5 OR b.ESTADO = 9", "'Cliente'", "'Servicio técnico'"),
                                                   lcEjerOrdres));
                // Quien hará el transporte entre la dirección del cliente y el centro de reparación.
                laSQL.Add(string.Format("UPDATE a SET a.VALOR =  {3} " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '005';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    DB.SQLIif("b.ESTADO = 9 OR b.ESTADO = 10", "'Entregará el servicio técnico'", "'Recogerá cliente'"),
                                                    lcEjerOrdres));
                // Modelo del producto externo
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = b.MOD_EXTERN  " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {3} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '006';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    lcEjerOrdres));
                // Si hay que hacerlo de forma urgente
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '008';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    DB.SQLIif("b.URGENT = 1", "'True'", "'False'"),
                                                    lcEjerOrdres));
                // Si esta en garantía
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP " +
                                                    "WHERE  a.CAMPO = '009';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    DB.SQLIif("b.GARANTIA = 1", "'True'", "'False'"),
                                                    lcEjerOrdres));
                // Número de expediente
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = b.PORTAT_PER " +
                                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {3} AND {2} = a.LETRA AND a.EMPRESA = b.CODEMP  " +
                                                    "WHERE  a.CAMPO = '010';",
                                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                                    lcDBDest,
                                                    lcLetras,
                                                    lcEjerOrdres));

                // Fields 011 to 014 come from the SERVEIS table. They are matched on b.EMPRESA and
                // use their own year and letter expressions. Flags are written as 'Sí'/'No' for
                // 011 and 012 and as 'True'/'False' for 013 and 014.
                string lcDBOri = DB.SQLDatabase("SERVEIS", "SERVEIS");
                // The year of FECHA_INI is used only when EJERCICIO is 0; any other EJERCICIO is
                // compared as it stands. Reassigning the variable does not affect the ORDRES
                // statements, which are already formatted into strings in laSQL.
                lcEjerOrdres = DB.SQLIif("EJERCICIO = 0 ", "YEAR(CAST(FECHA_INI AS DATETIME))", "EJERCICIO");
                // The fallback here is the b.LETRA column, while the company comes from
                // b.EMPRESA.
                lcLetras = _GetCaseLetras(toParams, "LETRA_SERV", "b.EMPRESA", "b.LETRA");
                // Servei facturable
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND a.LETRA = {2} AND a.EMPRESA = b.EMPRESA " +
                                    "WHERE a.CAMPO = '011';",
                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                    lcDBOri,
                                    lcLetras,
                                    DB.SQLIif("b.COBRADO = 1", "'Sí'", "'No'"),
                                    lcEjerOrdres));

                // Servei facturable el técnico
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND a.LETRA = {2} AND a.EMPRESA = b.EMPRESA " +
                                    "WHERE a.CAMPO = '012';",
                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                    lcDBOri,
                                    lcLetras,
                                    DB.SQLIif("b.COBRATEC = 1", "'Sí'", "'No'"),
                                    lcEjerOrdres));

                // Si es urgente
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND a.LETRA = {2} AND a.EMPRESA = b.EMPRESA " +
                                    "WHERE a.CAMPO = '013';",
                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                    lcDBOri,
                                    lcLetras,
                                    DB.SQLIif("b.URGENTE = 1", "'True'", "'False'"),
                                    lcEjerOrdres));
                // Si esta en garantía
                laSQL.Add(string.Format("UPDATE a SET a.VALOR = {3} " +
                                    "FROM {0} a INNER JOIN {1} b ON a.NUMERO = b.CODIGO AND a.FICHERO = {4} AND a.LETRA = {2} AND a.EMPRESA = b.EMPRESA " +
                                    "WHERE a.CAMPO = '014';",
                                    DB.SQLDatabase("SERVICES", "MULTICA2"),
                                    lcDBOri,
                                    lcLetras,
                                    DB.SQLIif("b.GARANTIA = 1", "'True'", "'False'"),
                                    lcEjerOrdres));
            }

            // The collected UPDATEs run only here, after all of them are built. For a table other
            // than MULTICA2 the list is empty.
            return _SQLExec(laSQL);

        }

        /// <summary>
        /// The conversion happens in the client. Each NOTABULT value is read, passed through a
        /// RichTextBox and written back to field 007 with one UPDATE per order.
        /// </summary>
        private void _TrataObervacionesBultosRtF(Dictionary<string, object> toParams)
        {
            List<string> laSQL = new List<string>();
            DataTable loDT = new DataTable();
            
            // The cast to VARCHAR(MAX) lets NOTABULT be compared with ''. The year is computed the
            // same way as in _DataChanges, so the UPDATE hits the same FICHERO.
            DB.SQLExec(string.Format("SELECT b.CODIGO, b.CODEMP, YEAR(CAST(b.DATAENTRA AS DATETIME)) as EJER, b.LETRA, b.NOTABULT " + 
                                        "FROM {0} b " +
                                        "WHERE CAST(b.NOTABULT as VARCHAR(MAX)) <> '' ", DB.SQLDatabase("SERVEIS", "ORDRES")), ref loDT);

            // One control is reused for all rows. Each pass overwrites its contents through Rtf or
            // Text before Text is read back.
            RichTextBox loRTFBox = new RichTextBox();
            foreach (DataRow loDR in loDT.Rows)
            {
                string lcTexto = Convert.ToString(loDR["NOTABULT"]);
                // Text containing \rtf is treated as RTF: assigning Rtf parses the markup, and
                // Text then returns only the visible characters. RTF the control cannot parse
                // makes the Rtf setter throw ArgumentException, which is not caught here.
                if(lcTexto.Contains("\\rtf"))
                {
                    loRTFBox.Rtf = lcTexto;
                }
                else
                {
                    // Plain notes are assigned to Text unchanged, so the same read-back below
                    // serves both cases.
                    loRTFBox.Text = lcTexto;
                }
                // Key values are quoted through DB.SQLString. The letter comes from _GetLetra with
                // the row's letter and company and the LETRA_ORDRES key, the same setting the
                // other order fields use.
                laSQL.Add(string.Format( "UPDATE a SET a.VALOR = {5} " +
                                        "FROM {0} a " + 
                                        "WHERE a.NUMERO = {1} AND a.FICHERO = {2} AND  a.LETRA = {3} AND a.EMPRESA = {4} AND  a.CAMPO = '007';",
                                        DB.SQLDatabase("SERVICES", "MULTICA2"),
                                        DB.SQLString(loDR["CODIGO"]),
                                        DB.SQLString(loDR["EJER"]),
                                        DB.SQLString(_GetLetra(Convert.ToString(loDR["LETRA"]), Convert.ToString(loDR["CODEMP"]), "LETRA_ORDRES", toParams)),
                                        DB.SQLString(loDR["CODEMP"]),
                                        DB.SQLString(loRTFBox.Text)));

            }

            // The statements run only after every row has been read. With no orders that have
            // notes, the list is empty.
            _SQLExec(laSQL);

        }


    }
}
