/*
 * Adapts a sales-document line to the point-of-sale module. The commission uses a fallback
 * salesperson, and stock validation can start an automatic warehouse transfer before recalculating
 * the stock that remains available. A line can also be linked to an origin delivery note for a
 * rectifying invoice. The flag _lOperaciones_Traspaso_Automatico_Almacenes_enCurso, shared with
 * _Marcar_Operaciones_Traspaso_Automatico_Almacenes_enCurso, keeps a transfer from starting again
 * while one is running. Most methods use _oDocVentaRef directly, so the owning document must be
 * set before they are called.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
#pragma warning disable SA1201 // Elements should appear in the correct order
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
#pragma warning restore SA1201 // Elements should appear in the correct order
    {

        /// <summary>
        /// Hides the base property, so the type always comes from the owning document and not from
        /// the line.
        /// </summary>
        public new brinoria.docsven.eTipoDocumento _TipoDocumento { get { return this._oDocVentaRef._TipoDocumento; } }

        public override void _Calcular_Comision(string tcVendedor = "", bool tlComiPersonalizada = false, decimal tnPorcenComision = 0)
        {
            // The incoming tcVendedor is always replaced: the line's salesperson is used, and a
            // blank one falls back to the header's, so a blank line with header "V1" passes "V1".
            tcVendedor = (string.IsNullOrWhiteSpace(_Vendedor)) ? this._oDocVentaRef._Cabecera._Vendedor : _Vendedor;

            base._Calcular_Comision(tcVendedor, tlComiPersonalizada, tnPorcenComision);
        }



        public override void _Validar_Stock_Ampliado(decimal tnUnidadesAnt, decimal tnUnidadesAct, ref decimal tnStock)
        {
            string lcCajaTPV = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cajatpv"));

            // Acts only when the TPV module is active, a cash register is set and automatic
            // transfers are enabled; otherwise tnStock is returned unchanged.
            if (brinoria.global.EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(lcCajaTPV) && (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_traspautom"))))
            {
                // The flag stops a nested transfer if the button's click leads back into this
                // method.
                if (!this._lOperaciones_Traspaso_Automatico_Almacenes_enCurso)
                {
                    this._lOperaciones_Traspaso_Automatico_Almacenes_enCurso = true;
                    (new brinoria.botones.btVerAlbaranTraspaso() { _UnidadesLineaAnt = tnUnidadesAnt, _UnidadesLineaAct = tnUnidadesAct, _Articulo = this._Articulo, _Documento = _oDocVentaRef, _Talla = this._Talla, _Color = this._Color, _Linea = this }).PerformClick();
                    this._lOperaciones_Traspaso_Automatico_Almacenes_enCurso = false; ;
                }


                // Resets the stock date before the stock is recalculated for the document's date,
                // warehouse, size and colour.
                this._oArticulo._Stock._Fecha = null;

                _oArticulo._Calcular_Stock(_oDocVentaRef._Cabecera._Fecha, _oDocVentaRef._Cabecera._Almacen, _Talla, _Color);
                // Adds back the previous units and subtracts the current ones, e.g. 10 in stock, 2
                // before and 5 now gives 7.
                tnStock = this._oArticulo._Stock._Total_Existencias + tnUnidadesAnt - tnUnidadesAct;
            }
        }


        //validar que el documento es facturable
        public void _Evaluar_Documento_Facturable()
        {
            if (_oDocVentaRef == null)
            {
                return;
            }
            // Invoices are not evaluated; for other types the owning document must be an
            // obveVanTPV or the cast throws.
            if (_oDocVentaRef._TipoDocumento == docsven.eTipoDocumento.FacturaVenta)
            {
                return;
            }
            else
            {
                ((brinoria.docventatpv.obveVanTPV)_oDocVentaRef)._Evaluar_Facturable();
            }
        }


        public void _Marcar_Operaciones_Traspaso_Automatico_Almacenes_enCurso(bool tlEstado)
        {
            // The flag changes only when automatic transfers are enabled; otherwise the call does
            // nothing.
            if (Convert.ToBoolean((brinoria.global.EW_GLOBAL._GetVariable("wl_traspautom"))))
            {
                this._lOperaciones_Traspaso_Automatico_Almacenes_enCurso = tlEstado;
            }

        }

        /// <summary>
        /// Da valor a los campos que relacionan la factura de rectificación con el albarán origen
        /// </summary>
        public bool _Asignar_Factura_Rectificativa(string tcEjercicio, string tcLetraAlb, string tcNumeroAlb)
        {
            bool ret = false;
            
            // A blank delivery-note number clears all three origin fields, whatever year and
            // letter were passed.
            if (!string.IsNullOrWhiteSpace(tcNumeroAlb))
            {
                this._cEjeAlbOri = tcEjercicio;
                this._cLetAlbOri = tcLetraAlb;
                this._cNumAlbOri = tcNumeroAlb;

                
            }
            else
            { 
                this._cEjeAlbOri="";
                this._cLetAlbOri="";
                this._cNumAlbOri = "";               
               
            }
            // The origin fields are set in memory even on a read-only document; only the save is
            // skipped, and false is returned.
            if (this._oDocVentaRef._Solo_Lectura)
            {
                this._oDocVentaRef._MessageBox("El documento es de sólo lectura. No se puede asignar el documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

            }
            else
            {
                // The method returns whatever _Save reports.
                ret = this._Save();
            }
            return ret;
           
        }
        
    }
#pragma warning restore SA1201 // Elements should appear in the correct order
}
