/*
 * Turns tax-book rows for issued invoices into the income records of model 140, both for
 * registrations and for annulments. The header methods build an empty container, and the matching
 * rows method fills it, walking the rows in order and starting a new entry each time the trimmed
 * invoice number changes. For a registration, each entry gets header, invoice data, recipient,
 * rent detail and then a per-row breakdown, and its total is written when the entry is closed.
 * _oControlSuplidos is cleared before and after the registration pass so each invoice's supplied
 * amount is added only once. The VAT-type lists under "DEV_IS" and "DEV_OP" are loaded lazily and
 * then reused.
 */
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Interfaces = CallaBex.Batuz.Interfaces;
using Interfaces140 = CallaBex.Batuz.Interfaces140;

namespace CallaBex.S50.Modelos._140
{

  /// <summary>
  /// Extends the model 240 book of the same name. It overrides the column layout and the XML
  /// construction for model 140 and reuses the base's book model, _oLibroFactuCert and _EOS.
  /// </summary>
  public class LibroEmitidasNoCertificadas : CallaBex.S50.Modelos._240.LibroEmitidasNoCertificadas
  {

    /// <summary>
    /// Holds the base's book model cast to its Factucert type, so _TiposModelo can be read. It
    /// stays null when the parameterless constructor is used.
    /// </summary>
    ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
    /// <summary>
    /// Cache of the VAT type codes configured under "DEV_IS". It stays null until the first lookup
    /// and is then kept for the life of the instance.
    /// </summary>
    List<string> _lstTipoIvas303_DEV_IS;
    /// <summary>
    /// Cache of the VAT type codes configured under "DEV_OP". It is filled on first use in the same
    /// way as the "DEV_IS" list.
    /// </summary>
    List<string> _lstTipoIvas303_DEV_OP;

    /// <summary>
    /// Leaves _oModeloFiscalCert unset, so the VAT-type lookups need an instance built with the
    /// other constructor.
    /// </summary>
    public LibroEmitidasNoCertificadas()
    {
    }

    public LibroEmitidasNoCertificadas(IModeloFiscalLibros toModeloFiscalLibros)
      : base(toModeloFiscalLibros)
    {
      // The cast throws if the model held by the base is not a ModeloFiscalLibrosFactucertBase.
      _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros;
    }


    /// <summary>
    /// Columns are added in call order. Only the epigraph column depends on a Factucert book being
    /// present.
    /// </summary>
    protected override void _DefinicionColumnasLibro()
    {
      _ColumnaSeleccion();
      _ColumnaEstado();
      _ColumnaTipoEnvio();
      _ColumnaEstadoAEAT();
      _ColumnaIncidencia();
      _ColumnaProximoEnvio();
      _ColumnaFactura(TipoFactura.FacturaVenta);
      _ColumnaNumeroFacturaExpedicion();
      // The null-conditional call skips the epigraph column when there is no Factucert book,
      // instead of throwing.
      _oLibroFactuCert?._ColumnaEpigrafe();
      _ColumnaDescripcionOperacion();
      _ColumnaFechaExpedicion();
      _ColumnaFechaOperacion();
      _ColumnaContado();
      _ColumnaCodigo();
      _ColumnaTipoIdentificacion();
      _ColumnaNIF();
      _ColumnaNombreRazonSocial();
      _ColumnaBase();
      _ColumnaIVA();
      _ColumnaRecargo();
      _ColumnaImporte();
      _ColumnaTipoOperacion();
      _ColumnaCausaOperacionSujetaExenta();
      _ColumnaCausaOperacionNoSujeta();
      _ColumnaTipoFacturaRectificativa();
      _ColumnaRectificativa();
    }


    /// <summary>
    /// Returns a registration container holding only its header, with chapter Item1 and subchapter
    /// BienesConRegistro. _DatosXMLFilasAltas later adds the invoices through this same object.
    /// </summary>
    protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
    {

      Ingresos_ConfacturaSinSGCom loDatosFacturasEmitidas = new Ingresos_ConfacturaSinSGCom();

      Interfaces.Entities.OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

      loDatosFacturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item1, Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.BienesConRegistro, loTipoOperacion, tnEjercicio);
      return loDatosFacturasEmitidas;

    }


    /// <summary>
    /// Returns false and adds nothing when the object is not a registration container. Otherwise it
    /// builds one income entry per run of adjacent rows that share a trimmed invoice number, so
    /// rows of one invoice must be consecutive or that invoice is emitted more than once.
    /// </summary>
    protected override bool _DatosXMLFilasAltas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
    {

      if (!(toDatosFacturasEmitidas is Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom loDatosFacturasEmitidas))
        return false;

      // Entry being built for the current invoice. It is null until the first row, so the final
      // flush does nothing on an empty list.
      Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom loDetalleEmitida = null;
      decimal lnTotalFactura = 0;
      string lcFacturaActual = string.Empty;
      bool llSaltarLineas = false;

      List<ILibroFila> loLineasFactura = null;

      // Starts the pass with no invoice marked as having had its supplied amount added.
      _oControlSuplidos.Clear();

      //Crear lineas
      foreach (ILibroFila loFila in tlstFilas)
      {
        IDatosIVA loDatosIVA = (IDatosIVA)loFila;

        // A change in the trimmed invoice number closes the previous entry and opens a new one.
        if (lcFacturaActual != loFila._Factura.Trim())
        {
          if (loDetalleEmitida != null)
          {
            // Closes the previous invoice, writing the total gathered from its rows before the
            // counter is reset.
            DatosXMLFilasAddDetalleImporteFactura(ref loDatosFacturasEmitidas, ref loDetalleEmitida, lnTotalFactura);
            lnTotalFactura = 0;
          }

          loDetalleEmitida = new IngresoSinSGCom();
          loDetalleEmitida.Factura = new FacturaSinSGCom();
          llSaltarLineas = false;

          // All lines of this invoice are taken from the full list. Only the REBU branch of the
          // breakdown uses them.
          loLineasFactura = _oLibroFactuCert._ObtenerLineasFactura(tlstFilas, loFila);

          // The order matters: DatosFactura is set here and later given its final total, and the
          // recipient is added during the invoice-data step.
          DatosXMLFilasAltasCabeceraFacturaCom(ref loDetalleEmitida, loFila);
          DatosXMLFilasAltasCabeceraDatosFactura(ref loDetalleEmitida, loFila);
          // Must run before the per-row breakdown, which reads Item_DesgloseTipoOperacion from the
          // TipoDesglose created here.
          DatosXMLFilasAltasCabeceraNewTipoDesgloseCom(ref loDetalleEmitida);
          DatosXMLFilasAltasCabeceraEmitidaPorTercerosODestinatario(ref loDetalleEmitida, loFila);
          DatosXMLAddDetalleRenta(ref loDetalleEmitida, loFila, tlstFilas);
        }

        if (!llSaltarLineas)
        {
          // This call may replace the running total and set llSaltarLineas. When it does, every
          // later row of the same invoice is ignored until the invoice number changes.
          DatosXMLFilasAltasCabeceraTipoDesglose(ref loDetalleEmitida, loFila, ref llSaltarLineas, loLineasFactura, ref lnTotalFactura);
          lcFacturaActual = loFila._Factura.Trim();
          if (!llSaltarLineas)
          {
            // The total is the sum of each row's _Importe. For example, rows of 121.00 and 10.50
            // give 131.50, and any supplied amount is added separately.
            lnTotalFactura = lnTotalFactura + loFila._Importe;
          }
        }
      }
      // Closes the last invoice of the list.
      DatosXMLFilasAddDetalleImporteFactura(ref loDatosFacturasEmitidas, ref loDetalleEmitida, lnTotalFactura);

      // Leaves the supplied-amount set empty for the next pass.
      _oControlSuplidos.Clear();

      return true;

    }


    /// <summary>
    /// Builds the annulment counterpart of the registration header, with the same chapter and
    /// subchapter.
    /// </summary>
    protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
    {

      Ingresos_ConfacturaSinSG_AnulCom loDatosFacturasEmitidas = new Ingresos_ConfacturaSinSG_AnulCom();

      Interfaces.Entities.OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

      loDatosFacturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item1, Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.BienesConRegistro, loTipoOperacion, tnEjercicio);
      return loDatosFacturasEmitidas;

    }


    /// <summary>
    /// Returns false when the object is not an annulment container. Otherwise it writes one
    /// annulment identifier, made of date, number and series, for each change of trimmed invoice
    /// number in row order.
    /// </summary>
    protected override bool _DatosXMLFilasBajas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
    {

      if (!(toDatosFacturasEmitidas is Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom loDatosFacturasEmitidas))
        return false;

      // Besides grouping, this call trims _Factura in place on every row of the caller's list.
      List<ILibroFila> loFacturasBaja = AgruparFacturas(tlstFilas);

      //Crear lineas
      IAnulacionIngresoSinSGTCom[] loDetalleEmitida = null;
      // The array length is the number of distinct exercise and invoice pairs. One slot is filled
      // per invoice run, so each invoice's rows must be adjacent.
      int lnCant = loFacturasBaja.Count;
      int lnPos = 0;

      loDetalleEmitida = new IAnulacionIngresoSinSGTCom[lnCant];
      string lcFacturaActual = string.Empty;

      foreach (ILibroFila loFila in tlstFilas)
      {
        IDatosIVA loDatosIVA = (IDatosIVA)loFila;
        if (lcFacturaActual != loFila._Factura.Trim())
        {
          // Splits the row's invoice into its number, which is returned, and its series, which
          // comes back through the out parameter.
          string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(loFila, out string lcSerie);
          IAnulacionIngresoSinSGTCom loDetalle = new AnulacionIngresoSinSGTCom()
          {
            IDIngreso = new IDFacturaCom()
            {
              FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loFila._FechaExpedicion)),
              NumFactura = lcNumFactura,
              SerieFactura = lcSerie
            }
          };
          loDetalleEmitida[lnPos] = loDetalle;
          lnPos++;
        }
        lcFacturaActual = loFila._Factura.Trim();
      }

      // The whole array replaces the container's list of annulments.
      loDatosFacturasEmitidas.Ingresos = loDetalleEmitida;

      return true;

    }

    /// <summary>
    /// Adds a rent detail carrying the row's epigraph. When _EOS has rows, the _Base values of this
    /// invoice there are summed and compared with the same sum over the book rows, matching invoice
    /// numbers after TrimEnd. For example, _EOS bases 100 and 50 give 150 and book rows give 100,
    /// so the flag becomes Si and ImporteIngresoIRPF is set to 150. The cast throws for rows that
    /// are not DatosIVAFactucert.
    /// </summary>
    private void DatosXMLAddDetalleRenta(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila, List<ILibroFila> tlsFilas)
    {
      DatosIVAFactucert loDatosIVA = (DatosIVAFactucert)toLibroFila;
      var llIngresoAComputarIRPFDiferenteBaseImpoIVA = false;
      decimal lnBaseBalance = 0.0M;
      string lcImporteIRPF = "";
      decimal lnTotalBases = 0.0M;
      if (_EOS != null && _EOS.Count() > 0)
      {
        lnTotalBases = _EOS.Where((IDatosIVA iva) => iva._Factura.TrimEnd() == loDatosIVA._Factura.TrimEnd()).Sum((IDatosIVA iva) => iva._Base);
        lnBaseBalance = tlsFilas.Where((ILibroFila iva) => iva._Factura.TrimEnd() == loDatosIVA._Factura.TrimEnd()).Sum((ILibroFila iva) => iva._Base);
        // The flag is raised only when the _EOS total is non-zero and differs from the book total.
        // When _EOS is null or empty it stays false and no amount is sent.
        llIngresoAComputarIRPFDiferenteBaseImpoIVA = lnTotalBases != 0.0M && lnBaseBalance != lnTotalBases;
        lcImporteIRPF = this._oLibroFactuCert._ToXML._Importe(lnTotalBases);
      }

      // CriterioCobrosYPagos is always sent as No, while the IRPF flag is marked specified only
      // when it is raised.
      IDetalleRentaIngresosCom loDatoRentaIngresoCom = new DetalleRentaIngresosCom
      {
        Epigrafe = loDatosIVA._Epigrafe,
        IngresoAComputarIRPFDiferenteBaseImpoIVA = llIngresoAComputarIRPFDiferenteBaseImpoIVA ? SiNoEnum.Si : SiNoEnum.No,
        IngresoAComputarIRPFDiferenteBaseImpoIVASpecified = llIngresoAComputarIRPFDiferenteBaseImpoIVA,
        CriterioCobrosYPagos = SiNoEnum.No,
        CriterioCobrosYPagosSpecified = true
      };
      if (llIngresoAComputarIRPFDiferenteBaseImpoIVA)
      {
        loDatoRentaIngresoCom.ImporteIngresoIRPF = lcImporteIRPF;
      }
      toDetalleEmitida.AddRenta(loDatoRentaIngresoCom);
    }


    /// <summary>
    /// Does nothing for a null entry. Otherwise it appends the entry and overwrites
    /// ImporteTotalFactura, which was first set from the opening row's _Importe, with the
    /// accumulated total.
    /// </summary>
    private void DatosXMLFilasAddDetalleImporteFactura(ref Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom toDatosFacturasEmitidas, ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, decimal tnTotalFactura)
    {

      if (toDetalleEmitida != null)
      {
        toDatosFacturasEmitidas.AddIngresos(toDetalleEmitida);

        toDetalleEmitida.Factura.DatosFactura.ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(tnTotalFactura);
      }

    }


    /// <summary>
    /// Fills the invoice header from the row's number, series and issue date, plus at most one of
    /// three flag sets. The first matching branch wins.
    /// </summary>
    private void DatosXMLFilasAltasCabeceraFacturaCom(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
    {

      string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVentaSII(toLibroFila, out string lcSerie);
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;

      Interfaces140.Entities.ComModel.Invoice.ICabeceraFacturaCom loCabeceraFactura = new CabeceraFacturaCom()
      {
        SerieFactura = lcSerie,
        NumFactura = lcNumFactura,
        FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaExpedicion))
      };
      // Row values 30, 28 and 38 are compared as they stand. A row without recipient
      // identification is flagged as simplified, unless its _Operacion is 30.
      if (FacturaSinIdentificacionDelDestinatario(toLibroFila) && loDatosIVA._Operacion != 30)
      {
        loCabeceraFactura.FacturaSimplificada = SiNoEnum.Si;
        loCabeceraFactura.FacturaSimplificadaSpecified = true;
      }
      else if (!string.IsNullOrWhiteSpace(loDatosIVA._SIINumIni) && loDatosIVA._SIINumIni != loDatosIVA._SIINumFin)
      {
        loCabeceraFactura.FacturaSimplificada = SiNoEnum.Si;
        loCabeceraFactura.FacturaSimplificadaSpecified = true;
        loCabeceraFactura.AsientoResumen = SiNoEnum.Si;
        loCabeceraFactura.AsientoResumenSpecified = true;
        loCabeceraFactura.NumFacturaFin = loDatosIVA._SIINumFin.Trim();
      }
      else if (loDatosIVA._Operacion == 28)
      {
        loCabeceraFactura.FacturaEmitidaSustitucionSimplificada = SiNoEnum.Si;
        loCabeceraFactura.FacturaEmitidaSustitucionSimplificadaSpecified = true;
      }
      // Rectification data is added after the simplified flags and may also set the list of
      // rectified invoices.
      DatosXMLFilasAltasDatosCabeceraFacturaRectificativa(ref loCabeceraFactura, toLibroFila);
      toDetalleEmitida.Factura.CabeceraFactura = loCabeceraFactura;
    }

    /// <summary>
    /// Returns true when _Operacion is 38 or _SII1FNoid is set. It also returns true when the start
    /// number is non-blank and equal to the end number. In every other case it returns whether _NIF
    /// is blank. For example, operation 10 with start "A1", end "A9" and NIF "B1" returns false.
    /// </summary>
    private bool FacturaSinIdentificacionDelDestinatario(ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      if (loDatosIVA._Operacion != 38 && !loDatosIVA._SII1FNoid)
        if (string.IsNullOrWhiteSpace(loDatosIVA._SIINumIni) || loDatosIVA._SIINumIni != loDatosIVA._SIINumFin)
          return string.IsNullOrWhiteSpace(loDatosIVA._NIF);

      return true;
    }

    /// <summary>
    /// Acts only when both the rectification type and the reason are non-blank. A _SIIOriCan of 2
    /// moves to the multi-invoice version.
    /// </summary>
    private void DatosXMLFilasAltasDatosCabeceraFacturaRectificativa(ref Interfaces140.Entities.ComModel.Invoice.ICabeceraFacturaCom toCabeceraFactura, ILibroFila toLibroFila)
    {
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      if (!string.IsNullOrWhiteSpace(loDatosIVA._SIIOriTip) && !string.IsNullOrWhiteSpace(loDatosIVA._SIIOriMot))
      {

        if (loDatosIVA._SIIOriCan == 2)
        {
          DatosXMLFilasAltasDatosCabeceraFacturaRectificativaVarias(ref toCabeceraFactura, toLibroFila);
          return;
        }

        IFacturaRectificativaImporteCom loImporteRectificativa = new FacturaRectificativaImporteCom()
        {
          Codigo = _oLibroFactuCert._ToXML._CodigoRectificativa(loDatosIVA._SIIOriMot),
          Tipo = _oLibroFactuCert._ToXML._TipoRectificativa(loDatosIVA._SIIOriTip)
        };
        // Only type "S" sends the rectified base, quota and surcharge, taken from the row's
        // original values.
        if (loDatosIVA._SIIOriTip == "S")
        {
          loImporteRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom()
          {
            BaseRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIVA._SIIOriBas),
            CuotaRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIVA._SIIOriIVA),
            CuotaRecargoRectificada = _oLibroFactuCert._ToXML._Importe(loDatosIVA._SIIOriRec)
          };
        }

        toCabeceraFactura.FacturaRectificativa = loImporteRectificativa;

        // The original invoice is referenced only when _SIIOriFra is filled, and its date comes
        // from _SIIOriFec.
        if (!string.IsNullOrWhiteSpace(loDatosIVA._SIIOriFra))
        {
          string lcNumFactura = _oLibroFactuCert._ToXML._FacturaVenta(loDatosIVA._SIIOriFra, out string lcSerie);
          Interfaces140.Entities.ComModel.Common.IIDFacturaCom[] loFacturaRect = new IDFacturaCom[]
          {
                        new IDFacturaCom()
                        {
                                SerieFactura = lcSerie,
                                NumFactura = lcNumFactura,
                                FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loDatosIVA._SIIOriFec))
                        }
          };

          toCabeceraFactura.FacturasRectificadasSustituidas = loFacturaRect;
        }

      }
    }

    /// <summary>
    /// Gets the rectified invoices from ObtenerDFactuRect by company and invoice. The base_iva, iva
    /// and recargo columns are summed for type "S", and one reference is built per returned row
    /// from factu_rect and fecha. With no rows the sums stay 0 and no references are set.
    /// </summary>
    private void DatosXMLFilasAltasDatosCabeceraFacturaRectificativaVarias(ref Interfaces140.Entities.ComModel.Invoice.ICabeceraFacturaCom toCabeceraFactura, ILibroFila toLibroFila)
    {
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      decimal lnImporteBase = 0.0M;
      decimal lnImporteImpuesto = 0.0M;
      decimal lnImporteRecargoImpuesto = 0.0M;
      IFacturaRectificativaImporteCom loImporteRectificativa = new FacturaRectificativaImporteCom()
      {
        Codigo = this._oLibroFactuCert._ToXML._CodigoRectificativa(loDatosIVA._SIIOriMot),
        Tipo = this._oLibroFactuCert._ToXML._TipoRectificativa(loDatosIVA._SIIOriTip)
      };

      DataTable loData = ObtenerDFactuRect(loDatosIVA._Empresa, loDatosIVA._Factura);
      if (loData != null && loData.Rows.Count > 0)
      {
        lnImporteBase = loData.AsEnumerable().Sum((DataRow f) => f.Field<decimal>("base_iva"));
        lnImporteImpuesto = loData.AsEnumerable().Sum((DataRow f) => f.Field<decimal>("iva"));
        lnImporteRecargoImpuesto = loData.AsEnumerable().Sum((DataRow f) => f.Field<decimal>("recargo"));
      }

      if (loDatosIVA._SIIOriTip == "S")
      {
        loImporteRectificativa.ImporteRectificacionSustitutiva = new ImporteRectificacionSustitutivaCom
        {
          BaseRectificada = this._oLibroFactuCert._ToXML._Importe(lnImporteBase),
          CuotaRectificada = this._oLibroFactuCert._ToXML._Importe(lnImporteImpuesto),
          CuotaRecargoRectificada = this._oLibroFactuCert._ToXML._Importe(lnImporteRecargoImpuesto)
        };
      }

      toCabeceraFactura.FacturaRectificativa = loImporteRectificativa;

      if (loData != null && loData.Rows.Count > 0)
      {
        string lcNumFactura = "";
        List<IDFacturaCom> loListaFacturasRectificadasSustituidas = new List<IDFacturaCom>();
        foreach (DataRow loRegistro in loData.Rows)
        {
          lcNumFactura = this._oLibroFactuCert._ToXML._FacturaVenta(Convert.ToString(loRegistro["factu_rect"]), out string lcSerie);
          IDFacturaCom loFacturasRectificadasSustituidas = new IDFacturaCom()
          {
            SerieFactura = lcSerie,
            NumFactura = lcNumFactura,
            FechaExpedicionFactura = this._oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(loRegistro["fecha"]))
          };
          loListaFacturasRectificadasSustituidas.Add(loFacturasRectificadasSustituidas);
        }
        toCabeceraFactura.FacturasRectificadasSustituidas = loListaFacturasRectificadasSustituidas.ToArray();
      }
      // The table is released after both the sums and the reference list have used it.
      FUNCTIONS._DisposeDatatable(loData);
    }


    /// <summary>
    /// Builds the invoice data from the first row of an invoice. The description and _Importe are
    /// set here, though the amount is replaced when the entry is closed. The operation date is
    /// skipped when _Operacion is 38. A retention is sent only when a Factucert row has a non-zero
    /// value. One key is added per regime code returned for the row's "DEV_IS" and "DEV_OP" status.
    /// The recipient is added before DatosFactura is assigned.
    /// </summary>
    [ExcludeFromCodeCoverage]
    private void DatosXMLFilasAltasCabeceraDatosFactura(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
    {
      bool llIVARetencionDevengoIngreso = TipoIVAConfiguracion303_DEV_IS(((IDatosIVA)toLibroFila)._TipoIVA);
      bool llIVARetencionDevengoInversion = TipoIVAConfiguracion303_DEV_OP(((IDatosIVA)toLibroFila)._TipoIVA);
      List<OperacionTrascendenciaTributariaIngresoEnum> loClaveRegimenIvaVent140 = _oLibroFactuCert._ToXML._ClaveRegimenIvaVenta140(toLibroFila, llIVARetencionDevengoIngreso, llIVARetencionDevengoInversion);

      decimal lnRetencion = 0;
      if (toLibroFila is ILibroFilaFactucert)
        lnRetencion = ((ILibroFilaFactucert)toLibroFila)._Retencion;

      IDatosFacturaIngresoCom loDatosFactura = new DatosFacturaIngresoCom()
      {
        DescripcionFactura = _oLibroFactuCert._ToXML._DescripcionFacturaVenta(toLibroFila),
        ImporteTotalFactura = _oLibroFactuCert._ToXML._Importe(toLibroFila._Importe)
      };

      if (((IDatosIVA)toLibroFila)._Operacion != 38)
        loDatosFactura.FechaOperacion = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(toLibroFila._FechaOperacion));

      if (lnRetencion != 0)
        loDatosFactura.RetencionSoportada = _oLibroFactuCert._ToXML._Importe(lnRetencion);

      //Clave
      foreach (OperacionTrascendenciaTributariaIngresoEnum lcClaveRegimenIvaVent140 in loClaveRegimenIvaVent140)
      {
        loDatosFactura.AddClave(new IDClaveIngresoCom()
        {
          ClaveRegimenIvaOpTrascendencia = lcClaveRegimenIvaVent140
        });
      }

      IdentificadorFiscal(ref toDetalleEmitida, toLibroFila);
      toDetalleEmitida.Factura.DatosFactura = loDatosFactura;
    }

    /// <summary>
    /// Adds no recipient when FacturaSinIdentificacionDelDestinatario is true. Otherwise
    /// IdentificadorFiscalFactucert fills loIDOtroCom through ref and exposes _Item_Nif. When that
    /// value is non-blank the row's own _NIF is sent, otherwise the other-ID object is sent. The
    /// name is always sent.
    /// </summary>
    protected void IdentificadorFiscal(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
    {
      if (FacturaSinIdentificacionDelDestinatario(toLibroFila))
        return;

      IDocumentoPersonaCodigoPostalCom loTipoDestinatario = new DocumentoPersonaCodigoPostalCom();
      IIDOtroCom loIDOtroCom = new IDOtroCom();

      using (IdentificadorFiscalFactucert loControlIdentificadorFiscal = new IdentificadorFiscalFactucert(this, toLibroFila, ref loIDOtroCom))
      {
        if (!string.IsNullOrWhiteSpace(loControlIdentificadorFiscal._Item_Nif))
        {
          loTipoDestinatario.Item_NIF = toLibroFila._NIF;
        }
        else
        {
          if (loIDOtroCom != null)
            loTipoDestinatario.Item_IDOtro = loIDOtroCom;
        }
      }

      loTipoDestinatario.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;

      toDetalleEmitida.Factura.AddDestinatarios(loTipoDestinatario);
    }

    /// <summary>
    /// Loads the "DEV_IS" list once from the model's type configuration, then answers by
    /// membership. This needs _oModeloFiscalCert to be set.
    /// </summary>
    private bool TipoIVAConfiguracion303_DEV_IS(string tcTipo_IVA)
    {
      if (_lstTipoIvas303_DEV_IS == null)
        _lstTipoIvas303_DEV_IS = _oModeloFiscalLibros._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string>() { "DEV_IS" });

      return _lstTipoIvas303_DEV_IS.Contains(tcTipo_IVA);
    }

    /// <summary>
    /// Works like the "DEV_IS" check, using the list configured under "DEV_OP".
    /// </summary>
    [ExcludeFromCodeCoverage]
    private bool TipoIVAConfiguracion303_DEV_OP(string tcTipo_IVA)
    {
      if (_lstTipoIvas303_DEV_OP == null)
        _lstTipoIvas303_DEV_OP = _oModeloFiscalLibros._GetTiposIvaOperacion(_oModeloFiscalCert._TiposModelo, new List<string>() { "DEV_OP" });

      return _lstTipoIvas303_DEV_OP.Contains(tcTipo_IVA);
    }

    /// <summary>
    /// Gives every new invoice an empty operation-type breakdown. The invoice-level breakdown is
    /// created only when a row needs it.
    /// </summary>
    private void DatosXMLFilasAltasCabeceraNewTipoDesgloseCom(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida)
    {

      TipoDesgloseCom loDesglose = new TipoDesgloseCom()
      {
        Item_DesgloseTipoOperacion = new DesgloseOperacionCom()
      };

      toDetalleEmitida.Factura.TipoDesglose = loDesglose;
    }


    /// <summary>
    /// Sets the issuer flag only when _SIITercero is set. _TBTercero 1 means Tercero and 2 means
    /// Destinatario, and any other value leaves the field unset.
    /// </summary>
    private void DatosXMLFilasAltasCabeceraEmitidaPorTercerosODestinatario(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      if (loDatosIVA._SIITercero)
      {
        switch (loDatosIVA._TBTercero)
        {
          case 1:
            toDetalleEmitida.Factura.EmitidaPorTercerosODestinatario = EmitidaPorTercerosEnum.Tercero;
            toDetalleEmitida.Factura.EmitidaPorTercerosODestinatarioSpecified = true;
            break;
          case 2:
            toDetalleEmitida.Factura.EmitidaPorTercerosODestinatario = EmitidaPorTercerosEnum.Destinatario;
            toDetalleEmitida.Factura.EmitidaPorTercerosODestinatarioSpecified = true;
            break;
        }
      }

    }


    /// <summary>
    /// Sends each row to one of three breakdowns: the invoice breakdown, services, or deliveries.
    /// Within it the row goes to the not-subject list or the subject list, and any missing
    /// containers are created on first use. The exempt cause is read from the text of
    /// _TipoOperacion: "Exenta art 20" sets it, while "No exenta" does not.
    /// </summary>
    private void DatosXMLFilasAltasCabeceraTipoDesglose(ref Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida, ILibroFila toLibroFila, ref bool tlSaltarLineas, List<ILibroFila> toLineasIva, ref decimal tnTotalFactura)
    {
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;

      bool llIVAServicios = loDatosIVA._IVAServ;
      bool llIVAExento = loDatosIVA._EsIvaExento;
      bool llIVAExentoCausa = false;
      int lnCliPro = loDatosIVA._ComunitarioCliente;

      Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom loDesglose = null;


      string lcTipoOperacion = loDatosIVA._TipoOperacion;
      bool llOperacionNacionalDesgloseFactura = TipoOperacionDesgloseFactura(toLibroFila);

      //Si no es TOPERA Exenta pero el tipo de operacion es no sujeta / no sujeta art 7.14 lo convertimos a exenta
      llIVAExentoCausa = (lcTipoOperacion.ToLower().Contains("exenta") && !(lcTipoOperacion.ToLower().Contains("no exenta")));
      // Outside the invoice breakdown, a not-subject operation text forces the not-subject path. A
      // non-domestic client (_ComunitarioCliente above 1) with services does the same.
      if (!llOperacionNacionalDesgloseFactura && !llIVAExento && lcTipoOperacion.ToLower().Contains("no sujeta"))
      {
        llIVAExento = true;
      }
      else if (!llOperacionNacionalDesgloseFactura && !llIVAExento && lnCliPro > 1 && llIVAServicios)
      {
        llIVAExento = true;
      }

      if (llOperacionNacionalDesgloseFactura)
      {
        //Desglose Factura
        if (IsNullItem_DesgloseFactura(toDetalleEmitida))
          toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura = new DesgloseFacturaCom();

        loDesglose = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura;

        if (llIVAExento)
        {
          DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesglose, toLibroFila);
        }
        else // NoExenta
        {
          if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura.Sujeta == null)
            toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura.Sujeta = new SujetaCom();

          Interfaces140.Entities.ComModel.Invoice.ISujetaCom loSujeta = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura.Sujeta;

          // Rows with _Operacion 15 use the REBU grouping, unless their _SII_IVA303_417 is
          // "DEV_IS".
          if (loDatosIVA._Operacion == 15 && loDatosIVA._SII_IVA303_417 != "DEV_IS")
          {
            GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref loSujeta, ref tlSaltarLineas, toLineasIva, ref tnTotalFactura);
          }
          else
          {
            DatosXMLFilasAltasDesgloseFacturaSujeta(ref loSujeta, toLibroFila, llIVAExentoCausa);
          }
        }
      }
      else if (llIVAServicios)
      {
        //Prestacion de Servicios
        if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios == null)
          toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios = new DesgloseFacturaCom();

        loDesglose = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios;

        if (llIVAExento)
        {
          DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesglose, toLibroFila);
        }
        else
        {
          if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta == null)
            toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta = new SujetaCom();

          Interfaces140.Entities.ComModel.Invoice.ISujetaCom loSujeta = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.PrestacionServicios.Sujeta;

          DatosXMLFilasAltasDesgloseFacturaSujeta(ref loSujeta, toLibroFila, llIVAExentoCausa);
        }
      }
      else
      {
        //Entrega
        if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega == null)
          toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega = new DesgloseFacturaCom();

        loDesglose = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega;

        if (llIVAExento)
        {
          DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref loDesglose, toLibroFila);
        }
        else
        {
          if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta == null)
            toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta = new SujetaCom();

          Interfaces140.Entities.ComModel.Invoice.ISujetaCom loSujeta = toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseTipoOperacion.Entrega.Sujeta;

          DatosXMLFilasAltasDesgloseFacturaSujeta(ref loSujeta, toLibroFila, llIVAExentoCausa);
        }

      }

      // Supplied amounts are checked after whichever breakdown was chosen, and only for
      // DatosIVAFactucert rows.
      if (loDesglose != null && toLibroFila is DatosIVAFactucert)
        DatosXMLComprobarSuplidos(ref loDesglose, ref tnTotalFactura, toLibroFila as DatosIVAFactucert);

    }

    /// <summary>
    /// Adds a supplied amount only once per invoice, keyed on _Factura in _oControlSuplidos. It
    /// raises the running total and records the amount as not subject with cause Art72Ley372012.
    /// For example, a total of 121 with a supplied amount of 30 becomes 151.
    /// </summary>
    private void DatosXMLComprobarSuplidos(ref Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom toDesglose, ref decimal tnTotalFactura, DatosIVAFactucert toDatosIVA)
    {

      if (toDatosIVA._Suplido && !_oControlSuplidos.Contains(toDatosIVA._Factura))
      {
        _oControlSuplidos.Add(toDatosIVA._Factura);

        //Add Importe Total
        tnTotalFactura = tnTotalFactura + toDatosIVA._ImporteSuplido;

        //No Sujeta
        toDesglose.AddNoSujeta(new DetalleNoSujetaCom()
        {
          Importe = _oLibroFactuCert._ToXML._Importe(toDatosIVA._ImporteSuplido),
          CausaNoSujecion = CausaNoSujetaEnum.Art72Ley372012
        });
      }

    }

    /// <summary>
    /// Returns true when the operation is "nacional" without foreign treatment, or the client is
    /// NIFIVA with _ComunitarioCliente 3, or the row is in "DEV_OP" with a domestic client whose
    /// NIF does not start with "N". A "DEV_OP" row also needs a client that is neither intra- nor
    /// extra-community and a NIF that does not start with "N". For example, "Nacional", client 1,
    /// NIF "B1", 21% and no "DEV_OP" gives true, while client 2 at 21% gives false.
    /// </summary>
    private bool TipoOperacionDesgloseFactura(ILibroFila toLibroFila)
    {
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      string lcTipoOperacion = loDatosIVA._TipoOperacion;
      int lnCliPro = loDatosIVA._ComunitarioCliente;
      bool llIntraCom = lnCliPro == 2;
      bool llExtraCom = lnCliPro == 3;
      bool llNacional = lnCliPro == 1;
      bool llIVARetenido = TipoIVAConfiguracion303_DEV_OP(((IDatosIVA)toLibroFila)._TipoIVA);
      return ((lcTipoOperacion.ToLower().Contains("nacional") && !OperacionTratamientoNacionalDesgloseTipoOperacion(toLibroFila)) ||
              (loDatosIVA._TipoIdentificacion == TipoIdentificacionFiscal.NIFIVA && loDatosIVA._ComunitarioCliente == 3) ||
              (llIVARetenido && llNacional && !toLibroFila._NIF.StartsWith("N"))) &&
          (!llIVARetenido || (!(llIntraCom || llExtraCom) && (!llNacional || !toLibroFila._NIF.StartsWith("N"))));
    }

    /// <summary>
    /// Treats any exception raised while reading the breakdown chain, such as a missing Factura or
    /// TipoDesglose, the same as a null breakdown.
    /// </summary>
    private bool IsNullItem_DesgloseFactura(Interfaces140.Entities.ComModel.Invoice.IIngresoSinSGCom toDetalleEmitida)
    {

      bool llItemIsNull = false;
      try
      {
        if (toDetalleEmitida.Factura.TipoDesglose.Item_DesgloseFactura == null)
          llItemIsNull = true;
      }
      catch (Exception)
      {
        llItemIsNull = true;
      }

      return llItemIsNull;
    }

    /// <summary>
    /// Returns true for clients with an "N" NIF or intra- or extra-community clients, when the row
    /// has a positive VAT rate or a "DEV_IS" type. Such rows leave the invoice breakdown in
    /// TipoOperacionDesgloseFactura.
    /// </summary>
    private bool OperacionTratamientoNacionalDesgloseTipoOperacion(ILibroFila toLibroFila)
    {
      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      int lnCliPro = loDatosIVA._ComunitarioCliente;
      bool llIntraCom = lnCliPro == 2;
      bool llExtraCom = lnCliPro == 3;
      return (((!string.IsNullOrWhiteSpace(toLibroFila._NIF) && toLibroFila._NIF.StartsWith("N")) ||
               llIntraCom || llExtraCom) && (loDatosIVA._PorcenIVA > 0M || TipoIVAConfiguracion303_DEV_IS(loDatosIVA._TipoIVA)));
    }

    /// <summary>
    /// Appends to an existing not-subject list, or starts one as a single-element array when none
    /// exists yet.
    /// </summary>
    private void DatosXMLFilasAltasDesgloseFacturaNoSujeta(ref Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom toDesgloseFacturaCom, ILibroFila toLibroFila)
    {

      DetalleNoSujetaCom loArt0NoSujeta = NewDetalleNoSujetaCom(toLibroFila);
      if (toDesgloseFacturaCom.NoSujeta != null)
      {
        toDesgloseFacturaCom.AddNoSujeta(loArt0NoSujeta);
      }
      else
      {
        toDesgloseFacturaCom.NoSujeta = new Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom[] { loArt0NoSujeta };
      }

    }

    /// <summary>
    /// The not-subject amount is the row's _Importe, and the cause comes from the row's VAT data.
    /// </summary>
    private DetalleNoSujetaCom NewDetalleNoSujetaCom(ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      CallaBex.Batuz.Interfaces.Entities.CausaNoSujetaEnum loCausa140 = _oLibroFactuCert._ToXML._CausaNoSujeta(loDatosIVA);

      return new DetalleNoSujetaCom()
      {
        CausaNoSujecion = loCausa140,
        Importe = _oLibroFactuCert._ToXML._Importe(toLibroFila._Importe)
      };

    }


    /// <summary>
    /// Exempt rows are merged by cause: the existing BaseImponible text is parsed back and the
    /// row's base is added, so "100.00" plus 50 becomes 150. Non-exempt rows are grouped by
    /// TipoNoExenta, adding one VAT line to the first matching entry or creating a new entry.
    /// </summary>
    private void DatosXMLFilasAltasDesgloseFacturaSujeta(ref Interfaces140.Entities.ComModel.Invoice.ISujetaCom toSujetaCom, ILibroFila toLibroFila, bool tlIVAExento)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      if (tlIVAExento)
      {
        CausaExencionEnum loCausa = _oLibroFactuCert._ToXML._CausaSujetaExenta(loDatosIVA._CausaOperacionSujeta);

        bool llNuevoRegExentaEncontrado = toSujetaCom.Exenta == null;

        if (!llNuevoRegExentaEncontrado)
        {
          var loListaExenta = toSujetaCom.Exenta.AsEnumerable().Where(n => n.CausaExencion == loCausa).ToList();
          llNuevoRegExentaEncontrado = loListaExenta == null || loListaExenta.Count <= 0;
          if (!llNuevoRegExentaEncontrado)
          {
            loListaExenta[0].BaseImponible = _oLibroFactuCert._ToXML._Importe(ConvertStringToDecimal(loListaExenta[0].BaseImponible) + toLibroFila._Base);
          }
        }

        if (llNuevoRegExentaEncontrado)
        {
          var loArt0010No = NewDetalleExentaCom(toLibroFila);
          toSujetaCom.AddExenta(loArt0010No);
        }
      }
      else
      {
        TipoOperacionSujetaNoExentaEnum loTipoOperacionSujetaNoExenta = TipoOperacionSujetaNoExenta(toLibroFila);
        Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom loArt0NoExenta;

        if (toSujetaCom.NoExenta != null)
        {
          //Comprobar que ya existe el detalle detra de las fefctuadas, si ya existe le añado la linea
          var loListaNoExenta = toSujetaCom.NoExenta.AsEnumerable().Where(n => n.TipoNoExenta == loTipoOperacionSujetaNoExenta).ToList();
          if (loListaNoExenta != null && loListaNoExenta.Count > 0)
          {
            var loDetNoExenta = loListaNoExenta.First();

            var loIVACom = NewDetalleIVACom(toLibroFila);

            loDetNoExenta.AddDesgloseIVA(loIVACom);
          }
          else
          {
            loArt0NoExenta = NewDetalleNoExentaCom(toLibroFila);

            toSujetaCom.AddNoExenta(loArt0NoExenta);
          }
        }
        else
        {
          loArt0NoExenta = NewDetalleNoExentaCom(toLibroFila);

          toSujetaCom.AddNoExenta(loArt0NoExenta);
        }
      }
    }

    private DetalleExentaCom NewDetalleExentaCom(ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      CausaExencionEnum loCausa = _oLibroFactuCert._ToXML._CausaSujetaExenta(loDatosIVA._CausaOperacionSujeta);

      return new DetalleExentaCom()
      {
        CausaExencion = loCausa,
        BaseImponible = _oLibroFactuCert._ToXML._Importe(toLibroFila._Base)
      };
    }

    /// <summary>
    /// Defaults to no reverse charge. A VAT type listed under "DEV_IS" switches it to reverse
    /// charge.
    /// </summary>
    private TipoOperacionSujetaNoExentaEnum TipoOperacionSujetaNoExenta(ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;
      TipoOperacionSujetaNoExentaEnum loTipoOperacionSujetaNoExenta = TipoOperacionSujetaNoExentaEnum.SinIrpfSinInversionDelSujetoPasivo;
      if (TipoIVAConfiguracion303_DEV_IS(loDatosIVA._TipoIVA))
        loTipoOperacionSujetaNoExenta = TipoOperacionSujetaNoExentaEnum.SinIrpfConInversionDelSujetoPasivo;

      return loTipoOperacionSujetaNoExenta;
    }

    /// <summary>
    /// One VAT line per row, always marked as not under equivalence surcharge. Surcharge rate and
    /// quota are sent when _PorcenRec is positive, or when _RecargoCliPro and _IVASujetoCero are
    /// both set.
    /// </summary>
    private Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom NewDetalleIVACom(ILibroFila toLibroFila)
    {

      IDatosIVA loDatosIVA = (IDatosIVA)toLibroFila;

      var llEsCuotaRecargo = loDatosIVA._RecargoCliPro && loDatosIVA._IVASujetoCero;
      Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom loArt0_Detalle = new DetalleIVACom()
      {
        BaseImponible = _oLibroFactuCert._ToXML._Importe(loDatosIVA._Base),
        TipoImpositivo = _oLibroFactuCert._ToXML._Importe((loDatosIVA._PorcenIVA)),
        CuotaImpuesto = _oLibroFactuCert._ToXML._Importe(loDatosIVA._IVA),
        OperacionEnRecargoDeEquivalenciaORegimenSimplificado = SiNoEnum.No,
        OperacionEnRecargoDeEquivalenciaORegimenSimplificadoSpecified = true
      };

      if (loDatosIVA._PorcenRec > 0M || llEsCuotaRecargo)
      {
        loArt0_Detalle.TipoRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(loDatosIVA._PorcenRec);
        loArt0_Detalle.CuotaRecargoEquivalencia = _oLibroFactuCert._ToXML._Importe(loDatosIVA._Recargo);
      }

      return loArt0_Detalle;
    }

    /// <summary>
    /// Every new non-exempt entry starts with the VAT line of the row that created it.
    /// </summary>
    private DetalleNoExentaCom NewDetalleNoExentaCom(ILibroFila toLibroFila)
    {
      DetalleNoExentaCom loArt0NoExenta = new DetalleNoExentaCom()
      {
        TipoNoExenta = TipoOperacionSujetaNoExenta(toLibroFila)
      };

      Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom loDetIVACol = NewDetalleIVACom(toLibroFila);

      loArt0NoExenta.AddDesgloseIVA(loDetIVACol);

      return loArt0NoExenta;
    }

    /// <summary>
    /// Trims every row's invoice number in place, then orders by exercise and invoice. It returns
    /// one row per pair, carrying the latest issue date. Empty input returns an empty list.
    /// </summary>
    private List<ILibroFila> AgruparFacturas(List<ILibroFila> tlstFilas)
    {
      List<ILibroFila> loListaAgrupada = new List<ILibroFila>();
      tlstFilas.AsEnumerable().ToList().ForEach(fil => fil._Factura = fil._Factura.Trim());

      IEnumerable<DatosIVABase> loListaBase = tlstFilas.AsEnumerable().OrderBy(regFila => regFila._Ejercicio).ThenBy(regFila => regFila._Factura).GroupBy(max => new
      {
        _Ejercicio = max._Ejercicio,
        _Factura = max._Factura
      }).Select(nregnewFila => new DatosIVABase
      {
        _Ejercicio = nregnewFila.Key._Ejercicio,
        _Factura = nregnewFila.Key._Factura,
        _FechaExpedicion = nregnewFila.Max(max => max._FechaExpedicion)
      });

      if (loListaBase != null && loListaBase.Count() > 0)
        loListaAgrupada = loListaBase.ToList<ILibroFila>();
      return loListaAgrupada;
    }

    /// <summary>
    /// Applies only when the invoice has 0% rows with _IVASujetoCero, rows with a non-zero rate,
    /// and no "DEV_IS" row. In that case it sends one VAT line with the first rated row's rate,
    /// summed bases and quotas, and resets the total to the invoice's base plus VAT. For example,
    /// 21% on base 100 with quota 21 plus a 0% base of 50 gives rate 21, base 100 and quota 21.
    /// </summary>
    private void GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref Interfaces140.Entities.ComModel.Invoice.ISujetaCom loDetIVA, ref bool tlSaltarLineas, List<ILibroFila> toLineas, ref decimal tnTotalFactura)
    {
      Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom loDetNoExen = new DetalleNoExentaCom();
      Interfaces140.Entities.ComModel.Invoice.IDetalleIVACom loDetalleIVA = new DetalleIVACom();

      var lstInversionSujetoPasivo = toLineas.Where(l => ((DatosIVABase)l)._SII_IVA303_417 == "DEV_IS");
      var lstNoSujeta = toLineas.Where(l => ((DatosIVABase)l)._PorcenIVA == 0 && ((DatosIVABase)l)._IVASujetoCero);
      var lstSujeta = toLineas.Where(l => ((DatosIVABase)l)._PorcenIVA != 0);
      var llTieneInversionSujecion = lstInversionSujetoPasivo != null && lstInversionSujetoPasivo.Count() > 0;

      if (lstNoSujeta != null && lstNoSujeta.Count() > 0 && lstSujeta != null && lstSujeta.Count() > 0 && !llTieneInversionSujecion)
      {
        var loNoSujeta = (DatosIVABase)lstSujeta.FirstOrDefault();

        loDetalleIVA.TipoImpositivo = _oLibroFactuCert._ToXML._Importe(loNoSujeta._PorcenIVA);
        loDetalleIVA.BaseImponible = _oLibroFactuCert._ToXML._Importe(lstSujeta.Sum(l => l._Base));
        loDetalleIVA.CuotaImpuesto = _oLibroFactuCert._ToXML._Importe(lstSujeta.Sum(l => l._IVA));

        tnTotalFactura = _oLibroFactuCert._ObtenerTotalCampoFactura(toLineas, loNoSujeta, "base") + _oLibroFactuCert._ObtenerTotalCampoFactura(toLineas, loNoSujeta, "iva");
        // Stops the caller from adding the invoice's remaining rows, which are already covered by
        // the summed line.
        tlSaltarLineas = true;
      }
      else
      {
        // In any other case a single VAT line with base 0 is added.
        loDetalleIVA.BaseImponible = _oLibroFactuCert._ToXML._Importe(0);
      }

      loDetNoExen.AddDesgloseIVA(loDetalleIVA);
      loDetIVA.AddNoExenta(loDetNoExen);
    }


  }
}
