/*
 * Classifies an issued invoice into an eTipoOperacionEmitidasSII category from its VAT/IGIC codes,
 * the customer type and the accounting operation. The data comes from the first source present, in
 * a fixed order: a sales document set through _Documento, an entry reached through
 * _DatosAdicionalesFactura, a model row passed to _TipoOperacionEmitidasSII, or a bare tax code.
 * BuscarTipoOperacionEmitidasSII gathers flags from the FacturaCon* helpers and passes them to
 * three scorers: subject non-exempt, subject exempt and not subject. Each scorer returns a
 * category and a weight, and the category with the highest weight is returned. The chosen tax
 * code, the model row and the IGIC/RECM flags are kept in fields, so they shape later calls on the
 * same instance.
 */
namespace brinoria.contabilidad
{
    using Microsoft.Win32;
    using brinoria.cliente;
    using brinoria.docsven;
    using brinoria.empresa;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using IDocVentaLin = brinoria.docsven.Docsven.IDocVentaLin;

    /// <summary>
    /// An instance keeps state between calls, so set _Documento or _DatosAdicionalesFactura before
    /// asking for the operation type. Their setters run ConfiguracionInicial, and the RECM weights
    /// in the exempt scorer depend on the flags it sets.
    /// </summary>
    public class TipoOperacionEmitidasSII
    {
        /// <summary>
        /// Read through dynamic, so the object must expose _Lineas, _Cabecera._oCliente and _Pie
        /// members at run time. A missing member fails only when a check reaches it.
        /// </summary>
        private object _oDocumento = null;
        private IDatosAdicionalesFactura _oDatosAdicionalesFactura = null;
        private obveVanFRA _oFactura = null;
        /// <summary>
        /// Only meaningful when _lIGIC is true. ConfiguracionInicial does not reset it when there
        /// is no IGIC, and both readers in the exempt scorer test it together with _lIGIC.
        /// </summary>
        private bool _lAcogidoRECM = false;
        private bool _lIGIC = false;
        /// <summary>
        /// Model 303 and 417 type tables. EsIVA303 loads them lazily from the company on first use
        /// and reuses them afterwards.
        /// </summary>
        private ITiposModelo _oTipos303 = null;
        private ITiposModelo _oTipos417 = null;

        /// <summary>
        /// Copied from the additional data in the _DatosAdicionalesFactura setter. It is the second
        /// source, after the document, in every FacturaCon* helper and in _FacturaIGIC.
        /// </summary>
        protected IAsientos _oAsiento = null;
        /// <summary>
        /// Set only by the DatosIVABase overload and never cleared. Once a row is given, later
        /// calls on the same instance fall back to it whenever no document or entry is present.
        /// </summary>
        private CallaBex.S50.Modelos.DatosIVABase _oDatosFilaModelos = null;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object _Documento
        {
            get { return this._oDocumento; }
            set
            {
                this._oDocumento = value;

                // Recomputes the IGIC and RECM flags for the new document. Setting null still runs
                // it, and _FacturaIGIC then falls back to _oAsiento.
                ConfiguracionInicial();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        { 
            get { return this._oDatosAdicionalesFactura; }
            set
            {
                this._oDatosAdicionalesFactura = value;

                // Assigning null keeps the _oAsiento and _oFactura copied earlier and skips
                // ConfiguracionInicial.
                if (this._oDatosAdicionalesFactura != null)
                {
                    // The cast to the concrete DatosAdicionalesFactura throws InvalidCastException
                    // for any other implementation of the interface. The entry must be copied
                    // before ConfiguracionInicial runs, because _FacturaIGIC uses it when no
                    // document is set.
                    this._oAsiento = ((DatosAdicionalesFactura)this._oDatosAdicionalesFactura)._oAsiento;
                    this._oFactura = ((DatosAdicionalesFactura)this._oDatosAdicionalesFactura)._oFactura;
                    
                    ConfiguracionInicial();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _Factura
        {
            get { return this._oFactura; }
            set
            {
                this._oFactura = value;
            }
        }

        /// <summary>
        /// Maps a tax code to its IGIC marker, filled on the first EsIGIC call. If
        /// FUNCTIONS._TiposIVA_IGIC returns an empty dictionary, every later call reloads it.
        /// </summary>
        private Dictionary<String, int> _dictTiposIVA_IGIC = new Dictionary<String, int>();
        /// <summary>
        /// Tax code filter, overwritten by each BuscarTipoOperacionEmitidasSII call. While it is
        /// non-empty it overrides the tcTipoIVA argument of every FacturaCon* helper, including
        /// calls made later from outside.
        /// </summary>
        private string _cTipoIVA = string.Empty;

        public TipoOperacionEmitidasSII()
        {
        }

        public eTipoOperacionEmitidasSII _TipoOperacionEmitidasSII()
        {
            return BuscarTipoOperacionEmitidasSII();
        }

        public eTipoOperacionEmitidasSII _TipoOperacionEmitidasSII(string tcTipoIVA)
        {
            return BuscarTipoOperacionEmitidasSII(tcTipoIVA);
        }

        public eTipoOperacionEmitidasSII _TipoOperacionEmitidasSII(CallaBex.S50.Modelos.DatosIVABase toFilaModelos)
        {
            // The row stays stored after this call, and its _TipoIVA becomes the filter for the
            // classification.
            this._oDatosFilaModelos = toFilaModelos;

            return BuscarTipoOperacionEmitidasSII(toFilaModelos._TipoIVA);
        }

        /// <summary>
        /// Under C# overload resolution, a call with no argument binds to this parameterless
        /// overload rather than to the one whose parameter is optional. Both reach the helper with
        /// an empty code, so only the stored filter applies.
        /// </summary>
        public bool _FacturaConIVAMayor0()
        {
            return FacturaConIVAMayor0();
        }

        public bool _FacturaConIVAMayor0(string tcTipoIVA = "")
        {
            return FacturaConIVAMayor0(tcTipoIVA);
        }

        public bool _FacturaConIVA303(string tcTipo303)
        {
            return FacturaConIVA303(tcTipo303);
        }

        public bool _FacturaConIVA303(string tcTipo303, string tcTipoIVA = "")
        {
            return FacturaConIVA303(tcTipo303, tcTipoIVA);
        }

        public bool _FacturaConIVANoSujeto()
        {
            return FacturaConIVANoSujeto();
        }

        public bool _FacturaConIVANoSujeto(string tcTipoIVA = "")
        {
            return FacturaConIVANoSujeto(tcTipoIVA);
        }

        public bool _FacturaConIVAServicios()
        {
            return FacturaConIVAServicios();
        }

        public bool _FacturaConIVAServicios(string tcTipoIVA = "")
        {
            return FacturaConIVAServicios(tcTipoIVA);
        }

        public bool _FacturaConIVAExento(string tcTipoIVA = "")
        {
            return FacturaConIVAExento(tcTipoIVA);
        }

        public bool _FacturaConIVASujetoCero(string tcTipoIVA = "")
        {
            return FacturaConIVASujetoCero(tcTipoIVA);
        }

        public bool _OperacionIVAEuropeo(eOperacionesAsientos teOperacion)
        {
            return OperacionIVAEuropeo(teOperacion);
        }

        /// <summary>
        /// Checks whether IGIC codes appear. An Asientos document answers for itself, any other
        /// document is scanned line by line with EsIGIC, and with no document the copied entry
        /// answers; with neither it returns false.
        /// </summary>
        public bool _FacturaIGIC()
        {
            bool llIGIC = false;

            if (this._oDocumento != null)
            {
                if (this._oDocumento is Asientos)
                {
                    llIGIC = ((Asientos)this._oDocumento)._ExisteIGIC();
                }
                else
                {
                    // If _Lineas is not an IEnumerable<IDocVentaLin>, the as-cast yields null and
                    // Where throws ArgumentNullException. The same holds for every document scan
                    // below.
                    List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                            EsIGIC(lin._TipoIva)
                        ).ToList();

                    llIGIC = _lstDocVentaLin != null && _lstDocVentaLin.Count > 0;
                }
            }
            else if (this._oAsiento != null)
            {
                llIGIC = ((Asientos)this._oAsiento)._ExisteIGIC();
            }

            return llIGIC;
        }

        /// <summary>
        /// Fixes the tax code filter first, then computes the operation, the customer type and four
        /// flags once and passes them to the three scorers. Each scorer reports its category and a
        /// weight through an out parameter, and only the weights decide which category is returned.
        /// </summary>
        private eTipoOperacionEmitidasSII BuscarTipoOperacionEmitidasSII(string tcTipoIVA = "")
        {
            this._cTipoIVA = tcTipoIVA;
            // When no code is given, the delivery's tax code from the additional data is used, so
            // every helper below looks only at lines with that code. If both are empty, the
            // helpers consider all lines.
            if (string.IsNullOrWhiteSpace(this._cTipoIVA))
            {
                if (this._DatosAdicionalesFactura != null && this._DatosAdicionalesFactura._Entrega != null)
                {
                    this._cTipoIVA = this._DatosAdicionalesFactura._Entrega._TipoIva;
                }
            }
            bool llNifN = false;

            eOperacionesAsientos teOperacionAsiento = OperacionAsiento();
            Cliente.TipoCliente toTipoCli = ObtenerTipoCliente(ref llNifN);
            // These calls must come after _cTipoIVA is set, since each helper reads it as its
            // filter.
            Boolean llIVANoSujeto = _FacturaConIVANoSujeto();
            Boolean llIVAServicios = _FacturaConIVAServicios();
            Boolean llIVAMayor0 = _FacturaConIVAMayor0();
            Boolean llIVASujeto0 = _FacturaConIVASujetoCero();

            int lnPesoSujetaNoExenta = 0;
            int lnPesoSujetaExenta = 0;
            int lnPesoNoSujeta = 0;

            eTipoOperacionEmitidasSII eTipoOP_SujetaNoExenta = ObtenerTipoOperacionSujetaNoExenta(teOperacionAsiento, toTipoCli, llNifN,
                llIVANoSujeto, llIVAMayor0, llIVASujeto0, out lnPesoSujetaNoExenta);

            eTipoOperacionEmitidasSII eTipoOP_SujetaExenta = ObtenerTipoOperacionSujetaExenta(teOperacionAsiento, toTipoCli, llIVANoSujeto,
                llIVAServicios, llIVASujeto0, out lnPesoSujetaExenta);

            eTipoOperacionEmitidasSII eTipoOP_NoSujeta = ObtenerTipoOperacionNoSujeta(teOperacionAsiento, toTipoCli, llIVANoSujeto,
                llIVAServicios, llIVASujeto0, out lnPesoNoSujeta);

            // Ties fall through. Equal non-exempt and exempt weights skip to the
            // exempt-versus-not-subject test, and when all three weights are 0 the not-subject
            // result, Ninguna, is returned. Example: a Nacional customer with a code above 0% and
            // no special model codes scores 10, 0 and 0, so NacionalSujetaNoExenta is returned.
            if (lnPesoSujetaNoExenta > lnPesoSujetaExenta)
            {
                if (lnPesoSujetaNoExenta > lnPesoNoSujeta)
                {
                    return eTipoOP_SujetaNoExenta;
                }
                else
                {
                    return eTipoOP_NoSujeta;
                }
            }
            else if (lnPesoSujetaExenta > lnPesoNoSujeta)
            {
                return eTipoOP_SujetaExenta;
            }

            // Example: a Comunitario customer whose lines are all non-subject, with no DEV_IS or
            // DEV_OP code, scores 0, 0 and 70. Neither earlier test passes, so ComunitariaNoSujeta
            // is returned.
            return eTipoOP_NoSujeta;
        }

        /// <summary>
        /// Looks for a line whose tax code is linked to the given model type, such as DEV_IS or
        /// ODD390, in the company's 303 or 417 table. Sources are tried in order (document, entry,
        /// model row, bare code), and the first one present decides, even when it yields false.
        /// </summary>
        private bool FacturaConIVA303(string tcTipo303, string tcTipoIVA = "")
        {
            bool _llFacturaConIVA303 = false;

            // The stored filter wins over the argument, which matters only while no
            // BuscarTipoOperacionEmitidasSII call has set a code. Every FacturaCon* helper
            // resolves its filter this way.
            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                        (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                        EsIVA303(lin._TipoIva, tcTipo303)
                    ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVA303 = _lstDocVentaLin.Count > 0;
                }

            }
            else if (this._oAsiento != null)
            {
                // An entry flagged exempt, whose exempt data matches the filter, is judged by that
                // single record. Otherwise its IVA lines are filtered, and any match makes the
                // result true.
                if (((Asientos)this._oAsiento)._llIvaExento && this._oAsiento._DatosIvaExento != null && 
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || this._oAsiento._DatosIvaExento._TipoIva == _lcTipoIVA))
                {
                    _llFacturaConIVA303 = EsIVA303(this._oAsiento._DatosIvaExento._TipoIva, tcTipo303);
                }
                else
                {
                    List<IAsientosDatosIva> _lstOLinIVA = this._oAsiento._LineasIVA.Where((IAsientosDatosIva lin) =>
                            (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                            EsIVA303(lin._TipoIva, tcTipo303)
                        ).ToList();

                    if (_lstOLinIVA != null)
                    {
                        _llFacturaConIVA303 = _lstOLinIVA.Count > 0;
                    }
                }
            }
            else if (this._oDatosFilaModelos != null)
            {
                // A model row ignores the filter and is judged by its own tax code.
                _llFacturaConIVA303 = EsIVA303(this._oDatosFilaModelos._TipoIVA, tcTipo303);
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVA303 = EsIVA303(_lcTipoIVA, tcTipo303);
            }

            return _llFacturaConIVA303;
        }

        /// <summary>
        /// Uses the same source order, testing whether the loaded rate is above 0. For a document
        /// with no matching line, it then consults the _Pie._Portes tax code and finally the
        /// _Pie._Iva table.
        /// </summary>
        private bool FacturaConIVAMayor0(string tcTipoIVA = "")
        {
            bool _llFacturaConIVAMayor0 = false;

            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                           (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                           EsIVAMayor0(lin._TipoIva)
                       ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVAMayor0 = _lstDocVentaLin.Count > 0;

                    // Reached only when no line matched. If the _Portes tax code equals the
                    // filter, that code's rate decides.
                    if (_lstDocVentaLin.Count.Equals(0) && ((dynamic)this._oDocumento)._Pie._Portes != null)
                    {
                        string _lcTipoIVAEnv = ((dynamic)this._oDocumento)._Pie._Portes._Tipo_Iva;

                        if (_lcTipoIVAEnv == _lcTipoIVA)
                        {
                            _llFacturaConIVAMayor0 = EsIVAMayor0(_lcTipoIVA);
                        }
                    }

                    // Last resort for documents: a _Pie._Iva row whose codigo column, with
                    // trailing spaces trimmed, equals the filter lets that code's rate decide.
                    // Field<string> returns null for a DBNull cell, and TrimEnd on null throws, so
                    // the column must be filled.
                    if (_lstDocVentaLin.Count.Equals(0) && !_llFacturaConIVAMayor0 && ((dynamic)this._oDocumento)._Pie._Iva != null &&
                        ((dynamic)this._oDocumento)._Pie._Iva.Rows.Count > 0)
                    {
                        System.Data.DataTable oDtGent = ((dynamic)this._oDocumento)._Pie._Iva;

                        if (oDtGent.AsEnumerable().Cast<System.Data.DataRow>().Any(i => i.Field<string>("codigo").TrimEnd().Equals(_lcTipoIVA)))
                        {
                            _llFacturaConIVAMayor0 = EsIVAMayor0(_lcTipoIVA);
                        }
                    }
                }
            }
            else if (this._oAsiento != null)
            {
                if (((Asientos)this._oAsiento)._llIvaExento && this._oAsiento._DatosIvaExento != null && 
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || this._oAsiento._DatosIvaExento._TipoIva == _lcTipoIVA))
                {
                    _llFacturaConIVAMayor0 = EsIVAMayor0(this._oAsiento._DatosIvaExento._TipoIva);
                }
                else
                {
                    List<IAsientosDatosIva> _lstOLinIVA = this._oAsiento._LineasIVA.Where((IAsientosDatosIva lin) =>
                              (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                              EsIVAMayor0(lin._TipoIva)
                          ).ToList();

                    if (_lstOLinIVA != null)
                    {
                        _llFacturaConIVAMayor0 = _lstOLinIVA.Count > 0;
                    }
                }
            }
            else if (this._oDatosFilaModelos != null)
            {
                // A model row is judged by its stored percentage rather than by loading the code,
                // so a row with _PorcenIVA 0 gives false.
                _llFacturaConIVAMayor0 = this._oDatosFilaModelos._PorcenIVA > 0m;
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVAMayor0 = EsIVAMayor0(_lcTipoIVA);
            }

            return _llFacturaConIVAMayor0;
        }

        /// <summary>
        /// For a document, true when a matching line's code carries the _IVA_Exento flag (see
        /// EsIVaNoSujeto).
        /// </summary>
        private bool FacturaConIVANoSujeto(string tcTipoIVA = "")
        {
            bool _llFacturaConIVANoSujeto = false;

            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                    EsIVaNoSujeto(lin._TipoIva)
                ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVANoSujeto = _lstDocVentaLin.Count > 0;
                }
            }
            else if (this._oAsiento != null)
            {
                // For an entry, true exactly when it is flagged exempt and its exempt data matches
                // the filter. The IVA lines are not consulted.
                _llFacturaConIVANoSujeto = ((Asientos)this._oAsiento)._llIvaExento && this._oAsiento._DatosIvaExento != null &&
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || this._oAsiento._DatosIvaExento._TipoIva == _lcTipoIVA);
            }
            else if (this._oDatosFilaModelos != null)
            {
                // A model row reports its own _EsIvaExento flag.
                _llFacturaConIVANoSujeto = this._oDatosFilaModelos._EsIvaExento;
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVANoSujeto = EsIVaNoSujeto(_lcTipoIVA);
            }

            return _llFacturaConIVANoSujeto;
        }

        /// <summary>
        /// Exempt here means a 0 rate with neither the _IVA_Exento nor the _IVA_Sujeto0 flag, the
        /// same rule EsIVaExento applies. Unlike the 303, above-0 and services helpers, the entry
        /// branch always scans the IVA lines and has no special case for the exempt record.
        /// </summary>
        private bool FacturaConIVAExento(string tcTipoIVA = "")
        {
            bool _llFacturaConIVAExento = false;

            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                    EsIVaExento(lin._TipoIva)
                ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVAExento = _lstDocVentaLin.Count > 0;
                }
            }
            else if (this._oAsiento != null)
            {
                List<IAsientosDatosIva> _lstOLinIVA = this._oAsiento._LineasIVA.Where(lin =>
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                    EsIVaExento(lin._TipoIva)
                ).ToList();

                if (_lstOLinIVA != null)
                {
                    _llFacturaConIVAExento = _lstOLinIVA.Count > 0;
                }
            }
            else if (this._oDatosFilaModelos != null)
            {
                // A model row applies the same three-part rule to its own _IVA, _EsIvaExento and
                // _IVASujetoCero fields.
                _llFacturaConIVAExento = this._oDatosFilaModelos._IVA == 0.0m && !this._oDatosFilaModelos._EsIvaExento &&
                    !this._oDatosFilaModelos._IVASujetoCero;
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVAExento = EsIVaExento(_lcTipoIVA);
            }

            return _llFacturaConIVAExento;
        }

        /// <summary>
        /// True when a matching line's code carries the _IVA_Sujeto0 flag. The entry branch scans
        /// only the IVA lines, and a model row reports _IVASujetoCero.
        /// </summary>
        private bool FacturaConIVASujetoCero(string tcTipoIVA = "")
        {
            bool _llFacturaConIVASujetoCero = false;

            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where(lin =>
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                    EsIVaSujetoCero(lin._TipoIva)
                ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVASujetoCero = _lstDocVentaLin.Count > 0;
                }
            }
            else if (this._oAsiento != null)
            {
                List<IAsientosDatosIva> _lstOLinIVA = this._oAsiento._LineasIVA.Where(lin =>
                        (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                        EsIVaSujetoCero(lin._TipoIva)
                    ).ToList();

                if (_lstOLinIVA != null)
                {
                    _llFacturaConIVASujetoCero = _lstOLinIVA.Count > 0;
                }
            }
            else if (this._oDatosFilaModelos != null)
            {
                _llFacturaConIVASujetoCero = this._oDatosFilaModelos._IVASujetoCero;
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVASujetoCero = EsIVaSujetoCero(_lcTipoIVA);
            }

            return _llFacturaConIVASujetoCero;
        }

        /// <summary>
        /// True when a matching line's code carries the _IVA_Servicios flag. The entry and
        /// model-row branches follow the pattern of FacturaConIVA303, with _IVAServ as the row's
        /// flag.
        /// </summary>
        private bool FacturaConIVAServicios(string tcTipoIVA = "")
        {
            bool _llFacturaConIVAServicios = false;

            string _lcTipoIVA = string.IsNullOrWhiteSpace(this._cTipoIVA) ? tcTipoIVA : this._cTipoIVA;

            if (this._oDocumento != null)
            {
                List<IDocVentaLin> _lstDocVentaLin = (((dynamic)this._oDocumento)._Lineas as IEnumerable<IDocVentaLin>).Where((IDocVentaLin lin) =>
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                    EsIVAServicios(lin._TipoIva)
                ).ToList();

                if (_lstDocVentaLin != null)
                {
                    _llFacturaConIVAServicios = _lstDocVentaLin.Count > 0;
                }
            }
            else if (this._oAsiento != null)
            {
                if (((Asientos)this._oAsiento)._llIvaExento && this._oAsiento._DatosIvaExento != null &&
                    (string.IsNullOrWhiteSpace(_lcTipoIVA) || this._oAsiento._DatosIvaExento._TipoIva == _lcTipoIVA))
                {
                    _llFacturaConIVAServicios = EsIVAServicios(this._oAsiento._DatosIvaExento._TipoIva);
                }
                else
                {
                    List<IAsientosDatosIva> _lstOLinIVA = this._oAsiento._LineasIVA.Where(lin =>
                        (string.IsNullOrWhiteSpace(_lcTipoIVA) || lin._TipoIva == _lcTipoIVA) &&
                        EsIVAServicios(lin._TipoIva)
                    ).ToList();

                    if (_lstOLinIVA != null)
                    {
                        _llFacturaConIVAServicios = _lstOLinIVA.Count > 0;
                    }
                }
            }
            else if (this._oDatosFilaModelos != null)
            {
                _llFacturaConIVAServicios = this._oDatosFilaModelos._IVAServ;
            }
            else if (!string.IsNullOrWhiteSpace(_lcTipoIVA))
            {
                _llFacturaConIVAServicios = EsIVAServicios(_lcTipoIVA);
            }

            return _llFacturaConIVAServicios;
        }

        /// <summary>
        /// True only for the four operations listed. A true result keeps
        /// ObtenerTipoOperacionSujetaNoExenta from giving weight 100.
        /// </summary>
        private bool OperacionIVAEuropeo(eOperacionesAsientos teOperacion)
        {
            List<eOperacionesAsientos> _lteOperacionPassarelaEuropea = new List<eOperacionesAsientos>()
            {
                 eOperacionesAsientos.OperacionesRegimenUnionOSS,
                 eOperacionesAsientos.OperacionesRegimenExteriorOSS,
                 eOperacionesAsientos.VentaBienesImportadosEscasoValorIOSS,
                 eOperacionesAsientos.OperacionesIvaDestino,
            };

            return _lteOperacionPassarelaEuropea.Contains(teOperacion);
        }

        /// <summary>
        /// Must run after a source is set, because _FacturaIGIC reads _oDocumento or _oAsiento. The
        /// company counts as under RECM only when the flag is set and a start date is present.
        /// </summary>
        private void ConfiguracionInicial()
        {
            this._lIGIC = _FacturaIGIC();

            if (this._lIGIC)
            {
                Empresa _oEmpresa = EW_GLOBAL._Empresa;

                this._lAcogidoRECM = (_oEmpresa._SIIAcogidaRECM && _oEmpresa._SIIFFechaAltaRECM.HasValue);
            }
        }

        /// <summary>
        /// Reads the customer type, and whether the NIF starts with N or W, from the first source
        /// present: the document's customer, a Cliente built from the additional data's _Cuenta, or
        /// the model row. With none of these it reports Nacional and false.
        /// </summary>
        private Cliente.TipoCliente ObtenerTipoCliente(ref bool tlNifN)
        {
            Cliente.TipoCliente toTipoCli = Cliente.TipoCliente.Nacional;
            tlNifN = false;
            if (this._oDocumento != null)
            {
                toTipoCli = ((dynamic)this._oDocumento)._Cabecera._oCliente._TipoCliente;
                tlNifN = ((dynamic)this._oDocumento)._Cabecera._oCliente._NIF.StartsWith("N") || ((dynamic)this._oDocumento)._Cabecera._oCliente._NIF.StartsWith("W");
            }
            else if (this._DatosAdicionalesFactura != null)
            {
                Cliente lo_Cliente = new Cliente(this._DatosAdicionalesFactura._Cuenta);

                toTipoCli = lo_Cliente._TipoCliente;
                tlNifN = lo_Cliente._NIF.StartsWith("N") || lo_Cliente._NIF.StartsWith("W");
            }
            else if(this._oDatosFilaModelos != null)
            {
                // Values 2 and 3 of _ComunitarioCliente are cast directly to the enum, and any
                // other value, 0 included, becomes 1.
                toTipoCli = (Cliente.TipoCliente)(this._oDatosFilaModelos._ComunitarioCliente == 3 ? 3 : this._oDatosFilaModelos._ComunitarioCliente == 2 ? 2 : 1);
                tlNifN = this._oDatosFilaModelos._NIF.StartsWith("N") || this._oDatosFilaModelos._NIF.StartsWith("W");
            }

            return toTipoCli;
        }

        /// <summary>
        /// Weights: 220 when any subject-at-zero line exists; 200 for a Nacional exempt sale under
        /// the two listed operations; 110 for N/W NIFs or foreign customers with a DEV_IS code. Any
        /// positive weight returns NacionalSujetaNoExenta, whatever the customer type.
        /// </summary>
        private eTipoOperacionEmitidasSII ObtenerTipoOperacionSujetaNoExenta(eOperacionesAsientos teOperacionAsiento, Cliente.TipoCliente toTipoCli, bool tlNifN, 
            bool tlIVANoSujeto, bool tlIVAMayor0, bool tlIVASujeto0, out int tnPeso)
        {
            tnPeso = 0;

            if (tlIVASujeto0)
            {
                tnPeso = 220;

            }
            else if (toTipoCli == Cliente.TipoCliente.Nacional && (this._FacturaConIVAExento()) && (teOperacionAsiento == eOperacionesAsientos.EntregasNoHabitualesOroInversion || teOperacionAsiento == eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
            {
                tnPeso = 200;
            }
            else if (tlNifN || toTipoCli == Cliente.TipoCliente.Comunitario || toTipoCli == Cliente.TipoCliente.Extracomunitario)
            {
                if (_FacturaConIVA303("DEV_IS"))
                {
                    tnPeso = 110;
                }
            }

            // Reached only when none of the first branches fired. Such customers score 100 with a
            // rate above 0, no non-subject line, no DEV_IN code and no European-scheme operation;
            // otherwise any Nacional customer scores 10. Example: a Comunitario customer with an
            // above-0 code and no services line scores 100 here, 60 in the exempt scorer and 0 in
            // the not-subject scorer, so this category wins.
            if (tnPeso == 0)
            {
                if ((tlNifN || toTipoCli == Cliente.TipoCliente.Comunitario || toTipoCli == Cliente.TipoCliente.Extracomunitario) & tlIVAMayor0 && !tlIVANoSujeto &&
                    !_FacturaConIVA303("DEV_IN") && !OperacionIVAEuropeo(teOperacionAsiento))
                {
                    tnPeso = 100;

                }
                else if (toTipoCli == Cliente.TipoCliente.Nacional)
                {
                    tnPeso = 10;
                }
            }

            return tnPeso > 0 ? eTipoOperacionEmitidasSII.NacionalSujetaNoExenta : eTipoOperacionEmitidasSII.Ninguna;
        }

        /// <summary>
        /// Scores three groups in turn: Nacional, Comunitario and Extracomunitario. A later group
        /// replaces the category only when its weight is strictly higher. The Nacional group sets
        /// its category only when no subject-at-zero line exists, but keeps its weight either way.
        /// </summary>
        private eTipoOperacionEmitidasSII ObtenerTipoOperacionSujetaExenta(eOperacionesAsientos teOperacionAsiento, Cliente.TipoCliente toTipoCli, bool tlIVANoSujeto,
            bool tlIVAServicios, bool tlIVASujeto0, out int tnPeso)
        {
            tnPeso = 0;
            int lnPeso = 0;
            eTipoOperacionEmitidasSII teOperacionEmitidasSII = eTipoOperacionEmitidasSII.Ninguna;

            // Holds the _SIINumDER or _SIINumder value from the additional data or the model row.
            // It matters only in the RegimenViajeros test, where an empty value lets that
            // operation score 120.
            string cT450 = "";
            if (_oDatosAdicionalesFactura != null)
            {
                cT450 = _oDatosAdicionalesFactura._SIINumDER;
            }
            else if (this._oDatosFilaModelos != null)
            {
                cT450 = this._oDatosFilaModelos._SIINumder;
            }

            // Nacional-group weights: 200 exempt under the two listed operations; 140 with IGIC
            // under RECM and no line above 0; 130 for RDDA with any customer; 50 for an NSECDD
            // code; 40 for IPSI_IGIC without a non-subject line; 20 for an ODD390 code.
            if (toTipoCli == Cliente.TipoCliente.Nacional && (this._FacturaConIVAExento())&& (teOperacionAsiento == eOperacionesAsientos.EntregasNoHabitualesOroInversion || teOperacionAsiento == eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
               
            {
                tnPeso = 200;
            }
            else if (toTipoCli == Cliente.TipoCliente.Nacional && !tlIVANoSujeto && _lAcogidoRECM && _lIGIC && !_FacturaConIVAMayor0())
            {
                tnPeso = 140;

            }
            else if (teOperacionAsiento == eOperacionesAsientos.RDDA)
            {
                tnPeso = 130;

            }
            else if (toTipoCli == Cliente.TipoCliente.Nacional && _FacturaConIVA303("NSECDD"))
            {
                tnPeso = 50;

            }
            else if (teOperacionAsiento == eOperacionesAsientos.IPSI_IGIC && !tlIVANoSujeto)
            {
                tnPeso = 40;

            }
            else if (toTipoCli == Cliente.TipoCliente.Nacional && !tlIVANoSujeto && _FacturaConIVA303("ODD390"))
            {
                tnPeso = 20;

            }

            if (tnPeso > 0 && !tlIVASujeto0)
            {
                teOperacionEmitidasSII = eTipoOperacionEmitidasSII.NacionalSujetaExenta;
            }

            // Comunitario weights: 190 exempt under the two listed operations, otherwise 60 when
            // no line is non-subject or services.
            if (toTipoCli == Cliente.TipoCliente.Comunitario && (this._FacturaConIVAExento())&& (teOperacionAsiento == eOperacionesAsientos.EntregasNoHabitualesOroInversion || teOperacionAsiento == eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
            {
                lnPeso = 190;

            }
            else if (toTipoCli == Cliente.TipoCliente.Comunitario && !tlIVANoSujeto && !tlIVAServicios)
            {
                lnPeso = 60;
            }

            if (lnPeso > tnPeso)
            {
                tnPeso = lnPeso;
                teOperacionEmitidasSII = eTipoOperacionEmitidasSII.ComunitariaSujetaExenta;
            }

            // Extracomunitario weights: 180 exempt under the two operations; 150 under IGIC RECM
            // with no line above 0. Any customer scores 120 with a DEV_OP code or a
            // RegimenViajeros operation and empty cT450. Otherwise 80 applies when no line is
            // non-subject or services, outside IPSI_IGIC.
            if (toTipoCli == Cliente.TipoCliente.Extracomunitario && (this._FacturaConIVAExento()) && (teOperacionAsiento == eOperacionesAsientos.EntregasNoHabitualesOroInversion || teOperacionAsiento == eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
            {
                lnPeso = 180;
            }
            else if (toTipoCli == Cliente.TipoCliente.Extracomunitario && !tlIVANoSujeto && _lAcogidoRECM && _lIGIC && !_FacturaConIVAMayor0())
            {
                lnPeso = 150;

            }
            else if (_FacturaConIVA303("DEV_OP") || (teOperacionAsiento == eOperacionesAsientos.RegimenViajeros && string.IsNullOrWhiteSpace(cT450)
                && teOperacionAsiento != eOperacionesAsientos.IPSI_IGIC))
            {
                lnPeso = 120;

            }
            else if (toTipoCli == Cliente.TipoCliente.Extracomunitario && !tlIVANoSujeto && !tlIVAServicios && teOperacionAsiento != eOperacionesAsientos.IPSI_IGIC)
            {
                lnPeso = 80;
            }

            // lnPeso is not reset between groups. If no Extracomunitario branch matched, it still
            // holds the Comunitario value, and by now that value cannot exceed tnPeso.
            if (lnPeso > tnPeso)
            {
                tnPeso = lnPeso;
                teOperacionEmitidasSII = eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta;
            }

            return teOperacionEmitidasSII;
        }

        /// <summary>
        /// Later blocks overwrite earlier ones unconditionally, and their weights rise through 30,
        /// 70 and 90, so the last matching block wins.
        /// </summary>
        private eTipoOperacionEmitidasSII ObtenerTipoOperacionNoSujeta(eOperacionesAsientos teOperacionAsiento, Cliente.TipoCliente toTipoCli, bool tlIvaNoSujeto,
            bool tlIvaServicios, bool tlIVASujeto0, out int tnPeso)
        {
            tnPeso = 0;
            eTipoOperacionEmitidasSII teOperacionEmitidasSII = eTipoOperacionEmitidasSII.Ninguna;

            // Scores 30 for a Nacional customer or an IPSI_IGIC operation with a non-subject line,
            // or for any CobroTerceros operation, unless a subject-at-zero line exists.
            if ((toTipoCli == Cliente.TipoCliente.Nacional & tlIvaNoSujeto) || (teOperacionAsiento == eOperacionesAsientos.IPSI_IGIC & tlIvaNoSujeto) ||
                (teOperacionAsiento == eOperacionesAsientos.CobroTerceros))
            {
                if (!tlIVASujeto0)
                {
                    tnPeso = 30;
                    teOperacionEmitidasSII = eTipoOperacionEmitidasSII.NacionalNoSujeta;
                }
            }

            // | binds before &&, and && before ||, so this reads (Comunitario && (non-subject |
            // services)) || DEV_IN. A DEV_IN code therefore scores 70 for any customer type.
            if (toTipoCli == Cliente.TipoCliente.Comunitario && tlIvaNoSujeto | tlIvaServicios || _FacturaConIVA303("DEV_IN"))
            {
                tnPeso = 70;
                teOperacionEmitidasSII = eTipoOperacionEmitidasSII.ComunitariaNoSujeta;
            }

            // An Extracomunitario customer with a non-subject or services line, outside IPSI_IGIC,
            // scores 90 and overrides both earlier blocks.
            if ((toTipoCli == Cliente.TipoCliente.Extracomunitario & tlIvaNoSujeto && teOperacionAsiento != eOperacionesAsientos.IPSI_IGIC) || 
                toTipoCli == Cliente.TipoCliente.Extracomunitario & tlIvaServicios && teOperacionAsiento != eOperacionesAsientos.IPSI_IGIC)
            {
                tnPeso = 90;
                
                teOperacionEmitidasSII = eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta;
            }

            return teOperacionEmitidasSII;
        }

        /// <summary>
        /// Each Es* helper builds a TipoIVA, loads it by code, reads one value and disposes it, so
        /// every line checked costs one load. This one is true when the loaded rate is above 0.
        /// </summary>
        private bool EsIVAMayor0(string tcCodigoIVA)
        {
            bool tlResul = false;

            using (brinoria.articulo.TipoIVA loTipo = new brinoria.articulo.TipoIVA())
            {
                loTipo._Codigo = tcCodigoIVA;
                loTipo._Load();
                tlResul = loTipo._IVA > 0m;
            }

            return tlResul;
        }

        /// <summary>
        /// Reads the _IVA_Exento flag of the loaded code. FacturaConIVANoSujeto and the model row's
        /// _EsIvaExento use the same flag.
        /// </summary>
        private bool EsIVaNoSujeto(string tcCodigoIVA)
        {
            bool tlResul = false;

            using (brinoria.articulo.TipoIVA loTipo = new brinoria.articulo.TipoIVA())
            {
                loTipo._Codigo = tcCodigoIVA;
                loTipo._Load();
                tlResul = loTipo._IVA_Exento;
            }

            return tlResul;
        }

        /// <summary>
        /// True for a 0 rate with neither the _IVA_Exento nor the _IVA_Sujeto0 flag. A 0-rate code
        /// with _IVA_Sujeto0 set counts as subject-at-zero instead.
        /// </summary>
        private bool EsIVaExento(string tcCodigoIVA)
        {
            bool tlResul = false;

            using (brinoria.articulo.TipoIVA loTipo = new brinoria.articulo.TipoIVA())
            {
                loTipo._Codigo = tcCodigoIVA;
                loTipo._Load();
                tlResul = loTipo._IVA == 0.0m && !loTipo._IVA_Exento && !loTipo._IVA_Sujeto0;
            }

            return tlResul;
        }

        private bool EsIVaSujetoCero(string tcCodigoIVA)
        {
            bool tlResul = false;

            using (brinoria.articulo.TipoIVA loTipo = new brinoria.articulo.TipoIVA())
            {
                loTipo._Codigo = tcCodigoIVA;
                loTipo._Load();
                tlResul = loTipo._IVA_Sujeto0;
            }

            return tlResul;
        }

        private bool EsIVAServicios(string tcCodigoIVA)
        {
            bool tlResul = false;

            using (brinoria.articulo.TipoIVA loTipo = new brinoria.articulo.TipoIVA())
            {
                loTipo._Codigo = tcCodigoIVA;
                loTipo._Load();
                tlResul = loTipo._IVA_Servicios;
            }

            return tlResul;
        }

        /// <summary>
        /// True only when the code appears in the company dictionary with the value 1; unknown
        /// codes give false. Dictionary.ContainsKey throws ArgumentNullException for a null code.
        /// </summary>
        private bool EsIGIC(string tcCodigoIVA)
        {
            bool tlResul = false;
            if (this._dictTiposIVA_IGIC.Count == 0)
            {
                this._dictTiposIVA_IGIC = FUNCTIONS._TiposIVA_IGIC();
            }

            if (_dictTiposIVA_IGIC.ContainsKey(tcCodigoIVA))
            {
                tlResul = Convert.ToInt16(_dictTiposIVA_IGIC[tcCodigoIVA]) == 1;
            }

            return tlResul;
        }

        /// <summary>
        /// IGIC codes are looked up in the 417 model table and all other codes in the 303 table.
        /// The result is true when some entry has both this tax code and the requested model type.
        /// </summary>
        private bool EsIVA303(string tcCodigoIVA, string tcTipo303)
        {
            if (this.EsIGIC(tcCodigoIVA))
            {
                if (this._oTipos417 == null)
                {
                    this._oTipos417 = EW_GLOBAL._Empresa._TiposModelo417;
                }

                return this._oTipos417._TiposModelo.Where(lin => lin._Tipo_Iva == tcCodigoIVA && lin._Tipo == tcTipo303).ToList() is List<ITipoModelo> _lstITipoModelo && _lstITipoModelo != null &&
                    _lstITipoModelo.Count > 0;
            }
            else
            {
                if (this._oTipos303 == null)
                {
                    this._oTipos303 = EW_GLOBAL._Empresa._TiposModelo303;
                }


                return this._oTipos303._TiposModelo.Where(lin => lin._Tipo_Iva == tcCodigoIVA && lin._Tipo == tcTipo303).ToList() is List<ITipoModelo> _lstITipoModelo && _lstITipoModelo != null &&
                    _lstITipoModelo.Count > 0;
            }

        }

        /// <summary>
        /// Takes _Operacion from the additional data's _DatosGenerales, otherwise from the model
        /// row. With neither, or with an empty value, it parses "0".
        /// </summary>
        private eOperacionesAsientos OperacionAsiento()
        {
            string lcOperacionAsiento = String.Empty;

            if (this._oDatosAdicionalesFactura != null)
            {
                lcOperacionAsiento = Convert.ToString(this._oDatosAdicionalesFactura._DatosGenerales._Operacion);
            }
            else if (this._oDatosFilaModelos != null)
            {
                lcOperacionAsiento = Convert.ToString(this._oDatosFilaModelos._Operacion);
            }

            if (string.IsNullOrWhiteSpace(lcOperacionAsiento))
            {
                lcOperacionAsiento = "0";
            }

            // Enum.Parse accepts a member name or a number and throws ArgumentException for text
            // that is neither.
            return (eOperacionesAsientos)(Enum.Parse(typeof(eOperacionesAsientos), lcOperacionAsiento));
        }
    }
}
