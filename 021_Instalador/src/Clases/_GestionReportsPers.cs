/*
 * Checks whether custom report libraries registered in each group's LISTADOS table can stay in
 * place when updating from below version 7830 to 7830 or above. _CheckReports decides whether the
 * check applies. ConsultarReportsInstalados collects distinct report classes into _ReportsPers.
 * RevisarReports locates each class's library file and sets message on those whose modification
 * date is not after a fixed cutoff. Resultado turns the flagged entries into _MsgError and a false
 * result. The list is shared state, so these steps must run in that order within one instance.
 */
using static Instalador.Clases.DB;
using static Instalador.Clases.Functions;
using static Instalador.Clases.Params;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class GestionReportsPers
    {
        /// <summary>
        /// Entries accumulate and are never cleared here, so reusing an instance keeps the reports
        /// found by earlier calls.
        /// </summary>
        private List<_ReportsPers> _ReportsPers = new List<_ReportsPers>();
        /// <summary>
        /// Set by Resultado: it is empty when the check passes, otherwise it holds the text listing
        /// the incompatible reports.
        /// </summary>
        public string _MsgError = string.Empty;

        /// <summary>
        /// Returns true without checking for the Zallavia application type, when the first version
        /// part of _versionCd is below 7830, or when that of _versionInstalacion is already 7830 or
        /// more; so only a move from below 7830 to 7830 or above runs the check.
        /// </summary>
        public bool _CheckReports()
        {
            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Zallavia)
            {
                return true;
            }

            if(Functions._GetVersionPart(Params._versionCd, 1) < 7830)
            {
                return true;
            }

            if (Functions._GetVersionPart(Params._versionInstalacion, 1) >= 7830)
            {
                return true;
            }

            ConsultarReportsInstalados();

            // Found reports are logged with singular or plural wording before their libraries are
            // examined.
            if (_ReportsPers != null && _ReportsPers.Count > 0)
            {
                Functions._SaveLog(Params._LogFile,
                    "Se ha" + (_ReportsPers.Count > 1 ? "n" : "") + " encontrado " + _ReportsPers.Count + " report" + (_ReportsPers.Count > 1 ? "s": "") + " personalizado" + (_ReportsPers.Count > 1 ? "s" : "") +": " + 
                    string.Join(" , ",
                        _ReportsPers.Select(f => f.nombre.Trim())));

                RevisarReports();
            }

            return Resultado();
        }
        /// <summary>
        /// Only entries given a message by RevisarReports count; reports whose library was missing
        /// or undated carry no message and do not block the update.
        /// </summary>
        private bool Resultado()
        {
            _MsgError = string.Empty;

            if(_ReportsPers == null || _ReportsPers.Count == 0)
            {
                return true;
            }

            List<_ReportsPers> lstErr = _ReportsPers.Where(x => !string.IsNullOrWhiteSpace(x.message)).ToList();

            if(lstErr != null && lstErr.Count == 0)
            {
                return true;
            }

            string lcNotCompatible = string.Empty ;
            foreach(_ReportsPers err in lstErr)
            {
                // Each entry becomes nombre(clase), one per line, for example Ventas(Rep.Ventas),
                // then a newline, then Stock(Rep.Stock).
                string loReport = err.nombre.Trim() + "(" + err.clase + ")";
                lcNotCompatible += (!string.IsNullOrEmpty(lcNotCompatible) ? Environment.NewLine : "") + loReport.Trim();
            }

            // The wording switches between singular and plural, but both branches return false.
            if (lstErr.Count == 1)
            {
                _MsgError = "El report " + lcNotCompatible + " no es compatible con la versión 7830 o superior y no se puede actualizar " + Params._NombreProducto + "  hasta que estos reports sean compatibles.";
            }
            else
            {
                _MsgError = "Los siguientes reports no son compatibles con la versión 7830 o superior: " + Environment.NewLine + lcNotCompatible + Environment.NewLine + Environment.NewLine + " y no se puede actualizar " + 
                    Params._NombreProducto + " hasta que estos add-ons sean compatibles.";
            }
            return false;
        }

        /// <summary>
        ///  Se miran las fechas de los .dll que hacen de clase de reports personalizados.
        ///  Si no son posteriores al 24/04/2024, hay incompatibilidad con estas librerías.
        /// </summary>
        /// <returns></returns>
        private bool RevisarReports()
        {
            string lcLib = string.Empty;
            string lcLibrary = string.Empty;
            string lcClase = string.Empty;

            if(_ReportsPers == null || _ReportsPers.Count() == 0)
            {
                return true;
            }

            // The server libraries folder is searched first and the librerias folder under the
            // same server path second; a report found in neither is logged and skipped.
            string lcCDPath = Path.Combine(Params._Rutaservidor, Params._ObtenerCarpetaLibreriasServidor(Params._Rutaservidor));
            string lcEWPath = Path.Combine(Params._Rutaservidor, "librerias");

            foreach(_ReportsPers loReport in _ReportsPers)
            {
                lcClase = loReport.clase;
                lcLibrary = loReport.libreria;

                lcLib = Path.Combine(lcCDPath, lcLibrary);       //En ServidorCD

                if (!File.Exists(lcLib))
                {
                    lcLib = Path.Combine(lcEWPath, lcLibrary);   //En winlibrerias

                    if(!File.Exists(lcLib))
                    {
                        lcLib = string.Empty;
                    }
                }

                if(string.IsNullOrWhiteSpace(lcLib))
                {
                    Functions._SaveLog(Params._LogFile,
                        "Report: " + loReport.nombre.Trim() + " no se ha encontrado la librería " + lcLibrary + ".",
                        false, true, eTiposAviso.SinAviso);
                    continue;
                }
                DateTime ldFecha = Functions._GetFileModified(lcLib);

                // DateTime.MinValue signals that the date could not be read, so the report is
                // logged and left unflagged.
                if (ldFecha == DateTime.MinValue)
                {
                    Functions._SaveLog(Params._LogFile,
                        "Report: " + loReport.nombre.Trim() + " con librería " + lcLibrary + " no se podido obtener la fecha de modificación.",
                        false, true, eTiposAviso.SinAviso);
                    continue;
                }

                // The cutoff is midnight at the start of its day and the test is strictly greater,
                // so a file modified later that same day passes, while one stamped exactly at
                // midnight is flagged.
                DateTime ldLimitEW = new DateTime(2024, 04, 24);

                if(ldFecha > ldLimitEW)
                {
                    Functions._SaveLog(Params._LogFile,
                        "Report: " + loReport.nombre.Trim() + ", clase " + lcClase + " y fecha " + ldFecha.ToShortDateString() + " tiene fecha superior a la versión.",
                        false, true, eTiposAviso.SinAviso);

                    continue;
                }

                // Setting message is what marks the report as incompatible for Resultado; this log
                // entry is written with the error flag set.
                loReport.message = "Report: " + loReport.nombre.Trim() + ", librería " + lcClase + " y fecha " + ldFecha.ToShortDateString() + " tiene fecha inferior a la versión.";

                Functions._SaveLog(Params._LogFile,
                    loReport.message,
                    true, true, eTiposAviso.SinAviso);
            }
            return true;
        }

        /// <summary>
        /// Shows the text in a warning box unless running in automatic mode, and writes it to the
        /// log unless tlGuardarLog is false.
        /// </summary>
        private void PresentarMsg(string tcMsg, bool tlError = false, bool tlPresentar = true, bool tlGuardarLog = true)
        {
            if (tlPresentar && !Params._Automatic)
            {
                Functions._MessageBox(tcMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (tlGuardarLog)
            {
                Functions._SaveLog(
                    Params._LogFile,
                    tcMsg,
                    tlError);
            }
        }

        /// <summary>
        /// Queries each group's comunes database for LISTADOS rows with pers true and a non-empty
        /// clase; rows are added only when the result is non-null and non-empty, and the method
        /// returns true in every case.
        /// </summary>
        private bool ConsultarReportsInstalados()
        {
            string lcSql = string.Empty;

            DataTable ldt = new DataTable();

            foreach (GrupoDetalle loGrupo in Params._GruposDetalle)
            {
                lcSql = "select nombre, clase from " + DB.SQLDatabaseReal(loGrupo._comunes, "LISTADOS") + @"
                           where pers = " + DB.SQLTrue() + @" and clase !=''";

                ldt = new DataTable();
                DB.SQLExec(lcSql, ref ldt, 0, false);

                if (ldt != null && ldt.Rows.Count > 0)
                {
                    foreach (DataRow loReport in ldt.Rows)
                    {
                        AddReport(loGrupo, loReport);
                    }
                }

                Functions._DisposeDatatable(ldt);
            }
            return true;
        }

        /// <summary>
        /// Deduplicates by clase, trimmed and case-insensitive, so a class used by several groups
        /// is kept once with the group code and name of the first row seen.
        /// </summary>
        private void AddReport(GrupoDetalle toGrupo, DataRow dtRow)
        {
            string lcLib = Convert.ToString(dtRow["clase"]).Trim();

            if (_ReportsPers.AsEnumerable().Where(x => x.clase.ToLower().Trim() == lcLib.ToLower().Trim()).ToList().Count == 0)
            {
                _ReportsPers.Add(new _ReportsPers(toGrupo._codigo, Convert.ToString(dtRow["nombre"]).Trim(), lcLib));
            }
        }
    }

    public class _ReportsPers
    {
        /// <summary>
        /// Derives the library file from the class name by cutting at the last dot:
        /// Empresa.Reports.Ventas gives Empresa.Reports.dll, Ventas without a dot gives Ventas.dll,
        /// and a name whose only dot is the first character (lnPos 0) keeps the whole name, so
        /// .Ventas gives .Ventas.dll.
        /// </summary>
        public _ReportsPers(string grupo, string nombre, string clase)
        {
            this.grupo = grupo;
            this.nombre = nombre;
            this.clase = clase;

            int lnPos = clase.LastIndexOf(".");

            if (lnPos > 0)
            {
                libreria = clase.Substring(0, lnPos) + ".dll";
            }
            else
            {
                libreria = clase + ".dll";
            }
        }

        public string grupo { get; set; }
        public string nombre { get; set; }
        public string libreria { get; set; }
        public string clase { get; set; }
        public string message { get; set; }
    }
}
