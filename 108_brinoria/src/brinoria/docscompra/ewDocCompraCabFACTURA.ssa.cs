/*
 * Sets up three stamp controls on the purchase invoice form. Each stamp is created hidden only
 * once, added to the form, brought to the front and positioned against the article grid. The later
 * two stamps use the first stamp as a reference.
 */
using brinoria.objetos.UserControls;
using System.Windows.Forms;

namespace brinoria.docscompra
{
  public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
  {
    /// <summary>
    /// Passing tlForzar true re-runs bring-to-front and positioning for stamps that already exist;
    /// with false, existing stamps are left untouched.
    /// </summary>
    public override void _Cargar_Sellos(bool tlForzar = false)
    {
      if (this._loSelloContabilizada == null || tlForzar)
      {
        if (this._loSelloContabilizada == null)
        {
          this._loSelloContabilizada = new ewSelloContabilizada()
          {
            Visible = false,
            Name = "sello_contabilizada"
          };
          this._oDocumentoRef._oForm.Controls.Add(this._loSelloContabilizada);
        }
        ((Control) this._oDocumentoRef._oForm.Controls["sello_contabilizada"]).BringToFront();
        this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloContabilizada, null);
      }
      if (this._loSelloTraspEjer == null || tlForzar)
      {
        // Unlike the other stamps, this one is also rebuilt when its control has been disposed.
        if (this._loSelloTraspEjer == null || this._loSelloTraspEjer.IsDisposed)
        {
          this._loSelloTraspEjer = new ewSelloTraspEjer()
          {
            Visible = false,
            Name = "sello_traspejer"
          };
          this._oDocumentoRef._oForm.Controls.Add(this._loSelloTraspEjer);
        }
        if (this._oDocumentoRef != null && this._oDocumentoRef._oForm != null)
          ((Control) this._oDocumentoRef._oForm.Controls["sello_traspejer"]).BringToFront();
        // The accounted stamp is passed as the reference object, so the block above must already
        // have created it.
        this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloTraspEjer, this._loSelloContabilizada);
      }
      // Returns early when the autofactura stamp exists and no refresh is forced.
      if (this._loSelloAutoFactura != null && !tlForzar)
        return;
      if (this._loSelloAutoFactura == null)
      {
        this._loSelloAutoFactura = new ewSelloAutoFactura()
        {
          Visible = false,
          Name = "sello_autofactura"
        };
        this._oDocumentoRef._oForm.Controls.Add(this._loSelloAutoFactura);
      }
      ((Control) this._oDocumentoRef._oForm.Controls["sello_autofactura"]).BringToFront();
      this._Posicion_Objeto_Documento("gridArtDocCompra", this._loSelloAutoFactura, this._loSelloContabilizada);
    }
  }
}
