/*
 * Replaces the validation of the standard sales-document generation process. The constructor
 * attaches the local GenerarDocumentosVenta subclass as the listing, and _Aceptar refuses to
 * accept when the GAPED add-on is loaded and "Pedidos" is chosen in the cmbPresupuestosPedid
 * combo. The subclass only forwards to the base process.
 */
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Procesos
{
    /// <summary>
    /// Esta clase sobrecarga la validación del proceso generar documentos de venta estándar del API de Sage 50C
    /// </summary>
    public class PersonalizacionGenerarDocumentosVentaGAPED : FiltrosOpcionesProcesoBase
    {
        public PersonalizacionGenerarDocumentosVentaGAPED()
        {
            _Listado = new Negocio.Procesos.GenerarDocumentosVenta();
        }

        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            IModulo loAddOnGAPED = (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(GAPED._NombreAddOn)) as IModulo;
            // Clearing the message first keeps a rejection from an earlier call from affecting
            // this one.
            _cErrorMessage = "";
            if (loAddOnGAPED != null)
            {
                if (toOpcionesVisuals.ContainsKey("cmbPresupuestosPedid"))
                {
                    // For example, with the add-on present and "Pedidos" selected, the message is
                    // set and _Aceptar returns false. Any other selection leaves the message
                    // empty, so it returns true.
                    if (Convert.ToString((toOpcionesVisuals["cmbPresupuestosPedid"] as brinoria.objetos.ewcombobox).SelectedItem)=="Pedidos")
                    _cErrorMessage = "Tiene instalado el add-on de "+loAddOnGAPED._Nombre2+". Imposible generar pedidos.";
                }
            }
            return string.IsNullOrEmpty(_cErrorMessage);
        }
    }
    public class GenerarDocumentosVenta : brinoria.listados.Procesos.GenerarDocumentosVenta
    {
        public GenerarDocumentosVenta() : base() { }
    }
}
