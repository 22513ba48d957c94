using System;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.ewbase;
using System.ComponentModel;
using brinoria.interficies;



namespace brinoria.docsven
{
    public partial class Docsven
    {

        #region Documento venta

        /// <summary>
        /// Clase que modela el comportamiento de un documento de ventas Eb.
        /// </summary>
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> :
                                    IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
                                    , IDocumentoTipado
                                    , IDocumentoImprimible
                                    , ISageReportsFilterProvider
                                    , ISageReportsDataProvider
                                    , ISageReportsEditDataProvider
                                    , IDisposable
                                    , IDivisaOperable
                                    , IDivisaOperableTipoCambio
                                    , IProgresoObservable<ProgresoProceso>
                                    , INotifyPropertyChanged
                                    , IGestionDocumental
                                    , IMarcaImpreso
                                    , IAddons
                                    , IGetPropiedades
                                    where _TipoDocCab : IDocVentaCab
                                    where _TipoDocLin : IDocVentaLin
                                    where _TipoDocPie : IDocVentaPie

        {
            #region Funciones

            public void _Calcular_Comision_Doc(bool tlRecInfVend)
            {
                // Si se informa el campo de los vendedores, cuando se tenga que se tenga
                //  que calcular los porcentajes de comisión es este nuevo vendedor complementario
                //  el que valdrá.
                if (tlRecInfVend)
                {
                    // Clearing the document's salespeople first makes each line recalculate its
                    // commission from the salesperson now set, not from the previous list.
                    this._VendedoresDocumento.Clear();
                }

                //iterar por cada linea de Detalle del documento para calcular la Comisión
                foreach (_TipoDocLin loLinea in this._Lineas)
                {
                    // Empty salesperson code, false and zero are passed to every line, including
                    // comment lines.
                    loLinea._Calcular_Comision("", false, 0.0m);
                }

            }
            /// <summary>
            /// Recalculates commissions keeping the current salesperson list.
            /// </summary>
            public void _Calcular_Comision_Doc()
            {
                this._Calcular_Comision_Doc(false);
            }

            /// <summary>
            /// Función que valida que la discriminación del stock es válido para todas las líneas del documento.
            /// </summary>
            /// <param name="tcAlmacenAnterior">Contiene el almacén original antes de ser modificado</param>
            public bool _Validar_Stock_Documento(string tcAlmacenAnterior)
            {
                bool llResultado = true;
                decimal lnUnidades;

                lnUnidades = 0;
                foreach (_TipoDocLin lnLinea in _Lineas)
                {
                    // With a previous warehouse given, the original quantity is taken as 0, so
                    // each line's full units are checked against the new warehouse; without one,
                    // original and new quantities are equal.
                    lnUnidades = !String.IsNullOrWhiteSpace(tcAlmacenAnterior) ? 0 : lnLinea._Unidades;
                    if (!lnLinea._Validar_Stock(lnUnidades, lnLinea._Unidades, "No se puede cambiar el almacén."))
                    {
                        // Stops at the first line that fails; later lines are not checked.
                        return false;
                    }
                }

                return llResultado;
            }

            /// <summary>
            /// Recalculates the cost of every line with an item; lines without an item, such as
            /// comment lines, are skipped.
            /// </summary>
            public void _Calcular_Costes_Doc()
            {
                string lcAlmacen = this._oCabecera._Almacen;
                DateTime ldFecha = this._oCabecera._Fecha;
                foreach (_TipoDocLin lLinea in _Lineas)
                {
                    // Si se trata de una línea vacía ( de comentarios por ejemplo ) no se hace la comprobación de precios
                    //   de coste
                    if (!string.IsNullOrWhiteSpace(lLinea._Articulo))
                    {
                        lLinea._Recalcular_Coste();
                    }

                }

            }

            /// <summary>
            /// Función que calcula el beneficio del documento
            /// </summary>
            /// <param name="tnCosteTotal">Parámetro por referencia donde se almacena el importe de todos losmovimientos del Documento</param>
            /// <returns>importe de Beneficio total</returns>
            public decimal _Beneficio_doc(out decimal tnCosteTotal)
            {
                decimal lnCosteLinea;
                decimal lnCoste;
                decimal lnBeneficio;
                decimal lnAbsTotal;
                decimal lnTotal;

                lnCosteLinea = 0;
                lnCoste = 0;
                lnBeneficio = 0;
                lnAbsTotal = 0;
                lnTotal = 0;

                // Amounts and costs are accumulated over all lines; with no lines both profit and
                // total cost are 0.
                foreach (_TipoDocLin lLinea in this._Lineas)
                {
                    // Weight-based cost applies only when the document uses weights and the line
                    // has a non-zero weight; otherwise units are used, e.g. 3 units at cost 2.50
                    // give 7.50.
                    if (this._llPeso && lLinea._Peso != 0)
                    {
                        lnCosteLinea = lLinea._Peso * lLinea._Coste;
                    }
                    else
                    {
                        lnCosteLinea = lLinea._Unidades * lLinea._Coste;
                    }
                    lnCoste += lnCosteLinea;
                    // Profit is summed per line as amount minus line cost, e.g. amount 10 and cost
                    // 7.50 add 2.50; negative lines reduce it.
                    lnBeneficio += lLinea._Importe - lnCosteLinea;
                    lnAbsTotal += Math.Abs(lLinea._Importe);
                    lnTotal += lLinea._Importe;
                }

                tnCosteTotal = lnCoste;

                return lnBeneficio;
            }
            /// <summary>
            /// Calcula el procentaje de bneficio del documento
            /// </summary>
            /// <param name="tnBeneficioDoc">Porcentaje de beneficio</param>
            public decimal _PorcentajeBeneficio_doc(decimal tnBeneficioDoc)
            {
                decimal lnTotal;

                lnTotal = 0;

                foreach (_TipoDocLin lLinea in this._Lineas)
                {
                    lnTotal += lLinea._Importe;
                }

                // The percentage is derived from the sum of line amounts and the given profit.
                return FUNCTIONS._TPCBeneficioVenta(lnTotal, tnBeneficioDoc);
            }

            public void _Duplicar_Linea(int tnLinea, bool tlNegativo = false)
            {
                _TipoDocLin loLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                // The instance created above is replaced here; only a line whose number matches
                // tnLinea is duplicated, and an unknown number does nothing.
                loLinea = System.Linq.Enumerable.ToList(this._Lineas).Find(lnLinea => lnLinea._Linea == tnLinea);
                if (loLinea != null)
                {
                    // The flag stays set while the clone is added and its quantities changed, and
                    // is cleared before saving.
                    _ClonandoLinea = true;
                    _TipoDocLin loLineaNueva = this._Clonar_Linea(loLinea, this);
                    // The index -1 is passed when the copy is added to the document.
                    _TipoDocLin loLinNueva = _AddLinea(loLineaNueva, -1);
                    if (tlNegativo)
                    {
                        // Quantities are negated on the added line, not on the source line, so the
                        // original keeps its values.
                        _Duplicar_Linea_Establecer_Unidades(loLinea, loLinNueva);
                    }
                    _ClonandoLinea = false;
                    // The document is saved and the form refreshed only when a line was actually
                    // duplicated.
                    this._Save();
                    this._Refrescar_Form();

                }
            }

            /// <summary>
            /// Función virtual a implementación propia donde se indica qué unidades se establece en cajas o unidades de la línea duplicada negativa.
            /// </summary>
            protected virtual void _Duplicar_Linea_Establecer_Unidades(_TipoDocLin toLinea, _TipoDocLin toLineaNueva)
            {
                // Boxes are negated only when the document uses boxes and the new line has a
                // non-zero box count; otherwise units are negated, e.g. 5 units become -5.
                if (this._llCajas && toLineaNueva._Cajas != 0)
                {
                    toLineaNueva._Cajas = -1 * toLineaNueva._Cajas;
                }
                else
                {
                    toLineaNueva._Unidades = -1 * toLineaNueva._Unidades;
                }
            }

            #endregion

            #region Clonar

            public _TipoDocCab _Clonar_Cabecera(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento)
            {
                _TipoDocCab loCabecera;

                // The new header is built for the target document and then filled from this
                // document's header.
                loCabecera = (_TipoDocCab)Activator.CreateInstance(typeof(_TipoDocCab), toDocumento);
                loCabecera
                    ._Clonar(this._Cabecera);

                return loCabecera;
            }

            public BindingList<_TipoDocLin> _Clonar_Lineas(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento)
            {
                BindingList<_TipoDocLin> loBLineas;

                loBLineas = new BindingList<_TipoDocLin>();

                // Lines are cloned in their current order, each bound to the target document; an
                // empty document gives an empty list.
                for (int lnIndex = 0; lnIndex < this._Lineas.Count; lnIndex++)
                {
                    loBLineas
                        .Add(this._Clonar_Linea(this._Lineas[lnIndex], toDocumento));
                }

                return loBLineas;
            }

            public virtual obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> _Clonar()
            {
                return null;
            }
            #endregion
        }
        #endregion

    }
}
