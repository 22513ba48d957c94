/*
 * Produces the footer values that a purchase invoice hands to its reports, and wraps a purchase
 * delivery note so invoice code can read it through IAlbaranFactura. The footer class starts from
 * the delivery-note footer's filter dictionary. When advances are tied to invoices and a valued
 * print is requested, it replaces the totals and per-VAT-rate columns with figures net of the
 * supplier's liquidated advances. It reads the parent document through _oDocumentoRef, so that
 * field must be set before filters are requested. The wrapper class passes header reads, and
 * carriage reads and writes, straight to the wrapped delivery note.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.ComponentModel;
using System.Data;

using brinoria.ewbase;
using brinoria.interficies;

using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
	/// <summary>
	/// Descripción breve de ewDocCompraPieFACTURA.
	/// </summary>
	public class ewDocCompraPieFACTURA : ewDocCompraPieALBARAN
	{
		/// <summary>
		/// Doesn't set _oDocumentoRef itself, so the filter method needs it assigned some other way
		/// before it is called.
		/// </summary>
		public ewDocCompraPieFACTURA()
			: base()
		{

		}

		/// <summary>
		/// Keeps the owning document, from which the filter method later reads the print header,
		/// entregas, supplier, number and VAT table.
		/// </summary>
		public ewDocCompraPieFACTURA(object toParent)
			: base()
		{
			_oDocumentoRef = toParent;
		}

        /// <summary>
        /// Returns the base filters with advance-related keys overlaid. The parameters it reads are
        /// _Valorado and _IVA_Desglosado, converted with Convert.ToBoolean; a null dictionary or a
        /// missing key leaves them false. wc_Entrega and wc_EntregaBaseIva are always written. The
        /// totals and VAT columns are rewritten only when wl_entfacp is on, the print is valued and
        /// the supplier has advances for this invoice number.
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> ldicFiltros = new Dictionary<string, object>();
            Boolean lbValorado = false, lbDesglosarBaseIva=false;

            // The as cast yields null when the print header isn't a DocPrintCompra, and the mask
            // choice below would then throw NullReferenceException.
            DocPrintCompra loCabecera = this._oDocumentoRef._DocPrint as DocPrintCompra;

            if (tdicParametros != null)
            {
                if (tdicParametros.ContainsKey("_Valorado"))
                {
                    lbValorado = Convert.ToBoolean(tdicParametros["_Valorado"]);
                }
                if (tdicParametros.ContainsKey("_IVA_Desglosado"))
                {
                    lbDesglosarBaseIva = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]);
                }
            }


            // Amounts use the currency's mask when the header has a foreign currency active,
            // otherwise the header's amount mask; percentages use the global mask read for wc_tpc.
            ewMascara _Mascara = loCabecera._DivisaActiva ? this._oDocumentoRef._Cabecera._oDivisa._MascaraImporte : loCabecera._Mascara_Importes;
            ewMascara _Mascara_iva = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            // Each VAT column string gets one line per _Iva row, joined with Environment.NewLine,
            // so the report prints the columns side by side with one row per rate.
            String BaseImponible = string.Empty, TotalDocumento = string.Empty, TotalDocDivisa = string.Empty, BaseIva = string.Empty, IvaPercen = string.Empty, Iva = string.Empty;
            String IvaRecargoPercen = string.Empty, IvaRecargoCuota = string.Empty;
            Decimal Base = 0, Iva1 = 0, IvaPer= 0;
            Decimal RecargoTotal = 0, BaseTotal = 0, Recargo=0, Recargocuota=0, RecargoCuotaTotal = 0;
            System.String Entrega = string.Empty, BaseIvaEntregas = string.Empty;


            // The base result is the starting point. Keys are overwritten below by Remove followed
            // by Add, because Add throws on an existing key while Remove on a missing key just
            // returns false.
            ldicFiltros = base._Obtener_Filtros_SageReports(tdicParametros);
            // Default advance amount: the sum of the document's own entregas, 0 when there are
            // none. The cast throws InvalidCastException if _Entregas isn't a
            // BindingList<IEntregasDoc>.
            decimal _Entregas = ((BindingList<IEntregasDoc>)this._oDocumentoRef._Entregas).Sum(f=>f._Importe);

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfacp")) && lbValorado)
            {
                // Supplier advances are matched to this invoice by number, trimming trailing
                // spaces from the stored invoice number only.
                List<EntregasFactura.Entrega> tEntregasDoc = ((Proveedor)this._oDocumentoRef._Cabecera._oProveedor)._TRelEntregas._Items
                                                                            .Where(loRow => loRow._N_Factura.TrimEnd() == this._oDocumentoRef._Numero).ToList();
                if (tEntregasDoc.Count() > 0)
                {
                    // One group per VAT type, carrying its liquidated total; for example, two
                    // advances of 60.50 at the same type give one group with Liquidado 121.
                    var tGroupRow = tEntregasDoc.GroupBy(loRow => new { CodigoIva = loRow._TipoIva })
                                    .Select(g => new { TipoIva = g.Key.CodigoIva, grupo = g, Liquidado = g.Sum(t => t._Liquidado) });
                        // From here the advance figure is the liquidated total rather than the
                        // entregas sum, and the payable total is reduced by it. The currency total
                        // is formatted with the header's amount mask, not the currency mask.
                        _Entregas = tGroupRow.Sum(t => t.Liquidado);
                        TotalDocumento = _Mascara.StringFormatNet(_TotalDocumento - _Entregas);
                        TotalDocDivisa = loCabecera._Mascara_Importes.StringFormatNet(_TotalImporteDivisa);

                    // The per-rate split and the advances line are built only when the VAT
                    // breakdown is requested. Otherwise BaseTotal stays 0 and wc_TotalBase keeps
                    // the base class's value.
                    if (_Iva != null && _Iva.Rows.Count > 0 && lbDesglosarBaseIva)
                    {
                        string lsLinea = "";

                        foreach (DataRow ldrRow in _Iva.Rows)
                        {

                            // Rows whose CODIGO has no advance group are copied as they stand;
                            // matched rows have the advance taken out of their base.
                            var loGupo = tGroupRow.FirstOrDefault(loGroup => loGroup.TipoIva == Convert.ToString(ldrRow["CODIGO"]));

                            if (loGupo != null)
                            {
                                // Column 2 is the rate and column 1 the row's base. The advance is
                                // split into base and VAT by dividing out the rate: Liquidado 121
                                // at 21 gives Recargo 100 and Recargocuota 21, and with a row base
                                // of 500, Base becomes 400 and Iva1 84.
                                IvaPer = Convert.ToDecimal(ldrRow[2]);
                                Recargo = loGupo.Liquidado / (1 + (IvaPer / 100));
                                Recargocuota = loGupo.Liquidado - (Recargo);
                                Base = Convert.ToDecimal(ldrRow[1])- Recargo; 
                                Iva1 = Base * IvaPer / 100;
                                RecargoTotal = RecargoTotal + Recargo;
                                RecargoCuotaTotal = RecargoCuotaTotal + Recargocuota;
                                lsLinea = _Mascara.StringFormatNet(Base);
                                // BaseTotal adds the unreduced row base (500 in the example), not
                                // Base.
                                BaseTotal = BaseTotal + Convert.ToDecimal(ldrRow[1]);
                                BaseIva += (String.IsNullOrEmpty(BaseIva)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);
                                lsLinea = _Mascara_iva.StringFormatNet(IvaPer);
                                IvaPercen += (String.IsNullOrEmpty(IvaPercen)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);
                                lsLinea = _Mascara.StringFormatNet(Iva1);
                                Iva += (String.IsNullOrEmpty(Iva)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);

                                // A zero surcharge becomes a single space rather than an empty
                                // string. IsNullOrEmpty then still sees text, so the next rate
                                // starts on a new line and this column stays aligned with the
                                // others.
                                if (Convert.ToDecimal(ldrRow[4]) != 0)
                                {
                                    lsLinea = _Mascara_iva.StringFormatNet(Convert.ToDecimal(ldrRow[4]));
                                }
                                else
                                {
                                    lsLinea = " ";
                                }

                                IvaRecargoPercen += (String.IsNullOrEmpty(IvaRecargoPercen)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);

                                if (Convert.ToDecimal(ldrRow[5]) != 0)
                                {
                                    lsLinea = _Mascara.StringFormatNet(Convert.ToDecimal(ldrRow[5]));
                                }
                                else
                                {
                                    lsLinea = " ";
                                }

                                IvaRecargoCuota += (String.IsNullOrEmpty(IvaRecargoCuota)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);

                            }
                            else
                            {
                                    // Unmatched row: base, rate and VAT quota come unchanged from
                                    // columns 1, 2 and 3.
                                    lsLinea = _Mascara.StringFormatNet(Convert.ToDecimal(ldrRow[1]));
                                    BaseTotal = BaseTotal + Convert.ToDecimal(ldrRow[1]);
                                    BaseIva += (String.IsNullOrEmpty(BaseIva)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);
                                    lsLinea = _Mascara_iva.StringFormatNet(Convert.ToDecimal(ldrRow[2]));
                                    IvaPercen += (String.IsNullOrEmpty(IvaPercen)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);
                                    lsLinea = _Mascara.StringFormatNet(Convert.ToDecimal(ldrRow[3]));
                                    Iva += (String.IsNullOrEmpty(Iva)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);

                                    if (Convert.ToDecimal(ldrRow[4]) != 0)
                                    {
                                        lsLinea = _Mascara_iva.StringFormatNet(Convert.ToDecimal(ldrRow[4]));
                                    }
                                    else
                                    {
                                        lsLinea = " ";
                                    }
                                     
                                   IvaRecargoPercen += (String.IsNullOrEmpty(IvaRecargoPercen)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);

                                    if (Convert.ToDecimal(ldrRow[5]) != 0)
                                    {
                                        lsLinea = _Mascara.StringFormatNet(Convert.ToDecimal(ldrRow[5]));
                                    }
                                    else
                                    {
                                        lsLinea = " ";
                                    }
                                    
                                    IvaRecargoCuota += (String.IsNullOrEmpty(IvaRecargoCuota)) ? lsLinea : String.Format("{0}{1}", Environment.NewLine, lsLinea);
                            }
                        }


                        // The advance base and VAT are the sums of Recargo and Recargocuota over
                        // the matched rows only.
                        BaseIvaEntregas = String.Format("Importe de las entregas a cuenta. Base: {0} - Iva: {1}", _Mascara.StringFormatNet(RecargoTotal), _Mascara.StringFormatNet(RecargoCuotaTotal)) ;

                    }

                    // Without the breakdown, the base class's total base is kept if present;
                    // otherwise BaseTotal is formatted.
                    if (!lbDesglosarBaseIva && ldicFiltros.ContainsKey("wc_TotalBase"))
                        BaseImponible = Convert.ToString(ldicFiltros["wc_TotalBase"]);
                    else
                        BaseImponible = _Mascara.StringFormatNet(BaseTotal);


                    // All these keys are replaced whether or not the breakdown ran; without it,
                    // the per-rate keys end up as empty strings.
                    ldicFiltros.Remove("wc_TotalBase");
                    ldicFiltros.Remove("wc_TotalDocumento");
                    ldicFiltros.Remove("wc_TotalDocumentoDivisa");
                    ldicFiltros.Remove("wc_BaseIva");
                    ldicFiltros.Remove("wc_IvaPercent");
                    ldicFiltros.Remove("wc_Iva");
                    ldicFiltros.Remove("wc_IvaRecPercent");
                    ldicFiltros.Remove("wc_IvaRec");

                    ldicFiltros.Add("wc_TotalBase", BaseImponible);
                    ldicFiltros.Add("wc_TotalDocumento", TotalDocumento);
                    ldicFiltros.Add("wc_TotalDocumentoDivisa", TotalDocDivisa);
                    ldicFiltros.Add("wc_BaseIva", BaseIva);
                    ldicFiltros.Add("wc_IvaPercent", IvaPercen);
                    ldicFiltros.Add("wc_Iva", Iva);
                    ldicFiltros.Add("wc_IvaRecPercent", IvaRecargoPercen);
                    ldicFiltros.Add("wc_IvaRec", IvaRecargoCuota);

                }
            }

            // Written in every case, as either the entregas sum or the liquidated total.
            // wc_EntregaBaseIva stays empty unless the breakdown line was built.
            Entrega = _Mascara.StringFormatNet(_Entregas);

            ldicFiltros.Remove("wc_Entrega");
            ldicFiltros.Add("wc_Entrega", Entrega);

            ldicFiltros.Remove("wc_EntregaBaseIva");
            ldicFiltros.Add("wc_EntregaBaseIva", BaseIvaEntregas);
            
            return ldicFiltros;
        }
    }

    /// <summary>
    /// Presents a purchase delivery note as an IAlbaranFactura. Header values (supplier, number,
    /// date, amounts, exchange rate and _Asi) are read-only in effect, because their setters
    /// discard the value. The _Portesc_ properties read and write the note's footer carriage object
    /// directly, so changes land on the wrapped note.
    /// </summary>
    public class AlbaranCompraFactura : IAlbaranFactura
    {
        private ewDocCompraALBARAN loAlbaran;

        public string _Proveedor
        {
            get
            {
                return loAlbaran._Cabecera._Proveedor;
            }
            set
            {

            }
        }

        public string _Numero
        {
            get
            {
                return loAlbaran._Numero;
            }
            set
            {

            }
        }

        public DateTime _Fecha
        {
            get
            {
                return loAlbaran._Cabecera._Fecha;
            }
            set
            {
            }
        }

        public decimal _Importe
        {
            get
            {
                return loAlbaran._Cabecera._Importe;
            }
            set
            {

            }
        }

        public string _Asi
        {
            get
            {
                return loAlbaran._Asi;
            }
            set
            {
            }
        }

        public decimal _ImporteDivisa
        {
            get
            {
                return loAlbaran._Cabecera._ImpDivisa;
            }
            set
            {
            }
        }

        public decimal _Cambio
        {
            get
            {
                return loAlbaran._Cabecera._Cambio;
            }
            set
            {

            }
        }

        /// <summary>
        /// Writes go straight to loAlbaran._Pie._oPortes; nothing is stored in this wrapper.
        /// </summary>
        public decimal _Portesc_Importe
        {
            get
            {
                return loAlbaran._Pie._oPortes._Importe;
            }
            set
            {
                loAlbaran._Pie._oPortes._Importe = value;
            }
        }

        public decimal _Portesc_ImporteDiv
        {
            get
            {
                return loAlbaran._Pie._oPortes._ImporteDivisa;
            }
            set
            {
                loAlbaran._Pie._oPortes._ImporteDivisa = value;
            }
        }

        public string _Portesc_Tipo_Iva
        {
            get
            {
                return loAlbaran._Pie._oPortes._Tipo_Iva;
            }
            set
            {
                loAlbaran._Pie._oPortes._Tipo_Iva = value;
            }
        }

        public string _Portesc_Condiciones_Entrega
        {
            get
            {
                return loAlbaran._Pie._oPortes._Condiciones_Entrega;
            }
            set
            {
                loAlbaran._Pie._oPortes._Condiciones_Entrega = value;
            }
        }

        public string _Portesc_Pais
        {
            get
            {
                return loAlbaran._Pie._oPortes._Pais;
            }
            set
            {
                loAlbaran._Pie._oPortes._Pais = value;
            }
        }

        public decimal _Portesc_GastosNF
        {
            get
            {
                return loAlbaran._Pie._oPortes._GastosNF;
            }
            set
            {
                loAlbaran._Pie._oPortes._GastosNF = value;
            }
        }

        public decimal _Portesc_KmDestino
        {
            get
            {
                return loAlbaran._Pie._oPortes._KmDestino;
            }
            set
            {
                loAlbaran._Pie._oPortes._KmDestino = value;
            }
        }

        public decimal _Portesc_KmFrontera
        {
            get
            {
                return loAlbaran._Pie._oPortes._KmFrontera;
            }
            set
            {
                loAlbaran._Pie._oPortes._KmFrontera = value;
            }
        }

        public bool _Portesc_Triangular
        {
            get
            {
                return loAlbaran._Pie._oPortes._Triangular;
            }
            set
            {
                loAlbaran._Pie._oPortes._Triangular = value;
            }
        }

        /// <summary>
        /// The note is held by reference. A null argument is accepted here, and any later property
        /// access then throws NullReferenceException.
        /// </summary>
        public AlbaranCompraFactura(ewDocCompraALBARAN toAlbaran)
        {
           loAlbaran =  toAlbaran;
        }

    }

}
