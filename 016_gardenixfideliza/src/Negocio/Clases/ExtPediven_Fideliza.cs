/*
 * Validates and tracks transfers of a sales document into a delivery note, as an extension hooked
 * into document conversion. The constructor looks up the loyalty add-on instance once.
 * _To_Documento then runs in two phases. Before the transfer, it rejects destinations that are
 * invoiced, have payments, are reserved or parked, or already carry loyalty points with refunds or
 * a year carry-over. After the transfer, it records the destination's key in the add-on's shared
 * clipboard dictionary. A rejection returns false and leaves the reason in _Error_Message.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.@global;
using ew = brinoria;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.fideliza.Negocio.Clases
{
  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
  public class ExtPediven_Fideliza : ew.ewbase._ExtensionDocVentaDocumento
  {
    /// <summary>
    /// Add-on instance resolved in the constructor; it stays null when the add-on is not
    /// registered.
    /// </summary>
    public gardenix.fideliza.fideliza _ofideliza;
    /// <summary>
    /// Holds the reason for the last rejection; an empty string means no error.
    /// </summary>
    public string _Error_Message = "";

    public ExtPediven_Fideliza()
    {
      object lAddon = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon(FIDELIZA._NombreAddOn);
      if (lAddon != null)
      {
        _ofideliza = (gardenix.fideliza.fideliza)lAddon;
      }
      else
      {
        _Error_Message = "Revise los datos de la configuración del módulo.";
      }
    }
    public override bool _To_Documento(Dictionary<string, object> toParams, dynamic toDocumentoDestino, bool tbEsNou)
    {
      // Destinations other than sales delivery notes pass untouched, and this early exit happens
      // before the message is cleared, so a previous message survives it.
      if (toDocumentoDestino != null && toDocumentoDestino._TipoDocumento != ew.docsven.eTipoDocumento.AlbaranVenta) return true;

      _Error_Message = "";
      if (toDocumentoDestino == null)
      {
        _Error_Message = "Debe estar situado en un documento.";
        return false;
      }

      if (_eBeforeAfter == ew.interficies.TipoExecute.Before)
      {
        if (!string.IsNullOrWhiteSpace(toDocumentoDestino._Asi))
        {
          _Error_Message = "No se permite traspasar el documento debido a que el albarán destino entrado está facturado.";
          return false;
        }

        // Payment, reservation and parked checks apply only to point-of-sale delivery notes.
        if (toDocumentoDestino is ew.docventatpv.obveVanTPV)
        {
          if (((ew.docventatpv.obveVanTPV)toDocumentoDestino)._TotalCobros() != 0)
          {
            _Error_Message = "No se permite traspasar el documento debido a que el albarán destino entrado tiene algún cobro realizado.";
            return false;
          }

          if (((ew.docventatpv.obveVanTPV)toDocumentoDestino)._Cabecera._Reservar)
          {
            _Error_Message = "No se permite traspasar el documento debido a que el albarán entrado está reservado.";
            return false;
          }

          if (((ew.docventatpv.obveVanTPV)toDocumentoDestino)._Cabecera._Aparcado)
          {
            _Error_Message = "No se permite traspasar el documento debido a que el albarán entrado está aparcado.";
            return false;
          }
        }

        // Reads the destination's header row from the add-on database, filtered by the session's
        // current fiscal year variable rather than a year taken from the document.
        ew.db._Vista lCabAV = new ew.db._Vista(_ofideliza._AliasDB, "CAB_AV");
        lCabAV._Filter.Add("EJERCICIO", EW_GLOBAL._GetVariable("wc_any").ToString());
        lCabAV._Filter.Add("EMPRESA", toDocumentoDestino._Empresa);
        lCabAV._Filter.Add("NUMERO", toDocumentoDestino._Numero);
        lCabAV._Filter.Add("LETRA", toDocumentoDestino._Letra);
        lCabAV._Requery();
        // Refund and carry-over checks apply only when a loyalty card is recorded on the header.
        if (!string.IsNullOrWhiteSpace(lCabAV._Value("TARJETAFID", "")))
        {
          if (!string.IsNullOrWhiteSpace(lCabAV._Value("NUM_AB", "")))
          {
            _Error_Message = "No se permite traspasar el documento debido a que en el albarán entrado" + Environment.NewLine +
            "ya se han acumulado puntos y se han producido abonos.";
            return false;
          }
          if (lCabAV._Value("TRASPTOS", false))
          {
            _Error_Message = "No se permite traspasar el documento debido a que en el albarán entrado" + Environment.NewLine +
            "ya se han acumulado puntos y se ha traspasado al nuevo ejercicio.";
            return false;
          }
        }
      }

      if (_eBeforeAfter == ew.interficies.TipoExecute.After && _ofideliza._Configuracion._AcumularPuntos)
      {
        // Key joins company, number and letter with no separator.
        string lCadenaTraspaso = (toDocumentoDestino._Empresa + toDocumentoDestino._Numero) + toDocumentoDestino._Letra;
        // Dictionary.Add throws if a "Trasven" entry is already present.
        _ofideliza._dicClipBoard.Add("Trasven", lCadenaTraspaso);
      }
      return true;
    }
  }
}
