/*
 * Handles offline bookkeeping for deleted points-factor rows and read-only checks against the
 * CTRL_FPTOS control table. It stands alone rather than inheriting ManteExtGenerico. At
 * construction it reads the fiscal year from the wc_any global and gets OfflineConfig from the
 * dependency injector. _Delete takes a caller-built list of removed rows, and for each one logs a
 * FACTORPTOS delete-net entry and then removes the matching control row. SoloLecturaOffline sets
 * _bSoloLectura from the control table and document priority.
 */
using gardenix.offline.DataAccess;
using gardenix.offline.Negocio.Clases;
using brinoria;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Windows;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtFactorPuntos
    {
        private bool bSoloLectura;
        /// <summary>
        /// Written only by SoloLecturaOffline and false until it runs.
        /// </summary>
        public bool _bSoloLectura { get => bSoloLectura; set => bSoloLectura = value; }
        /// <summary>
        /// Read once when the instance is built, so a later change to wc_any is not seen here.
        /// </summary>
        private readonly string cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        private gardenix.offline.Negocio.Clases.OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance
            .Retrieve<gardenix.offline.Negocio.Clases.OfflineConfig>();
        public readonly string tablaExtendida = "CTRL_FPTOS";
        public ManteExtFactorPuntos() { }

        public bool _Delete(List<OfflineConfig.CamposFiltroExtendido> listaFactorPuntosBorrados)
        {
            var eliminarDeleteNet = "";
            var sWhereDeleteNet = string.Empty;

            // Maps the number carried in each row's valor10 to the delete-net group its entry is
            // logged under.
            Dictionary<int, string> gruposDeleteNet = new Dictionary<int, string>();
            gruposDeleteNet.Add(143, "ARTICULO");
            gruposDeleteNet.Add(433, "MANTENIMIENTOS");
            gruposDeleteNet.Add(434, "MANTENIMIENTOS");
            gruposDeleteNet.Add(435, "MANTENIMIENTOS");
            gruposDeleteNet.Add(436, "MANTENIMIENTOS");
            gruposDeleteNet.Add(437, "CLIENTES");
            gruposDeleteNet.Add(438, "ARTICULO");

            foreach (OfflineConfig.CamposFiltroExtendido factorPunto in listaFactorPuntosBorrados)
            {
                // Dictionary.Add throws if two of campo1 to campo9 are equal or any of them is
                // null, so each row needs nine distinct field names.
                Dictionary<string, string> filtrosNet = new Dictionary<string, string>();
                filtrosNet.Add(factorPunto.campo1, Convert.ToString(factorPunto.valor1));
                filtrosNet.Add(factorPunto.campo2, Convert.ToString(factorPunto.valor2));
                filtrosNet.Add(factorPunto.campo3, Convert.ToString(factorPunto.valor3));
                filtrosNet.Add(factorPunto.campo4, Convert.ToString(factorPunto.valor4));
                filtrosNet.Add(factorPunto.campo5, Convert.ToString(factorPunto.valor5));
                filtrosNet.Add(factorPunto.campo6, Convert.ToString(factorPunto.valor6));
                filtrosNet.Add(factorPunto.campo7, Convert.ToString(factorPunto.valor7));
                filtrosNet.Add(factorPunto.campo8, _offlineConfig.SQLString(factorPunto.valor8));
                filtrosNet.Add(factorPunto.campo9, _offlineConfig.SQLString(factorPunto.valor9));
                
                if (gruposDeleteNet.ContainsKey(Convert.ToInt32(factorPunto.valor10)))
                {
                    eliminarDeleteNet = gruposDeleteNet[Convert.ToInt32(factorPunto.valor10)];
                }
                // The WHERE names its columns directly instead of using campo1 to campo9, so
                // valor1 to valor9 must hold cliente, articulo, familia, subfamilia, marca,
                // actividad, tarifa, catalogo and linea in that order.
                sWhereDeleteNet = " WHERE cliente = " + _offlineConfig.SQLString(factorPunto.valor1) + 
                    " and articulo = " + _offlineConfig.SQLString(factorPunto.valor2) + 
                    " and familia = " + _offlineConfig.SQLString(factorPunto.valor3) + 
                    " and subfamilia = " + _offlineConfig.SQLString(factorPunto.valor4) + 
                    " and marca = " + _offlineConfig.SQLString(factorPunto.valor5) + 
                    " and actividad = " + _offlineConfig.SQLString(factorPunto.valor6) + 
                    " and tarifa = " + _offlineConfig.SQLString(factorPunto.valor7) + 
                    " and catalogo = " + _offlineConfig.SQLString(factorPunto.valor8) + 
                    " and linea = " + _offlineConfig.SQLString(factorPunto.valor9) + " ";

                // The delete-net entry is logged before the control row for the same values is
                // removed.
                this._offlineConfig.InsertDeleteNet(eliminarDeleteNet, "TUEFID", "FACTORPTOS", 1,
                            cEjercicio, sWhereDeleteNet);

                // valor8 and valor9 go through Convert.ToInt32, so they must be numeric. Null
                // yields 0, and non-numeric text throws FormatException, which stops the loop
                // partway through.
                List<OfflineConfig.CamposFiltro> campos = new List<OfflineConfig.CamposFiltro>() {
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo1, valor=Convert.ToString(factorPunto.valor1)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo2, valor=Convert.ToString(factorPunto.valor2)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo3, valor=Convert.ToString(factorPunto.valor3)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo4, valor=Convert.ToString(factorPunto.valor4)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo5, valor=Convert.ToString(factorPunto.valor5)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo6, valor=Convert.ToString(factorPunto.valor6)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo7, valor=Convert.ToString(factorPunto.valor7)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo8, valor=Convert.ToInt32(factorPunto.valor8)},
                    new OfflineConfig.CamposFiltro(){campo=factorPunto.campo9, valor=Convert.ToInt32(factorPunto.valor9)}
                };
                this._offlineConfig.DeleteTablaControlManten(this.tablaExtendida, campos);
            }
            // Returns true whenever nothing throws; an empty list logs and deletes nothing.
            return true;
        }

        // OFFLINE
        public void SoloLecturaOffline(Dictionary<string, string> filtros)
        {
            // Filled by RevisarTablaControl through ref with the table id of the control row that
            // matched.
            int idTabrel = 0;
            
            if (_RevisarTablaControl(this.tablaExtendida, filtros, ref idTabrel))
            {
                // Read-only only when a control row matches the filters and
                // CondicionPrioridadDocumentos holds for its id. Every other path sets false.
                if (_offlineConfig.CondicionPrioridadDocumentos(new List<string>() { Convert.ToString(idTabrel) }))
                {
                    _bSoloLectura = true;
                }
                else
                {
                    _bSoloLectura = false;
                }
            }
            else
            {
                _bSoloLectura = false;
            }
        }

        /// <summary>
        /// Passes straight through to OfflineConfig.RevisarTablaControl; it returns whether a
        /// control row matched, and idTabrel comes back through ref.
        /// </summary>
        public bool _RevisarTablaControl(string tablaExtendida, Dictionary<string, string> filtros, ref int idTabrel)
        {
            return _offlineConfig.RevisarTablaControl(tablaExtendida, filtros, ref idTabrel);
        }
    }
}
