using System;
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using System.Data;

namespace brinoria.contabilidad
{
    using Sage.XBRL;
    using Sage.XBRL.Enums;
    using System.Data.SqlClient;
    using System.IO;

    public partial class DepositoCuentas  : ewManteExtended
    {
        #region DATOS PARA LA GENERACION DE DEPOSITOS - VERSION 2020


        /// <summary>
        /// Método publico del deposito de cuentas para XBRL. Hace los prechequeos y si va ok lanza la generación del PDF.
        /// </summary>
        /// <returns>retorna el path del fichero generado si todo ha ido ok.</returns>
        public string GeneratePDFXBRL()
        {
            errores = new DataTable();
            string pdfPath;
            bool todoOk, pdfOk;

            try
            {
                FillUpXBRLData(true);
            }
            catch (Exception ignored)
            {
                // A failure while loading the data is recorded as an error row and reported as an
                // empty path instead of an exception, unlike the failures after the PDF step,
                // which throw.
                ProcesarErroreExcepcion(errores, ignored);
                return "";
            }

            pdfPath = System.IO.Path.Combine(_RutaGen, _NombreDeposito + ".pdf");

            pdfOk = XBRL_CreatePDFBorrador(pdfPath);

            // Registry errors are added to the table before it is scanned, so warnings raised
            // while drafting the PDF also decide the outcome.
            ProcesarErroresXBRL(errores);

            todoOk = true;
            // Only rows typed "Recomendado" are tolerated; any other error type, including an
            // empty or unknown one, makes the whole generation fail even if the PDF was written.
            foreach (DataRow row in errores.Rows)
            {
                if (row["tipoError"].ToString() != "Recomendado")
                {
                    todoOk = false;
                    break;
                }
            }

            // An exception is thrown here, so the caller never receives the path of a PDF that has
            // blocking errors.
            if (!pdfOk || !todoOk)
            {
                throw new Exception("La generación del PDF resultó en errores.");
            }

            return pdfPath;
        }

        /// <summary>
        /// Borra todos los archivos generados durante la generación del PDF.
        /// </summary>
        private void CleanTempFolder()
        {
            DirectoryInfo tmpInfo = new DirectoryInfo(datosXBRL.TempPath);
            // Files and subfolders are deleted but the folder itself is kept, because it is reused
            // for later runs of the same company and year.
            foreach (FileInfo file in tmpInfo.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo subDirectory in tmpInfo.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }

        /// <summary>
        /// Método publico del deposito de cuentas para XBRL. Hace los prechequeos y si va ok lanza la apertura con el interfaz D2.
        /// </summary>
        public void OpenWithD2XBRL()
        {
            FillUpXBRLData(false);

            bool todoOk = XBRL_AperturaDepositoD2();

            //Si hay errores, los trazamos
            if (!todoOk)
            {
                // Errors are only processed when the D2 opening fails; when it succeeds they are
                // left unprocessed.
                ProcesarErroresXBRL(errores);
                throw new Exception("Hubo errores al abrir el Deposito con el D2.");
            }
        }

       /// <summary>
       /// Devuelve un booleano indicando si hay datos en el campo del ejercicio anterior. De este modo el usuario le puede dar la posibilidad de traspasar los datos del
       /// ejercicio anterior al nuevo ejercicio. 
       /// </summary>
       /// <returns>Retorna un booleano indicando si hay datos en el campo del ejercicio anterior</returns>
        public bool ExistenDatosEjercicioAnterior()
        {
            // Any non-zero prior-year headcount, distribution or average-payment-period figure is
            // enough to report that previous-year data exists, so the statement lines below are
            // never examined in that case.
            if (_DepositoCuentas_DBI._Fijoa != 0
                  || _DepositoCuentas_DBI._NoFijoa != 0
                  || _DepositoCuentas_DBI._Discapaca != 0
                  || _DepositoCuentas_DBI._FHombresa != 0
                  || _DepositoCuentas_DBI._FMujeresa != 0
                  || _DepositoCuentas_DBI._NFijoHoma != 0
                  || _DepositoCuentas_DBI._NFijoMuja != 0
                  || _DepositoCuentas_DBII._SaldoPyGEjercicioAnt != 0
                  || _DepositoCuentas_DBII._RemanenteEjercicioAnt != 0
                  || _DepositoCuentas_DBII._ReservasVoluntariasEjercicioAnt != 0
                  || _DepositoCuentas_DBII._OtrasReservasEjercicioAnt != 0
                  || _DepositoCuentas_DBII._TotalBaseRepartoEjercicioAnt != 0
                  || _DepositoCuentas_DBII._ReservaLegalEjercicioAnt != 0
                  || _DepositoCuentas_DBII._ReservasEspecialesEjercicioAnt != 0
                  || _DepositoCuentas_DBII._ReservasVoluntariasAplicacionEjercicioAnt != 0
                  || _DepositoCuentas_DBII._DividendosEjercicioAnt != 0
                  || _DepositoCuentas_DBII._RemanenteOtrosEjercicioAnt != 0
                  || _DepositoCuentas_DBII._CompensacionEjeAntEjercicioAnt != 0
                  || _DepositoCuentas_DBII._TotalAplicacionEjercicioAnt != 0
                  || _DepositoCuentas_DBII._PeriodoMedioPagoEjercicioAnt != 0)
            {
                return true;
            }

            // The balance sheet and profit-and-loss lines are only checked when that statement is
            // selected, so a prior balance on a statement that is not included does not count.
            if (_DepositoCuentas_InsP._BalanceS)
            {
                foreach (DepositoCuentas_BS bs in _DepositoCuentasSituacion)
                {
                    // Lines without a filing code are ignored even if they carry a prior balance,
                    // so a balance on an uncoded line does not count as previous-year data.
                    if (!string.IsNullOrWhiteSpace(bs._CodigoDepositoCuentas)
                        && bs._SaldoAnterior != 0)
                    {
                        return true;
                    }
                }
            }

            if (_DepositoCuentas_InsP._PyG)
            {
                foreach (DepositoCuentas_PYG pyg in _DepositoCuentasPerdidasGanancias)
                {
                    if (!string.IsNullOrWhiteSpace(pyg._CodigoDepositoCuentas)
                        && pyg._SaldoAnterior != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Hay que inicializar el componente de lógica que maneja el D2, toda la carga y las llamadas de y a XBRL.
        /// </summary>
        private void InitXBRLComponent()
        {
            datosXBRL.D2File = _RutaIntD2.Trim();
            datosXBRL.DestinationPath = _RutaGen.Trim();

            // The working folder is nested as server root, DOCS_SAGE\DEPOSITO, group code, company
            // and year, so different groups, companies and years never share temporary files.
            string candidateTemp = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "DOCS_SAGE\\DEPOSITO");
            candidateTemp = System.IO.Path.Combine(candidateTemp, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
            candidateTemp = Path.Combine(candidateTemp, _lcEmpresa);
            candidateTemp = Path.Combine(candidateTemp, _lcAny);
            // CreateDirectory also creates any missing parent folders, so the whole chain is built
            // on first use.
            if (!System.IO.Directory.Exists(candidateTemp))
            {
                System.IO.Directory.CreateDirectory(candidateTemp);
            }
            datosXBRL.TempPath = candidateTemp;
            datosXBRL.NombreDeposito = _NombreDeposito.Trim();
            datosXBRL.FormatoEjecucion = TipoSalida.Empresa;
        }

        private bool HayRegistrosEnDCs() 
        { 
            bool registrosEnDCs = false; 
            string[] tablasDC = { "DC_A1D", "DC_A2", "DC_A3", "DC_A4", "DC_A5", "DC_A6", "DC_A7" }; 
            DataTable dt = new DataTable();

            // The same DataTable is reused for each query; the search stops at the first table
            // with rows for the company.
            foreach (string tabla in tablasDC) 
            { 
                DB.SQLExec("SELECT Count(*) as total FROM " + DB.SQLDatabase("GESTION", tabla) + 
                    " WHERE codigo = " + DB.SQLString(_lcEmpresa), ref dt); 
                if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0) 
                { 
                    registrosEnDCs = true; 
                    break; 
                } 
            } 
 
            // This count runs even when a record was already found, and it only counts DC_InstD
            // rows of TIPO 2.
            DB.SQLExec("SELECT Count(*) as total FROM " + DB.SQLDatabase("GESTION", "DC_InstD") + " WHERE codigo = " + DB.SQLString(_lcEmpresa) + " AND TIPO = 2", ref dt); 
            if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0) 
            { 
                registrosEnDCs = true; 
            } 
 
            return registrosEnDCs; 
        }
        #endregion
    }
}
