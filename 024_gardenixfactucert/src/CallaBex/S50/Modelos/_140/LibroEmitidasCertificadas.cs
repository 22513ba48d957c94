/*
 * Defines the grid columns and builds the XML request objects for issued certified invoices in the
 * 140 model, covering both registrations and annulations. The grid mixes base columns with columns
 * from _oLibroFactuCert, and a configuration flag decides whether the device number column
 * appears. For each kind of request, a header method creates the object, then a rows method fills
 * it with one detail per row. Registration details carry a TicketBai signature plus an income
 * detail built from the _EOS entries. Annulation details carry only an annulation signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;

using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;

using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;

using gardenix.factucert;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using gardenix.factucert.Negocio.Interficies;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.S50.Modelos._140
{
    /// <summary>
    /// Extends _240.LibroEmitidasCertificadas and overrides only the column layout and the XML
    /// building for registrations and annulations.
    /// </summary>
    public class LibroEmitidasCertificadas : _240.LibroEmitidasCertificadas
    {
        #region Declaraciones de variables

        /// <summary>
        /// Set only by the constructor that takes a model, so it stays null after the parameterless
        /// constructor.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;

        #endregion Declaraciones de variables

        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroEmitidasCertificadas() : base() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroEmitidasCertificadas(IModeloFiscalLibros toModeloFiscalLibros)
            :
            base(toModeloFiscalLibros)
        {
            // Casts the model held in the base field, so any model that is not a
            // ModeloFiscalLibrosFactucertBase makes construction throw InvalidCastException.
            _oModeloFiscalCert = (ModeloFiscalLibrosFactucertBase)this._oModeloFiscalLibros;
        }

        #endregion Constructores

        #region Implementación de métodos virtuales

        #region Columnas

        /// <summary>
        /// Columns are added in display order, so moving a call here moves the column in the grid.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            base._ColumnaSeleccion(); //Seleccion



            base._ColumnaEstado();
            base._ColumnaTipoEnvio();
            
            base._ColumnaEstadoAEAT();
            base._ColumnaIncidencia();
            base._ColumnaProximoEnvio();

            base._ColumnaTipoDocumento();
            // With the null-conditional calls, the _oLibroFactuCert columns are skipped when it is
            // null, while the base columns are still added.
            _oLibroFactuCert?._ColumnaNumeroDocumento();
            base._ColumnaNumeroFacturaExpedicion();
            _oLibroFactuCert?._ColumnaEpigrafe();

            // The device number column is added only when the _Enc_Disp configuration flag is
            // true.
            if (FACTUCERT._FactuCertConfig._Enc_Disp) _oLibroFactuCert?._ColumnaNumeroDispositivo();

            base._ColumnaFechaExpedicion();
            _oLibroFactuCert?._ColumnaHoraExpedicion();
            base._ColumnaCodigo();
            base._ColumnaNombreRazonSocial();
            base._ColumnaImporte();
        }
        #endregion Columnas
        #region XML
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var oDatosFacturasEmitidas = new Ingresos_ConfacturaConSGCom();

            var lTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            oDatosFacturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, 0, 0, lTipoOperacion, tnEjercicio);

            return oDatosFacturasEmitidas;
        }

        protected override bool _DatosXMLFilasAltas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            // Rejects any object not built by _DatosXMLCabeceraAltas, returning false without
            // touching the rows.
            if (!(toDatosFacturasEmitidas is IIngresos_ConfacturaConSGCom))
            {
                return false;
            }

            var oDatosFacturasEmitidas = (IIngresos_ConfacturaConSGCom)toDatosFacturasEmitidas;
            IIngresoConSGCodificadoCom[] laDetallesFacturasEmitidas = null;

            int lnCantidad = tlstFilas.Count;
            int lnContador = 0;
            // The array is sized to the row count, and lnContador fills it in the same order as
            // tlstFilas.
            laDetallesFacturasEmitidas = new IngresoConSGCodificadoCom[lnCantidad];
            foreach (ILibroFila item in tlstFilas)
            {
                // Each row must implement ILibroFilaFactucert, or this cast throws.
                var oLibroFilaCert = (ILibroFilaFactucert)item;
                IIngresoConSGCodificadoCom oDetalleEmitida = new IngresoConSGCodificadoCom
                {
                    TicketBai = this._FirmaTicketBai(item)
                };
                // The income detail is attached after the signature, on the same detail object.
                this.DatosXMLAddDetalleRenta(ref oDetalleEmitida, item);

                laDetallesFacturasEmitidas[lnContador] = oDetalleEmitida;
                lnContador++;
            }

            // Assigning the array replaces any Ingresos already on the object.
            oDatosFacturasEmitidas.Ingresos = laDetallesFacturasEmitidas;

            return true;
        }

        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var oDatosFacturasEmitidas = new Ingresos_ConfacturaConSG_AnulCom();

            var lTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            oDatosFacturasEmitidas.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, 0, 0, lTipoOperacion, tnEjercicio);
            

            return oDatosFacturasEmitidas;
        }

        protected override bool _DatosXMLFilasBajas(ref object toDatosFacturasEmitidas, List<ILibroFila> tlstFilas)
        {
            // Mirrors the registration check, accepting only the annulation object built by
            // _DatosXMLCabeceraBajas.
            if (!(toDatosFacturasEmitidas is IIngresos_ConfacturaConSG_AnulCom))
            {
                return false;
            }

            var oDatosFacturasEmitidas = (IIngresos_ConfacturaConSG_AnulCom)toDatosFacturasEmitidas;
            IAnulacionFacturaConSGCom[] laDetallesFacturasEmitidas = null;

            int lnCantidad = tlstFilas.Count;
            int lnContador = 0;
            laDetallesFacturasEmitidas = new AnulacionFacturaConSGCom[lnCantidad];
            foreach (ILibroFila item in tlstFilas)
            {
                var oLibroFilaCert = (ILibroFilaFactucert)item;
                // Annulation details carry only the signature, requested with the annulation flag
                // set to true.
                var oDetalleEmitida = new AnulacionFacturaConSGCom
                {
                    AnulacionTicketBai = this._FirmaTicketBai(item, true)
                };

                laDetallesFacturasEmitidas[lnContador] = oDetalleEmitida;
                lnContador++;
            }

            oDatosFacturasEmitidas.Ingresos = laDetallesFacturasEmitidas;

            return true;
        }

        private void DatosXMLAddDetalleRenta(ref IIngresoConSGCodificadoCom toDetalleEmitida, ILibroFila toLibroFila)
        {
            // The row must also be a DatosIVAFactucert, or this cast throws.
            var loDatosIVA = (DatosIVAFactucert)toLibroFila;
            var lbIngresoAComputarIRPFDiferenteBaseImpoIVA = false;
            decimal lnBaseTotal = 0.0m;
            var lcImporteIngresoIRPF = "";

            // When _EOS is null or empty, the flag stays false and no IRPF amount is produced.
            if (this._EOS != null && this._EOS.Count() > 0)
            {
                // Sums _Base over the _EOS entries whose invoice matches this row, ignoring
                // trailing spaces. For example, entries of 100 and 50 for "A1  " and a _BaseCert
                // of 120 give a total of 150, so the flag becomes true and the amount is formatted
                // with 2 decimals. A total of 0 leaves the flag false.
                lnBaseTotal = this._EOS.Where(iva => iva._Factura.TrimEnd() == loDatosIVA._Factura.TrimEnd()).Sum(x => x._Base);
                lbIngresoAComputarIRPFDiferenteBaseImpoIVA = lnBaseTotal != 0 && loDatosIVA._BaseCert != lnBaseTotal;
                lcImporteIngresoIRPF = _oLibroFactuCert._ToXML._Importe(lnBaseTotal, 2);
            }

            // CriterioCobrosYPagos is always sent as No, while the IRPF flag is marked as
            // specified only when it is Si.
            var loDetalleRentaIngresosCom = new DetalleRentaIngresosCom
            {
                Epigrafe = loDatosIVA._Epigrafe,
                IngresoAComputarIRPFDiferenteBaseImpoIVA = lbIngresoAComputarIRPFDiferenteBaseImpoIVA ? CallaBex.Batuz.Interfaces.Entities.SiNoEnum.Si : CallaBex.Batuz.Interfaces.Entities.SiNoEnum.No,
                IngresoAComputarIRPFDiferenteBaseImpoIVASpecified = lbIngresoAComputarIRPFDiferenteBaseImpoIVA,
                CriterioCobrosYPagos = CallaBex.Batuz.Interfaces.Entities.SiNoEnum.No,
                CriterioCobrosYPagosSpecified = true
            };

            // ImporteIngresoIRPF is written only when the IRPF base differs from the certified
            // base.
            if (lbIngresoAComputarIRPFDiferenteBaseImpoIVA)
            {
                loDetalleRentaIngresosCom.ImporteIngresoIRPF = lcImporteIngresoIRPF;
            }

            toDetalleEmitida.AddRenta(loDetalleRentaIngresosCom);
        }
        #endregion XML

        #endregion Implementación de métodos virtuales
    }
}
