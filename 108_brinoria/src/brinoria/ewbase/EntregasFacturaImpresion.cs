using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


#region IAddons
namespace brinoria.ewbase
{
    #region EntregasFacturaImpresion
    /// <summary>
    /// IEntregasFacturaImpresion
    /// </summary>
    public class EntregasFacturaImpresion : IAddons, IEntregasFacturaImpresion
    {
        #region Propiedades

        /// <summary>
        /// Invoice settings handed to add-ons: defaults are today's date, print type 1 and posting
        /// the collection or payment.
        /// </summary>
        public IDatosAdicionalesFactura _DatosAdicionalesFactura;
        public DateTime _FechaFactura = DateTime.Today.Date;
        public string _Factura = "";
        public int _TipoImpresion = 1;
        public bool _ContabilizarCobroPago = true;
        /// <summary>
        /// Filled by _Addons_Cargar with one entry per installed add-on; the key is used to name
        /// the add-on in error messages.
        /// </summary>
        public Dictionary<string, object> _Addons { get; } = new Dictionary<string, object>();

        public void _Addons_Cargar()
        {
            //aquí habrá aparecido una nueva dll de addon:ExtensionCompras.EntregasFacturaImpresion,ExtensionVentas.EntregasFacturaImpresion
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesEntregasFacturaImpresion(this);
        }
        #endregion

        #region Constructores
        /// <summary>
        /// CONSTRUCTOR DE LA CLASE EntregasFacturaImpresion.
        /// </summary>
        public EntregasFacturaImpresion()
        {
            // Add-ons are loaded once, at construction; add-ons installed later are not seen by
            // this instance.
            this._Addons_Cargar();
        }
        #endregion

        #region Métodos
        /// <summary>
        ///     Propagar a la factura de los campos adicionales que haya en los documentos de origen
        /// </summary>
        /// <param name="toFactura">Capçalera de la factura que se está generando</param>
        /// <returns>Resultado devuelto por el último addon ejecutado. True si no hay addons.</returns>

        public bool _PropagarOtrosDatosEntregaAFactura(obveVanFRA toFactura)
        {
            return this._Addons_PropagarOtrosDatosDeEntregaAFactura(toFactura);
        }

        private bool _Addons_PropagarOtrosDatosDeEntregaAFactura(obveVanFRA toFactura)
        {
            // Starts true so that with no add-ons the propagation counts as done.
            bool vbHasPropagadoDatosAdicionales = true;
            // Recorremos el dictionary con los handlers
            foreach (KeyValuePair<string, object> addon in _Addons)
            {
                // Each add-on runs in its own try so one failure does not stop the rest; a failing
                // add-on keeps the result of the previous one.
                try
                {
                    // Guardamos el resultado tras la ejecución de la llamada del extension de turno
                    vbHasPropagadoDatosAdicionales = ((_ExtensionEntregasFacturaImpresion)addon.Value)._PropagarOtrosDatosEntregaAFactura(toFactura);
                }
                catch (Exception ex)
                {
                    // The failure is only shown as a warning, and the invoice process goes on.
                    FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método _PropagarOtrosDatosEntregaAFactura() del addon " + addon.Key + ": " + System.Environment.NewLine + System.Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
            }

            // Only the last add-on's result is returned; earlier false results are overwritten,
            // e.g. false then true gives true.
            return vbHasPropagadoDatosAdicionales;
        }
        #endregion
    }//class
    #endregion
}//ns
#endregion
