using brinoria.docscompra;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.objetos;
using System.Windows.Forms;
using static brinoria.formul.Forms.frmTraspaso;
using brinoria.interficies;
using static brinoria.db.DB;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// On the purchase delivery note transfer, lines that come from purchase orders tied to sales
    /// orders are not transferred from here; the sales order transfer is opened for them instead.
    /// </summary>
    public class ExtFrmTraspasoACompra_GAPed
    {
        public ExtFrmTraspasoACompra_GAPed()
        {

        }
        frmTraspaso frmtraspaso;
        public ExtFrmTraspasoACompra_GAPed(FormBase formBase)
        {
            this.frmtraspaso = (frmTraspaso)formBase;
            ewDocCompraALB = frmtraspaso._Documento;
            CapturarTraspaso(formBase);
        }


        ewDocCompraALBARAN ewDocCompraALB;
        List<ewDocCompraLinALBARAN> _obLineasNoTraspasadas;
        internal int _lnLenCuenta = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        private void CapturarTraspaso(FormBase formBase)
        {
            _obLineasNoTraspasadas = new List<ewDocCompraLinALBARAN>();

            foreach (ewDocCompraLinALBARAN ewlinea in ewDocCompraALB._Lineas)
            {
                // Only lines that still have no sales delivery note, have a VAT type, come from an
                // order (_Doc == 1) and carry an order number are checked.
                if (string.IsNullOrWhiteSpace(ewlinea._AlbaranVenta) && !string.IsNullOrWhiteSpace(ewlinea._TipoIva) && ewlinea._Doc == 1 && !string.IsNullOrWhiteSpace(ewlinea._Doc_Num))
                {
                    // Chequeamos si la línea de pedido en el que se basa esta línea de albarán está vinculada a un pedido de venta
                    // Si lo es y el pedido de venta que se generó tiene albarán generado => Ponemos dicho albarán de venta en la línea y no lo traspasamos
                    ewDocCompraPEDIDO ewDocCompraPED = null;
                    _Extension_Lin_PC ext_Lin_ewPED = GAPED._GetPedCompraExtLin(ewlinea._Empresa, ewlinea._Doc_Num, "", ewlinea._Doc_Lin, ref ewDocCompraPED);
                    if (ext_Lin_ewPED != null && !string.IsNullOrWhiteSpace(ext_Lin_ewPED._Pdv_Num_d_pedicoes))
                    {
                        obveVanPED obveVanPED = null;
                        _Extension_Lin_PV ext_Lin_ewPV = GAPED._GetPedVentaExtLin(ext_Lin_ewPED, ref obveVanPED);

                        // Lines whose sales order or sales line extension cannot be loaded are
                        // skipped before these values are read.
                        if (ext_Lin_ewPV == null || obveVanPED == null)
                            continue;
                        string empresa = obveVanPED._Empresa;
                        string serie_ped_venta = obveVanPED._Numero;
                        string letra_ped_venta = obveVanPED._Letra;
                        int Num_ped_venta = ext_Lin_ewPV._LineaDocumento._Linea;

                        if (ext_Lin_ewPV != null)
                        {
                            // Both flags must be set before the dialog opens, so the sales
                            // transfer form locks every line except this one; they are reset right
                            // after it closes.
                            GAPED._GetPedVentaExt(obveVanPED)._ConvertirEnVenta = true;
                            ext_Lin_ewPV._ConvertirEnVenta = true;
                            using (frmTraspaso frm = new brinoria.formul.Forms.frmTraspaso())
                            {
                                frm._Documento = obveVanPED;
                                frm._ShowDialog();

                                // The line is marked as not transferable whatever the user did in
                                // the dialog; it is only removed below once a sales delivery note
                                // is found.
                                _obLineasNoTraspasadas.Add(ewlinea);
                            }
                            GAPED._GetPedVentaExt(obveVanPED)._ConvertirEnVenta = false;
                            ext_Lin_ewPV._ConvertirEnVenta = false;
                        }
                        obveVanPED = null;
                        // Reloads the sales order line by company, series, letter and line number,
                        // so the check below sees the state after the dialog.
                        ext_Lin_ewPV = GAPED._GetPedVentaExtLin(empresa, serie_ped_venta, letra_ped_venta, Num_ped_venta, ref obveVanPED);
                        // Equal units and served units mean the sales line was fully converted;
                        // the first delivery note found gives series plus number.
                        if (ext_Lin_ewPV != null && ext_Lin_ewPV._LineaDocumento._Unidades == ((obveVanLinPED)ext_Lin_ewPV._LineaDocumento)._Servidas)//Si en una pedidleg el _Unidades == _Servidas indica que se convirtió en ventas
                        {
                            // Traer el albarán de venta del pedido de venta
                            DataTable _obDtFacturas = new DataTable();
                            ((obveVanLinPED)ext_Lin_ewPV._LineaDocumento)._Buscar_Albaran_linea(ref _obDtFacturas);
                            string _lpSerieAlbaran = "";
                            if (_obDtFacturas.Rows.Count > 0)
                            {
                                _lpSerieAlbaran = _obDtFacturas.Rows[0]["SERIE"].ToString() + _obDtFacturas.Rows[0]["ALBARAN"].ToString();
                            }


                            // Si hemos podido traspasar el pedido a otro documento, además asociamos el nuevo documento al del pedido de compra
                            // Para que cuando se haga el traspaso del albarán de compra, salte el aviso, de que hay presupuestos que se van a traspasar
                            ewlinea._AlbaranVenta = _lpSerieAlbaran;
                            ewlinea._TraspasarLinea = false;

                            // A blank delivery note reference keeps the line in the list, so it is
                            // still locked on the form.
                            if (!string.IsNullOrEmpty(ewlinea._AlbaranVenta.Trim()))
                            {
                                _obLineasNoTraspasadas.Remove(ewlinea);
                            }
                        }
                    }
                }
            }

            // The Shown hook is attached only when some line has to be locked.
            if (_obLineasNoTraspasadas.Count > 0 && _obLineasNoTraspasadas.Count() > 0)
            {
                formBase.Shown += FormBase_Shown;
            }
        }
        private void FormBase_Shown(object sender, EventArgs e)
        {
            bool Deshabilitar_Manteng = false;
            ewgrid ewgridDetalle = frmtraspaso._FindControl("ewgridDetalle") as ewgrid;

            if (ewgridDetalle != null)
            {
                foreach (DataGridViewRow row in ewgridDetalle.Rows)
                {

                    if (row.DataBoundItem is ewDocCompraLinALBARAN)
                    {

                        var albaran_lineas = row.DataBoundItem as ewDocCompraLinALBARAN;
                        // Checks the row against the same line objects the document holds, so it
                        // locks exactly the lines set aside above.
                        if (_obLineasNoTraspasadas.Contains(albaran_lineas))
                        {
                            // Sets the selection cell to true and then calls _Desmarcar_Linea on
                            // it, leaving the row unselected before it is made read-only.
                            ewgridDetalle.CurrentCell = row.Cells[NomColsLinea._TraspasarLinea.ToString()];
                            ewgridDetalle.CurrentCell.Value = true;
                            frmtraspaso._Desmarcar_Linea(row.Index);
                            Deshabilitar_Manteng = row.ReadOnly = true;
                        }
                    }
                }
            }

            if (Deshabilitar_Manteng)
            {
                frmtraspaso.onMessageBoxBefore += Frmtraspaso_onMessageBoxBefore;
            }
        }

        private void Frmtraspaso_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            ewgrid ewgridDetalle = frmtraspaso._FindControl("ewgridDetalle") as ewgrid;
            // The exact text must match, including the line break, or the message is left
            // unchanged.
            if (toParam._Mensaje == "La línea está traspasada al albarán de venta " + Environment.NewLine + "Nº ")
            {
                toParam._Mensaje = "La línea esta relacionada con un pedido de venta, se debe traspasar desde el pedido de venta.";
            }
        }
    }
}
