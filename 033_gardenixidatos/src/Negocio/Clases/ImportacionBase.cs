/*
 * Imports the rows of a CSV or Excel table into working tables under a guide code, and checks
 * analytic-plan assignments in such a table before import. Importar copies its inputs into fields,
 * recreates every working table, derives the import type and business table, runs Load and
 * PrepararImportacion, then walks the rows with one of two loops under a connection lock and saves
 * a history record. ComprobarPlanesAnaliticos first calls InstanciarImportManager, which sets
 * dtCSV and the four ImportManager fields the check methods read, so it must run before them. Each
 * check returns false on a hit and hands back the offending rows with a message, which
 * RegistrarMensaje turns into an incidence and a log line.
 */
using gardenix.idatos.DataAccess;
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.images;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        #region Propiedades Locales

        /// <summary>
        /// Field initializers run when the instance is built, so the company code and start path
        /// are read once and later changes to these global variables are not seen by this instance.
        /// </summary>
        protected string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// The trailing backslash lets a bare file name be appended directly, as RegistrarMensaje
        /// does with logFile.
        /// </summary>
        protected string lcPathInicio = EW_GLOBAL._GetVariable("wc_PathInicio").ToString() + "\\";
        private String clave = String.Empty;
        #region Varibales tabla plinter
        /// <summary>
        /// These four tables are recreated empty by both Importar and ImportarTest, just before
        /// LoadPlinter_C runs.
        /// </summary>
        private DataTable dtPlinter_C;
        private DataTable dtPlinter_D;
        private DataTable dtPlinter_D1;
        private DataTable dtPlinter_D2;
        #endregion

        private String nombreColumnaCodigo = String.Empty, nombreColumnaNombre = String.Empty, valDefColumnaNombre = String.Empty;
        protected String nombreVal_def = String.Empty;

        private bool primeraFilaDatos = true;
        protected List<string> valorespreexistentes = new List<string>();

        /// <summary>
        /// Importar assigns the caller's list itself rather than a copy, so both sides see later
        /// changes to it.
        /// </summary>
        protected List<int> noProcesar = new List<int>();

        /// <summary>
        /// Reset to a new list on each Importar call, so names from an earlier run on the same
        /// instance do not carry over.
        /// </summary>
        protected List<string> lstNoImportados = new List<string>();
        protected Dictionary<int, List<string>> rutazona = new Dictionary<int, List<string>>();

        protected List<string> noCheck = new List<string>();
        public bool lbRow = true;

        protected DataTable dtDetalle;

        protected DataTable dtCampos;

        protected DataRow dataRowEnImportacion;

        protected List<string> lstRegistrosAuto = new List<string>();


        protected int idCampoNegocio, idCampoNombreNegocio;
        protected internal int idTablaNegocio;
        protected int _idCampo;
        protected int tipoImport;

        protected bool bImportar, lbExiste_S50;

        protected clsHistoricoGuia historicoGuia = new clsHistoricoGuia();

        public Dictionary<int, Tuple<string, int>> dIncidencias = new Dictionary<int, Tuple<string, int>>();

        private List<CargarDatos.stInfoFields> infoFields;

        private List<int> camposCodigo;

        protected bool lbActExistente;
        protected bool lbCrearCuenta;
        protected bool lbFormaPago;
        protected bool lbGiros;
        protected bool lbRutaZona;
        protected bool lbCatastral;
        protected bool lbVendedor;
        protected bool lbAnalitica;


        public ewprogressbar ewprogressbar;
        protected CSVConfig cs = new CSVConfig();
        private bool lbReferpro;

        public int filaenproceso;

        /// <summary>
        /// Null until InstanciarImportManager runs; the ComprobarPlanesAnaliticos_* methods
        /// dereference them and need that call first.
        /// </summary>
        private ImportManager im;
        private ImportManager imPlan;
        private ImportManager imSecu;
        private ImportManager imAsi;

        /// <summary>
        /// The parameterless constructor uses ImportacionBaseDA, while the other constructor
        /// accepts any IImportacionBaseDA implementation.
        /// </summary>
        private IImportacionBaseDA accesoDatos;

        public ImportacionBase()
        {
            accesoDatos = new ImportacionBaseDA();
        }

        public ImportacionBase(IImportacionBaseDA toImportacionDatosDA)
        {
            accesoDatos = toImportacionDatosDA;
        }


        /// <summary>
        /// Takes the same inputs as Importar, but sets no clave, business field ids or
        /// insert/update flags. It resets only part of the tables, takes no lock, writes no history
        /// and stops after Load without walking the rows.
        /// </summary>
        public void ImportarTest(DataTable dtCSVTest, DataTable dtcsvlinesTest, List<CargarDatos.stInfoFields> infoFieldsTest, string codigoGuiaTest)
        {
            dtCSV = dtCSVTest;
            dtCSVLines = dtcsvlinesTest;
            codigoGuia = codigoGuiaTest;
            infoFields = infoFieldsTest;
            dtImportar = new DataTable();
            dtCampos = new DataTable();
            dtPlinter_C = new DataTable();
            dtPlinter_D = new DataTable();
            dtPlinter_D1 = new DataTable();
            dtPlinter_D2 = new DataTable();
            tipoImport = LoadPlinter_C();
            idTablaNegocio = idatosConfig._ObtenerTabla(tipoImport);
            Load();
        }

        public void CuentaBancariaIBANTest()
        {
            CuentaBancaria();
        }

        /// <summary>
        /// Pairs the columns of dtCSV with infoFields by position, so column i is described by
        /// infoFields[i]. It then passes the trimmed value of the first column whose rule is
        /// "Divisa", taken from the first row, to Divisa. It needs at least one row and such a
        /// column to exist.
        /// </summary>
        public string DivisaTest()
        {
            var auxCon = 0;
            string auxString = "";
            foreach (DataColumn d in dtCSV.Columns)
            {
                if (!string.IsNullOrEmpty(infoFields[auxCon].regla) && infoFields[auxCon].regla == "Divisa")
                {
                    auxString = d.ColumnName;
                    break;
                }
                auxCon += 1;
            }
            return Divisa(dtCSV.Rows[0][auxString].ToString().Trim());
        }

        /// <summary>
        /// Comportameinto principal de la clase, toma los datos del dtCSV o archivo y lo importa en Plinters
        /// </summary>
        [ExcludeFromCodeCoverage]
        public virtual void Importar(DataTable dtcsv, string ccodigoGuia, List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines, string tcFichero, String _clave, int _idCampoNegocio, int _idCampoNombreNegocio, List<int> _noProcesar, int tnModo = 0)
        {
            // Inputs go into fields because the later steps, such as Load, PrepararImportacion and
            // the row loops, take no parameters.
            dtCSV = dtcsv;
            dtCSVLines = dtcsvlines;
            codigoGuia = ccodigoGuia;
            infoFields = _infoFields;
            clave = _clave;
            idCampoNegocio = _idCampoNegocio;
            idCampoNombreNegocio = _idCampoNombreNegocio;
            noProcesar = _noProcesar;

            // Mode trace: tnModo 0 gives insert only, 2 gives update only, and any other value,
            // for example 1, enables both insert and update.
            lbInsertar = (tnModo != 2);
            lbActualizar = tnModo != 0;

            // Every working table is rebuilt so nothing from a previous run on the same instance
            // leaks in. Among the flags, only lbGiros and lbCatastral are reset here.
            dtImportar = new DataTable();
            dtCampos = new DataTable();
            dtPlinter_C = new DataTable();
            dtPlinter_D = new DataTable();
            dtPlinter_D1 = new DataTable();
            dtPlinter_D2 = new DataTable();
            dtCodigos = new DataTable();
            dtAdicionales = new DataTable();
            dtReferCatastral = new DataTable();
            dtReferPro = new DataTable();
            dtDetalle = new DataTable();
            dtCuentaRef = new DataTable();
            dtValoresExistentes = new DataTable();
            camposCodigo = new List<int>();
            lstNoImportados = new List<string>();
            // The import type drives both the business table id and the choice of row loop below.
            tipoImport = LoadPlinter_C();
            idTablaNegocio = idatosConfig._ObtenerTabla(tipoImport);

            lbGiros = false;
            lbCatastral = false;

            Load();

            PrepararImportacion();

            // Each run gets a fresh history record; its line number comes from GetMaxLinea, and
            // its row count is that of the input table.
            historicoGuia = new clsHistoricoGuia();
            historicoGuia._Codigo = codigoGuia;
            historicoGuia._Linea = historicoGuia.GetMaxLinea();
            historicoGuia._Modo = tnModo;
            historicoGuia._Usuario = EW_GLOBAL._GetVariable("wc_usuario").ToString();
            historicoGuia._Fecha = DateTime.Now;
            historicoGuia._Fichero = tcFichero;
            historicoGuia._Filas = dtcsv.Rows.Count;

            // Holds the "Idatos_Importacion" connection lock for the whole pass and releases it
            // after saving the history, also when an exception is thrown in between.
            Usuario._This._LockConnect("Idatos_Importacion");
            try
            {

            // Import types 0, 9 and 10 use the optimized walk. Every other type uses RecorrerCSV.
            switch (tipoImport)
            {
                case 0:
                case 9:
                case 10:
                    RecorrerCSVOptimizado();
                    break;
                default:
                    RecorrerCSV();
                    break;
            }

            // A run still marked 0 but carrying incidence text is saved with result 1, so it is
            // not recorded as error-free.
            if (historicoGuia._Resultado == 0 && !string.IsNullOrWhiteSpace(historicoGuia._Incidencia))
            {
                historicoGuia._Resultado = 1;
            }

            // Reached only if the row walk did not throw. On an exception the history is not saved
            // and incidenc is not cleared, but the finally block still releases the lock.
            historicoGuia._Save();

            incidenc = String.Empty;
            }
            finally
            {
                Usuario._This._UnLockConnect();
            }
        }

        public DataTable get_dtCodigos()
        {
            return dtCodigos;
        }

        public int get_idTablaNegocio()
        {
            return idTablaNegocio;
        }

        /// <summary>
        /// Forwards to ValidarRegla with the last three arguments fixed to "", "" and 0.
        /// </summary>
        public string ValidarReglaExt(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false)
        {
            return ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, "", "", 0);
        }

        /// <summary>
        /// Runs five analytic-plan checks over the rows and logs each hit as an incidence. Returns
        /// false when any of the checks fails.
        /// </summary>
        public bool ComprobarPlanesAnaliticos(string codigoGuia, int nTipo, DataTable dtCSV)
        {
            // Starts true and is combined with each check, so one failing check makes the whole
            // result false.
            bool resultado = true;
            DataTable dtDuplicados = new DataTable();

            // Must run first: it sets dtCSV and the managers that every check below reads.
            InstanciarImportManager(codigoGuia, nTipo, dtCSV);

            // filafichero numbers rows from 1 in table order and travels with the rows the checks
            // copy, becoming the file row and incidence key in RegistrarMensaje. DataTable falls
            // back to a case-insensitive column lookup, so writes to "Mensaje" reach the "mensaje"
            // column added here.
            if (!dtCSV.Columns.Contains("filafichero")) dtCSV.Columns.Add("filafichero", typeof(int));
            if (!dtCSV.Columns.Contains("mensaje")) dtCSV.Columns.Add("mensaje", typeof(String));
            int i = 1;
            foreach (DataRow r in dtCSV.Rows)
            {
                r["filafichero"] = i;
                i++;
            }


            int posCta = 0;


            // Each check overwrites dtDuplicados and posCta, so each result is registered before
            // the next call. Only the plan-count check is registered as an error (severity 3); the
            // others are warnings (severity 2).
            resultado = ComprobarPlanesAnaliticos_Duplicados(codigoGuia, nTipo, out dtDuplicados, out posCta);
            RegistrarMensaje(dtDuplicados, posCta, nTipo, TipoMensaje.Aviso);

            resultado &= ComprobarPlanesAnaliticos_NumeroPlanes(codigoGuia, nTipo, out dtDuplicados, out posCta);
            RegistrarMensaje(dtDuplicados, posCta, nTipo, TipoMensaje.Error);

            resultado &= ComprobarPlanesAnaliticos_Planes_Niveles(codigoGuia, nTipo, out dtDuplicados, out posCta);
            RegistrarMensaje(dtDuplicados, posCta, nTipo, TipoMensaje.Aviso);

            resultado &= ComprobarPlanesAnaliticos_Asignacion(codigoGuia, nTipo, out dtDuplicados, out posCta);
            RegistrarMensaje(dtDuplicados, posCta, nTipo, TipoMensaje.Aviso);

            resultado &= ComprobarPlanesAnaliticos_Duplicate2(codigoGuia, nTipo, out dtDuplicados, out posCta);
            RegistrarMensaje(dtDuplicados, posCta, nTipo, TipoMensaje.AvisoEspecial);

            // The helper columns are dropped so dtCSV goes back to the caller without them.
            foreach (string p in new[] { "filafichero", "mensaje" })
            {
                if (dtCSV.Columns.Contains(p))
                {
                    dtCSV.Columns.Remove(p);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Turns each offending row into one incidence and one log entry; an empty table registers
        /// nothing. The rows must carry filafichero and mensaje, plus a cuenta column when tipo is
        /// 9 and a codigo column otherwise. AvisoEspecial always needs cuenta, and for tipo 9 also
        /// referencia.
        /// </summary>
        private void RegistrarMensaje(DataTable dtDuplicados, int posCta, int tipo, TipoMensaje tipoMensaje)
        {
            string mensaje = string.Empty;
            foreach (DataRow r in dtDuplicados.Rows)
            {
                if((tipoMensaje == TipoMensaje.Aviso ||
                    tipoMensaje == TipoMensaje.Error))
                {
                    // posCta is zero-based, so 0 is reported as column "1".
                    mensaje = MensajeIncidencia(r["filafichero"].ToString(), (posCta + 1).ToString(), (tipo == 9 ? r["cuenta"].ToString() : r["codigo"].ToString()), "Cuenta " + (tipo == 9 ? r["cuenta"].ToString() : r["codigo"].ToString()) + r["mensaje"].ToString());
                }else if(tipoMensaje == TipoMensaje.AvisoEspecial)
                {
                    mensaje = MensajeIncidencia(r["filafichero"].ToString(), (posCta + 1).ToString(), r["cuenta"].ToString(), "Cuenta " + r["cuenta"].ToString() + (tipo == 9 ? " y referencia " + r["referencia"].ToString() : "") + r["mensaje"].ToString());
                }
                // Error maps to severity 3, and both warning kinds map to 2.
                RegistrarIncidencia(Convert.ToInt32(r["filafichero"]), mensaje, (tipoMensaje == TipoMensaje.Error ? 3 : 2));
                // The same text is also appended to the log file under the start path.
                File.AppendAllText(lcPathInicio + logFile, mensaje);
            }
        }

        /// <summary>
        /// The main manager works on CUENTAS when nTipo is 5 and on PARTINVE otherwise. The other
        /// three managers always use the plan, secondary and entry sources of the same guide.
        /// </summary>
        public void InstanciarImportManager(string codigoGuia, int nTipo, DataTable dtcsv)
        {
            im = new ImportManager(null, codigoGuia, nTipo == 5 ? "CUENTAS" : "PARTINVE", "", "");
            imPlan = new ImportManager(null, codigoGuia, "PLANS", "", "");
            imSecu = new ImportManager(null, codigoGuia, "SECUNDAR", "", "");
            imAsi = new ImportManager(null, codigoGuia, "ASIENTOS", "", "");

            dtCSV = dtcsv;
        }

        /// <summary>
        /// Runs only for nTipo 5; any other type returns true with an empty table. posicCta is left
        /// at 0.
        /// </summary>
        public bool ComprobarPlanesAnaliticos_Duplicados(String codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool lbDuplicate = true;

            dtDuplicados = new DataTable();

            posicCta = 0;

            String mensaje = " está repetida en el fichero CSV-EXCEL. El saldo de dicha cuenta se construirá a partir de los saldos informados.";

            // RELACIONADO CON CUENTAS.
            if ((nTipo == 5))
            {
                // The account column is located through field 287, and its position is used to
                // group the rows.
                var col = im.nombreColumna(287, 0);
                var pos = im.posicionColumna(col);
                var plan1 = imAsi.nombreColumna(50009, 0);
                // A position stays -1 when the guide has no column for that analytic field, so
                // that field is skipped in the test below.
                int posPlan1 = -1;
                int posPlan1_2 = -1;
                int posPlan2 = -1;

                if (!string.IsNullOrEmpty(plan1))
                {
                    posPlan1 = imAsi.posicionColumna(plan1);
                }

                var plan1_2 = imAsi.nombreColumna(50008, 0);
                if (!string.IsNullOrEmpty(plan1_2))
                {
                    posPlan1_2 = imAsi.posicionColumna(plan1_2);
                }

                var plan2 = imAsi.nombreColumna(50058, 0);
                if (!string.IsNullOrEmpty(plan2))
                {
                    posPlan2 = imAsi.posicionColumna(plan2);
                }

                // Groups rows by the account value and keeps only values that appear more than
                // once.
                var result = dtCSV.AsEnumerable().GroupBy(r => r[pos]).Where(gr => gr.Count() > 1).ToList();

                if (result.Any())
                {
                    bool found = false;
                    foreach (var name in result)
                    {
                        foreach (var row in name)
                        {
                            // && binds tighter than ||, so each pair reads "column exists and the
                            // cell is not empty".
                            if (posPlan1 >= 0 && !string.IsNullOrEmpty(row[posPlan1].ToString()) ||
                                posPlan1_2 >= 0 && !string.IsNullOrEmpty(row[posPlan1_2].ToString()) ||
                                posPlan2 >= 0 && !string.IsNullOrEmpty(row[posPlan2].ToString()))
                            {
                                found = true;
                                break;
                            }
                        }

                        if (found) { break; }
                    }

                    // Example: rows A, A, B, B, where only one A row has a plan value. found is
                    // true, and all four rows are returned, because SelectMany takes every
                    // duplicated group and not just the one with analytics.
                    if (found)
                    {
                        // The rows are copied before the message is written, so dtCSV itself is
                        // not modified here.
                        dtDuplicados = result.SelectMany(gr => gr).CopyToDataTable().AsEnumerable().Select(row =>
                        {
                            row["Mensaje"] = mensaje;
                            return row;
                        }).CopyToDataTable();

                        lbDuplicate = false;
                    }
                }
            }

            return lbDuplicate;
        }

        /// <summary>
        /// Collects the distinct non-empty plan codes from both plan slots across all rows.
        /// Example: rows with plans P1/P2 and P1/P3 give {P1, P2, P3}, which is three codes and
        /// fails the check.
        /// </summary>
        public bool ComprobarPlanesAnaliticos_NumeroPlanes(
            String codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool lbCtaDuplicate = true;

            dtDuplicados = new DataTable();

            posicCta = 0;
            String mensaje = " Sólo se permiten dos planes analíticos por Grupo de empresas. Revise los datos del fichero CSV-EXCEL para que la importación no de como resultado más de dos planes.";
            var Columnas = new List<string>();

            string codigoPlan;
            foreach (DataRow r in dtCSV.Rows)
            {
                im.SetDataRow(r);
                imPlan.SetDataRow(r);

                codigoPlan = imPlan.getValue("CODIGO", nTipo == 5 ? 50011 : 50034, "");
                if (!String.IsNullOrEmpty(codigoPlan) && !Columnas.Contains(codigoPlan)) Columnas.Add(codigoPlan);

                codigoPlan = imPlan.getValue("CODIGO", nTipo == 5 ? 50014 : 50037, "");
                if (!String.IsNullOrEmpty(codigoPlan) && !Columnas.Contains(codigoPlan)) Columnas.Add(codigoPlan);
            }


            if (Columnas.Count > 2)
            {
                // Writes the message into dtCSV's own rows before copying them, and every row is
                // returned. posicCta stays 0.
                dtDuplicados = dtCSV.AsEnumerable().Select(row =>
                {
                    row["Mensaje"] = mensaje;
                    return row;
                }).CopyToDataTable();
                lbCtaDuplicate = false;
            }

            return lbCtaDuplicate;
        }

        public bool ComprobarPlanesAnaliticos_Planes_Niveles(
            String codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool lbCtaDuplicate = true;

            dtDuplicados = new DataTable();
            dtDuplicados = dtCSV.Clone();

            // Reports the position of the CODIGO field for nTipo 5 and of the CUENTA field
            // otherwise.
            posicCta = im.posicionColumna(im.nombreColumna(nTipo == 5
                ? im.ids["CODIGO"]
                : im.ids["CUENTA"], 0));

            string mensaje = " No es posible asignar para una misma cuenta varios registros de analítica con los mismos nivel 1 y nivel 2.";

            foreach(DataRow r in dtCSV.Rows)
            {
                im.SetDataRow(r);
                imPlan.SetDataRow(r);
                imSecu.SetDataRow(r);

                // For each slot with no code, a name equal to the default imported-plan or
                // imported-level text is blanked through setValue. This runs for every row,
                // whether or not the row is flagged.
                string codP1 = imPlan.getValue("CODIGO", nTipo == 5 ? 50011 : 50034, "");
                string nomP1 = imPlan.getValue("NOMBRE", nTipo == 5 ? 50011 : 50034, "");
                if (string.IsNullOrEmpty(codP1) && nomP1 == "PLAN ANALÍTICO IMPORTADO")
                {
                    imPlan.setValue("NOMBRE", nTipo == 5 ? 50011 : 50034, "");
                }

                string codP1N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50012 : 50035, "");
                string nomP1N1 = imSecu.getValue("NOMBRE", nTipo == 5 ? 50012 : 50035, "");
                if (string.IsNullOrEmpty(codP1N1) && nomP1N1 == "NIVEL ANALÍTICO IMPORTADO")
                {
                    imSecu.setValue("NOMBRE", nTipo == 5 ? 50012 : 50035, "");
                }

                string codP1N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50013 : 50036, "");
                string nomP1N2 = imSecu.getValue("NOMBRE", nTipo == 5 ? 50013 : 50036, "");
                if (string.IsNullOrEmpty(codP1N2) && nomP1N2 == "NIVEL ANALÍTICO IMPORTADO")
                {
                    imSecu.setValue("NOMBRE", nTipo == 5 ? 50013 : 50036, "");
                }

                string codP2 = imPlan.getValue("CODIGO", nTipo == 5 ? 50014 : 50037, "");
                string nomP2 = imPlan.getValue("NOMBRE", nTipo == 5 ? 50014 : 50037, "");
                if (string.IsNullOrEmpty(codP2) && nomP2 == "PLAN ANALÍTICO IMPORTADO")
                {
                    imPlan.setValue("NOMBRE", nTipo == 5 ? 50014 : 50037, "");
                }
                
                string codP2N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50015 : 50038, "");
                string nomP2N1 = imSecu.getValue("NOMBRE", nTipo == 5 ? 50015 : 50038, "");
                if (string.IsNullOrEmpty(codP2N1) && nomP2N1 == "NIVEL ANALÍTICO IMPORTADO")
                {
                    imSecu.setValue("NOMBRE", nTipo == 5 ? 50015 : 50038, "");
                }

                string codP2N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50016 : 50039, "");
                string nomP2N2 = imSecu.getValue("NOMBRE", nTipo == 5 ? 50016 : 50039, "");
                if (string.IsNullOrEmpty(codP2N2) && nomP2N2 == "NIVEL ANALÍTICO IMPORTADO")
                {
                    imSecu.setValue("NOMBRE", nTipo == 5 ? 50016 : 50039, "");
                }

                // Flags a row only when both slots are fully filled and identical. Example: plan
                // X, level 1 A and level 2 B in both slots is flagged, while X/A/B against X/A/C
                // is not.
                if (!string.IsNullOrEmpty(codP1) &&
                    !string.IsNullOrEmpty(codP1N1) &&
                    !string.IsNullOrEmpty(codP1N2) &&
                    !string.IsNullOrEmpty(codP2) &&
                    !string.IsNullOrEmpty(codP2N1) &&
                    !string.IsNullOrEmpty(codP2N2) &&
                    codP1 == codP2 &&
                    codP1N1 == codP2N1 &&
                    codP1N2 == codP2N2)
                {
                    var newRow = dtDuplicados.NewRow();
                    newRow.ItemArray = r.ItemArray;
                    newRow["mensaje"] = mensaje;
                    dtDuplicados.Rows.Add(newRow);
                    lbCtaDuplicate = false;
                }
            }

            return lbCtaDuplicate;
        }

        /// <summary>
        /// Flags a row whose level pair reverses a pair seen in earlier rows. Example: row 1 has
        /// level 1 = A and level 2 = B; row 2 has level 1 = B and level 2 = A, so B is found among
        /// earlier level-2 codes and A among earlier level-1 codes. No message is written; the
        /// copied row keeps its own mensaje.
        /// </summary>
        public bool ComprobarPlanesAnaliticos_Niveles(
            String codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool lbCtaDuplicate = true;


            dtDuplicados = new DataTable();
            dtDuplicados = dtCSV.Clone();

            posicCta = im.posicionColumna(im.nombreColumna(nTipo == 5 ? im.ids["CODIGO"] : im.ids["CUENTA"], 0));

            List<string> nivel1 = new List<string>();
            List<string> nivel2 = new List<string>();
            foreach(DataRow r in dtCSV.Rows)
            {
                im.SetDataRow(r);
                imPlan.SetDataRow(r);
                imSecu.SetDataRow(r);

                string codP1N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50012 : 50035, "");
                string codP1N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50013 : 50036, "");
                string codP2N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50015 : 50038, "");
                string codP2N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50016 : 50039, "");

                if ((!string.IsNullOrEmpty(codP1N1) && nivel2.Contains(codP1N1) && !string.IsNullOrEmpty(codP1N2) && nivel1.Contains(codP1N2)) ||
                    (!string.IsNullOrEmpty(codP2N1) && nivel2.Contains(codP2N1) && !string.IsNullOrEmpty(codP2N2) && nivel1.Contains(codP2N2)))
                {
                    var newRow = dtDuplicados.NewRow();
                    newRow.ItemArray = r.ItemArray;
                    dtDuplicados.Rows.Add(newRow);
                    lbCtaDuplicate = false;
                }

                // The seen-code lists are updated only after the test, so a row is compared with
                // earlier rows only and never with itself.
                if (!String.IsNullOrEmpty(codP1N1) && !nivel1.Contains(codP1N1)) nivel1.Add(codP1N1);
                if (!String.IsNullOrEmpty(codP1N2) && !nivel2.Contains(codP1N2)) nivel2.Add(codP1N2);
                if (!String.IsNullOrEmpty(codP2N1) && !nivel1.Contains(codP2N1)) nivel1.Add(codP2N1);
                if (!String.IsNullOrEmpty(codP2N2) && !nivel2.Contains(codP2N2)) nivel2.Add(codP2N2);
            }

            return lbCtaDuplicate;
        }

        /// <summary>
        /// Applies two rules to each row: a slot with level 2 but no level 1, and a slot whose
        /// level 1 equals its level 2. A row that breaks both rules is added twice, once with each
        /// message.
        /// </summary>
        public bool ComprobarPlanesAnaliticos_Asignacion(String codigoGuia, int nTipo, out DataTable dtDuplicados, out int posicCta)
        {
            bool lbCtaDuplicate = true;


            dtDuplicados = new DataTable();
            dtDuplicados = dtCSV.Clone();

            // Reports the position of the CODIGO field for nTipo 5 and of the CUENTA field
            // otherwise.
            posicCta = im.posicionColumna(im.nombreColumna(nTipo == 5 ? im.ids["CODIGO"] : im.ids["CUENTA"], 0));

            string mensaje = " No es posible asignar para una cuenta registros de analítica sólo con nivel 2.";
            string mensaje2 = " No es posible indicar un mismo nivel analítico a la vez como nivel 1 y nivel 2. ";

            foreach (DataRow r in dtCSV.Rows)
            {
                imPlan.SetDataRow(r);
                imSecu.SetDataRow(r);
                string codP1N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50012 : 50035, "");
                string codP1N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50013 : 50036, "");
                string codP2N1 = imSecu.getValue("CODIGO", nTipo == 5 ? 50015 : 50038, "");
                string codP2N2 = imSecu.getValue("CODIGO", nTipo == 5 ? 50016 : 50039, "");

                if (
                    (string.IsNullOrEmpty(codP1N1) && !string.IsNullOrEmpty(codP1N2)) ||
                    (string.IsNullOrEmpty(codP2N1) && !string.IsNullOrEmpty(codP2N2)))
                {
                    var newRow = dtDuplicados.NewRow();
                    newRow.ItemArray = r.ItemArray;
                    newRow["mensaje"] = mensaje;
                    dtDuplicados.Rows.Add(newRow);
                    lbCtaDuplicate = false;
                }

                if ((!string.IsNullOrEmpty(codP1N1) && codP1N1 == codP1N2) || (!string.IsNullOrEmpty(codP2N1) && codP2N1 == codP2N2))
                {
                    var newRow = dtDuplicados.NewRow();
                    newRow.ItemArray = r.ItemArray;
                    newRow["mensaje"] = mensaje2;
                    dtDuplicados.Rows.Add(newRow);
                    lbCtaDuplicate = false;
                }
            }

            // Drops a tipoMensaje column from dtCSV if one is present.
            if (dtCSV.Columns.Contains("tipoMensaje")) { dtCSV.Columns.Remove("tipoMensaje"); }

            return lbCtaDuplicate;
        }
        #endregion
    }
}
