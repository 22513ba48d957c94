/*
 * Loads the extra invoice data for a self-billed invoice from the JSON stored on the document,
 * copying it into this object. It returns true only when the document has the expected type, has
 * JSON, and that JSON deserializes to a non-null result.
 */
using System;
using System.Windows.Forms;

using brinoria.db;
using brinoria.contabilidad;

namespace brinoria.docsven
{
  public class DatosAdicionalesAutoFactura : DatosAdicionalesFactura
  {
    public override Boolean _Load(dynamic toDocumento)
    {
      Boolean lResultado = false;
      try
      {
        // These are reset first, so a load that fails keeps no earlier flags.
        _lActualizarDatosBD = false;
        _OrigenDatos = eOrigenDatosAdicionalesFactura.SinOrigen;
        if (toDocumento is obveVanFraAutoFactura && !string.IsNullOrEmpty(toDocumento._DatosAdicionalesFacturaJSON))
        {
          // This is assigned before deserializing, so it stays set even if deserializing yields
          // null.
          _oFactura = toDocumento;
          DatosAdicionalesFactura oDatosAdicionales = new DatosAdicionalesFactura();
          oDatosAdicionales = oDatosAdicionales._Deserialize(toDocumento._DatosAdicionalesFacturaJSON);
          if (oDatosAdicionales != null)
          {
            _Clonar(oDatosAdicionales);
            lResultado = true;
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception is logged and the method returns false.
        DB.Registrar_Error(ex);
      }
      return lResultado;
    }
  }
}
