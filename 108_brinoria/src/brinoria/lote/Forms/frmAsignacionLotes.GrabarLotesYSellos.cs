/*
 * Reports whether the current line belongs to a self-billed purchase invoice, places "transferred"
 * and "locked" stamp controls on the form according to the line's type and quantities, and saves
 * lot assignments. Saving runs regularization and then waste handling for each entry in the lot
 * detail list, but only for sales lines, production delivery lines, transformation deliveries and
 * stock regularization articles; other line types save nothing. It still reports success.
 */
namespace brinoria.lote.Forms
{
  public partial class frmAsignacionLotes : brinoria.formul.Forms.FormSatelite
  {
    private bool EsFacturaCompraAutoFactura()
    {
      brinoria.docscompra.DocsCompraUtils objDocsCompraUtils = new brinoria.docscompra.DocsCompraUtils();
      if (_LinVenDetLotes._Lineas is brinoria.interficies.IDocCompraLin)
      {
        // The line is read through dynamic to reach its DocCompra; lines that are not purchase
        // lines return false before this point.
        if (objDocsCompraUtils.EsFacturaCompraAutoFactura(((dynamic)_LinVenDetLotes._Lineas).DocCompra))
        {
          return true;
        }
      }
      return false;
    }

    private void _Cargar_Sellos()
    {
      bool lSelloBloqueado = false;
      bool lSelloTraspasado = false;
      if (_LinVenDetLotes._Lineas is brinoria.docscompra.ewDocCompraLinDEPOSITO
          || _LinVenDetLotes._Lineas is brinoria.docsven.obveVanLinDEPOSITO)
      {
        // A deposit line counts as transferred only when units were served and all of them were:
        // Servidas 5 of Unidades 5 shows the stamp, while 0 of 0 does not.
        lSelloTraspasado = _LinVenDetLotes._Lineas._Servidas != 0
          && _LinVenDetLotes._Lineas._Servidas == _LinVenDetLotes._Lineas._Unidades;
      }

      if (_ReadOnly)
      {
        if (_LinVenDetLotes._Lineas is brinoria.docscompra.ewDocCompraLinDEPOSITO
            || _LinVenDetLotes._Lineas is brinoria.docsven.obveVanLinDEPOSITO)
        {
          // In read-only mode, a deposit line with served units but nothing left to transfer is
          // locked.
          lSelloBloqueado = _LinVenDetLotes._Lineas._Servidas != 0
            && _LinVenDetLotes._Lineas._Traspasar_Unidades == 0;
        }

        if (_LinVenDetLotes._Lineas is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion
            || _LinVenDetLotes._Lineas
            is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia
            || _LinVenDetLotes._Lineas is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion
            || _LinVenDetLotes._Lineas
            is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)
        {
          // Read-only production and transformation deliveries, or their lines, are always locked.
          lSelloBloqueado = true;
        }
      }

      if (lSelloTraspasado)
      {
        brinoria.objetos.UserControls.ewSelloTraspasado objSelloTraspasado =
          new brinoria.objetos.UserControls.ewSelloTraspasado();
        objSelloTraspasado.Visible = true;
        objSelloTraspasado.Name = "sello_traspasado";
        Controls.Add(objSelloTraspasado);
        // Both stamps can appear at once; their positions (x 200 and x 400) keep them from
        // overlapping.
        System.Windows.Forms.Control objSeek2 = Controls["sello_traspasado"];
        objSeek2.BringToFront();
        objSeek2.Left = 200;
        objSeek2.Top = 200;
      }

      if (lSelloBloqueado)
      {
        brinoria.objetos.UserControls.ewSelloBloqueado objSelloBloqueado = new brinoria.objetos.UserControls.ewSelloBloqueado();
        objSelloBloqueado.Visible = true;
        objSelloBloqueado.Name = "sello_bloqueado";
        Controls.Add(objSelloBloqueado);
        System.Windows.Forms.Control objSeek = Controls["sello_bloqueado"];
        objSeek.BringToFront();
        objSeek.Left = 400;
        objSeek.Top = 200;
      }
    }

    private bool _GrabarLotes()
    {
      if (_LinVenDetLotes._Lineas is brinoria.docsven.Docsven.IDocVentaLin
          || _LinVenDetLotes._Lineas
          is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia
          || _LinVenDetLotes._Lineas
          is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion
          || _LinVenDetLotes._Lineas is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
      {
        if (_LinVenDetLotes._Lineas is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
        {
          // A regularization with negative units returns success without saving any lots.
          if (_LinVenDetLotes._Lineas._Unidades < 0)
          {
            return true;
          }
        }

        // Regularization is applied before waste for each lot entry.
        foreach (brinoria.lote.Clases.LinVenDetLotes objLinVenDetLotes in _oLinVenDetLotes._lisCodigos)
        {
          GrabarLotes_Regulariza(objLinVenDetLotes);
          GrabarLotes_Mermas(objLinVenDetLotes);
        }
      }

      // Success is returned even when no lots were saved.
      return true;
    }
  }
}
