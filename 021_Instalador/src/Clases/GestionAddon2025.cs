/*
 * Loads the addon catalogue from addons.json in the install's version folder and works out which
 * addons a company group still needs. _CargarAddons must fill _Addons before either _Verificar
 * method runs, because both look entries up in it. Those methods store the group in _oGrupoInfo,
 * which every private check reads, and they queue addon names in two places: the static list
 * Params._AddonsInstalar, shared across groups, and the group's own _addonsInstalar list of
 * catalogue entries. _InstalBase is OR-ed on every call, so once true it stays true. _Execute
 * separately starts an external program through the shell.
 */
using Instalador.Clases;
using static Instalador.Clases.main_s50;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace Instalador.Clases
{
    public class GestionAddon:VerificarBase
    {
        /// <summary>
        /// The group being checked. It is null until a _Verificar method sets it, and the private
        /// checks dereference it.
        /// </summary>
        private GrupoDetalle _oGrupoInfo;
        private readonly string _FileJson = "addons.json";
        public List<ClassAddon> _Addons;
        private string _MsgError = "";

        /// <summary>
        /// Becomes true once any check finds something to install, and no code here sets it back to
        /// false.
        /// </summary>
        public bool _InstalBase = false;
        public GestionAddon() : base()
        {
        }


        public void _CargarAddons()
        {
            // The path is <_Rutainstall>\version\addons.json.
            string _File = Path.Combine(Params._Rutainstall, "version", _FileJson);
            _Addons = new List<ClassAddon>();
            // The base class result replaces the empty list, and the null check below covers a
            // null result.
            _Addons = this.Deserialize<ClassAddon>(_File, eTipoEncoding.UTF8);

            if (_Addons != null)
            {

                foreach (var item in _Addons)
                {
                    // The specific "sesor…a" sequence must be replaced before the general rule
                    // turns every remaining replacement character into "ó". In the other order
                    // that word would become "sesoróa".
                    item.Nombre2 = item.Nombre2.Replace("sesor�a", "sesoría")
                                  .Replace("�", "ó");
                }
            }
        }

        public void _VerificarAddonsBase(GrupoDetalle toGrupo)
        {
            if (toGrupo is null) return;
            // Keys are installed addon names. Catalogue entries marked Base whose trimmed,
            // lowercased name matches no key (ignoring case) become the group's pending list,
            // which replaces any earlier one.
            Dictionary<string, string> loAddons = toGrupo._addons;

            //Addons Base pendientes de instalar
            toGrupo._addonsInstalar = _Addons.AsEnumerable().Where(a => a.Base == true && ExisteBase(loAddons, a.Nombre.ToLower().Trim()) == false).Select(b=>b).ToList();

            _oGrupoInfo = toGrupo;

            // Runs after the pending list is built, because VerificarServices checks that list
            // before queuing SERVICES.
            VerificarServices();

            _InstalBase = (toGrupo._addonsInstalar != null && toGrupo._addonsInstalar.Any()) || _InstalBase;

            if (toGrupo._addonsInstalar == null) toGrupo._addonsInstalar = new List<ClassAddon>();
        }

        /// <summary>
        /// Checks only GESTDOC, and it adds to the group's current pending list without resetting
        /// it.
        /// </summary>
        public void _VerificarAddonsDTS(GrupoDetalle toGrupo)
        {
            if (toGrupo is null) return;

            //Addons DTS (Solución) para Gestdoc que están pendientes de instalar
            _oGrupoInfo = toGrupo;
            VerificarGestdoc();

            // Tests the shared static list, so names queued for earlier groups also set
            // _InstalBase here.
            _InstalBase = (Params._AddonsInstalar != null && Params._AddonsInstalar.Count > 0) || _InstalBase;

        }

        /// <summary>
        /// Loads the catalogue on demand. It returns null only when loading yields nothing.
        /// </summary>
        public List<ClassAddon> _ObtenerAddonsBase()
        {
            if (_Addons == null) _CargarAddons();
            if (_Addons == null) return null;

            return _Addons.AsEnumerable().Where(a => a.Base == true).Select(b => b).ToList();
        }
        

        public bool _InstalarAddonsBase()
        {
            return true;
        }

        /// <summary>
        /// Prefixes each queued name with "#", so ["GESTDOC","SERVICES"] gives "#GESTDOC#SERVICES".
        /// A null or empty list gives "".
        /// </summary>
        private string CargarAddonsParams()
        {
            if (Params._AddonsInstalar == null || Params._AddonsInstalar.Count == 0) return "";
            string lcAddons = string.Empty;
            foreach (string addon in Params._AddonsInstalar)
            {
                lcAddons += "#" + addon;
            }
            return lcAddons;
        }

        /// <summary>
        /// GESTDOC is queued when it is not already pending for the group and the group has
        /// "ewgestdoc" installed.
        /// </summary>
        private void VerificarGestdoc()
        {
            if (!ExisteAddonListaGrupo("GESTDOC") && ExisteAddonGrupo("ewgestdoc"))
                AddAddonInstalar("GESTDOC");
        }
        /// <summary>
        /// SERVICES is queued when it is neither pending nor installed as "services", but the group
        /// has "serveis" or "serveis2".
        /// </summary>
        private void VerificarServices()
        {
            if (!ExisteAddonListaGrupo("SERVICES") && !ExisteAddonGrupo("services"))
            {
                if  (ExisteAddonGrupo("serveis") || ExisteAddonGrupo("serveis2"))
                    AddAddonInstalar("SERVICES");
            }
        }

        /// <summary>
        /// Queues GAPED when the OPCEMP table of the group's common database has at least one row
        /// with tipo_opc "10337" and a true estado.
        /// </summary>
        private void VerificarGaped()
        {
            if (ExisteAddonLista("GAPED")) return;

            DataTable loData = new DataTable();
            if (DB.SQLExec(@"
                            SELECT empresa from " + DB.SQLDatabaseReal(_oGrupoInfo._comunes,"OPCEMP") + @" 
                            WHERE tipo_opc = " + DB.SQLString("10337") +" and estado = "+ DB.SQLTrue(), ref loData,0,false) && loData != null && loData.Rows.Count > 0)
                AddAddonInstalar("GAPED");

            // The table is disposed whether or not the query succeeded.
            Functions._DisposeDatatable(loData);
        }

        private void VerificarImexasi()
        {
            if (ExisteAddonLista("IMEXASI")) return;

            // The table's existence is checked first so that the SELECT never runs against a
            // missing table. IMEXASI is queued only when hist_isv has rows.
            if (DB._SQLExisteTabla("hist_isv", _oGrupoInfo._comunes) == false) return;

            DataTable loData = new DataTable();
            if (DB.SQLExec(@"
                            SELECT * from " + DB.SQLDatabaseReal(_oGrupoInfo._comunes, "hist_isv"), ref loData, 0, false) && loData != null && loData.Rows.Count > 0)
                AddAddonInstalar("IMEXASI");

            Functions._DisposeDatatable(loData);
        }

        /// <summary>
        /// Case-insensitive match against the keys of the group's _dicAddons.
        /// </summary>
        private bool ExisteAddonGrupo(string tcAddon)
        {
            return _oGrupoInfo._dicAddons.AsEnumerable().Where(x => string.Compare(x.Key, tcAddon, true) == 0).Count() > 0;
        }
        /// <summary>
        /// List&lt;string&gt;.Contains compares ordinally, so this test is case-sensitive, unlike
        /// the group checks.
        /// </summary>
        private bool ExisteAddonLista(string tcAddon)
        {
            if (Params._AddonsInstalar != null && Params._AddonsInstalar.Contains(tcAddon)) return true;
            return false;
        }

        /// <summary>
        /// A null pending list makes this return true, so the callers treat the addon as already
        /// pending and queue nothing.
        /// </summary>
        private bool ExisteAddonListaGrupo(string tcAddon)
        {
            if (_oGrupoInfo._addonsInstalar != null && !_oGrupoInfo._addonsInstalar.AsEnumerable().Where(x => string.Compare(x.Nombre, tcAddon, true) == 0).Any()) return false;
            return true;
        }

        /// <summary>
        /// The name is recorded once in the shared list even if the catalogue lacks it. The
        /// catalogue entry found by a case-insensitive match is added to the group list only if it
        /// is not there already.
        /// </summary>
        private void AddAddonInstalar(string tcAddon)
        {
            if (Params._AddonsInstalar == null) Params._AddonsInstalar = new List<string>();

            if (!ExisteAddonLista(tcAddon))
                Params._AddonsInstalar.Add(tcAddon);

            ClassAddon loAddonInstal = _Addons.AsEnumerable().Where(x => string.Compare(x.Nombre, tcAddon, true) == 0).Select(b => b).FirstOrDefault();
            if (loAddonInstal != null && !_oGrupoInfo._addonsInstalar.AsEnumerable().Where(x => string.Compare(x.Nombre, loAddonInstal.Nombre, true) == 0).Any())
            {
                _oGrupoInfo._addonsInstalar.Add(loAddonInstal);
            }
        }

        /// <summary>
        /// Ordinal, case-insensitive key lookup.
        /// </summary>
        private bool ExisteBase(Dictionary<string,string> loAddons, string tcAddon)
        {
            if (loAddons.AsEnumerable().Where(a=> string.Compare(a.Key, tcAddon, StringComparison.OrdinalIgnoreCase) == 0).Count() > 0) return true;
            return false;
        }

        /// <summary>
        /// Starts tcFolder\tcFile with tcFolder as the working directory and does not wait for it.
        /// The result is what Process.Start reports, and any exception message goes to _MsgError
        /// with false returned.
        /// </summary>
        public bool _Execute(string tcFolder,string tcFile, string tcParams)
        {
            bool llRetorno = true;

            _MsgError = "";
            Process myProcess = new Process();
            myProcess.EnableRaisingEvents = false;
            ProcessStartInfo loInfo = new ProcessStartInfo(Path.Combine(tcFolder, tcFile));
            loInfo.WorkingDirectory = tcFolder;
            loInfo.Arguments = tcParams;
            loInfo.UseShellExecute = true;
            myProcess.StartInfo = loInfo;
            myProcess.StartInfo.CreateNoWindow = true;
            myProcess.EnableRaisingEvents = true;

            try
            {
                llRetorno = myProcess.Start();
            }
            catch (Exception e)
            {
                _MsgError = e.Message;
                llRetorno = false;
            }

            return llRetorno;
        }
    }

    /// <summary>
    /// One catalogue entry. JavaScriptSerializer fills these public fields from addons.json by
    /// matching key names.
    /// </summary>
    public class ClassAddon
    {
        public string Nombre;
        public string Ruta;
        public bool Noinstal;
        public string Libreria;
        public string Nombre2;
        public string Clase;
        public bool Instalado;
        public Int16 Tipo;
        public bool Base;
        public Int16 Solucion;
        public Int16 Smallprof;
    }
}
