/*
 * Builds the global list Params._GruposDetalle of company groups that the installer works on.
 * Depending on the application type, it either reads the GRUPOSEMP table and keeps the groups that
 * share the current terminal's principal group, or it reads Multiempresa\GRUPS.XML. In the second
 * case it falls back to the CFGCLISRV.XML files found in the server root and in GRUPOS\GRUPO_xxxx
 * folders. It then makes sure one group is flagged principal and copies to the server root a
 * CFGCLISRV.XML that lists every group's database. A group is added only when its COMU database
 * exists, and each new GrupoDetalle queries that database straight away.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace Instalador.Clases

{
    public class GruposDetalle
    {
        private const string FICHEROCFGCLISRV = @"CFGCLISRV.XML";
        public void _ObtenerGruposDetalle()
        {
            // The list is replaced on every call, so an earlier result is discarded even when
            // nothing new is found.
            Params._GruposDetalle = new List<GrupoDetalle>();

            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                ObtenerGruposEmpresa();
            }
            else
            {
                ObtenerGruposEmpresaEW();
                VerificarFicheroXML();
            }
        }

        /// <summary>
        /// Obtener las empresas/grupos de la aplicación
        /// </summary>
        private void ObtenerGruposEmpresa()
        {
            // Strips the first four characters of the COMUNES value in config.ini under the
            // terminal path, e.g. "COMU0001" gives "0001".
            string lcGrupo = Functions.LeerConfigIni(@"[COMUNES]", Params._Rutaterminal, @"config.ini").Substring(4).Trim(); // COMUCCCC
            DataTable tdtGruposEmp = new DataTable();

            string lcSqlSentence = @"SELECT codigo, nombre, pripal, codpripal " + Environment.NewLine;
            lcSqlSentence += @" FROM " + DB.SQLDatabase("ZALLAVIASYS", "GRUPOSEMP") + Environment.NewLine;
            lcSqlSentence += @" ORDER BY codigo";

            DB.SQLExec(lcSqlSentence, ref tdtGruposEmp);

            // With no rows the list stays empty.
            if (tdtGruposEmp != null && tdtGruposEmp.Rows.Count > 0)
            {
                Params._GruposDetalle = GruposExistentes(tdtGruposEmp, lcGrupo);
            }
        }

        /// <summary>
        /// Obtener las empresas/grupos de la aplicación ...
        /// </summary>
        private void ObtenerGruposEmpresaEW()
        {

            // The XML source takes priority; the CFGCLISRV.XML scan runs only when it produced no
            // groups.
            ObtenerGruposEmpresaXML();

            if (Params._GruposDetalle.Count == 0)
            {
                ObtenerGruposEmpresaCfg();
            }
            if (Params._GruposDetalle.Count == 0)
            {
                return;
            }

            // When no group is flagged "Si", the first group in list order is promoted, e.g.
            // groups 0001 and 0002 both unflagged leave 0001 as principal.
            if (Params._GruposDetalle.Where(x => x._pripal == "Si").AsEnumerable().Count() == 0)
            {
                Params._GruposDetalle[0]._pripal = "Si";
            }

        }

        private void ObtenerGruposEmpresaXML()
        {
            string ldGrups = Path.Combine(Params._Rutaservidor, "Multiempresa", "GRUPS.XML");
            DataTable tdtRuta = new DataTable();

            // Rows must have codigo, nombre and carpeta columns; pripal is optional and treated as
            // false when the column is missing.
            Functions._Xml2Datatable(ldGrups, ref tdtRuta);
            if (tdtRuta != null && tdtRuta.Rows.Count != 0)
            {

                foreach (DataRow loRow in tdtRuta.Rows)
                {
                    string codigo = Convert.ToString(loRow["codigo"]).Trim();
                    string nombre = Convert.ToString(loRow["nombre"]).Trim();
                    string carpeta = Convert.ToString(loRow["carpeta"]).Trim();

                    bool pripal = tdtRuta.Columns.Contains("pripal") ? Convert.ToBoolean(loRow["pripal"]) : false;

                    ConexionComunes(codigo);

                    // Only groups whose COMU database exists are added, and carpeta becomes the
                    // group's _ruta.
                    if (ExisteDatabase(codigo))
                    {
                        Params._GruposDetalle.Add(new GrupoDetalle(codigo, nombre, pripal, carpeta, ""));
                    }
                }
            }

            Functions._DisposeDatatable(tdtRuta);
        }

        private void ObtenerGruposEmpresaCfg()
        {
            string lcComunes = string.Empty;
            string lcLocalArchivoCfgsrv = string.Empty;
            string lcRutaServidor = Params._Rutaservidor;

            lcLocalArchivoCfgsrv = Path.Combine(lcRutaServidor, FICHEROCFGCLISRV);

            string lcRutaGrupos = Path.Combine(lcRutaServidor, "GRUPOS");
            // The server root is scanned first, then each qualifying folder under GRUPOS.
            AddGrupos(lcRutaServidor);
            if (Directory.Exists(lcRutaGrupos))
            {
                // Directorios dentro de la ruta de grupos
                string[] dirGrupos = Directory.GetDirectories(lcRutaGrupos);
                if (dirGrupos.Count() > 0)
                {
                    foreach (string directorio in dirGrupos)
                    {
                        var singleDirectorio = directorio.Trim();

                        string lcDir = (new DirectoryInfo(singleDirectorio)).Name;
                        // Only folder names of exactly ten characters starting with "grupo_"
                        // (case-insensitive) qualify, e.g. "GRUPO_0002".
                        if (lcDir.Length == 10 && lcDir.ToLower().StartsWith("grupo_"))
                        {
                            AddGrupos(singleDirectorio);
                        }
                    }

                }
            }

        }

        private void AddGrupos(String tcRutaGrupo)
        {
            var r = Path.Combine(tcRutaGrupo, FICHEROCFGCLISRV);
            // A folder without CFGCLISRV.XML is skipped.
            if (File.Exists(r))
            {
                // Recoger los datos de la ruta del fichero CFGCLISRV.XML
                // Campo comunes
                string lcCodigoComunes = string.Empty;
                string lcComunes = string.Empty;
                string lcComunesFlex = string.Empty;
                foreach (XmlNode loReg in _XmlNodeListCFGCLISRV(tcRutaGrupo))
                {
                    lcComunes = Convert.ToString(loReg["comunes"].InnerText).ToUpper();

                    lcCodigoComunes = string.Empty;
                    // Only an eight-character value such as "COMU0003" yields a code, here "0003";
                    // any other length gives an empty code.
                    lcCodigoComunes = lcComunes.Length == 8 ? lcComunes.Substring(4, 4).Trim() : ""; // COMUCCCC
                    if (ExisteDatabase(lcCodigoComunes))
                    {
                        // The same database can be listed in several files, so one that is already
                        // in the list is not added again.
                        if (Params._GruposDetalle.Where(gru => gru._comunes == lcComunes).AsEnumerable().Count() == 0)
                        {
                            // Groups found this way are named "Grupo " plus the code and are never
                            // flagged principal here.
                            Params._GruposDetalle.Add(new GrupoDetalle(lcCodigoComunes, "Grupo " + lcCodigoComunes, false, RutaGrupo(lcComunes), ""));
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Recoger los datos del fichero xml CFGCLISRV.xml
        /// </summary>
        /// <param name="tcRutaServidor"></param>
        /// <returns></returns>
        protected internal XmlNodeList _XmlNodeListCFGCLISRV(string tcRutaServidor)
        {
            XmlNodeList loRespuesta = null;

            string MyXMLFile = Path.Combine(tcRutaServidor, FICHEROCFGCLISRV);
            XmlDocument loDocEw = new XmlDocument();
            // XmlDocument.Load throws on a missing or malformed file, which is why AddGrupos
            // checks that the file exists first.
            loDocEw.Load(@MyXMLFile);

            if (loDocEw != null)
            {
                // Each returned node is one cfgclisrv record under the VFPData root, and AddGrupos
                // reads its comunes child from it.
                loRespuesta = loDocEw.SelectNodes("VFPData/cfgclisrv");
            }
            return loRespuesta;

        }

        /// <summary>
        /// Recopilar la ruta del grupo a partir del campo comunes
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <returns></returns>
        private string RutaGrupo(string tcComunes)
        {
            string lcRutaGrupo = string.Empty;
            // E.g. "COMU0003" maps to the server path plus GRUPOS\GRUPO_0003; when that folder
            // does not exist, or the value is not eight characters long, the server root is used.
            if (tcComunes.Length == 8)
            {
                lcRutaGrupo = Path.Combine(Path.Combine(Params._Rutaservidor, "GRUPOS"), "GRUPO_" + tcComunes.Substring(4, 4));
            }

            if (!Directory.Exists(lcRutaGrupo))
            {
                lcRutaGrupo = Params._Rutaservidor;
            }

            return lcRutaGrupo;
        }



        /// <summary>
        /// Recoger los distintos grupos principales y sus dependientes,
        /// que existan en dicha tabla de las bases de datos en el servidor...
        /// </summary>
        /// <param name="tdtGruposEmp"></param>
        /// <returns></returns>
        private List<GrupoDetalle> GruposExistentes(DataTable tdtGruposEmp, string lcGrupo)
        {
            List<GrupoDetalle> lstGrupos = new List<GrupoDetalle>();

            if (tdtGruposEmp != null)
            {
                // Finds the principal code of the row whose codigo exactly matches the terminal's
                // group; when there is no match the result is null and an empty list is returned.
                string lcGrupoPripal = (tdtGruposEmp.AsEnumerable()
                    .Where(row => string.Compare(Convert.ToString(row["codigo"]), lcGrupo) == 0)
                    .Select(a => Convert.ToString(a["codpripal"])).FirstOrDefault());
                if (!string.IsNullOrWhiteSpace(lcGrupoPripal))
                {
                    // Adds, in codigo order, every row with the same principal code whose database
                    // exists, each with an empty path.
                    tdtGruposEmp.AsEnumerable()
                    .Where(row => Convert.ToString(row["codpripal"]) == lcGrupoPripal && ExisteDatabase(Convert.ToString(row["codigo"])))
                    .ToList().ForEach(row => lstGrupos.Add(new GrupoDetalle(Convert.ToString(row["codigo"]), Convert.ToString(row["nombre"]), Convert.ToBoolean(row["pripal"]), "", "")));
                }
            }
            return lstGrupos;
        }

        /// <summary>
        /// Comprobar si existe la base de datos COMUxxxx (cod)
        /// </summary>
        /// <param name="tcCodigoComunes"></param>
        /// <returns></returns>
        private bool ExisteDatabase(string tcCodigoComunes)
        {
            // The code is turned into the database name, e.g. "0002" becomes "COMU0002", before
            // the existence check.
            return DB._SQLDatabaseExist(ConexionComunes(tcCodigoComunes));
        }

        private string ConexionComunes(string tcCodigoComunes)
        {
            return "COMU" + tcCodigoComunes;
        }

        private void VerificarFicheroXML()
        {
            // With zero or one group there is no set of databases to check a file against.
            if (Params._GruposDetalle == null || Params._GruposDetalle.Count <= 1)
            {
                return;
            }

            // The target is the server root, which holds the shared CFGCLISRV.XML.
            string lcRutaServidor = Params._Rutaservidor;
            // Collects the database name of every group so that each group's file can be tested
            // against the full set.
            List<string> lcComunes = Params._GruposDetalle.Where(y => !string.IsNullOrWhiteSpace(y._comunes)).Select(x => x._comunes).ToList();
            foreach (GrupoDetalle single in Params._GruposDetalle)
            {
                if (!string.IsNullOrWhiteSpace(single._ruta))
                {
                    string lcContenido = Functions._ReadFile(Path.Combine(single._ruta, FICHEROCFGCLISRV));

                    bool lcValido = true;
                    foreach (string linea in lcComunes)
                    {
                        // The tag and the file text are both upper-cased, so a lowercase
                        // <comunes>comu0002</comunes> still matches "<COMUNES>COMU0002</COMUNES>".
                        string lcBusca = "<COMUNES>" + linea.Trim().ToUpper() + "</COMUNES>";
                        int idx = lcContenido.ToUpper().IndexOf(lcBusca);

                        if (lcContenido.ToUpper().IndexOf(lcBusca) < 0)
                        {
                            lcValido = false;
                            break;
                        }
                    }

                    if (lcValido)
                    {
                        // The first group file that lists every database overwrites the server
                        // root copy, and the method returns so only one copy is made; when no file
                        // qualifies, nothing is copied.
                        Functions._CopyFile(Path.Combine(single._ruta, FICHEROCFGCLISRV), Path.Combine(lcRutaServidor, FICHEROCFGCLISRV), true, false
                            );
                        return;
                    }
                }

            }
        }


    }
}
