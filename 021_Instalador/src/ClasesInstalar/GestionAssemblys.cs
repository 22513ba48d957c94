/*
 * Checks which custom add-ons have libraries with unsigned references and, for those, collects FTP
 * connection data keyed by their normalized names. _GestionAssemblys stores the add-on groups and
 * calls RevisarAssemblys, which does the work through a GestionAssembly instance created in a
 * separate AppDomain that is unloaded at the end. In each group every add-on is checked first;
 * only if at least one fails is the group's detail looked up, connected and loaded, and FTP data
 * then read for the failing add-ons. The results are left in the public _addonsDatosFtp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    public class GestionAssemblys : InstalarBase
    {
        /// <summary>
        /// Add-on modules grouped by group code; set by _GestionAssemblys and read by
        /// RevisarAssemblys, so that entry point must run first.
        /// </summary>
        private Dictionary<string, List<DB._ModuloSchema>> _addonsGrupoPers;

        /// <summary>
        /// Keyed by the lowercased, trimmed add-on name; an entry is added with an empty DatosFTP
        /// when references are unsigned and replaced once FTP data is read. Nothing here removes
        /// entries, so they accumulate across calls.
        /// </summary>
        public Dictionary<string, DatosFTP> _addonsDatosFtp = new Dictionary<string, DatosFTP>();
        /// <summary>
        /// Resolved lazily and cached in _cRutaLibrerias: on first use the library folder name for
        /// the terminal path is combined with that path, and it is recomputed only while the cache
        /// is blank.
        /// </summary>
        private string _RutaLib
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_cRutaLibrerias))
                {
                    string strCarpetaDLL = Params._ObtenerCarpetaLibreriasServidor(Params._Rutaterminal);
                    _cRutaLibrerias = Path.Combine(Params._Rutaterminal, strCarpetaDLL);
                }
                return _cRutaLibrerias;
            }
        }
        private string _cRutaLibrerias = string.Empty;

        public GestionAssemblys()
        {
        }

        /// <summary>
        /// Errors thrown by the check are logged rather than propagated, and the method returns
        /// true whatever the outcome.
        /// </summary>
        public bool _GestionAssemblys(Dictionary<string, List<DB._ModuloSchema>> lstAddonsGrupoPers)
        {
            _addonsGrupoPers = lstAddonsGrupoPers;
            try
            {
                RevisarAssemblys();
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "(ERROR) Se ha producido una incidencia en la comprobación de add-ons personalizados(" + ex.Message + ")");
            }

            return true;
        }

        /// <summary>
        /// The return value is whatever the last step assigned to bResult: in a group whose add-ons
        /// X (unsigned) and Y (signed) are checked in that order, bResult is true after Y, yet the
        /// group is still connected because X set bConAddon.
        /// </summary>
        public bool RevisarAssemblys()
        {
            Functions._SaveLog(Params._LogFile, "Comprobación de add-ons personalizados ...");
            bool bResult = true;
            int nPos = _addonsGrupoPers.Count;
            int nAv = 0;
            string strServer = string.Empty;
            string strUser = string.Empty;
            string strPassword = string.Empty;
            string strFtp = string.Empty;
            AppDomainSetup domainSetup = AppDomain.CurrentDomain.SetupInformation;
            // Assemblies loaded by the GestionAssembly instance inside this domain are discarded
            // when the domain is unloaded at the end of the method.
            AppDomain domain = AppDomain.CreateDomain("newDomain", AppDomain.CurrentDomain.Evidence, domainSetup);
            GestionAssembly _GestionAssembly = (GestionAssembly)domain.CreateInstance(typeof(GestionAssembly).Assembly.FullName, typeof(GestionAssembly).FullName).Unwrap();
            _GestionAssembly.Inicializar(this._RutaLib, Params._Rutaservidor, Params._Rutaterminal);
            try
            {
                foreach (KeyValuePair<string, List<DB._ModuloSchema>> listGrupoAddons in _addonsGrupoPers)
                {
                    bool bConAddon = false;
                    foreach (DB._ModuloSchema addon in listGrupoAddons.Value)
                    {
                        Functions._SaveLog(Params._LogFile, "Revisar las referencias del add-on " + addon._Nombre);
                        bResult = _GestionAssembly.ReferenciasAssembly(addon._Libreria, addon._Clase);
                        if (!bResult)
                        {
                            Functions._SaveLog(Params._LogFile, "La librería del add-on " + addon._Nombre.Trim() + " tiene referencias sin firmar.");
                            bConAddon = true;
                            // Names are normalized with ToLower().Trim(), e.g. " Ventas " becomes
                            // "ventas", so the same add-on in several groups shares one entry.
                            if (!_addonsDatosFtp.ContainsKey(addon._Nombre.ToLower().Trim()))
                                _addonsDatosFtp.Add(addon._Nombre.ToLower().Trim(), new DatosFTP());
                        }
                        else
                            Functions._SaveLog(Params._LogFile, "La librería del add-on " + addon._Nombre.Trim() + " tiene las referencias firmadas.");
                    }

                    if (bConAddon)
                    {
                        // FirstOrDefault returns null when no detail has this code; the next line
                        // then throws, the outer catch logs it, and the remaining groups are not
                        // processed.
                        GrupoDetalle datGrupo = Params._GruposDetalle.AsEnumerable().Where<GrupoDetalle>((Func<GrupoDetalle, bool>)(x => x._codigo == listGrupoAddons.Key)).FirstOrDefault<GrupoDetalle>();
                        Functions._SaveLog(Params._LogFile, "Conectar al grupo " + datGrupo._codigo);
                        bResult = _GestionAssembly.ConnectarGrupo(datGrupo._comunes, datGrupo._empresa);
                        if (!bResult)
                            Functions._SaveLog(Params._LogFile, "(ERROR) Se ha producido una incidencia al conectar al grupo " + datGrupo._codigo + "(" + _GestionAssembly._MsgError + ")");
                        // Loading runs only after a successful connection, and FTP data is read
                        // only after both succeed.
                        if (bResult)
                        {
                            nAv += 2;
                            Functions._SaveLog(Params._LogFile, "Cargar el grupo " + datGrupo._codigo);
                            bResult = _GestionAssembly.CargarGrupo(datGrupo._codigo);
                            if (!bResult)
                                Functions._SaveLog(Params._LogFile, "(ERROR) Se ha producido una incidencia al cargar el grupo " + datGrupo._codigo + " (" + _GestionAssembly._MsgError + ")");
                        }
                        if (bResult)
                        {
                            // Filtered by all names collected so far, which include failing
                            // add-ons from earlier groups, so a same-named add-on in this group is
                            // queried too.
                            foreach (DB._ModuloSchema addon in listGrupoAddons.Value.Where<DB._ModuloSchema>((Func<DB._ModuloSchema, bool>)(x => _addonsDatosFtp.Keys.Contains<string>(x._Nombre.ToLower().Trim()))).ToList<DB._ModuloSchema>())
                            {
                                strServer = string.Empty;
                                strUser = string.Empty;
                                strPassword = string.Empty;
                                strFtp = string.Empty;
                                Functions._SaveLog(Params._LogFile, "Obtener datos FTP del add-on " + addon._Nombre);
                                // Values come back through the ref parameters, reset to empty
                                // above so a failed call doesn't carry the previous add-on's
                                // values; an error text in _MsgError is logged but doesn't stop
                                // the loop.
                                _GestionAssembly.ObtenerAccesFTP(addon._Libreria, addon._Clase, ref strServer, ref strUser, ref strPassword, ref strFtp);
                                if (!string.IsNullOrWhiteSpace(_GestionAssembly._MsgError))
                                    Functions._SaveLog(Params._LogFile, "(ERROR) " + _GestionAssembly._MsgError);
                                if (_addonsDatosFtp.ContainsKey(addon._Nombre.ToLower().Trim()))
                                {
                                    // The file name derives from the normalized name, e.g.
                                    // "ventas" gives "ventas.txt".
                                    DatosFTP ftp = new DatosFTP()
                                    {
                                        _server = strServer,
                                        _user = strUser,
                                        _password = strPassword,
                                        _folderFtp = strFtp,
                                        _file = addon._Nombre.ToLower().Trim() + ".txt"
                                    };
                                    Functions._SaveLog(Params._LogFile, "Servidor FTP: " + strServer);
                                    _addonsDatosFtp[addon._Nombre.ToLower().Trim()] = ftp;
                                }
                                Functions._SaveLog(Params._LogFile, "Finalizado obtener datos FTP del add-on " + addon._Nombre);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Se ha producido un error en la comprobación de add-ons personalizados (" + ex.Message + ")");
            }

            // Runs both after normal completion and after an exception caught inside the loop,
            // discarding the domain and the instance created in it.
            AppDomain.Unload(domain);

            return bResult;
        }
    }
}
