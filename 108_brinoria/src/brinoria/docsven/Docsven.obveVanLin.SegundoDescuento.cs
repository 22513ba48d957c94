/*
 * Second discount of a sales document line. The getter turns a missing stored value into zero. The
 * setter first passes two operator-permission checks, then records the old and new values in the
 * field. When the field reports a change, it checks the line maximum, recalculates the line
 * amount, updates the customer's discounts and raises the line change event.
 * _AdicionalesDocumentos then runs unless an earlier check returned.
 */
using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing.Printing;
using brinoria.articulo;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using CallaBex.SII.Interfaces;
using System.Net.NetworkInformation;
using CallaBex.ERP.SEPA;
using CallaBex.Onboarding;
using CallaBex.FaceB2B;
using CallaBex.ERP.SignXAdES;




namespace brinoria.docsven
{
    /// <summary>
    /// Summary description for Docsven.
    /// </summary>
    public partial class Docsven
    {

        #region obveVanLin

        /// <summary>
        /// Linea de un albaran, pedido, presupuesto.
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            //-------------------------------------------------PROPERTIES-------------------------------------------------
            /// <summary>
            /// Segundo descuento especial.
            /// </summary>
            public decimal _Dto2
            {
                get
                {
                    // A null stored value is written back as 0, so from then on the field holds 0
                    // rather than null.
                    if (this._nDto2._NewVal == null) this._nDto2._NewVal = 0.0M;
                    return Convert.ToDecimal(this._nDto2._NewVal);
                }
                set
                {
                    // The same null default is applied here, so the comparisons below always get a
                    // decimal.
                    if (this._nDto2._NewVal == null) this._nDto2._NewVal = 0.0M;


                    // Both checks are told whether the value really differs: with a current 5 and
                    // a new 5 they get false. A false result from either check returns at once,
                    // skipping _AdicionalesDocumentos as well.
                    if (!this._oDocVentaRef._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el Dto2. (líneas)", Convert.ToDecimal(this._nDto2._NewVal) != value, this._Linea)) return;
                    if (!this._oDocVentaRef._Control_Operario("MOD_DTOS", "No tiene permiso para modificar el Dto2.", Convert.ToDecimal(this._nDto2._NewVal) != value, this._Linea)) return;

                    // This snapshot, taken before the assignment, is what ContinuarMaximoLinea
                    // receives as the prior state.
                    ewCampo original_nPrecioCompra_oCampo = this._nDto2._Clonar();
                    this._nDto2._OldVal = this._nDto2._NewVal;
                    this._nDto2._NewVal = value;
                    // This second clone is taken after the assignment and travels with the change
                    // event.
                    ewCampo nuevo_nPrecioCompra_oCampo = this._nDto2._Clonar();
                    if (this._nDto2._Changed())
                    {
                        // If this refuses, the new value already stored stays in place.
                        // Recalculation, the discount update, the event and _AdicionalesDocumentos
                        // are all skipped.
                        if (!ContinuarMaximoLinea("DTO2", original_nPrecioCompra_oCampo, Convert.ToDecimal(this._nDto2._NewVal)))
                        {
                            return;
                        }

                        // RECALCULAMOS EL IMPORTE DE LA LINEA.
                        this._Recalcular_Importe(true, false);

                        //actualizamos los descuentos a los que pudiera estar asociado el articulo cuando es cliente final
                        EW_PRECIOS._Actualizar_Descuentos(this._oDocVentaRef._Cabecera._oCliente, this._oArticulo, this._oDocVentaRef._Cabecera._Divisa,
                            this._oDocVentaRef._Cabecera._IvaInc ? this._PrecioIva : this._Precio,
                            this._oDocVentaRef._Cabecera._IvaInc ? this._PrecioDivisaIva : this._PrecioDivisa,
                            this._Dto1, this._Dto2, ref this._nDescuen, "Albarán de venta",
                            2, this._oDocVentaRef._Cabecera._Fecha,
                            this._Talla, this._Color, this._Unidades);

                        //indicamos que el valor anterior es el mismo que el nuevo
                        nuevo_nPrecioCompra_oCampo._NewVal = this._nDto2._NewVal;
                        // The event is raised after the recalculation and discount update, so
                        // handlers see the refreshed amounts.
                        this._oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Dto2, this, nuevo_nPrecioCompra_oCampo);
                    }

                    // Runs on every set that gets past both permission checks, whether or not the
                    // value changed.
                    _AdicionalesDocumentos();
                }
            }

        }

        #endregion
    }
}
