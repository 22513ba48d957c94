using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    public class InstalarAddonsDirecto : InstalarBase
    {
        private bool _TodosGrupos;
        private InstalarAddons _oClassAddons;
        private InstalarAddons _ClassAddons
        {
            get
            {
                // The add-on installer is created lazily so its events are wired through _Eventos
                // exactly once.
                if (_oClassAddons == null)
                {
                    _oClassAddons = new InstalarAddons();
                    _Eventos(_oClassAddons);
                }
                return _oClassAddons;
            }
        }
        private List<GrupoDetalle> _GruposInstal = new List<GrupoDetalle>();
        private List<ClassAddon> _AddonsInstal = new List<ClassAddon>();
        private List<string> _AddonsFiles = new List<string>();
        private string _ComunesAct = string.Empty;
        private string _ComunesPripal = string.Empty;
        private string _FileJson = string.Empty;
        private bool _AddonInstaladoVisible = true;
        private List<VerificarGrupos.Grupo> _Grupos = new List<VerificarGrupos.Grupo>();
        private VerificarGrupos _VerifGrupos;
        public InstalarAddonsDirecto()
        {
            _ComunesAct = "";

            object stVar = "";
            if (Clases.Params._GetParamsDic("TodosGrupos", out stVar))
            {
                if (!(string.IsNullOrWhiteSpace((string)stVar)))
                {
                    if (((string)stVar).ToUpper() == "SI")
                    {
                        _TodosGrupos = true;
                    }
                }
            }
            if (!(_TodosGrupos))
            {
                if (Clases.Params._GetParamsDic("Comunes", out stVar))
                {
                    if (!(string.IsNullOrWhiteSpace((string)stVar)))
                    {
                        _ComunesAct = (string)stVar;
                    }
                }
            }
            // The library folder is resolved once here if no earlier step already set it.
            if (string.IsNullOrWhiteSpace(Clases.Params._CarpetaLibrerias))
            {
                Clases.Params._ObtenerCarpetaLibrerias();
            }
        }

        /// <summary>
        /// Realiza la instalación de los add-ons que se han proporcionado en el parámetro "-Addons".
        /// </summary>
        /// <returns></returns>
        public bool _InstalarAddons()
        {

            //Reviso que exista alguno en la instalación...
            if (!ObtenerInfoAddons())
            {
                return false;
            }

            //Se obtienen la información de los grupos de empresa.
            if (!ObtenerGruposEmpresa())
            {
                return false;
            }

            //Se obtiene el fichero json con la lista de ficheros.
            if (!ObtenerFicheroJson())
            {
                return false;
            }

            //Se realizará la instalación del Add-on en los grupos de empresa que correspondan.
            bool lbResultado = true;
            foreach (GrupoDetalle loGrupo in _GruposInstal)
            {
                NotificarProgreso("Realizando la instalación en el grupo " + loGrupo._codigo + " ...", false, 0, true, 0, false);

                //Se selecciona el comunes del grupo...
                if (string.Compare(loGrupo._comunes, _ComunesAct, true) != 0)
                {
                    if (!_ConectarSage50(Clases.Params._Rutaterminal, loGrupo._comunes, ""))
                    {
                        return false;
                    }
                }

                //Se obtiene la información del grupo de empresa para cada comunes que se está iterando.
                List<string> lstBdEjer = new List<string>();
                DataTable ldtModulos = new DataTable();
                ObtenerInfoGrupo(loGrupo, ref lstBdEjer, ref ldtModulos);

                //Se busca la información sobre la versión del comunes para poder comparar despúes.
                _ClassAddons._GrupoVerif = _Grupos.Where(row => row._Comunes.Contains(loGrupo._comunes)).AsEnumerable().FirstOrDefault();

                //Realiza la instalación del add-on.
                if (!InstalarAddonsGrupo(loGrupo, lstBdEjer, ldtModulos))
                {
                    lbResultado = false;
                }
            }

            NotificarProgreso("Finalizado el proceso de instalación de add-ons.", false, 0, true, 0, false);

            return lbResultado;
        }

        /// <summary>
        /// Realiza la instalación de los add-ons que se han proporcionado en la lista ordenada
        /// </summary>
        /// <returns></returns>
        public bool _InstalarAddonsLista(GrupoDetalle loGrupo, List<ClassAddon> lstAddons)
        {
            //Para el grupo se obtiene la información de las BD de su ejercicio y los add-ons instalados en el comunes.
            List<string> lstBdEjer = new List<string>();
            DataTable ldtModulos = new DataTable();
            ObtenerInfoGrupo(loGrupo, ref lstBdEjer, ref ldtModulos);

            //Obtengo los add-ons disponibles en ficheros
            List<ClassAddon> lstAddonsJson = new List<ClassAddon>();
            // This reloads the add-on base list as a side effect, even though the returned list is
            // otherwise unused here.
            if (!ObtenerAddonsJson(ref lstAddonsJson))
            {
                return false;
            }

            //Se obtienen la información json con la información de los ficheros
            if (!ObtenerFicheroJson())
            {
                return false;
            }

            // The caller's ordered list replaces the one built from the module folders, so only
            // those add-ons are installed into this single group.
            _AddonsInstal = lstAddons;
            _ComunesPripal = ObtenerComunesPripal();
            // In this path the add-on base list is not marked as installed, because
            // _AddonInstaladoVisible stays false for the rest of this object's life.
            _AddonInstaladoVisible = false;
            // _GrupoVerif here is inherited from the base class; when it is null the add-on
            // installer keeps whatever version data it already had.
            if (_GrupoVerif != null)
            {
                _ClassAddons._GrupoVerif = _GrupoVerif;
            }

            //Realiza la instalación del add-on.
            return InstalarAddonsGrupo(loGrupo, lstBdEjer, ldtModulos);
        }

        private bool ObtenerInfoGrupo(GrupoDetalle toGrupo, ref List<string> tlstBdEjer, ref DataTable tdtModulos)
        {
            tlstBdEjer = toGrupo._ejercicios.AsEnumerable().Select(lin => Convert.ToString(lin["conexion"]).Trim()).ToList();
            // The fourth and fifth characters of the first fiscal-year connection name become the
            // suffix; this assumes at least one fiscal year whose name is six or more characters
            // long, otherwise indexing or Substring throws.
            Clases.Params._Instalar._Sufijo = tlstBdEjer[0].Substring(4, 2);
            Clases.Params._Instalar._BdComunes = toGrupo._comunes;
            tdtModulos = new DataTable();
            Clases.DB.SQLExec("SELECT nombre FROM " + Clases.DB.SQLDatabaseReal(toGrupo._comunes, "MODULOS"), ref tdtModulos);
            // A failed MODULOS query is reported but not fatal: an empty table means no add-on
            // counts as already installed, so all are attempted.
            if (tdtModulos == null)
            {
                NotificarProgreso("No se ha podido consultar la tabla 'MODULOS' del comunes " + toGrupo._comunes + ".", tlError: true);
                tdtModulos = new DataTable();
            }
            return true;
        }

        private bool ObtenerInfoAddons()
        {
            NotificarProgreso("Obteniendo la información de los add-ons...");

            //Se buscan los addons del fichero json
            List<ClassAddon> lstAddonsJson = new List<ClassAddon>();
            if (!ObtenerAddonsJson(ref lstAddonsJson))
            {
                return false;
            }

            //Se buscan las carpetas de los addons
            List<string> lstAddonsCarpeta = new List<string>();
            if (!ObtenerAddonsCarpeta(ref lstAddonsCarpeta))
            {
                return false;
            }

            //Se busca cada carpeta de add-on en la información del fichero json
            foreach (String lcAddon in lstAddonsCarpeta)
            {
                string lcNameAddon = lcAddon;
                // The "serveis" folder corresponds to the add-on entry named "serveis2" in
                // addon.json.
                if (lcAddon == "serveis")
                {
                    lcNameAddon = "serveis2";
                }

                // Folders with no matching JSON entry are reported and skipped; only matched
                // add-ons are queued.
                ClassAddon loAddon = lstAddonsJson.Where(x => string.Compare(x.Nombre, lcNameAddon, true) == 0).FirstOrDefault();
                if (loAddon == null || string.IsNullOrWhiteSpace(loAddon.Nombre))
                {
                    NotificarProgreso("No se encuentra el add-on '" + lcNameAddon + "'.", tlError: true);
                    continue;
                }

                NotificarProgreso("Se ha encontrado el add-on '" + lcNameAddon + "'.");
                _AddonsInstal.Add(loAddon);
            }

            // Returning false here stops the whole run before any database is contacted for
            // installation.
            if (_AddonsInstal == null || _AddonsInstal.Count == 0)
            {
                NotificarProgreso("No existen add-ons para instalar.", tlError: true);
                return false;
            }

            return true;
        }

        private bool InstalarAddonsGrupo(GrupoDetalle toGrupo, List<string> lstBdEjer, DataTable ldtModulos)
        {
            int lnCont = _AddonsInstal.Count();
            lnCont = lnCont == 0 ? 1 : lnCont;

            int lnCont2 = 1;
            bool lbOk = true;

            foreach (ClassAddon loAddon in _AddonsInstal)
            {
                NotificarProgreso("Instalando el add-on " + loAddon.Nombre2 + " ...");

                // The add-on list names this module "serveis2" while its folder and the MODULOS
                // table use "serveis"; the same mapping is reversed in ObtenerInfoAddons and
                // repeated in CopiarFicherosAddon, so all three must change together.
                string lcModulo = loAddon.Nombre.ToLower().Trim() == "serveis2" ? "serveis" : loAddon.Nombre;

                //Si ya está instalado en el comunes, lo omito.
                if (ldtModulos.Select("nombre = '" + lcModulo + "'").ToList().Count > 0)
                {
                    NotificarProgreso("El add-on " + loAddon.Nombre + " ya está instalado.");
                }
                else
                {
                    //Se marca el add-on como instalado en la lista de add-ons base.
                    if (_AddonInstaladoVisible)
                    {
                        ClassAddon loAddonIndex = Clases.Params._Instalar._AddonsBase.Where(a => string.Compare(loAddon.Nombre, a.Nombre, true) == 0).Select(b => b).FirstOrDefault();
                        if (loAddonIndex != null)
                        {
                            loAddonIndex.Instalado = true;
                        }
                    }

                    //Realiza la instalación del add-on.
                    if (_ClassAddons._InstalarAddon(loAddon, lnCont2 * 100 / lnCont, lstBdEjer))
                    {
                        NotificarProgreso("Creada la estructura de tablas del add-on " + loAddon.Nombre2 + " ...");
                        // Files are copied only after the table structure succeeds, and
                        // CopiarFicherosAddon copies each add-on once per run regardless of how
                        // many groups install it.
                        if (CopiarFicherosAddon(loAddon))
                        {
                            CopiarFicherosAddonAdicional(toGrupo, loAddon);
                            toGrupo._AddAddon(loAddon.Nombre);
                        }
                        else
                        {
                            lbOk = false;
                        }
                    }
                }

                lnCont2 += 1;
            }

            return lbOk;
        }

        /// <summary>
        /// Copia los ficheros asociados a un addon en el grupo principal.
        /// </summary>
        /// <param name="loAddon"></param>
        /// <returns></returns>
        private bool CopiarFicherosAddon(ClassAddon loAddon)
        {
            //Si el add-on ya se ha cargado ya no vuelvo a copiar más nada, y ya que se comparte la misma configuración para el 
            //grupo principal y demo, cuando se ha cargado en todos los grupos es porque el add-on ya se ha configurado.
            String lcAddon = loAddon.Nombre.ToLower().Trim() == "serveis2" ? "serveis" : loAddon.Nombre.ToLower();
            // _AddonsFiles lives for the whole object, so a second group installing the same
            // add-on skips the copy; only a successful copy is recorded, so a failed one is
            // retried for the next group.
            if (_AddonsFiles.Contains(lcAddon))
            {
                return true;
            }
            NotificarProgreso("Copiando ficheros del add-on " + loAddon.Nombre2 + " ...");

            List<string> lstAddonName = new List<string> { lcAddon };

            // Files are copied against the main shared database (_ComunesPripal), not the current
            // group's, which is why one copy serves every group.
            UpdateFicheros loUpdateFicherosAddon = new UpdateFicheros(Clases.Params._Rutainstall, Clases.Params._Rutaservidor, _FileJson, _ComunesPripal, Clases.Params._TipoActualizacion, lstAddonName, true);
            bool lbOk = loUpdateFicherosAddon._Copiar();
            if (lbOk)
            {
                NotificarProgreso("Se han copiado los ficheros del add-on " + loAddon.Nombre2 + " ...");
                _AddonsFiles.Add(lcAddon); //Se añade el add-on para que no se vuelva a configurar.
            }
            else
            {
                NotificarProgreso("Se ha producido un error copiando los ficheros del add-on " + loAddon.Nombre2 + " ...");
            }
            return lbOk;
        }

        private bool CopiarFicherosAddonAdicional(GrupoDetalle toGrupo, ClassAddon loAddon)
        {

            // Only the "gestdoc" add-on has extra per-group files, and only when the group has its
            // own path; any copy error is swallowed so it never stops the installation of the
            // remaining add-ons.
            if (loAddon.Nombre.ToLower().Trim() == "gestdoc" && !string.IsNullOrWhiteSpace(toGrupo._ruta))
            {
                try
                {
                    string lcPathGestDoc = Path.Combine(Clases.Params._Rutainstall, "MODULOS", "GESTDOC", "MIGRAR");
                    string lcPathGestDocGrupo = Path.Combine(toGrupo._ruta.Trim(), "MODULOS", "EWGESTDOC", "PRGS");
                    if (Directory.Exists(lcPathGestDoc) && Directory.Exists(lcPathGestDocGrupo))
                    {
                        Clases.Functions._CopyFolder(lcPathGestDoc, lcPathGestDocGrupo, false);
                    }
                }
                catch (Exception)
                {
                }
            }
            return true;
        }

        /// <summary>
        /// Obtiene la información del fichero ACTFILES.JSON
        /// </summary>
        /// <returns></returns>
        private bool ObtenerFicheroJson()
        {
            NotificarProgreso("Obteniendo información fichero 'actfiles.json' ...");

            // The whole path is lower-cased; File.Exists on Windows is case-insensitive, so this
            // still finds the file.
            _FileJson = Path.Combine(Clases.Params._Rutainstall, "version", "actfiles.json").ToLower();
            if (!File.Exists(_FileJson))
            {
                NotificarError("No se ha encontrado el json con la lista de ficheros.");
                _FileJson = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Obtiene los grupos de empresa disponibles.
        /// </summary>
        /// <returns></returns>
        private bool ObtenerGruposEmpresa()
        {
            NotificarProgreso("Obteniendo información grupos de empresa...");

            // With an empty _ComunesAct (all groups), the connection uses the default shared
            // database.
            if (!_ConectarSage50(Clases.Params._Rutaterminal, _ComunesAct, ""))
            {
                NotificarProgreso("No se ha podido conectar a la aplicación.", tlError: true);
                return false;
            }

            GruposDetalle laGruposDetalle = new GruposDetalle();
            laGruposDetalle._ObtenerGruposDetalle();

            if (Clases.Params._GruposDetalle == null || Clases.Params._GruposDetalle.Count == 0)
            {
                NotificarProgreso("No existen grupos de empresa.", tlError: true);
                return false;
            }

            //Si solo es para un comunes se selecciona el comunes dentro de la config grupos detalle
            if (!string.IsNullOrWhiteSpace(_ComunesAct))
            {
                _GruposInstal = (from x in Clases.Params._GruposDetalle
                                where string.Compare(x._comunes, _ComunesAct, true) == 0
                                select x).ToList();
            }
            else
            {
                //Todos los comunes de config grupos detalle
                _GruposInstal = Clases.Params._GruposDetalle;
            }

            if (_GruposInstal == null || _GruposInstal.Count == 0)
            {
                NotificarProgreso("No existen grupos de empresa.", tlError: true);
                return false;
            }

            //Obtengo el comunes principal
            _ComunesPripal = ObtenerComunesPripal();

            //Busco los datos de la versión del comunes
            _VerifGrupos = new VerificarGrupos();
            _VerifGrupos._ComunesPripal = _ComunesPripal;
            _Grupos = _VerifGrupos._Grupos();

            return true;
        }

        /// <summary>
        /// Obtiene los nombres de las carpetas de los addons
        /// </summary>
        /// <param name="lstAddons"></param>
        /// <returns></returns>
        private bool ObtenerAddonsCarpeta(ref List<string> lstAddons)
        {
            string lcRuta = Path.Combine(Clases.Params._Rutainstall, "MODULOS");

            List<string> lstDirAddons = new List<string>();
            try
            {
                // A missing or unreadable MODULOS folder is treated the same as an empty one.
                lstDirAddons = Directory.GetDirectories(lcRuta).ToList();
            }
            catch
            {
            }

            if (lstDirAddons == null || lstDirAddons.Count == 0)
            {
                NotificarProgreso("No existen addons en la carpeta 'MODULOS'.", tlError: true);
                return false;
            }

            lstAddons = new List<string>();
            foreach (string lcDir in lstDirAddons)
            {
                //Recogo el nombre de las carpetas.
                lstAddons.Add(System.IO.Path.GetFileName(lcDir));
            }
            return true;
        }

        private string ObtenerComunesPripal()
        {
            // The main group is the one flagged exactly "Si" (case-sensitive); with none, null is
            // returned and later file copies receive null.
            return Clases.Params._GruposDetalle.Where(row => row._pripal == "Si").Select(b => b._comunes).FirstOrDefault();
        }

        /// <summary>
        /// Obtiene los add-ons del fichero addon.json y los guarda como add-ons base.
        /// </summary>
        /// <param name="lstAddonsJson"></param>
        /// <returns></returns>
        private bool ObtenerAddonsJson(ref List<ClassAddon> lstAddonsJson)
        {
            lstAddonsJson = ObtenerAddons(false);
            if (lstAddonsJson == null || lstAddonsJson.Count == 0)
            {
                NotificarProgreso("No existen addons en el fichero addon.json.", tlError: true);
                return false;
            }
            // The add-on base list is replaced on every call, dropping any Instalado marks set
            // earlier.
            Clases.Params._Instalar._AddonsBase = lstAddonsJson;
            return true;
        }
    }
}
