/*
 * Adds this document type's stamp controls on top of the base stamp loading. Cached stamps with no
 * parent are dropped first, then the base runs, then each missing stamp is created hidden, named
 * and added to _oDocVentaRef._oForm. Each stamp is then brought to front by that Name and placed
 * with _Posicion_Objeto_Documento, against gridArtDocVenta or beside another stamp, so the order
 * of the blocks matters.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.objetos;
using System.Web.Script.Serialization;
using System.Web.UI;
using brinoria.interficies;
using System.Xml.Serialization;


namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, brinoria.interficies.IMarcaFacturable
    {
        /// <summary>
        /// With tlForzar false, existing stamps are left as they are; with true, every stamp below
        /// is brought to front and repositioned again, and none is recreated.
        /// </summary>
        public override void _Cargar_Sellos(bool tlForzar = false)
        {
            // A stamp whose Parent is null has been detached from its form, so the field is
            // cleared and the matching block below builds and adds a fresh control instead of
            // placing a detached one.
            if (_loSelloAparcado != null && _loSelloAparcado.Parent == null)
            {
                _loSelloAparcado = null;
            }
            if (_loSelloReservado != null && _loSelloReservado.Parent == null)
            {
                _loSelloReservado = null;
            }
            if (_loSelloFacturado != null && _loSelloFacturado.Parent == null)
            {
                _loSelloFacturado = null;
            }
            if (_loSelloFacturaElectronica != null && _loSelloFacturaElectronica.Parent == null)
            {
                _loSelloFacturaElectronica = null;
            }
            if (_loSelloCobrado != null && _loSelloCobrado.Parent == null)
            {
                _loSelloCobrado = null;
            }
            if (_loSelloTraspEjer != null && _loSelloTraspEjer.Parent == null)
            {
                _loSelloTraspEjer = null;
            }
            // The base call comes after the cleanup, so base logic sees the cleared fields. It
            // comes before the blocks below, so _loSelloTraspEjer, which is not created here, may
            // already exist when the invoiced block places it.
            base._Cargar_Sellos(tlForzar);

            //sellos para obveVanCabTPV
            if (_loSelloAparcado == null | tlForzar)
            {
                if (_loSelloAparcado == null)
                {
                    _loSelloAparcado = new brinoria.objetos.UserControls.ewSelloAparcado();
                    _loSelloAparcado.Visible = false;
                    _loSelloAparcado.Name = "sello_aparcado";
                    // The lookup by key below finds the stamp through this Name, so the two
                    // strings must match exactly.
                    _oDocVentaRef._oForm.Controls.Add(_loSelloAparcado);
                }
                ((System.Windows.Forms.Control)_oDocVentaRef._oForm.Controls["sello_aparcado"]).BringToFront();
                _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloAparcado);
            }
            if (_loSelloReservado == null | tlForzar)
            {
                if (_loSelloReservado == null)
                {
                    _loSelloReservado = new brinoria.objetos.UserControls.ewSelloReservado();
                    _loSelloReservado.Visible = false;
                    _loSelloReservado.Name = "sello_reservado";
                    _oDocVentaRef._oForm.Controls.Add(_loSelloReservado);
                }
                ((System.Windows.Forms.Control)_oDocVentaRef._oForm.Controls["sello_reservado"]).BringToFront();
                // The reserved stamp is placed relative to the sello_aparcado control and gets
                // _loSelloAparcado as the neighbour, so the aparcado block must run first.
                _Posicion_Objeto_Documento("sello_aparcado", _loSelloReservado, _loSelloAparcado);
            }
            if (_loSelloCobrado == null | tlForzar)
            {
                if (_loSelloCobrado == null)
                {
                    _loSelloCobrado = new brinoria.objetos.UserControls.ewSelloCobrado(_oDocVentaRef);
                    _loSelloCobrado.Visible = false;
                    _loSelloCobrado.Name = "sello_Cobrado";
                    _oDocVentaRef._oForm.Controls.Add(_loSelloCobrado);
                }
                ((System.Windows.Forms.Control)_oDocVentaRef._oForm.Controls["sello_Cobrado"]).BringToFront();
                _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloCobrado);
            }
            if (_loSelloFacturado == null | tlForzar)
            {
                if (_loSelloFacturado == null)
                {
                    _loSelloFacturado = new brinoria.objetos.UserControls.ewSelloFacturado();
                    _loSelloFacturado.Visible = false;
                    _loSelloFacturado.Name = "sello_facturado";
                    _oDocVentaRef._oForm.Controls.Add(_loSelloFacturado);
                }
                ((System.Windows.Forms.Control)_oDocVentaRef._oForm.Controls["sello_facturado"]).BringToFront();
                // _loSelloCobrado is passed as neighbour, so the cobrado block must precede this
                // one.
                _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloFacturado, _loSelloCobrado);
                // The year-transfer stamp is only repositioned here, chained to the invoiced
                // stamp, and is skipped when it does not exist.
                if (_loSelloTraspEjer != null)
                {
                    _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloTraspEjer, _loSelloFacturado);
                }



            }
            if (_loSelloFacturaElectronica == null | tlForzar)
            {
                if (_loSelloFacturaElectronica == null)
                {
                    _loSelloFacturaElectronica = new brinoria.objetos.UserControls.ewSelloFacturaElectronica();
                    _loSelloFacturaElectronica.Visible = false;
                    _loSelloFacturaElectronica.Name = "sello_facturaelectronica";
                    _oDocVentaRef._oForm.Controls.Add(_loSelloFacturaElectronica);
                }
                ((System.Windows.Forms.Control)_oDocVentaRef._oForm.Controls["sello_facturaelectronica"]).BringToFront();

                // The electronic-invoice stamp takes the invoiced stamp's exact coordinates, so
                // the two overlap. Only when there is no invoiced stamp is it placed against the
                // grid.
                if (_loSelloFacturado != null)
                {
                    _loSelloFacturaElectronica.Left = _loSelloFacturado.Left;
                    _loSelloFacturaElectronica.Top = _loSelloFacturado.Top;
                }
                else
                {
                    _Posicion_Objeto_Documento("gridArtDocVenta", _loSelloFacturaElectronica);
                }
            }
        }

    }
}
