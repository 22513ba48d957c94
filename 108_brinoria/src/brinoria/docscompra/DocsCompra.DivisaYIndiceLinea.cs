/*
 * Keeps two parts of the purchase document in step with its supplier and its lines: the header
 * currency and the numbering of lines. ActualizarDivisaDocumento picks the currency for a newly
 * chosen supplier, setting it directly or going through _RevisarCotizacion. Before a line is
 * inserted, _Buscar_Indice_DocCompraLin shifts later line numbers up, saving each move and
 * reporting it to addons, and returns the list position for the new line. PropertyChanged events
 * handled here are raised again under this document's own name.
 */
using brinoria.ewbase;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using CallaBex.Controls;
using CallaBex.Onboarding.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docscompra
{
  public partial class DocsCompra
  {
    public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : IDocCompra<
                                                                                        _TipoDocCompraCab,
                                                                                        _TipoDocCompraLin,
                                                                                        _TipoDocCompraPie
                                                                                        >,
                                                                                        IDocumentoTipado,
                                                                                        IDocumentoImprimible,
                                                                                        ISageReportsFilterProvider,
                                                                                        ISageReportsDataProvider,
                                                                                        ISageReportsEditDataProvider,
                                                                                        IDocumentoImprimibleVFP,
                                                                                        IDisposable,
                                                                                        IDivisaOperableTipoCambio,
                                                                                        IDivisaOperable,
                                                                                        IProgresoObservable<ProgresoProceso>,
                                                                                        INotifyPropertyChanged,
                                                                                        IGestionDocumental,
                                                                                        IMarcaImpreso,
                                                                                        IAddons,
                                                                                        IGetPropiedades
                                                                                        where _TipoDocCompraCab : IDocCompraCab
                                                                                        where _TipoDocCompraLin : IDocCompraLin
                                                                                        where _TipoDocCompraPie : IDocCompraPie
    {
      #region Clase documento de compra

      private void ActualizarDivisaDocumento(Proveedor toProveedorNuevo)
      {
        // A currency already fixed from the origin document wins over the supplier's, so nothing
        // is changed.
        if(_lDivisaDocumentoOrigen.HasValue)
        {
          return;
        }

        String lsMensaje = "";
        String lsDivisa = "";

        if (_llDivisa)
        {
          lsMensaje = "La cotización de la divisa para el proveedor " + toProveedorNuevo._Codigo + " es distinta a la actual.";
          // The supplier's currency is read from its "idioma" field; if that is blank, the global
          // currency code is used instead.
          lsDivisa = Convert.ToString(toProveedorNuevo._Campo("idioma"));
          lsDivisa = string.IsNullOrWhiteSpace(lsDivisa) ? EW_GLOBAL._Moneda._Codigo : lsDivisa;


          // On an empty document with a different currency, the header is simply switched; with
          // the same currency, only the exchange rate is rechecked.
          if (this._Documento_Vacio())
          {
            if (this._oCabecera._Divisa == lsDivisa)
            {
              _RevisarCotizacion(lsMensaje, false);
            }
            else
            {
              _oCabecera._Divisa = lsDivisa;
            }
          }
          else
          {
            // With lines present, the new currency is passed to _RevisarCotizacion instead of
            // being assigned here.
            _RevisarCotizacion(lsMensaje, false, lsDivisa);
          }
        }
        else
        {
          // Without multi-currency, the header always falls back to the global currency.
          _oCabecera._Divisa = EW_GLOBAL._Moneda._Codigo;
        }
      }

      void ewDocCompra_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
        this.NotifyPropertyChanged(e.PropertyName);
      }

      // Returns the index in _Lineas where a line numbered tnInserLinea should go, first making
      // room when that number already holds a line with content.
      internal protected int _Buscar_Indice_DocCompraLin(int tnInserLinea, bool tlInsertar = true, bool tlForzarLineasMov = false)
      {
        Int32 pcIdx = 0;
        Int32 pcIdx2 = 0;
        Boolean lbHayNueva = false;

        if (this._FindLinea(tnInserLinea) != null)
        {
          // Scans from the end, so the last line carrying that number is the one found.
          for (int i = this._Lineas.Count - 1; i >= 0; i--)
          {
            _TipoDocCompraLin oDocCompraLin = this._Lineas[i];

            if (oDocCompraLin._Linea == tnInserLinea)
            {
              pcIdx = i;

              // A line with no article, definition or VAT type counts as blank and is reused
              // rather than shifted, unless tlForzarLineasMov forces the shift.
              if (!tlForzarLineasMov && string.IsNullOrWhiteSpace(oDocCompraLin._Articulo) && string.IsNullOrWhiteSpace(oDocCompraLin._Definicion) && string.IsNullOrWhiteSpace(oDocCompraLin._TipoIva))
              {
                lbHayNueva = false;
              }
              else
              {
                lbHayNueva = true;
              }
              break;
            }
          }

          if (lbHayNueva & tlInsertar)
          {
            for (int i = this._Lineas.Count - 1; i >= pcIdx; i--)
            {
              var oLinNVL = this._Lineas[i];
              int linea_vl = oLinNVL._Linea;
              oLinNVL._Linea = oLinNVL._Linea + 1;
              _Save_Linea(linea_vl, oLinNVL._Linea);
              // Actualizar los movimientos
              _Addons_MoverLinea(TipoExecute.After, linea_vl, oLinNVL._Linea);
            }

            // _nLinMax takes the number of the last line in the list after the shift.
            this._nLinMax = this._Lineas[this._Lineas.Count - 1]._Linea;
          }
        }

        foreach (var oLinea in this._Lineas)
        {
          if (oLinea._Linea >= tnInserLinea)
          {
            pcIdx2 = this._Lineas.IndexOf(oLinea);
            break;
          }
        }

        return pcIdx2;
      }
      #endregion
    }
  }
}
