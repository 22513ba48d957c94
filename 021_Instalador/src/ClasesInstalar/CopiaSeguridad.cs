/*
 * Backs up the databases of every configured group before an installation, reporting progress and
 * errors through the base class notifiers. When the update target is Sage50, a
 * CopiaSeguridadAssembly is created in a separate AppDomain, initialised with the library and
 * server paths, and then each group is connected, loaded and backed up in turn, stopping at the
 * first failure. Otherwise each group's common, fiscal-year and addon databases are backed up into
 * a timestamped folder under the server path. For each successful backup a restore statement is
 * appended to a SQL script, which is saved in that folder. The current group is passed to the
 * private helpers through the _oGrupo field rather than as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Instalador.Clases;
using System.Text;
using System.Reflection;

namespace Instalador.ClasesInstalar
{
    public class CopiaSeguridad : InstalarBase
    {
        private GrupoDetalle _oGrupo;

        /// <summary>
        /// Built once on first read from the terminal path plus the server library folder name,
        /// then cached in _cRutaLibrerias.
        /// </summary>
        private string _RutaLib
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cRutaLibrerias))
                {
                    var cCarpeta = Params._ObtenerCarpetaLibreriasServidor(Params._Rutaterminal);
                    _cRutaLibrerias = Path.Combine(Params._Rutaterminal, cCarpeta);
                }
                return _cRutaLibrerias;
            }
        }

        private string _RutaCopia = string.Empty;
        private string _SqlRutaData = string.Empty;
        /// <summary>
        /// Collects one restore statement per database backed up in the local path; it is recreated
        /// at the start of each CopiaSeguridadLocal run.
        /// </summary>
        private StringBuilder _SqlRestore = new StringBuilder();
        private string _cRutaLibrerias = string.Empty;

        public CopiaSeguridad()
        {
        }

        /// <summary>
        /// Returns false at once when there are no groups. Only the Sage50 branch catches
        /// exceptions and turns them into a notified error; exceptions from the local branch reach
        /// the caller.
        /// </summary>
        public bool _CopiaSeguridad()
        {
            bool lRetorno = true;

            if (Params._GruposDetalle == null) return false;

            if (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50)
            {
                try
                {
                    lRetorno = CopiaSeguridadLibrerias();
                }
                catch (Exception ex)
                {
                    NotificarError("Se ha producido una incidencia en la copia de seguridad (" + ex.Message + ")");
                    lRetorno = false;
                }
                return lRetorno;
            }


            return CopiaSeguridadLocal();
        }

        public bool CopiaSeguridadLibrerias()
        {
            NotificarProgreso("Realizando copia de seguridad ...", false, 0, true, 0, true);
            bool lRetorno = true;
            // Each group is worth 5 progress units: 1 before connecting, 2 before loading, 1
            // before the backup and 1 after it. With 2 groups nNumReg is 10, so the first group
            // reports 10%, 30% and 40%, and the second group starts at 60%.
            int nNumReg = Params._GruposDetalle.Count * 5;
            int nReg = 0;

            AppDomainSetup ads = AppDomain.CurrentDomain.SetupInformation;
            // Because the copier lives in its own domain, the AppDomain.Unload call at the end
            // discards that domain and everything loaded into it.
            AppDomain ad = AppDomain.CreateDomain("newDomain", AppDomain.CurrentDomain.Evidence, ads);

            var handle = ad.CreateInstance(typeof(CopiaSeguridadAssembly).Assembly.FullName,
                typeof(CopiaSeguridadAssembly).FullName);

            CopiaSeguridadAssembly oCopiaSeg = (CopiaSeguridadAssembly)handle.Unwrap();

            // Inicializar must run before any per-group call, because all of them use the same
            // proxy object.
            oCopiaSeg.Inicializar(_RutaLib, Params._Rutaservidor, Params._Rutaterminal);
            foreach (var oGrupoDetalle in Params._GruposDetalle)
            {
                nReg++;
                NotificarProgreso("Preparando copia de seguridad del grupo " + oGrupoDetalle._codigo + " ...", false, (nReg * 100) / nNumReg, true, 100, true);
                // The three steps run in a fixed order: connect to the common and company
                // databases, load the group by code, then back it up. Each step runs only if the
                // previous one succeeded.
                lRetorno = oCopiaSeg.ConnectarGrupo(oGrupoDetalle._comunes, oGrupoDetalle._empresa);
                if (!lRetorno)
                {
                    NotificarError("Se ha producido una incidencia al conectar al grupo " + oGrupoDetalle._codigo + " (" + oCopiaSeg._MsgError + ")");
                }

                if (lRetorno)
                {
                    nReg += 2;
                    NotificarProgreso("Conectando al grupo " + oGrupoDetalle._codigo + " ...", false, (nReg * 100) / nNumReg, true, 100, true);
                    lRetorno = oCopiaSeg.CargarGrupo(oGrupoDetalle._codigo);
                    if (!lRetorno)
                    {
                        NotificarError("Se ha producido una incidencia al conectar al grupo " + oGrupoDetalle._codigo + " (" + oCopiaSeg._MsgError + ")");
                    }
                }

                if (lRetorno)
                {
                    nReg++;
                    NotificarProgreso("Realizando copia de seguridad del grupo " + oGrupoDetalle._codigo + " ...", false, (nReg * 100) / nNumReg, true, 100, true);
                    lRetorno = oCopiaSeg.CopiaSeguridad();
                    if (!lRetorno)
                    {
                        NotificarError("Se ha producido una incidencia en la copia de seguridad (" + oCopiaSeg._MsgError + ")");
                    }
                    nReg++;
                }

                // Stops at the first failing group, so the method returns false and later groups
                // are not backed up.
                if (!lRetorno)
                {
                    break;
                }
            }
            AppDomain.Unload(ad);
            return lRetorno;
        }

        /// <summary>
        /// Always returns true. A missing database or a failed backup is only reported and leaves
        /// that database out of the restore script.
        /// </summary>
        public bool CopiaSeguridadLocal()
        {
            NotificarProgreso("Realizando copia de seguridad bases de datos ...", false, 0, true, 0, true);
            CrearCarpetaCopia();
            // Both must be set before the loop, since ObtenerRestore reads _SqlRutaData and
            // appends to the new builder.
            _SqlRestore = new StringBuilder();
            _SqlRutaData = DB._SQLRutaData();

            foreach (GrupoDetalle oGrupoDetalle in Params._GruposDetalle)
            {
                _oGrupo = oGrupoDetalle;
                CopiaSeguridadGrupo();
            }

            // The script is written only when at least one database was backed up.
            if (!string.IsNullOrWhiteSpace(_SqlRestore.ToString()))
            {
                string cFileName = Path.Combine(_RutaCopia, "copiaseguridad.sql");
                Functions._SaveLog(cFileName, _SqlRestore.ToString(), false, false, eTiposAviso.SinAviso);
                NotificarProgreso("Script SQL restauración bases de datos " + cFileName, false, 0, true, 0, false);
            }

            return true;
        }

        private bool CopiaSeguridadGrupo()
        {
            if (_oGrupo == null) return false;

            List<string> lstBds = ObtenerBds();

            CrearCopiaGrupo(lstBds);

            return true;
        }

        private List<string> ObtenerBds()
        {
            List<string> lstRet = new List<string>();

            // Añadir base de datos comunes
            lstRet.Add(_oGrupo._comunes);

            // Añadir bases de datos de ejercicios
            var lstDbEjer = _oGrupo._ejercicios.AsEnumerable().Select(lin=> Convert.ToString(lin["conexion"]).Trim()).ToList();
            if (lstDbEjer != null)
            {
                foreach (var cDbEjer in lstDbEjer)
                {
                    lstRet.Add(cDbEjer);
                }
            }

            // Añadir bases de datos de addons
            foreach (KeyValuePair<string, string> aItem in _oGrupo._addons)
            {
                lstRet.Add(aItem.Value);
            }
            return lstRet;
        }

        private bool CrearCopiaGrupo(List<string> lstBds)
        {
            if (lstBds == null) return false;
            int nNumBds = lstBds.Count;

            // A count of 1 is used for an empty list to avoid dividing by zero. With 4 databases
            // the loop reports 25, 50, 75 and 100%.
            nNumBds = nNumBds == 0 ? 1 : nNumBds;
            int nContador = 1;
            foreach (string cBd in lstBds)
            {
                NotificarProgreso("Creando copia seguridad grupo " + _oGrupo._codigo + ", base de datos " + cBd + " ...", false,
                    (nContador * 100) / nNumBds, true, 100, true);
                // A restore statement is generated only for databases whose backup succeeded.
                if (CrearCopiaDb(cBd))
                {
                    ObtenerRestore(cBd);
                }
                nContador++;
            }

            return true;
        }

        private bool CrearCopiaDb(string tcBd)
        {
            bool lRetorno = true;
            if (DB._SQLDatabaseExist(tcBd))
            {
                if (!DB._DbBackup(tcBd, _RutaCopia))
                {
                    // A failed backup is notified with the error flag set, while a missing
                    // database below is reported without it.
                    NotificarProgreso("Se ha producido un error en la copia de seguridad de la base de datos " + tcBd + " (" + DB.Error_Message + ").", true, 0, true, 0, false);
                    lRetorno = false;
                }
            }
            else
            {
                NotificarProgreso("No existe la base de datos (" + tcBd + ").", false, 0, true, 0, false);
                lRetorno = false;
            }
            return lRetorno;
        }

        private bool ObtenerRestore(string tcBd)
        {
            // The source and target names are the same, so the script restores each database under
            // its original name, from the backup folder, into the SQL Server data path.
            string cSql = DB._DbRestoreInstruction(tcBd, tcBd, _RutaCopia, "", _SqlRutaData);
            cSql = "-- Restaurar base de datos " + tcBd + Environment.NewLine + Environment.NewLine + cSql + ";" + Environment.NewLine + Environment.NewLine;
            _SqlRestore.Append(cSql);
            return true;
        }

        /// <summary>
        /// Crear carpeta de copia de seguridad en la ruta del servidor
        /// </summary>
        private bool CrearCarpetaCopia()
        {
            // The folder name is the current time in ddMMyyyy_HHmmss format, so runs that start in
            // different seconds write to separate folders under CopiasegSQL.
            _RutaCopia = Path.Combine(Params._Rutaservidor, "CopiasegSQL", DateTime.Now.ToString("ddMMyyyy_HHmmss"));
            Functions._CreateFolderTemp(_RutaCopia);
            NotificarProgreso("Carpeta copia de seguridad " + _RutaCopia, false, 0, true, 0, false);
            return true;
        }
    }
}
