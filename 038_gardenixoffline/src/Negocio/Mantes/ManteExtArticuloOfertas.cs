/*
 * Tracks offline control for article offers (the OFERTAS table in GESTION) through control table
 * CTRL_OFER and relation id 20. It does not use the generic maintenance hook. Creating an instance
 * evaluates the document-priority condition once and stores it in _ControlBorrados. Callers pass
 * removed offer lines to _Delete; for each line it queues a delete row under the ARTICULO key,
 * matched on article, client and line, then removes the matching control row for the exercise.
 * SoloLecturaOffline sets _bSoloLectura from the control check together with the priority
 * condition.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System;
using System.Collections.Generic;
using static gardenix.offline.Negocio.Clases.OfflineConfig;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtArticuloOfertas
    {
        private bool bSoloLectura = false;
        private bool controlBorrados = false;
        /// <summary>
        /// Public field, separate from the _ControlBorrados property and its backing field.
        /// </summary>
        public bool bControlBorrados = false;

        /// <summary>
        /// Set only by SoloLecturaOffline or by callers.
        /// </summary>
        public bool _bSoloLectura { get { return bSoloLectura; } set { bSoloLectura = value; } }
        public bool _ControlBorrados { get { return controlBorrados; } set { controlBorrados = value; } }

        public readonly string tablaExtendida = "CTRL_OFER";
        private readonly int idTabrel = 20;
        /// <summary>
        /// Taken from the global "wc_any" when the instance is built.
        /// </summary>
        private readonly string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

        private gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

        /// <summary>
        /// The control-deletion flag is fixed here; a later change in the global exercise is not
        /// seen.
        /// </summary>
        public ManteExtArticuloOfertas()
        {
            _Load();
        }

        /// <summary>
        /// An empty list does nothing and returns true. Each filter gives article, client and line
        /// in valor1, valor2 and valor3.
        /// </summary>
        public bool _Delete(List<OfflineConfig.CamposFiltroExtendido> listaOfertasBorradas)
        {
            foreach (OfflineConfig.CamposFiltroExtendido filtro in listaOfertasBorradas)
            {
                Dictionary<string, string> filtrosSoloLectura = new Dictionary<string, string>();
                filtrosSoloLectura.Add("ejercicio", cEjercicio);
                filtrosSoloLectura.Add(filtro.campo1, Convert.ToString(filtro.valor1));
                filtrosSoloLectura.Add(filtro.campo2, Convert.ToString(filtro.valor2));
                filtrosSoloLectura.Add(filtro.campo3, _offlineConfig.SQLString(filtro.valor3));

                // The where clause names the columns articulo, cliente and linea directly and
                // ignores the campo names carried in the filter.
                _offlineConfig.InsertDeleteNet("ARTICULO", "GESTION", "OFERTAS", 0, cEjercicio, " where articulo = " + _offlineConfig.SQLString(filtro.valor1) + " and cliente = " + _offlineConfig.SQLString(filtro.valor2) + " and linea = " + _offlineConfig.SQLString(filtro.valor3) + " ");

                // These control keys use the campo names from the filter. valor3 goes in through
                // SQLString, while valor1 and valor2 go in as plain strings, and the exercise is
                // added as a fourth key.
                List<gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro> filtrosControl = new List<gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro>
                {
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){ campo=filtro.campo1, valor=Convert.ToString(filtro.valor1) },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){ campo=filtro.campo2, valor=Convert.ToString(filtro.valor2) },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){ campo=filtro.campo3, valor=_offlineConfig.SQLString(filtro.valor3) },
                    new gardenix.offline.Negocio.Clases.OfflineConfig.CamposFiltro(){ campo= "ejercicio", valor = cEjercicio },
                };
                _offlineConfig.DeleteTablaControlManten(tablaExtendida, filtrosControl);
            }
            return true;
        }

        /// <summary>
        /// Read-only is true only when the control table lists the offer and the priority condition
        /// for relation 20 also holds; every other case sets false.
        /// </summary>
        public void SoloLecturaOffline(Dictionary<string, string> filtros)
        {
            if (_offlineConfig.RevisarTablaControl(tablaExtendida, filtros))
            {
                if (_offlineConfig.CondicionPrioridadDocumentos(new List<string> { Convert.ToString(idTabrel) }))
                {
                    _bSoloLectura = true;
                } else
                {
                    _bSoloLectura = false;
                }
            } else
            {
                _bSoloLectura = false;
            }
        }

        /// <summary>
        /// The control table to check is passed in, not taken from tablaExtendida.
        /// </summary>
        public bool _RevisarTablaControl(string tablaExtendida, Dictionary<string, string> filtros)
        {
            return _offlineConfig.RevisarTablaControl(tablaExtendida, filtros);
        }
        private void _Load()
        {
            // Unlike SoloLecturaOffline, this passes the exercise with the relation id, and the id
            // is not passed through SQLString.
            _ControlBorrados = _offlineConfig.CondicionPrioridadDocumentos(new List<string> { Convert.ToString(idTabrel), cEjercicio });
        }

    }
}
