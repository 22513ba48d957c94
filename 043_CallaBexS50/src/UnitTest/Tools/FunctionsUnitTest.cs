/*
 * Static helpers for test code: they load an XML file into a DataTable, find the calling test
 * method's name from the call stack, and build an XML folder path from a screen key. The screen
 * key is static state shared by every caller. Set _Pantalla before calling PathXML() with no
 * argument, or the plain "XML" folder is used. All paths resolve against the current working
 * directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.IO;

namespace CallaBex.S50.UnitTest.Tools
{
    public static class FunctionsUnitTest
    {
        /// <summary>
        /// Problems are reported through tcErrorMessage rather than thrown, and an empty message
        /// means success. tdtDataTable is replaced only when the XML yields at least one table, so
        /// otherwise the caller's table is left as it was.
        /// </summary>
        public static void _ImportXMLToDataTable(string tcXmlFile, ref DataTable tdtDataTable, out string tcErrorMessage)
        {
            tcErrorMessage = "";
            if (!File.Exists(tcXmlFile))
            {
                tcErrorMessage = "El fichero '" + tcXmlFile + "' no existe.";
            }
            else
            {
                try
                {
                    using (DataSet loDataset = new DataSet())
                    {
                        loDataset.ReadXml(tcXmlFile);
                        if (loDataset != null && loDataset.Tables.Count > 0)
                        {
                            // Copy detaches the first table from the DataSet, so it is not tied to
                            // the set disposed at the end of the using block.
                            tdtDataTable = loDataset.Tables[0].Copy();
                        }
                    }
                }
                catch (Exception ex)
                {
                    tcErrorMessage = ex.Message;
                }
            }
        }

        /// <summary>
        /// Función para obtener el nombre de la carpeta del Mock
        /// </summary>
        public static string _GetXmlFolderMockTest(List<string> tlsMetodosExcluidos)
        {
            if (tlsMetodosExcluidos == null)
            {
                tlsMetodosExcluidos = new List<string>();
            }

            // Obtenemos el objeto StackFrame de la pila de llamadas que nos interese (distintos a los métodos excluidos)
            StackTrace loStackTrace = new StackTrace();
            // Walks the frames from the innermost call outward and returns the name of the first
            // method in the IntegrationTest module whose name isn't excluded. If no frame matches,
            // FirstOrDefault yields null and the following GetMethod call throws a
            // NullReferenceException.
            return loStackTrace.GetFrames().AsEnumerable().Where(l => l.GetMethod().Module.Name == "CallaBex.S50.IntegrationTest.dll" && !tlsMetodosExcluidos.Contains(l.GetMethod().Name)).FirstOrDefault().GetMethod().Name;
        }

        /// <summary>
        /// Función para obtener el nombre de la carpeta del Mock
        /// </summary>
        public static string _GetXmlFolderMockTest()
        {
            // With no exclusions, the innermost frame from the matching module supplies the name.
            return _GetXmlFolderMockTest(null);
        }

        public static string _Pantalla
        {
            get { return _cPantalla; }
            set { _cPantalla = value; }
        }

        /// <summary>
        /// Starts empty, so PathXML() resolves to the plain XML folder until _Pantalla is set.
        /// </summary>
        private static string _cPantalla = string.Empty;

        public static string PathXML()
        {
            return PathXML(_Pantalla);
        }

        /// <summary>
        /// Maps a screen key to a folder under the current directory. For example, "MODEL140" gives
        /// &lt;cwd&gt;\Mock\addons\factucert\140\XML, while any other key, including null or empty,
        /// falls to default and gives &lt;cwd&gt;\XML.
        /// </summary>
        public static string PathXML(string tcPantalla)
        {
            string lcFolder = "XML";
            switch (tcPantalla)
            {
                case "MODEL140":
                    lcFolder = @"Mock\addons\factucert\140\XML";
                    break;
                case "MODEL240":
                    lcFolder = @"Mock\addons\factucert\240\XML";
                    break;
                default:
                    break;
            }

            return Path.Combine(Directory.GetCurrentDirectory(), lcFolder);
        }

    }
}
