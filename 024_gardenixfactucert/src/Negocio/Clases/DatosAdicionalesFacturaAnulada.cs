/*
 * Loads the additional data of a cancelled invoice from the JSON stored on the document, copying
 * the deserialized values into this instance.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Clases
{
    public class DatosAdicionalesFacturaAnulada : DatosAdicionalesFactura
    {

        public override bool _Load(object toDocumento)
        {
            bool lb_Result = false;
            try
            {
                _lActualizarDatosBD = false;
                _OrigenDatos = eOrigenDatosAdicionalesFactura.BaseDatos;
                // Only an obveVanFraAnulada with non-empty JSON is loaded, and anything else
                // returns false with the flags above already set. _oFactura is assigned before
                // deserializing, so it stays set even when deserializing yields null.
                if (toDocumento is obveVanFraAnulada && !string.IsNullOrEmpty(((dynamic)toDocumento)._DatosAdicionalesFacturaJSON))
                {
                    _oFactura = toDocumento;
                    DatosAdicionalesFactura loDatos = new DatosAdicionalesFactura();

                    loDatos = loDatos._Deserialize(((dynamic)toDocumento)._DatosAdicionalesFacturaJSON);
                    if (loDatos != null)
                    {
                        _Clonar(loDatos);
                        lb_Result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false.
                DB.Registrar_Error(ex);
            }
            return lb_Result;
        }
    }
}
