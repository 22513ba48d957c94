/*
 * Finds accounts repeated with the same analytic plan and levels in the imported CSV data, and
 * turns spreadsheet column names into indexes. It copies rejected lines to an output CSV, logs and
 * merges incidences per row, and reads template, property and field settings from the database. It
 * also resolves business codes, creating them when needed, and records each proposed-to-assigned
 * mapping in dtCodigos. The methods share instance state rather than passing it along: dtCSV and
 * dtCSVLines hold the imported rows, dIncidencias collects messages by row, and incidenc is the
 * pending text that GestionIncidencias writes out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.IO;
using brinoria.db;
using brinoria.listados.Clases;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        /// <summary>
        /// Returns true when no duplicates are found. Returns false and fills dtDuplicados with one
        /// row per repeated group when some are. nTipo 5 uses field ids 50011-50013 and the CODIGO
        /// column as the account; other values use 50034-50036 and CUENTA. nTipo 9 also adds the
        /// reference column to the grouping key.
        /// </summary>
        public bool ComprobarPlanesAnaliticos_Duplicate2(string codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool bComprobado = true;
            dtDuplicados = new DataTable();
            posicCta = 0;
            // Default text put in the output message when every row of a group has an empty stored
            // message.
            string mensaje = " duplicada en el fichero y contiene analítica.";
            int posNivel11 = 0;
            int posNivel21 = 0;
            bool bCompNivel1 = true;
            bool bCompNivel2 = true;
            string nombreCampoPlan1 = imPlan.nombreColumna(imPlan.ids["CODIGO"], nTipo == 5 ? 50011 : 50034);
            string nombreCampoNivel1 = imSecu.nombreColumna(imSecu.ids["CODIGO"], nTipo == 5 ? 50012 : 50035);
            string nombreCampoNivel2 = imSecu.nombreColumna(imSecu.ids["CODIGO"], nTipo == 5 ? 50013 : 50036);
            // With no plan column mapped there is nothing to compare, so the method returns true
            // with an empty dtDuplicados and posicCta still 0.
            if (string.IsNullOrEmpty(nombreCampoPlan1)) //SIN PLAN ANALITICO
            {
                return bComprobado;
            }
            else //CON PLAN ANALITICO
            {
                // A missing level 1 column also disables level 2, so level 2 is only ever compared
                // together with level 1.
                if (string.IsNullOrEmpty(nombreCampoNivel1))
                {
                    bCompNivel1 = false;
                    bCompNivel2 = false;
                }
                if (string.IsNullOrEmpty(nombreCampoNivel2))
                {
                    bCompNivel2 = false;
                }
                // The double assignment hands the account position back through posicCta on every
                // path past this point, even when no duplicates are found.
                int posCta = posicCta = im.posicionColumna(im.nombreColumna(nTipo == 5 ? im.ids["CODIGO"] : im.ids["CUENTA"], 0));
                // Outside nTipo 9 this is the position for field id 0, and it is read only by the
                // nTipo 9 branches.
                int posReferencia = im.posicionColumna(im.nombreColumna(nTipo == 9 ? im.ids["REFERENCIA"] : 0, 0));
                // These positions come from the plan and secondary mappings, but they are used as
                // column indexes into the same dtCSV rows as the account.
                int posPlan1 = imPlan.posicionColumna(nombreCampoPlan1);
                if (bCompNivel1)
                {
                    posNivel11 = imSecu.posicionColumna(nombreCampoNivel1);
                }
                if (bCompNivel2)
                {
                    posNivel21 = imSecu.posicionColumna(nombreCampoNivel2);
                }
                DataTable dtGroupPrueba;
                // The key grows with each mapped level. For example, nTipo 9 with both levels
                // mapped groups on reference, account, plan, level 1 and level 2.
                if (bCompNivel1 && bCompNivel2)
                {
                    if (nTipo == 9) //CON 5 CAMPOS REFERENCIA \ CUENTA \ PLAN \ CAMPO NIVEL 1 \ CAMPO NIVEL 2
                    {
                        // Rows whose plan or any used level is blank after trimming are left out,
                        // so they are never reported as duplicates. FilaFichero is the highest
                        // row number of the group. The message is the greatest stored message, and
                        // a blank one is replaced by the default text.
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != "" && row[posNivel11].ToString().Trim() != "" && row[posNivel21].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Referencia = row[posReferencia], Plan = row[posPlan1], Nivel1 = row[posNivel11], Nivel2 = row[posNivel21] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Referencia = g.Key.Referencia,
                                    Plan = g.Key.Plan,
                                    Nivel1 = g.Key.Nivel1,
                                    Nivel2 = g.Key.Nivel2,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));
                    }
                    else //CON 4 CAMPOS CUENTA \ PLAN \ CAMPO NIVEL 1 \ CAMPO NIVEL 2
                    {
                        // Grouping uses the raw cell values and trimming is applied only in the
                        // filter, so "P1" and "P1 " fall into different groups and are not
                        // reported as duplicates of each other.
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != "" && row[posNivel11].ToString().Trim() != "" && row[posNivel21].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Plan = row[posPlan1], Nivel1 = row[posNivel11], Nivel2 = row[posNivel21] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Plan = g.Key.Plan,
                                    Nivel1 = g.Key.Nivel1,
                                    Nivel2 = g.Key.Nivel2,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));
                    }
                }
                else if (bCompNivel1 && !bCompNivel2) // INFORMA SOLO EL CAMPO NIVEL 1 
                {
                    // Level 1 is part of the key here, but the output columns are only Cuenta,
                    // Referencia, Plan, FilaFichero and mensaje.
                    if (nTipo == 9) //CON 4 CAMPOS REFERENCIA \ CUENTA \ PLAN \ CAMPO NIVEL 1
                    {
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != "" && row[posNivel11].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Referencia = row[posReferencia], Plan = row[posPlan1], Nivel1 = row[posNivel11] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Referencia = g.Key.Referencia,
                                    Plan = g.Key.Plan,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));
                    }
                    else //CON 3 CAMPOS CUENTA \ PLAN \ CAMPO NIVEL 1
                    {
                        // Output has Cuenta, Plan, Nivel1, FilaFichero and mensaje for each
                        // account, plan and level 1 combination that appears more than once.
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != "" && row[posNivel11].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Plan = row[posPlan1], Nivel1 = row[posNivel11] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Plan = g.Key.Plan,
                                    Nivel1 = g.Key.Nivel1,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));
                    }
                }
                else //NO INFORMA NIVELES
                {
                    // Example: rows 4 and 9 share reference R1, account 430 and plan P1, giving
                    // one output row with FilaFichero 9.
                    if (nTipo == 9) //CON 3 CAMPOS REFERENCIA \ CUENTA \ PLAN
                    {
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Referencia = row[posReferencia], Plan = row[posPlan1] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Referencia = g.Key.Referencia,
                                    Plan = g.Key.Plan,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));
                    }
                    else //CON 2 CAMPOS CUENTA \ PLAN
                    {
                        // As in the other branches, rows group together when their account and
                        // plan are equal.
                        dtGroupPrueba = ExtensionesListados.__CopyToDataTable(dtCSV
                                .AsEnumerable()
                                .Where(row => (row[posPlan1].ToString().Trim() != ""))
                                .GroupBy(row => new { Cuenta = row[posCta], Plan = row[posPlan1] })
                                .Where(gr => gr.Count() > 1) //CUENTAS DUPLICADAS                 
                                .Select(g => new
                                {
                                    Cuenta = g.Key.Cuenta,
                                    Plan = g.Key.Plan,
                                    FilaFichero = g.Max(x => x.Field<int>("filafichero")),
                                    mensaje = g.Max(x => string.IsNullOrEmpty(x.Field<string>("mensaje")) ? mensaje : x.Field<string>("mensaje"))
                                }));   
                    }
                }
                // Any group at all marks the check as failed, and the caller receives the grouped
                // table as it is.
                if (dtGroupPrueba.Rows.Count > 0)
                {
                    dtDuplicados = dtGroupPrueba;
                    bComprobado = false;
                }
            }


            return bComprobado;
        }

        /// <summary>
        /// Turns a spreadsheet column name into a zero-based index. A single letter gives its
        /// offset from 'A', so "C" gives 2. For two characters, the first must be a digit or
        /// Convert throws a FormatException, and the second must be a letter: "1B" gives 26*1 + 1 =
        /// 27. Empty or blank input gives 0, and null throws on Length.
        /// </summary>
        protected static int posicionColumna(string nombreColumna)
        {
            int intColumnIndex = 0;

            if (nombreColumna.Length == 1)
            {
                // Subtracting 65, the ASCII code of 'A', makes "A" give 0. A lowercase letter
                // gives 32 or more.
                intColumnIndex = Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;
            }
            else if (!string.IsNullOrWhiteSpace(nombreColumna))
            {
                int ii = Convert.ToInt32(nombreColumna.Substring(0, 1));
                // The multiplier is 'Z' minus 64, which is 26. So "2C" gives 26*2 + 2 = 54.
                intColumnIndex = (Encoding.ASCII.GetBytes("Z")[0] - 64) * ii + (Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
            }
            return intColumnIndex;
        }
        /// <summary>
        /// Takes the first mapping row whose IDCAMPO equals idCampo and returns its trimmed
        /// COLUMNA. First throws InvalidOperationException when no row matches.
        /// </summary>
        protected static string nombreColumna(DataTable dt, int idCampo) =>
           dt.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == idCampo).First()["COLUMNA"].ToString().Trim();

        /// <summary>
        /// Appends one line to the output CSV. The header line goes in front only when the file
        /// does not exist yet and cs._PrimeraFilaDatos is set.
        /// </summary>
        protected void WriteCSVOut(string text)
        {
            if (!File.Exists(CargarDatos.CSVOutFile))
            {
                //Se añaden cabeceras porque es un fichero nuevo
                if (cs._PrimeraFilaDatos)
                {
                    text = CargarDatos.lineHeader + Environment.NewLine + text;
                }
            }
            File.AppendAllText(CargarDatos.CSVOutFile, text + Environment.NewLine);
        }

        /// <summary>
        /// Logs the pending incidence, copies the original text of row fila from dtCSVLines to the
        /// output CSV, and records registroCSV in filaexite before incrementing it. fila itself is
        /// not changed.
        /// </summary>
        protected void IncidWriteCSVOut(ref int fila, ref List<int> filaexite, ref int registroCSV)
        {
            GestionIncidencias();
            WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
            filaexite.Add(registroCSV++);
        }

        /// <summary>
        /// incidenc is written unchanged to both the log file and the history text with no
        /// separator added, so any line breaks must already be part of it.
        /// </summary>
        protected void GestionIncidencias()
        {
            //En el log principal de la gestión pongo incidencia
            File.AppendAllText(lcPathInicio + logFile, incidenc);
            //Añado la incidencia al histórico de la gestión para informar en ficha
            historicoGuia._Incidencia += incidenc;

        }

        /// <summary>
        /// Several incidences on one row are joined with a line break. The stored type changes only
        /// when the new type is 3, which means 3 always wins. Example: row 5 holds type 2, and
        /// adding a type 3 message keeps both texts and sets type 3. Adding type 2 to a type 3 row
        /// keeps type 3.
        /// </summary>
        protected void RegistrarIncidencia(int nFila, string cIncidencia, int tipo = 2)
        {
            //En esta función si hay varias incidencias en una misma fila le añado la nueva a la que existe
            if (dIncidencias.ContainsKey(nFila))
            {
                // The entry is known to exist here, so this finds the same pair that indexing
                // dIncidencias by nFila would return.
                Tuple<string, int> par = dIncidencias.Where(p => p.Key == nFila).FirstOrDefault().Value;
                string concatIncid = par.Item1 + Environment.NewLine + cIncidencia;
                if (par.Item2 != tipo)
                {
                    if (tipo == 3)
                    {
                        dIncidencias[nFila] = new Tuple<string, int>(concatIncid, tipo);
                    }
                    else
                    {
                        dIncidencias[nFila] = new Tuple<string, int>(concatIncid, par.Item2);
                    }
                }
                else
                {
                    dIncidencias[nFila] = new Tuple<string, int>(concatIncid, par.Item2);
                }
            }
            else
            {
                dIncidencias.Add(nFila, new Tuple<string, int>(cIncidencia, tipo));
            }
        }

        /// <summary>
        /// The column name is placed directly into the SQL text, while the template code and field
        /// id go through DB.SQLString. The method returns null when the template has no row for the
        /// field, otherwise the value from the first row.
        /// </summary>
        protected object BuscarValorTablaPlinter2(int idCampo, string plantilla, string nombreColumna)
        {
            DataTable dts = new DataTable();
            DB.SQLExec("SELECT " + nombreColumna + " FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " WHERE CODIGO = " + DB.SQLString(plantilla) + " AND IDCAMPO = " + DB.SQLString(idCampo), ref dts);
            if (dts.Rows.Count == 0) return null;
            return dts.Rows[0][nombreColumna];
        }

        /// <summary>
        /// Same lookup against PLINTER_D1. When no row exists it returns the value from
        /// BuscarValorTablaCampos for the field instead of null.
        /// </summary>
        protected object BuscarValorTablaPlinter1(int idCampo, string plantilla, string nombreColumna)
        {
            DataTable dts = new DataTable();
            DB.SQLExec("SELECT " + nombreColumna + " FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString(plantilla) + " AND IDCAMPO = " + DB.SQLString(idCampo), ref dts);
            if (dts.Rows.Count == 0) return BuscarValorTablaCampos(idCampo, nombreColumna);
            return dts.Rows[0][nombreColumna];
        }


        /// <summary>
        /// Returns the trimmed COLUMNA of the first property row whose ID_RELA has a PLINTER_D1
        /// entry with IDCAMPO 945 or 936. Rows are checked in list order with one query each, and
        /// the result is null when none match.
        /// </summary>
        protected string ObtenerColumnaCodigoPropiedad(List<DataRow> plinterDProps)
        {
            foreach (DataRow r in plinterDProps)
            {
                DataTable dtD1 = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE ID_D = " + DB.SQLString(r["ID_RELA"]) + " AND IDCAMPO IN (945, 936)", ref dtD1);
                if (dtD1 != null && dtD1.Rows.Count > 0)
                {
                    return r["COLUMNA"].ToString().Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// Same search with IDCAMPO 946 or 937. When nothing matches, it falls back to the third
        /// column of the first row, and it returns null only for an empty list.
        /// </summary>
        protected string ObtenerColumnaNombrePropiedad(List<DataRow> plinterDProps)
        {
            foreach (DataRow r in plinterDProps)
            {
                DataTable dtD1 = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE ID_D = " + DB.SQLString(r["ID_RELA"]) + " AND IDCAMPO IN (946, 937)", ref dtD1);
                if (dtD1 != null && dtD1.Rows.Count > 0)
                {
                    return r["COLUMNA"].ToString().Trim();
                }
            }
            if (plinterDProps.Count != 0)
            {
                return plinterDProps[0].ItemArray[2].ToString().Trim();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Returns false when the value already exists, either in its table or as a mapping
        /// recorded earlier, and true when it did not. On success codigoLocalizar is replaced by
        /// the stored or assigned code. The target table comes from COMUNES..TABLAS by idMante, and
        /// the search is case-insensitive, first by code and otherwise by name. When val_def is set
        /// and no code is given, there is no table query and only dtCodigos is searched.
        /// </summary>
        protected bool ComprobarExisteNegocio(ref int idMante, ref string codigoLocalizar, ref string nombreLocalizar, bool val_def = false)
        {
            bool bEncontrado = true;
            bool bCrear = false;
            string nombrePropuesto = string.Empty;
            string codigoPropuesto = string.Empty;
            codigoPropuesto = codigoLocalizar;
            nombrePropuesto = nombreLocalizar;
            string baseDatos = string.Empty;
            string tabla = string.Empty;

            DataTable dtAux = new DataTable();
            // If idMante has no entry in TABLAS, baseDatos and tabla stay empty and the later
            // query is built with them empty.
            DB.SQLExec("SELECT BASEDATOS, TABLA FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " WHERE ID = " + idMante.ToString(), ref dtAux);
            if (dtAux.Rows.Count > 0)
            {
                baseDatos = dtAux.Rows[0]["BASEDATOS"].ToString().Trim();
                tabla = dtAux.Rows[0]["TABLA"].ToString().Trim();
            }

            bool bUltimoRecurso = false;
            DataTable dts = new DataTable();
            if (!string.IsNullOrEmpty(codigoLocalizar))
            {
                DB.SQLExec("SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase(baseDatos, tabla) + " WHERE UPPER(CODIGO)= "
                    + DB.SQLString(codigoLocalizar.ToUpper()), ref dts);
            }
            else if (!val_def)
            {
                // Reached only with an empty code and val_def false. A null nombreLocalizar throws
                // here on ToUpper.
                DB.SQLExec("SELECT CODIGO, NOMBRE FROM " + DB.SQLDatabase(baseDatos, tabla) + " WHERE UPPER(NOMBRE)= "
                    + DB.SQLString(nombreLocalizar.ToUpper()), ref dts);
            }
            else
            {
                bUltimoRecurso = true;
            }

            // Only the first match is used. The name argument is left as it was, and the code
            // becomes the one stored in the table.
            if (dts != null && dts.Rows.Count > 0)
            {
                string cNombre = Convert.ToString(dts.Rows[0]["nombre"].ToString().Trim());
                string cCodigo = Convert.ToString(dts.Rows[0]["codigo"].ToString().Trim());
                codigoLocalizar = cCodigo;
                bEncontrado = false;
            }
            else
            {
                if (bUltimoRecurso)
                {
                    // Compares stored proposals with the trimmed proposed code and name, and
                    // reuses the first assigned code found.
                    var AgrupHist = dtCodigos.AsEnumerable().Where(g => g.Field<string>("idpropuesto") == codigoPropuesto.Trim() && g.Field<string>("nombrepropuesto") == nombrePropuesto.Trim()).Select(g => g.Field<string>("idasignado")).ToList();
                    if (AgrupHist.Count != 0)
                    {
                        codigoLocalizar = AgrupHist[0];
                        bEncontrado = false;
                    }
                }
                if (bEncontrado)
                {
                    bCrear = true;
                    //Si el valor no esta creado lo creo
                    if (string.IsNullOrEmpty(codigoLocalizar))
                    {
                        // When no code was given, a new one is generated. The name is placed in
                        // valorPropuesto just before CrearCodigo runs, and the generated code
                        // becomes codigoLocalizar.
                        valorPropuesto = nombreLocalizar;
                        codigoLocalizar = CrearCodigo(idMante, valorespreexistentes, true, string.Empty, true);
                    }
                }
            }
            if (bCrear)
            {
                // A mapping is added only if no stored row already matches the trimmed proposed
                // code and name. It records the proposed values as received, together with the
                // code and name finally used.
                var AgrupHist2 = dtCodigos.AsEnumerable().Where(g => g.Field<string>("idpropuesto") == codigoPropuesto.Trim() && g.Field<string>("nombrepropuesto") == nombrePropuesto.Trim()).Select(g => g.Field<string>("idasignado")).ToList();
                if (AgrupHist2.Count == 0)
                {
                    DataRow rowNew = dtCodigos.NewRow();
                    rowNew["idtabla"] = idMante;
                    rowNew["idpropuesto"] = codigoPropuesto;
                    rowNew["nombrepropuesto"] = nombrePropuesto;
                    rowNew["idasignado"] = codigoLocalizar;
                    rowNew["nombreasignado"] = nombreLocalizar;
                    dtCodigos.Rows.Add(rowNew);
                }
            }
            return bEncontrado;
        }

        protected string FuncionID()
        {
            // Produces a new 36-character uppercase GUID with hyphens on every call.
            return Guid.NewGuid().ToString().ToUpper();
        }


        /// <summary>
        /// Reads the COMUNES..CAMPOS rows for the D2 field id. A row is added to dtAdicionales only
        /// while no entry for this idcampoD has a non-empty nombrecampoD2. Once a non-blank name is
        /// stored, later rows and later calls add nothing for that field.
        /// </summary>
        protected void RegistrosdtAdicionales(RegistroPlinter_D registroD)
        {
            //Rellenar information_schema de la tabla COMUNES..CAMPOS (tabla plana) para información adicional
            DataTable dtCampos = new DataTable();
            DB.SQLExec("SELECT  idtabla, campo, nombre, val_def FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " "
                + "WHERE idcampo = " + DB.SQLString(registroD.datosD2._Idcampo) + " "
                , ref dtCampos);
            foreach (DataRow r in dtCampos.Rows)
            {
                // idcampoD is compared as text against the field id converted with ToString.
                if (String.IsNullOrEmpty(Convert.ToString(dtAdicionales.AsEnumerable().Where(g => g.Field<string>("idcampoD") == registroD._Idcampo.ToString()).Select(g => g.Field<string>("nombrecampoD2")).ToList().FirstOrDefault())))
                {
                    DataRow dtAdicional = null;
                    dtAdicional = dtAdicionales.NewRow();
                    dtAdicional["idcampoD"] = registroD._Idcampo;
                    dtAdicional["idtablaD"] = registroD._Idtabla;
                    dtAdicional["idcampoD2"] = registroD.datosD2._Idcampo;
                    dtAdicional["nombrecampoD2"] = r["campo"].ToString().Trim();
                    dtAdicional["idtablaD2"] = registroD.datosD2._Idtabla;
                    dtAdicional["val_def"] = registroD.datosD2._Val_def;
                    dtAdicionales.Rows.Add(dtAdicional);
                }
            }
        }

        /// <summary>
        /// AMORTIZA tables are filtered by the current company. For REFERPRO the codigo and nombre
        /// arguments are ignored and articulo and proveedor are returned. The AMORTIZA test runs
        /// first, so it decides when both conditions apply.
        /// </summary>
        protected DataTable PrepararDtAux(string nombreTabla, string nombreBBDD = "GESTION", string codigo = "CODIGO", string nombre = "NOMBRE")
        {
            DataTable dt = new DataTable();

            if (nombreBBDD == "AMORTIZA")
            {
                DB.SQLExec("SELECT " + codigo + ", " + nombre + " FROM " + DB.SQLDatabase(nombreBBDD, nombreTabla) + " WHERE empresa = " + DB.SQLString(_cEmpresa), ref dt);
            }
            else if (nombreTabla == "REFERPRO")
            {
                DB.SQLExec("SELECT articulo, proveedor FROM " + DB.SQLDatabase(nombreBBDD, nombreTabla), ref dt);
            }
            else
            {
                DB.SQLExec("SELECT " + codigo + ", " + nombre + " FROM " + DB.SQLDatabase(nombreBBDD, nombreTabla), ref dt);
            }
            return dt;
        }

        /// <summary>
        /// The base version ignores its arguments and returns the shared dtImportar table
        /// unchanged. Derived classes can override it.
        /// </summary>
        protected virtual DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            return dtImportar;
        }
    }
}
