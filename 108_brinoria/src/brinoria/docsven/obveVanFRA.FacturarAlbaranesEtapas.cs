/*
 * Groups the stages of turning a set of sales delivery notes (albaranes) into one sales invoice
 * with its accounting entry, payment forecasts, optional collection posting and RECC register
 * update. Stages share two pieces of state: the invoice generator in _oGeneradorFactura, created
 * by FacturarAlbaranes_Inicio, and the delivery notes in _ListaAlbaranesVenta, which
 * FacturarAlbaranes_ConfigurarGenerador loads from their keys and passes to the generator. Inicio
 * has to run before any later stage, because those stages dereference the generator without
 * creating it. FacturarAlbaranes_Salida_Normal nulls the generator and empties the list, so
 * FacturarAlbaranes_Final and the abnormal exit call it as their last step. Stages report failure
 * by returning false, with the reason usually in _Mensaje_Error or in the generator's own message.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.cliente;
using brinoria.docventatpv;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region***************************************** FacturarAlbaranes *********************************************************************************

        /// <summary>
        /// Ejecuta las tareas previas a la Facturación 'Repetir Factura'
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_Repefac_TareasPrevias()
        {
            // Builds the invoice number used in messages and in the deletion call. With invoice
            // series enabled, the letter goes before the number right-aligned to 8 characters, so
            // _Letra "A" and _Numero "123" give "A     123".
            string factura = _Numero;
            if (_ll_SerFact)
            {
                factura = _Letra + factura.Trim().PadLeft(8);
            }
            //Controles

            if (string.IsNullOrWhiteSpace(_Asi))
            {
                // An empty _Asi means no accounting entry exists for the invoice, so there is
                // nothing to undo and the repetition can go ahead.
                return true;
            }
            // A maturity with an entry, a bank or the _Asiento flag set counts as already
            // collected, and any one of them blocks the repetition.
            if (_Vencimientos.Where(x => !string.IsNullOrWhiteSpace(x._Asi) || !string.IsNullOrWhiteSpace(x._Banco) || x._Asiento).Count() > 0)
            {
                _Mensaje_Error = "Hay previsiones cobradas de la factura " + factura.Trim() + ", no se puede repetir la factura.";
                return false;
            }


            //Eliminar
            Obtener_Datos_Retencion_FraExist();

            // Removes the existing invoice data before it is generated again. On failure, any
            // message already in _Mensaje_Error is kept ahead of the repetition message, separated
            // by a blank line.
            if (!_Delete_InfoFacturaBd(factura, false, false))
            {
                _Mensaje_Error = (!string.IsNullOrWhiteSpace(_Mensaje_Error) ? _Mensaje_Error + Environment.NewLine + Environment.NewLine : "") + "No se puede realizar la repetición de la factura de venta " + factura.Trim() + ".";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Ejecuta las tareas iniciales de Facturar
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_Inicio()
        {
            // Creates a fresh generator on every call and clears its error text, so nothing
            // carries over from a previous invoicing run.
            bool blnOk = true;

            try
            {
                //Meter en el generador los datos de los albaranes
                _oGeneradorFactura = new AsientosFacturasVentaGenerador();
                _oGeneradorFactura._Error_Message = "";
                // The add-on start hook runs after the generator exists, so add-ons can read or
                // adjust it before the remaining settings are applied.
                _Addons_Acciones_InicioFactura();
                _oGeneradorFactura._NoRecalcularTotales = true;   // Nunca volver a recalcular totales aqui o se liara con el traspaso de campos y el resto
                // Removing the handler before adding it keeps exactly one subscription to the
                // generator's property changes.
                _oGeneradorFactura.PropertyChanged -= _oGeneradorFactura_PropertyChanged;
                _oGeneradorFactura.PropertyChanged += _oGeneradorFactura_PropertyChanged;
            }
            catch (Exception ex)
            {
                blnOk = false;
                _Mensaje_Error = ex.Message;
                // On an exception the generator is left null. The later stages assume it exists,
                // so they must not run after this method returns false.
                _oGeneradorFactura = null;
                DB.Registrar_Error(ex);
            }


            return blnOk;
        }


        /// <summary>
        /// Ejecuta las tareas de la configuración del generador para la Facturación de Albaranes
        /// </summary>
        /// <param name="tlstAlbaranes">Albaranes a facturar</param>
        /// <param name="tcFactura">Número de factura a volver</param>
        /// <param name="tlVencimPorFechaOperacion">Si se espera mostrar la generación de vencimientos por fecha de operación</param>
        /// <param name="tnCambio">Cambio para la divisa del factura, debe coincidir con la divisa del albarán.</param>
        /// <param name="tcSerieFra">Serie de facturas para los albaranes</param>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        [ExcludeFromCodeCoverage]
        private bool FacturarAlbaranes_ConfigurarGenerador(List<string> tlstAlbaranes, ref string tcFactura, bool tlVencimPorFechaOperacion, decimal? tnCambio = null, string tcSerieFra = "")
        {
            // Requires the generator from FacturarAlbaranes_Inicio and a value in
            // _Cabecera._FechaFac. Any exception, such as a missing date or an empty key list, is
            // caught, logged and turned into a false result with the message in _Mensaje_Error.
            bool blnOk = true;


            //--------------
            try
            {

                //Meter en el generador los datos de los albaranes
                _oGeneradorFactura._LinkForm = true;
                _oGeneradorFactura._ModoGenerador = AsientosFacturasGenerador.ModoGenerador.FacturacionAlbaranes;
                _oGeneradorFactura._ModoRepeticionFactura = _llRepeticionFactura;
                _oGeneradorFactura._ModoFacturaTickets = _llFacturaTicket;
                _oGeneradorFactura._FacturaRectificativa = _llFacturaRectificativa;

                //Si el Guid de la factura esta vacio, lo generamos por defecto.
                if (string.IsNullOrWhiteSpace(_GuidFactura))
                {
                    // The GUID is created only when empty, so repeated configuration of the same
                    // document keeps the same identifier.
                    _GuidFactura = Guid.NewGuid().ToString().Trim();
                }
                // Asiento date and invoice date both come from the header's invoice date.
                _oGeneradorFactura._GuidFactura = _GuidFactura;
                _oGeneradorFactura._Fecha_Asiento = _Cabecera._FechaFac.Value;
                _oGeneradorFactura._Fecha_Factura = _Cabecera._FechaFac.Value;

                string tcCliPro = "";
                // The note list is rebuilt from scratch. Each key holds the note number in its
                // first 10 characters and the letter in the next 2, so "0000001234AB" loads number
                // "0000001234" with letter "AB". A key shorter than 12 characters throws.
                _ListaAlbaranesVenta.Clear();
                foreach (string tcClave in tlstAlbaranes)
                {
                    obveVanTPV oDocVenta = new obveVanTPV();
                    oDocVenta._Addons.Clear();     //protección porque no se despachan bien los Addons al Liberar el objeto y falla el proceso.
                    oDocVenta._Load(_cEmpresa, tcClave.Substring(0, 10), tcClave.Substring(10, 2), "GESTION");
                    // Each note's delivery amounts in its own currency are added to
                    // _EntregasAlbaranes. The generator is new from Inicio, so this total covers
                    // only the notes loaded here.
                    _ListaAlbaranesVenta.Add(oDocVenta);
                    //Cálculo de _EntregasAlbaranes
                    _oGeneradorFactura._EntregasAlbaranes += oDocVenta._Entregas.Sum(x => x._ImporteDiv);
                }
                // The customer comes from the first note. An empty key list makes this index throw
                // and fail the stage.
                tcCliPro = _ListaAlbaranesVenta[0]._Cabecera._CliFinal;
                // An operation date in the additional invoice data takes priority. Otherwise the
                // latest note date is used, unless the header marks a different operation date, in
                // which case the header date is used.
                if (_oDatosAdicionalesFactura != null && _oDatosAdicionalesFactura._DatosGenerales != null && _oDatosAdicionalesFactura._DatosGenerales._FechaOperacion != null)
                {
                    _oGeneradorFactura._Fecha_Operacion = Convert.ToDateTime(_DatosAdicionalesFactura._DatosGenerales._FechaOperacion);
                }
                else
                {
                    _oGeneradorFactura._Fecha_Operacion = (!_Cabecera._DiferenteFechaOperacion) ? _ListaAlbaranesVenta.Max(x => x._Cabecera._Fecha) : _oGeneradorFactura._Fecha_Operacion = _Cabecera._Fecha;
                }
                Cliente oCliente = _ListaAlbaranesVenta[0]._Cabecera._oCliente;

                // With no final customer on the first note, the invoice goes to the customer's
                // designated invoicing customer, or to the customer's own code when that is blank.
                if (string.IsNullOrWhiteSpace(tcCliPro))
                {
                    _oGeneradorFactura._CliPro = (string.IsNullOrWhiteSpace(oCliente._ClienteFactura) ? oCliente._Codigo : oCliente._ClienteFactura);
                }
                else
                {
                    _oGeneradorFactura._CliPro = tcCliPro;
                }

                //Retención
                if (_oGeneradorFactura._Retencion && _oGeneradorFactura._TipoRetFiscNoFisc == AsientosFacturasGenerador.TipoRetencionFiscNoFisc.NoFiscal)
                {
                    // For non-fiscal retention, the percentage comes from the first note header. A
                    // zero percentage switches retention off.
                    if (_ListaAlbaranesVenta[0]._Cabecera._TpcRetNoFi != 0)
                    {
                        _oGeneradorFactura._PrcRetencion = _ListaAlbaranesVenta[0]._Cabecera._TpcRetNoFi;
                    }
                    else
                    {
                        _oGeneradorFactura._Retencion = false;
                    }
                }
                else
                {
                    // When repeating an invoice, the retention settings are restored from the
                    // saved _RepefacCondiRetencion row and always marked Fiscal. A true modo_ret
                    // means retention on the base, false means on the total.
                    if (_llRepeticionFactura)
                    {
                        _oGeneradorFactura._Retencion = Convert.ToBoolean(_RepefacCondiRetencion["hayretencion"]);
                        _oGeneradorFactura._TipoRetFiscNoFisc = AsientosFacturasGenerador.TipoRetencionFiscNoFisc.Fiscal;
                        _oGeneradorFactura._PrcRetencion = Convert.ToDecimal(_RepefacCondiRetencion["retencion"]);
                        _oGeneradorFactura._Retencion_Codigo = Convert.ToString(_RepefacCondiRetencion["codigo_ret"]);
                        _oGeneradorFactura._RetencionSobreBase = Convert.ToBoolean(_RepefacCondiRetencion["modo_ret"]);
                        _oGeneradorFactura._RetencionSobreTotal = !Convert.ToBoolean(_RepefacCondiRetencion["modo_ret"]);
                        _oGeneradorFactura._Retencion_Cuenta = Convert.ToString(_RepefacCondiRetencion["cta_re_sop"]);
                        _oGeneradorFactura._RepefacCondiRetencion = _RepefacCondiRetencion;
                    }
                    else if (_oGeneradorFactura._Retencion && _oGeneradorFactura._TipoRetFiscNoFisc == AsientosFacturasGenerador.TipoRetencionFiscNoFisc.Fiscal)
                    {
                        // For fiscal retention, percentage and mode come from the first note's
                        // footer. A zero percentage switches retention off and clears the code and
                        // account.
                        _oGeneradorFactura._PrcRetencion = _ListaAlbaranesVenta[0]._Pie._RetencionPorcen;
                        _oGeneradorFactura._RetencionSobreBase = _ListaAlbaranesVenta[0]._Pie._RetencionModo == Cliente.TipoRetencion.SobreBase;
                        _oGeneradorFactura._RetencionSobreTotal = _ListaAlbaranesVenta[0]._Pie._RetencionModo == Cliente.TipoRetencion.SobreFactura;
                        if (_oGeneradorFactura._PrcRetencion == 0)
                        {
                            _oGeneradorFactura._Retencion = false;
                            _oGeneradorFactura._Retencion_Codigo = "";
                            _oGeneradorFactura._Retencion_Cuenta = "";
                        }
                    }
                }

                //Según el parámetro funcionamiento por factura normal y si no se ha determinado por parámetros COMBA
                if (string.IsNullOrWhiteSpace(tcFactura))
                {
                    // A new number is requested only when the caller gave none. The series is
                    // passed only if series are enabled and tcSerieFra is not blank. The type
                    // argument is 1 for a corrective invoice, 2 for a ticket invoice and 0
                    // otherwise, with corrective checked first.
                    tcFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(_lcEmpresa, _ll_SerFact & !string.IsNullOrWhiteSpace(tcSerieFra) ? tcSerieFra : "", _FacturaRectificativa ? 1 : (_FacturaTicket ? 2 : 0));

                    if (string.IsNullOrWhiteSpace(tcFactura))
                    {
                        _Mensaje_Error = "Problema en la obtención del nº de factura " + (_ll_SerFact & !string.IsNullOrWhiteSpace(tcSerieFra) ? "para la serie de facturas '" + tcSerieFra + "'" : "") + ".";
                        return false;
                    }
                    else
                    {
                        if (_ll_SerFact && !string.IsNullOrWhiteSpace(tcSerieFra))
                        {
                            // The series is prefixed to the returned number, so series "B" with
                            // number "00000045" gives "B00000045". Through the ref parameter the
                            // caller also receives the final number.
                            tcFactura = tcSerieFra + tcFactura;
                        }
                    }
                }
                _oGeneradorFactura._Factura = tcFactura;

                if (!_FacturaTicket)
                {
                    // Not for ticket invoices. For the generic "varios" customer or a cash
                    // customer, the name and tax id come from the first note's cash data. The
                    // credit-side description always carries the name, and the debit side carries
                    // it only when _lDesLrgAsi is set. For example, invoice "A 12" gives "N/ FRA.
                    // [A 12]".
                    if ((oCliente._Codigo == _lcClivarios) || oCliente._ClienteContado)
                    {
                        _oGeneradorFactura._NombreCliProVarios = _ListaAlbaranesVenta[0]._Cabecera._DatosContado._Nombre;
                        _oGeneradorFactura._CifCliProVarios = _ListaAlbaranesVenta[0]._Cabecera._DatosContado._Cif;
                        if (!_lDesLrgAsi)
                        {
                            _oGeneradorFactura._Definicion_Debe = "N/ FRA. [" + tcFactura.Trim() + "]";
                        }
                        else
                        {
                            _oGeneradorFactura._Definicion_Debe = "N/ FRA. [" + tcFactura.Trim() + "] " + _oGeneradorFactura._NombreCliProVarios.Trim();
                        }
                        _oGeneradorFactura._Definicion_Haber = "N/ FRA. [" + tcFactura.Trim() + "] " + _oGeneradorFactura._NombreCliProVarios.Trim();
                    }
                }


                _oGeneradorFactura._Recc = _ListaAlbaranesVenta[0]._Cabecera._Recc;

                string tcDivisa = "";
                decimal tnCamb = 0;
                // The currency is that of the most recent note by date among those with a currency
                // set, falling back to the company currency when none has one.
                tcDivisa = _ListaAlbaranesVenta.Where(x => !string.IsNullOrWhiteSpace(x._Cabecera._Divisa)).OrderBy(x => x._Cabecera._Fecha).Select(x => x._Cabecera._Divisa).LastOrDefault();
                if (string.IsNullOrWhiteSpace(tcDivisa))
                {
                    tcDivisa = _lcMonedaEmpresa;
                }
                if (!tnCambio.HasValue)
                {
                    // An explicit tnCambio wins. Otherwise the rate comes from the most recent
                    // note that has both a currency and a non-zero rate, and a resulting 0 becomes
                    // 1.
                    tnCamb = _ListaAlbaranesVenta.Where(x => !string.IsNullOrWhiteSpace(x._Cabecera._Divisa) && x._Cabecera._Cambio != 0).OrderBy(x => x._Cabecera._Fecha).Select(x => x._Cabecera._Cambio).LastOrDefault();
                }
                else
                {
                    tnCamb = tnCambio.Value;
                }
                if (tnCamb == 0)
                {
                    tnCamb = 1;
                }

                _oGeneradorFactura._Divisa = tcDivisa;
                // Reads the property back and fails if it does not hold the currency just
                // assigned, keeping any message already set.
                if (_oGeneradorFactura._Divisa != tcDivisa)
                {
                    if (string.IsNullOrWhiteSpace(_Mensaje_Error))
                    {
                        _Mensaje_Error = "Problema en la asignación de la propiedad _Divisa del objeto generador de factura.";
                    }
                    return false;
                }
                _oGeneradorFactura._Cambio = tnCamb;
                _oGeneradorFactura._Referencia = _Cabecera._Referencia;

                //Volver a alinear el cambio también en cada albarán con el cambio de la factura
                if (_llDivisa && tcDivisa != _lcMonedaEmpresa)
                {
                    foreach (var oAlb in _ListaAlbaranesVenta)
                    {
                        if (!string.IsNullOrWhiteSpace(oAlb._Cabecera._Divisa) && oAlb._Cabecera._Cambio != tnCamb)
                        {
                            oAlb._Cabecera._Cambio = tnCamb;
                            oAlb._Save();
                        }
                    }
                }

                //Si existe el concepto del almacén que se asuma este para la generación de componentes del generador
                if (_llSecundar && _llSecuAlma)
                {
                    _oGeneradorFactura._Almacen = _ListaAlbaranesVenta[0]._Cabecera._Almacen;            //VFP No tratar
                }

                // Analytic plans are passed on only when secondary analytics is active and plans
                // were supplied.
                if (_llSecundar && _FacturaPlanes != null)
                {
                    _oGeneradorFactura._FacturaPlanes = _FacturaPlanes;
                }

                // VAT-included flag, prompt-payment discount, financing surcharge and mandate are
                // taken from the first note only.
                _oGeneradorFactura._IvaIncluido = _ListaAlbaranesVenta[0]._Cabecera._IvaInc;
                _oGeneradorFactura._PrcDtoPP = _ListaAlbaranesVenta[0]._Pie._DtoPP;
                _oGeneradorFactura._PrcRecFinan = _ListaAlbaranesVenta[0]._Pie._RecFinan;
                _oGeneradorFactura._Mandato = _ListaAlbaranesVenta[0]._Cabecera._Mandato;

                //La forma de pago del primer albarán no corresponde necesariamente con la de la factura ( Si se sabe el form de pago propuesto debería ser el mismo para todos los albaranes a igual caliente)
                _oGeneradorFactura._Fpag = _ListaAlbaranesVenta[0]._Cabecera._FormaPago;     //VFP Sólo coge la primera fpag, no hace más ( en realidad manda A 'Manteniiento del mandato para otro vencimiento')

                // The salesperson is the first non-blank one in list order, or an empty string
                // when no note has one.
                string tlcVendOrg = _ListaAlbaranesVenta.Where(x => !string.IsNullOrWhiteSpace(x._Cabecera._Vendedor)).Select(x => x._Cabecera._Vendedor).FirstOrDefault();
                _oGeneradorFactura._Vendedor = tlcVendOrg == null ? "" : tlcVendOrg;

                // These flags control whether the generator shows the maturities and customer
                // advances on screen.
                _oGeneradorFactura._PresentarVencimientos = _PresentarPrevisiones;
                _oGeneradorFactura._PresentarEntregasACuenta = _PresentarEntregasACuentaCliente;
                _oGeneradorFactura._EjecucionInformeConfigurable = _EjecucionInformeConfigurable;
                _oGeneradorFactura._FechaOrigenGenvencim = tlVencimPorFechaOperacion ? AsientosFacturasGenerador.FechaOrigenGenVencim.FechaOperacion : AsientosFacturasGenerador.FechaOrigenGenVencim.FechaFactura;     //Por discrepancias en el VFP.
                _oGeneradorFactura._PresentarAsiento = false;   //Lo generamos en el propio Generador si se dispone del paramétro NoPreguntarAsiento
                _oGeneradorFactura._GenerarPrev = true;

                // When set, the generator makes a single full payment line in
                // FacturarAlbaranes_GenerarPrevisiones, and FacturarAlbaranes_ContabilizarCobro
                // posts the collection.
                _oGeneradorFactura._ContabilizarCobroPago = _ContabilizarCobro;

                //Pasar el listado de albaranes al Generador
                _oGeneradorFactura._ListaAlbaranesFacturarGenerador = _ListaAlbaranesVenta;
            }//--------------
            catch (Exception ex)
            {
                // The generator and the notes loaded so far stay in place after an exception, so
                // the exit stages can still release them and return the number.
                blnOk = false;
                _Mensaje_Error = ex.Message;
                DB.Registrar_Error(ex);
            }

            return blnOk;
        }


        /// <summary>
        /// Ejecuta las tareas para Generar Asiento de Factura
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_GenerarAsientoFactura()
        {
            // These flags are copied just before generation, so values set on the document after
            // configuration still reach the generator.
            _oGeneradorFactura._FacturandoCobroPago = _FacturandoCobroPago;
            _oGeneradorFactura._FacturaGenPlantillasDocumentos = _FacturaGenPlantillasDocumentos;
            
            //-------------------------------------------------
            bool blnOk = _oGeneradorFactura._GenerarAsientoFactura_Before_Errors();
            // Pre-generation checks stop the process before any entry is created.
            if (!blnOk) return false;

            blnOk = _oGeneradorFactura._GenerarAsientoFactura();
            // Success needs a true result, a generated entry and an empty generator error message.
            // Only then are the extra entry data saved, and their result decides the outcome.
            if (blnOk && _oGeneradorFactura._AsientoGenerado != null && string.IsNullOrWhiteSpace(_oGeneradorFactura._Error_Message))
            {
                blnOk = blnOk && SaveAdicionalesAsientos();
            }
            else
            {
                return false;   //Error, ya sea en el objeto.
            }


            return blnOk;
        }


        /// <summary>
        /// Ejecuta las tareas para actualizar los datos de la factura en el albarán
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_ActualizarFacturaAlbaranes()
        {
            // Writes the invoice reference into the notes through the generator. It depends on the
            // note list passed during configuration.
            return _oGeneradorFactura._ActualizarFacturaEnAlbaranes();
        }


        /// <summary>
        /// Ejecuta las tareas iniciales para Generar Previsiones de Factura
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_GenerarPrevisiones()
        {
            // tnImportePP stays null unless deliveries have to be deducted from the amount to
            // forecast.
            bool blnOk = true;
            bool blnGenerarPrev = true;
            decimal? tnImportePP = null;
            List<ewbase.Clases.LineaGiro> tlstPcnt = null;


            //Generar los vencimientos...
            if (_oGeneradorFactura._ContabilizarCobroPago)
            {
                // When the collection is posted straight away, a single payment line numbered 1,
                // with _Giro 0 and 100 percent, replaces the first note's payment split.
                tlstPcnt = new List<ewbase.Clases.LineaGiro>();
                tlstPcnt.Add(new ewbase.Clases.LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
            }
            else
            {
                tlstPcnt = _ListaAlbaranesVenta[0]._GirosPrc.ToList();
            }

            // An invoice whose entry total is zero generates no forecasts, and the stage still
            // succeeds.
            if (_oGeneradorFactura._TotalFacturaAsiento == 0)
            {
                blnGenerarPrev = false;
            }
            if (blnGenerarPrev)
            {
                // Deliveries on the notes take precedence over settled customer advances, and the
                // advances count only when _llEntFac is set. With a total of 1000 and note
                // deliveries of 300, the forecast amount is 700. If the deliveries equal the
                // total, the amount is 0 and no forecasts are made.
                if ((_llEntFac && _oGeneradorFactura._EntregasCliProLiquidadas != 0) || _oGeneradorFactura._EntregasAlbaranes != 0)
                {
                    tnImportePP = _oGeneradorFactura._TotalFacturaAsiento - (_oGeneradorFactura._EntregasAlbaranes == 0 ? _oGeneradorFactura._EntregasCliProLiquidadas : _oGeneradorFactura._EntregasAlbaranes);
                    blnGenerarPrev = tnImportePP != 0;

                }
            }
            if (blnGenerarPrev)
            {
                blnOk = _oGeneradorFactura._GenerarPrevisiones(_oGeneradorFactura._Recc, tlstPcnt, _oGeneradorFactura._Divisa, _oGeneradorFactura._Cambio, tnImportePP, _oGeneradorFactura._Fecha_Operacion);

                // After the forecasts are shown, the first forecast of the invoice is reloaded. If
                // it was found and has a bank different from the generator's customer bank, that
                // bank and its mandate are written to every invoiced note.
                if (_oGeneradorFactura._PresentarVencimientos)
                {
                    (_oGeneradorFactura._AsientoGenerado as Asientos)._MostrarPrevisiones(_oGeneradorFactura._ContabilizarCobroPago);
                    PrevisionCobro _oPCobro = new PrevisionCobro(_cEmpresa, functions.FUNCTIONS._PeriodoPrevision(_oGeneradorFactura._Fecha_Factura), _oGeneradorFactura._Factura, 1, 0, 0);

                    if (_oPCobro._Factura == _oGeneradorFactura._Factura && _oPCobro._Num_Banco != 0 && _oPCobro._Num_Banco != _oGeneradorFactura._Banc_Cli)
                    {
                        foreach (obveVanTPV oDoc in _oGeneradorFactura._ListaAlbaranesFacturarGenerador)
                        {
                            oDoc._Actualizar_Campo_BanCli(_oPCobro._Num_Banco, _oPCobro._Mandato);
                        }
                    }
                }
            }
            return blnOk;
        }


        /// <summary>
        /// Ejecuta las tareas para Contabilizar el cobro
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_ContabilizarCobro()
        {
            string tcBanco = "";
            // Default values, which the interactive bank and date dialog overwrites.
            DateTime? tdlFechaCob = DateTime.Today;

            // A zero total leaves nothing to collect, so the stage succeeds without posting.
            if (_oGeneradorFactura._TotalFacturaAsiento == 0)
            {
                return true;
            }

            //Sólo si ya hay cobros anteriores se retoca el importe a cobrar.
            decimal tnImporteCobrar = _oGeneradorFactura._TotalFacturaAsiento - (_oGeneradorFactura._EntregasAlbaranes == 0 ? _oGeneradorFactura._EntregasCliProLiquidadas : _oGeneradorFactura._EntregasAlbaranes);

            using (PrevisionCobro oXXX = new PrevisionCobro())
            {
                oXXX._Empresa = _lcEmpresa;
                oXXX._Factura = _oGeneradorFactura._Factura;
                oXXX._Ejercicio = functions.FUNCTIONS._PeriodoPrevision(_oGeneradorFactura._Fecha_Factura);
                oXXX._Cliente = _oGeneradorFactura._CliPro;
                // The amount to collect becomes the sum of the stored forecasts flagged for
                // collection posting. Foreign-currency amounts are used when currency sales are
                // enabled and the invoice currency differs from the company currency.
                var lstPrevisDB = oXXX._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
                bool tlMonedaPrevDifMonedaEmp = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) && !string.IsNullOrWhiteSpace(_oGeneradorFactura._Divisa) && _oGeneradorFactura._Divisa != _lcMonedaEmpresa;
                tnImporteCobrar = lstPrevisDB.Where(prev => prev._ContabCob).Sum(prev => tlMonedaPrevDifMonedaEmp ? prev._ImporteDiv : prev._Importe);
            }
            // When no forecast is flagged, nothing is posted and the stage succeeds.
            if (tnImporteCobrar == 0)
            {
                return true;
            }

            if (_PresentarContabilizarCobro)
            {
                // With the TPV module active and a cash register configured, flagged forecasts are
                // marked as fully paid and the TPV collection window opens. The method then
                // returns true without posting through the generator.
                if (EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
                {
                    //Hacer el importeRecibido directamente (perder tiempo en preguntar no).
                    PrevisionCobro POrigen = new PrevisionCobro(_cEmpresa, functions.FUNCTIONS._PeriodoPrevision(_oGeneradorFactura._Fecha_Factura), _oGeneradorFactura._Factura, 1, 0, 0);
                    // If the invoice's first forecast cannot be loaded for this company and
                    // invoice, the TPV collection is skipped and the stage still succeeds.
                    if (POrigen._Empresa != _cEmpresa || POrigen._Factura != _oGeneradorFactura._Factura)
                    {
                        return true;
                    }
                    var lstPrevisPaya = POrigen._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
                    foreach (var oPrev in lstPrevisPaya)
                    {
                        if (oPrev._ContabCob)
                        {
                            oPrev._Entrega = oPrev._Importe;
                            oPrev._EntregaDiv = oPrev._ImporteDiv;
                        }
                    }
                    brinoria.tpv.Clases.CobrosPrevision oCobPrevERS = new brinoria.tpv.Clases.CobrosPrevision() { _Divisa = _oGeneradorFactura._Divisa };
                    oCobPrevERS._lisPrevis = lstPrevisPaya.Where(prev => prev._ContabCob).ToList();
                    oCobPrevERS._Load();
                    oCobPrevERS._Show();
                    return true;
                }
                else
                {
                    _oGeneradorFactura._ContabilizarCobroPago_Banco = _ContabilizarCobroCuenta;         // asignación implícita en Preguntar por si se neçesita en el generador
                    // The date defaults to the invoice date when no collection date was
                    // configured.
                    _oGeneradorFactura._ContabilizarCobroPago_Fecha = (_ContabilizarCobroFecha.HasValue ? _ContabilizarCobroFecha : _oGeneradorFactura._Fecha_Factura);

                    // Cancelling the bank and date dialog fails the stage, and the chosen bank and
                    // date replace the defaults.
                    if (CONTABILIDAD._Preguntar_Fecha_Banco(out tcBanco, out tdlFechaCob, _oGeneradorFactura) != DialogResult.OK)
                    {
                        return false;
                    }
                    _oGeneradorFactura._ContabilizarCobroPago_Banco = tcBanco;
                    _oGeneradorFactura._ContabilizarCobroPago_Fecha = tdlFechaCob;
                }
            }
            else
            {
                // Without a prompt, the configured account and date go to the generator unchanged,
                // and the date may be null.
                _oGeneradorFactura._ContabilizarCobroPago_Banco = _ContabilizarCobroCuenta;
                _oGeneradorFactura._ContabilizarCobroPago_Fecha = _ContabilizarCobroFecha;
            }


            // Blocking errors stop the posting before any warning is shown.
            if (!_oGeneradorFactura._Contabilizar_CobroPago_Before_Errors())
            {
                return false;
            }

            if (_PresentarContabilizarCobro)
            {
                // Warnings are reset and checked only in interactive mode. Any warning needs the
                // user's confirmation, with No as the default answer and as the result that
                // cancels.
                _oGeneradorFactura._Warning_Message = "";
                _oGeneradorFactura._Warning_Num = 0;
                if (!_oGeneradorFactura._Contabilizar_CobroPago_Before_Warnings() && !string.IsNullOrWhiteSpace(_oGeneradorFactura._Warning_Message))
                {
                    if (_MessageBox(_oGeneradorFactura._Warning_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            return _oGeneradorFactura._Contabilizar_CobroPago();
        }


        /// <summary>
        /// Ejecuta las tareas para Actualizar las facturas recibidas
        /// </summary>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_Recc()
        {
            bool blnOk = true;

            // The RECC VAT register is updated only for invoices under that scheme, and otherwise
            // the stage succeeds.
            if (_oGeneradorFactura._Recc)
            {
                blnOk = _oGeneradorFactura._Actualizar_InfoRecc_RegIva();
            }


            return blnOk;
        }


        /// <summary>
        /// Ejecuta las tareas para la salida anormal
        /// </summary>
        private void FacturarAlbaranes_Salida_Anormal()
        {
            // The add-on failure hook runs first. The invoice number is then returned to the
            // counter, but only if it was not fixed in advance and the generator received one, so
            // the numbering has no gap.
            _Addons_Facturacion_Salida_Anormal();
            if (!llNumFacDefinido && !string.IsNullOrWhiteSpace(_oGeneradorFactura._Factura))
            {
                CONTABILIDAD._Resta_Numero_Factura_Venta(_lcEmpresa, _oGeneradorFactura._Factura);
            }
            FacturarAlbaranes_Salida_Normal();
        }


        /// <summary>
        /// Ejecuta la salida normal
        /// </summary>
        private void FacturarAlbaranes_Salida_Normal()
        {
            // Nulls the generator and each note before clearing the list. After this, any stage
            // that uses the generator or the notes would fail until Inicio and configuration run
            // again.
            _oGeneradorFactura = null;

            //Liberar datos albaranes por problema de memoria
            for (int i = 0; i < _ListaAlbaranesVenta.Count; i++)
            {
                _ListaAlbaranesVenta[i] = null; //Eliminar todos los objetos de la lista
            }
            _ListaAlbaranesVenta.Clear();
        }



        /// <summary>
        /// Ejecuta las tareas finales de Facturar
        /// </summary>
        /// <param name="tcFactura">Número de factura Salida</param>
        /// <returns>Retorna False si hay algún error y no se ha realizado la facturación</returns>
        private bool FacturarAlbaranes_Final(ref string tcFactura)
        {
            // Name of the table whose column widths size the SII number range.
            const string NOMBRETABLASII = "IVAREPER";

            // For a ticket invoice, the entry gets operation 30 and an SII range running from the
            // first to the last note's number plus letter, left-padded with spaces to the column
            // widths. For example, number "15" and letter "T" with width 12 give 9 spaces followed
            // by "15T".
            if (_llFacturaTicket)
            {
                if (_ListaAlbaranesVenta.Count > 0)
                {
                    int lnAnchoInicial = DB.SQLAnchuraCampo("GESTION", NOMBRETABLASII, "SIINUMINI");
                    int lnAnchoIdfactura = DB.SQLAnchuraCampo("GESTION", NOMBRETABLASII, "SIINUMFIN");

                    if (_oGeneradorFactura != null && _oGeneradorFactura._AsientoGenerado != null)
                    {
                        _oGeneradorFactura._AsientoGenerado._Operacion = 30;
                        _oGeneradorFactura._AsientoGenerado._DatosSII._SIINumIni = string.Format("{0}{1}", _ListaAlbaranesVenta.First()._Numero, _ListaAlbaranesVenta.First()._Letra).PadLeft(lnAnchoInicial, ' ');
                        _oGeneradorFactura._AsientoGenerado._DatosSII._SIINumFin = string.Format("{0}{1}", _ListaAlbaranesVenta.Last()._Numero, _ListaAlbaranesVenta.Last()._Letra).PadLeft(lnAnchoIdfactura, ' ');
                        _oGeneradorFactura._AsientoGenerado._Save();
                    }
                }
            }

            //Off-Line
            OfflineCom_Estado();

            // The add-on end hook runs before the number is copied out and the state is released.
            _Addons_Acciones_FinalFactura();
            // The invoice number is handed back only if the generator has one and no error
            // message.
            if (!string.IsNullOrEmpty(_oGeneradorFactura._Factura) && string.IsNullOrEmpty(_oGeneradorFactura._Error_Message))
            {
                tcFactura = _oGeneradorFactura._Factura;
            }
            // Releases the generator and notes, so this has to stay the last step.
            FacturarAlbaranes_Salida_Normal();

            return true;
        }


        //Off-Line
        private void OfflineCom_Estado()
        {
            // Runs only when the offline module is active and the notes table has the com_estado
            // column. For each invoiced note, it moves com_estado from 1 to 2 and stamps MODIFIED,
            // and rows in any other state are left unchanged. It reads _ListaAlbaranesVenta, so it
            // has to run before the list is cleared.
            if (EW_GLOBAL._ModuloActivo("OFFLINE") && DB.SQLExisteCampo("GESTION", "C_ALBVEN", "COM_ESTADO"))
            {
                foreach (obveVanTPV oAlbarán in _ListaAlbaranesVenta)
                {
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " SET com_estado = 2 , MODIFIED = " + DB.SQLString(DateTime.Now) + "  WHERE com_estado = 1 " +
                        " AND empresa = " + DB.SQLString(oAlbarán._Empresa) + " AND numero = " + DB.SQLString(oAlbarán._Numero) + " AND letra =" + DB.SQLString(oAlbarán._Letra));
                }

            }

        }


        #endregion ****************************************************************************************************************************************
    }
}
