/*
 * Captures a snapshot of the running application's settings. It reads the version, the _Ejercicio
 * value and the period dates from global variables, and the names of installed and active add-on
 * modules from the add-on manager. Everything is filled in the constructor, so the values reflect
 * the moment the object is created.
 */
namespace gardenix.offline.Negocio.Clases
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    using CallaBex.S50.Addons;
    using brinoria.@global;

    public class OfflineInfoConfig
    {
        public string _Version = string.Empty;
        public string _Ejercicio = string.Empty;
        public DateTime _FechaInicial = DateTime.Today;
        public DateTime _FechaFinal = DateTime.Today;
        /// <summary>
        /// Unlike the other fields, these two are not set by the constructor, so they hold the
        /// creation time until something else assigns them.
        /// </summary>
        public DateTime _FechaEnvioInicial = DateTime.Now;
        public DateTime _FechaEnvioFinal = DateTime.Now;
        public List<string> _ModulosInstalados { get; set; } = new List<string>();
        public List<string> _ModulosActivos { get; set; } = new List<string>();
        public List<int> _PrioridadesCentral { get; set; } = new List<int>();
        public List<int> _PrioridadesSucursal { get; set; } = new List<int>();


        public OfflineInfoConfig()
        {
            CrearListaModulos();

            // Convert returns an empty string or DateTime.MinValue when a global variable comes
            // back null, so a missing variable does not throw here.
            _Version = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
            _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _FechaInicial = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            _FechaFinal = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            _PrioridadesCentral = new List<int>();
            _PrioridadesSucursal = new List<int>();


        }

        private void CrearListaModulos()
        {
            //Antes utilizábamos el método _Get_Modulos y devolvía un DataTable. Lo he cambiado para que vaya a la clase AddonsManager directamente
            // y devuelva una lista de string de los nombres de los módulos instalados
            System.Data.DataTable _dt = AddonsController.Instance.AddonsManager._GetAddonsModulos();
            _ModulosInstalados = new List<string>();
            _ModulosActivos = new List<string>();
            // A null or empty table leaves both lists empty. A module flagged both installed and
            // active appears in both lists, trimmed of surrounding spaces.
            if ((_dt != null) && (_dt.Rows.Count > 0))
            {
                foreach (DataRow _row in _dt.Rows)
                {
                    if (Convert.ToBoolean(_row["instalado"]))
                        _ModulosInstalados.Add(Convert.ToString(_row["nombre"]).Trim());
                    if (Convert.ToBoolean(_row["activo"]))
                        _ModulosActivos.Add(Convert.ToString(_row["nombre"]).Trim());
                }
            }
        }

    }
}
