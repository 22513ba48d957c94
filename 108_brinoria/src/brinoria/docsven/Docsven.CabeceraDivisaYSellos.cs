/*
 * Holds the header logic of a sales document for currency, the customer's green point, the payment
 * method and the stamps shown on the document's form. The currency is set first, and then the
 * exchange is either used to reprice the lines or replaced by the customer's agreed rate for a
 * date. The stamp methods act only when the reference document in _oDocVentaRef is linked to a
 * form. That form is stored by _ShowDocumentoForm and searched by name when a stamp is placed.
 */
#pragma warning disable CS0109, CS1573, CS1591, CS8907, SYSLIB0044, SYSLIB0011, SYSLIB0050, BC42024

using System;
using System.Collections.Generic;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, brinoria.interficies.ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, brinoria.interficies.IGetPropiedades
        {
            public virtual void _TraspasoEstablecerDivisa(string tcDivisa, decimal tnCambio)
            {
                _Divisa = tcDivisa;
                // A zero rate becomes 1, so 0 gives _Cambio = 1, and any other value is kept as
                // given.
                _Cambio = tnCambio != 0 ? tnCambio : 1;
            }

            public virtual void _TraspasoRecalcularCambioLineas(bool tlSoloRecalculo, DateTime tdFecha)
            {
                // True keeps the current rate and only reprices the lines. False replaces the rate
                // and its type with the customer's agreed rate for _Divisa on tdFecha, and does
                // not reprice the lines here.
                if (tlSoloRecalculo)
                    _RecalculoPreciosLineas();
                else
                {
                    brinoria.ewbase.eTipoCambio lep = brinoria.ewbase.eTipoCambio.Indeterminado;
                    // The out parameter overwrites the Indeterminado start value with the type of
                    // rate the customer returns.
                    decimal lnCP = _oCliente._CambioPactado(_Divisa, tdFecha, out lep);
                    _TipoCambio = lep;
                    _Cambio = lnCP;
                }
            }
            public virtual bool _AplicarPuntoVerdeCliente()
            {
                // Either green point flag on the reference document is enough, but the customer
                // must be loaded, be Nacional and not be exempt from the item tax.
                if (_oDocVentaRef._llPVerde || _oDocVentaRef._llPVerdeInf)
                    return _oCliente != null && _oCliente._TipoCliente == cliente.Cliente.TipoCliente.Nacional && _oCliente._NoApli_Impuesto_Artic == false;
                else
                    return false;
            }

            public Dictionary<string, object> _GetPropiedades()
            {
            	// The customer and payment method objects are excluded from the collected
            	// properties.
            	return brinoria.functions.FUNCTIONS._GetPropiedades(this, new List<string> { "_oCliente", "_oFormaPago" }, _oDocVentaRef);
            }

            protected virtual void _ValidacionesDivisa()
            {

            }
            
            protected virtual void _CambioObra(string tcTarifaActual)
            {

            }
            
            protected string _Forma_Pago_Cliente(brinoria.cliente.Cliente toCliente)
            {
                string lcFormaPago = Convert.ToString(toCliente._Campo("fpag")), lcNumeroCliente = Convert.ToString(toCliente._Campo("clifinal"));
                
                // With the flag set and a final customer code present, that customer's payment
                // method is read from the clientes table in GESTION and returned.
                if (_llFPagCliFi && !string.IsNullOrWhiteSpace(lcNumeroCliente))
                {
                    string lcFormaPagoDV = Convert.ToString(brinoria.db.DB.SQLValor("clientes", "codigo", lcNumeroCliente, "fpag", "GESTION"));
                    
                    if (lcFormaPagoDV != lcFormaPago)
                        lcFormaPago = lcFormaPagoDV;
                }
                return lcFormaPago;
            }

            protected internal bool _Posicion_Objeto_Documento(string lcObjeto, brinoria.objetos.UserControls.ewSello toSello, brinoria.objetos.UserControls.ewSello toSelloRef = null)
            {
                System.Windows.Forms.Control[] lFind; int lnLeft, lnTop; bool llEncontrado = false;

                if (_oDocVentaRef._LinkForm)
                {
                    // Searches child controls at every depth and uses the first match only.
                    lFind = _oDocVentaRef._oForm.Controls.Find(lcObjeto, true);                 
                    
                    if (lFind.Length > 0)
                    {
                        if (toSelloRef == null)
                        {
                            // The centre of the found control: Left 100 and Width 50 give 125. A
                            // stamp 40 wide gives a half of 20, and 20 < 125 so Left becomes 105,
                            // which centres the stamp. If the half is not smaller, the stamp
                            // starts at the centre.
                            lnLeft = lFind[0].Left + Convert.ToInt32(decimal.Truncate(lFind[0].Width / 2));
                            lnTop = lFind[0].Top + Convert.ToInt32(decimal.Truncate(lFind[0].Height / 2));

                            int lnPWidth = Convert.ToInt32(decimal.Truncate(toSello.Width / 2));

                            if (lnPWidth < lnLeft)
                                lnLeft -= lnPWidth;

                            int lnPHeight = Convert.ToInt32(decimal.Truncate(toSello.Height / 2));
                            if (lnPHeight < lnTop)
                                lnTop -= lnPHeight;
                        }
                        else
                        {
                            // Places the stamp on the same row, 15 pixels right of the reference
                            // stamp.
                            lnTop = toSelloRef.Top;
                            lnLeft = toSelloRef.Left + toSelloRef.Width + 15;
                        }                         
                        llEncontrado = true;
                    }
                    else
                        (lnLeft, lnTop, llEncontrado) = (15, 15, false);

                    // When the control is not found, the stamp still moves to (15, 15) but the
                    // method returns false.
                    toSello.Left = lnLeft;
                    toSello.Top = lnTop;
                }
                return llEncontrado;
            }

            protected internal virtual void _Mostrar_Sellos()
            {
                // Only the year transfer stamp is shown here, with its visibility taken from
                // _lTraspasadoEjercicio.
                if (_oDocVentaRef._LinkForm)                
                    _Mostrar_Sellos(brinoria.@global._TipoSello.TraspEjer, _lTraspasadoEjercicio);
            }

            protected internal virtual void _ShowDocumentoForm(System.Windows.Forms.Form tofrmDocumento)
            {
                _oForm = tofrmDocumento;
                // Both are set because the placement search runs on the reference document's form.
                _oDocVentaRef._oForm = tofrmDocumento;
            }

            protected internal virtual void _Mostrar_Sellos(brinoria.@global._TipoSello teSello, bool tlActivo)
            {
                if (_oDocVentaRef._LinkForm)
                {
                    if (teSello == brinoria.@global._TipoSello.TraspEjer)
                    {
                        // Loads the stamps the first time one is needed. Stamp types other than
                        // TraspEjer are ignored.
                        if (_loSelloTraspEjer == null)
                            _Cargar_Sellos(false);
                        _loSelloTraspEjer.Visible = tlActivo;
                    }
                }           
            }

        }

    }

}
#pragma warning restore CS0109, CS1573, CS1591, CS8907, SYSLIB0044, SYSLIB0011, SYSLIB0050, BC42024
