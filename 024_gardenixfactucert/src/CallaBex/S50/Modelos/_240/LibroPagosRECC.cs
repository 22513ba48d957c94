/*
 * Builds and records submissions for "RECC" payments on received invoices in the 240 format: the
 * header and row objects for registrations (altas) and annulations (bajas), plus SQL that keeps
 * the state table and the HISIVACJSO history in step with each response. Most of the work goes
 * through one LibroFactucertBase helper that is created on first use and shared by every override
 * here until _DescargarDatos drops it. The header methods create the container object, and the
 * matching row methods fill its Pagos array. The state, history and cleanup methods do not run
 * SQL; they append statements to the caller's StringBuilder. ValidarDocumentosNoEnviados deselects
 * payments whose invoice has no accepted history.
 */
#region "Librerias"
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.functions;

using gardenix.factucert.Negocio.ModelosFiscalLibros;
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using brinoria.db;
using brinoria.global;
using System.IO;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;
#endregion

namespace CallaBex.S50.Modelos._240
{
    public class LibroPagosRECC : CallaBex.S50.Modelos.LibroPagosRECC
    {
        #region "Propiedades"
        #region "Datos Internos"
        /// <summary>
        /// Backing field for the helper. _DescargarDatos sets it back to null, so the next access
        /// builds a new helper.
        /// </summary>
        private LibroFactucertBase loLibroFactuCert;
        /// <summary>
        /// Creates the helper on first access, bound to this book, with state table "ESTIVACJSO"
        /// and custom colouring on. Every override below that reads _TablaEstado or calls the
        /// helper goes through here, so they all share the same instance.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if (loLibroFactuCert == null)
                {
                    loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "ESTIVACJSO", _ColorPersonalizado = true };
                }
                return loLibroFactuCert;
            }
        }
        #endregion
        #endregion

        #region "Constructores"

        public LibroPagosRECC() : base() { }
        public LibroPagosRECC(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros) { }

        #endregion

        #region "Metodos"

        #region "Privados"

        /// <summary>
        /// Buttons are registered through the helper instead of the base implementation.
        /// </summary>
        protected override void _AddBoton(ILibroBoton toBoton)
        {
            _oLibroFactuCert._AddBotonFactuCert(toBoton);
        }
        /// <summary>
        /// Registers HISIVACJSO in the FACTUCERT database as the history table.
        /// _DatosActualizarHistorial inserts its rows into the same table.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            base._AddTablaHistorial(new LibroTabla() { _BD = "FACTUCERT", _Tabla = "HISIVACJSO" });
        }
        /// <summary>
        /// Only a row whose SII state equals Rechazada is painted red, as a side effect, and
        /// returns true. Any other state leaves the row's colour as it was and returns false.
        /// </summary>
        public override bool _EsRojo(IDatosIVA toFila)
        {
            if (toFila._SIIEstado == (int)EstadoAEATModelos.Rechazada)
            {
                toFila._Color = System.Drawing.Color.Red;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the registration container with the helper's model XML value, the
        /// criterio-de-caja book chapter, the "pagos sujetos a criterio de caja" subchapter, the
        /// operation type mapped from the book operation and the fiscal year. It is returned as
        /// object; _DatosXMLFilasAltas expects this same object back to fill its Pagos.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loCriterioCaja_PagosCom = new CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom();
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loCriterioCaja_PagosCom.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum._2000_6017_LibroCriterioCaja,
                                            CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum._2017_5_PagosSujetosACriterioCaja, loTipoOperacion, tnEjercicio);
            return loCriterioCaja_PagosCom;
        }

        /// <summary>
        /// Returns false and changes nothing when the object is not an ICriterioCaja_PagosCom.
        /// Otherwise it builds one payment per row, in list order, and replaces Pagos. An empty row
        /// list yields an empty array, not null.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toDatosCriterioCaja_Pagos, List<ILibroFila> tstFilas)
        {
            if (!(toDatosCriterioCaja_Pagos is CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom))
            {
                return false;
            }

            var loCriterioCaja_PagosCom = ((CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)toDatosCriterioCaja_Pagos);
            CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom[] Pagos = null;
            // The array is sized to the row count and i advances once per row, so Pagos[i] always
            // holds the payment built from the i-th row.
            Int32 count = tstFilas.Count;
            Int32 i = 0;
            Pagos = new CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCajaPagoPJCom[count];

            foreach (var item in tstFilas)
            {
                // The helper returns the invoice number and, through the out value, its series.
                // Both go into OperacionOriginal, together with the issue date.
                var lcFactura = _oLibroFactuCert._ToXML._FacturaCompraSII(item, out var liSerie);

                // Amounts are formatted by the helper with 2 decimals. Both dates pass through
                // Convert.ToDateTime before formatting. DescripcionMedio calls Trim, so the row's
                // description of the payment medium must not be null.
                CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom pago = new CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCajaPagoPJCom()
                {
                    EmisorFacturaRecibida = new CallaBex.Batuz.Entities.ComModel._240.Common.DocumentoPersonaCom()
                    {
                        ApellidosNombreRazonSocial = item._NombreRazonSocial
                    },
                    OperacionOriginal = new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom()
                    {
                        SerieFactura = liSerie,
                        NumFactura = lcFactura,
                        FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(item._FechaExpedicion))
                    },
                    FechaPago = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(item._FechaRECC)),
                    ImportePagado = _oLibroFactuCert._ToXML._Importe(item._ImporteRECC, 2),
                    CuotaIVASoportada = _oLibroFactuCert._ToXML._Importe(item._IVA, 2),
                    CuotaIVADeducible = _oLibroFactuCert._ToXML._Importe(item._IVADeducible, 2),
                    MedioDePago = _oLibroFactuCert._ToXML._MedioCobroPagoRECC(item._MedioRECC),
                    DescripcionMedio = item._CuentaODescripcionMedioRECC.Trim()
                };

                // Runs after the initializer, so the emitter's tax identification is added here
                // and the name set above is assigned again.
                _IdentificadorFiscal(ref pago, item);

                // Stored by position rather than added, which relies on the array having exactly
                // one slot per row.
                Pagos[i] = pago;
                i++;
            }

            loCriterioCaja_PagosCom.Pagos = Pagos;
            return true;
        }

        /// <summary>
        /// Annulation counterpart of _DatosXMLCabeceraAltas. It uses the same chapter, subchapter,
        /// operation mapping and year, but creates the annulation container expected by
        /// _DatosXMLFilasBajas.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loCriterioCaja_Pagos_AnulCom = new CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom();
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum loTipoOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loCriterioCaja_Pagos_AnulCom.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera240(_oLibroFactuCert._ModeloLibroXML, CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.CapituloModelo240Enum._2000_6017_LibroCriterioCaja,
                                            CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.SubcapituloModelo240Enum._2017_5_PagosSujetosACriterioCaja,
                                            loTipoOperacion, tnEjercicio);
            return loCriterioCaja_Pagos_AnulCom;
        }

        /// <summary>
        /// Returns false when the object is not an ICriterioCaja_Pagos_AnulCom. Each annulated
        /// payment carries only identifying data: series, number, issue date and payment date, with
        /// no amounts or payment medium. The emitter starts as an empty DocumentoTypeCom, and
        /// _IdentificadorFiscalBaja fills it.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toDatosCriterioCaja_Pagos, List<ILibroFila> tlstFilas)
        {
            if (!(toDatosCriterioCaja_Pagos is CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom))
            {
                return false;
            }

            var loCriterioCaja_Pagos_AnulCom = ((CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)toDatosCriterioCaja_Pagos);

            CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaPagoPJCom[] Pagos = null;
            Int32 count = tlstFilas.Count;
            Int32 i = 0;
            Pagos = new CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaPagoPJCom[count];

            foreach (var item in tlstFilas)
            {
                // Same invoice and series lookup as for registrations, so an annulation identifies
                // the invoice exactly as its registration did.
                var lcFactura = _oLibroFactuCert._ToXML._FacturaCompraSII(item, out var liSerie);

                CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaPagoPJCom pago = new CallaBex.Batuz.Entities.ComModel._240.Annulation.AnulacionCriterioCajaPagoPJCom()
                {
                    IDPago = new CallaBex.Batuz.Entities.ComModel._240.Annulation.IDCriterioCajaPagoPJCom()
                    {
                        EmisorFacturaRecibida = new CallaBex.Batuz.Entities.ComModel._240.Common.DocumentoTypeCom(),
                        OperacionOriginal = new CallaBex.Batuz.Entities.ComModel._240.Common.IDFacturaCom()
                        {
                            SerieFactura = liSerie,
                            NumFactura = lcFactura,
                            FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(item._FechaExpedicion))
                        },
                        FechaPago = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(item._FechaRECC))
                    }
                };

                // Adds the NIF or the other identifier to IDPago.EmisorFacturaRecibida. No name is
                // set for annulations.
                _IdentificadorFiscalBaja(ref pago, item);

                Pagos[i] = pago;
                i++;
            }

            loCriterioCaja_Pagos_AnulCom.Pagos = Pagos;
            return true;
        }

        /// <summary>
        /// Returns without adding SQL when the helper has no state table. For each row matching the
        /// response, it appends a delete and then an insert. Both touch every IVACJSOPOR record
        /// that shares company, period, supplier, invoice, payment date and payment key with the
        /// responded record (self-join on those columns). Those records get one new state row each,
        /// holding the response state, send type, authorisation, epigraph and period.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (String.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
				return;
			}

            // Appended after modperiod in the column list. It stays empty here, so the column list
            // ends at modperiod and matches the nine selected values.
            string lcEstadoFactura = string.Empty;
            List<ILibroFila> Filas = _FilaIdentificadorFactura(toResp, true);

            if (Filas != null && Filas.Count > 0)
            {
                // The foreach casts each row to DatosIVAFactucert, so any other ILibroFila type
                // throws InvalidCastException.
                foreach (DatosIVAFactucert item in Filas)
                {
                    // IF EXISTS checks only the responded id, but the DELETE removes the whole
                    // sibling group. Example: records A and B share supplier, invoice, payment
                    // date and key; a response for A deletes and reinserts state rows for both A
                    // and B. Without a prior state row for A, nothing is deleted and the insert
                    // still runs.
                    tcEstado.Append($@"
                    IF EXISTS(SELECT * FROM {DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado)} 
                              WHERE empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and modelo = { DB.SQLString(_oModeloFiscalLibros._Modelo) }                           
                                    and ejercicio = { DB.SQLString(item._Ejercicio) } and id = { DB.SQLString(item._IdentificacionFactura) })
                          DELETE FROM {DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado)}
                          WHERE empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and modelo = { DB.SQLString(_oModeloFiscalLibros._Modelo) }                                      
                              and ejercicio = { DB.SQLString(item._Ejercicio) } and 
                              id IN (
                                Select f.guid_id
                                FROM { DB.SQLDatabase("COMUNES", "IVACJSOPOR") } i INNER JOIN { DB.SQLDatabase("COMUNES", "IVACJSOPOR") } f 
                                On i.empresa=f.empresa and i.periodo=f.periodo and i.proveedor = f.proveedor and i.factura = f.factura and i.fechapago = f.fechapago AND i.clavepago = f.clavepago
                                WHERE i.empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and i.guid_id = { DB.SQLString(item._IdentificacionFactura) });
                    
                    INSERT INTO {DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado)}
                    (empresa,modelo,ejercicio,id,modestado,modtipenv,modautoriz,modiae,modperiod{lcEstadoFactura})  
                    Select {DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"))},{DB.SQLString(_oModeloFiscalLibros._Modelo)},{DB.SQLString(item._Ejercicio)},f.guid_id,
                        {DB.SQLString((int)toResp._Estado)}, {DB.SQLString((int)toResp._Envio)}, {DB.SQLString(item._Autorizacion)}, {DB.SQLString(item._Epigrafe)}, {DB.SQLString(item._PeriodoFactura)}
                    FROM {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} i INNER JOIN {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} f 
                    On i.empresa=f.empresa and i.periodo=f.periodo and i.proveedor = f.proveedor and i.factura = f.factura and i.fechapago = f.fechapago AND i.clavepago = f.clavepago
                    WHERE i.empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and i.guid_id = { DB.SQLString(item._IdentificacionFactura) }
                    ; ");
                }
            }
        }

        /// <summary>
        /// Returns when there is no state table. It stamps guid_hist and modified on the state rows
        /// of the same sibling group as _DatosActualizarEstado, using the rows returned with the
        /// flag false.
        /// </summary>
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (String.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
				return;
			}

            List<ILibroFila> Filas = _FilaIdentificadorFactura(toResp, false);

            if (Filas != null && Filas.Count > 0)
            {
                // The history identifier is computed once from the whole row list and the
                // response, so every statement in the loop writes the same guid_hist.
                string identificacionFacturaHistorial = _oLibroFactuCert._IdentificadorFactura_Historial(Filas, toResp);
                foreach (DatosIVAFactucert item in Filas)
                {
                    tcEstado.Append($@"                   
                    UPDATE {DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado)}
                    SET guid_hist = { DB.SQLString(identificacionFacturaHistorial) }, modified = {DB.SQLString( DateTime.Now)}
                    WHERE empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and modelo = { DB.SQLString(_oModeloFiscalLibros._Modelo) }                                      
                          and ejercicio = { DB.SQLString(item._Ejercicio) } and 
                          id IN (
                            Select f.guid_id
                            FROM {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} i INNER JOIN {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} f 
                            On i.empresa=f.empresa and i.periodo=f.periodo and i.proveedor = f.proveedor and i.factura = f.factura and i.fechapago = f.fechapago AND i.clavepago = f.clavepago                            
                            WHERE i.empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and i.guid_id = { DB.SQLString(item._IdentificacionFactura) })                    
                    ;");
                }
			}
        }

        /// <summary>
        /// Deletes the state rows of the sibling group for each responded row. Here the group is
        /// joined on factura, numereb, pendiente and asi rather than on supplier, payment date and
        /// payment key, so it can cover different records than the insert and update above.
        /// </summary>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
			if (String.IsNullOrEmpty(_oLibroFactuCert._TablaEstado))
            {
				return;
			}

            List<ILibroFila> Filas = _FilaIdentificadorFactura(toResp, true);

            if (Filas != null && Filas.Count > 0)
            {
                foreach (DatosIVAFactucert item in Filas)
                {
                    tcEstado.Append($@"                   
                        DELETE FROM {DB.SQLDatabase("FACTUCERT", _oLibroFactuCert._TablaEstado)}                    
                        WHERE empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and modelo = { DB.SQLString(_oModeloFiscalLibros._Modelo) }                                      
                              and ejercicio = { DB.SQLString(item._Ejercicio) } and 
                              id IN (
                                Select f.guid_id
                                FROM {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} i INNER JOIN {DB.SQLDatabase("COMUNES", "IVACJSOPOR")} f 
                                On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.numereb = f.numereb and i.pendiente = f.pendiente and  i.asi = f.asi 
                                WHERE i.empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and i.GUID_ID = { DB.SQLString(item._IdentificacionFactura) })                    
                        ;");
                }
			}
        }

        /// <summary>
        /// Adds the PagosRECC list only when the model's table exists and has rows. The model must
        /// be a ModelosFiscalLibrosBase for the cast to succeed.
        /// </summary>
        protected override void _AddPagosRECC()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.PagosRECC, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC);
            }
        }
        /// <summary>
        /// Uses only the first row matching the response. When there is none, nothing is appended.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            DatosIVAFactucert loFila = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (loFila != null)
            {
                // True only for an accepted response to a CONSULTA send. The value goes into the
                // ABONO column, and only then is FECHAABONO set to the current time; otherwise
                // FECHAABONO is null.
                bool error = (toResp._Estado == EstadoAEATModelos.Aceptada && toResp._Envio == TipoEnvioModelos.CONSULTA);

                DateTime? fechaAbono = null;
                if (error) { fechaAbono = DateTime.Now; }

                string cLinea = $"(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM {DB.SQLDatabase("FACTUCERT", "HISIVACJSO")} WHERE EMPRESA = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and FACTURA = { DB.SQLString(loFila._Factura) } AND CUENTA = { DB.SQLString(loFila._Codigo) })";

                // The RECC year is written to both EJERCICIO and PERIODO. GUID_ID receives
                // _Guid_Hist, and XMLRESP receives the response file value.
                tcEstado.Append($@"                    
                        INSERT INTO {DB.SQLDatabase("FACTUCERT", "HISIVACJSO")}
                        (   MODELO,
                            EJERCICIO,
                            USUARIO,
                            EMPRESA,
                            FACTURA,
                            CUENTA,
                            FECHA,
                            FECHACOBPA,
                            FECHAFRA,
                            ESTADO,
                            TIPOENVIO,
                            MOTIVO,
                            SIIFRAMOD,
                            PERIODO,
                            IMPORTE,
                            ABONO,
                            LINEA,
                            CLAVEPAGO,
                            NOMCLAVEPG,
                            FECHAABONO,
                            CONCEPTO,
                            GUID_ID,
                            XMLRESP
                       )  
                        VALUES
                        (
                            {DB.SQLString(_ModeloFiscalLibros._Modelo)},
                            {DB.SQLString(loFila._EjercicioRECC)},
                            {DB.SQLString(brinoria.usuario.Usuario._This._Nombre)},
                            {DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"))},
                            {DB.SQLString(loFila._Factura)},
                            {DB.SQLString(loFila._Codigo)},
                            {DB.SQLString(DateTime.Now)},
                            {DB.SQLString(loFila._FechaRECC)},
                            {DB.SQLString(loFila._FechaExpedicion)},
                            {DB.SQLString((Int32)toResp._Estado)},
                            {DB.SQLString((Int32)toResp._Envio)},
                            {DB.SQLString(toResp._Error._Descripcion)},
                            {DB.SQLString(loFila._NumeroFacturaExpedicion)},
                            {DB.SQLString(loFila._EjercicioRECC)},
                            {DB.SQLString(loFila._ImporteRECC)},
                            {DB.SQLString(error)},
                            {cLinea},
                            {DB.SQLString(loFila._MedioRECC)},
                            {DB.SQLString(loFila._CuentaODescripcionMedioRECC)},
                            {DB.SQLString(fechaAbono)},
                            {DB.SQLString(loFila._Concepto)},
                            {DB.SQLString(loFila._Guid_Hist)},
                            {DB.SQLString(toResp._Fichero)}
                         );");

                // For CONSULTA sends, also updates estado, tipoenvio and modified on the history
                // rows whose guid_id equals the row's invoice identifier, in addition to the
                // inserted line.
                if (toResp._Envio == TipoEnvioModelos.CONSULTA)
                {
                    tcEstado.Append($@"                   
                        UPDATE {DB.SQLDatabase("FACTUCERT", "HISIVACJSO")}
                        SET estado = { DB.SQLString((Int32)toResp._Estado) }, tipoenvio = {DB.SQLString((Int32)toResp._Envio)} , modified = {DB.SQLString(DateTime.Now)}
                        WHERE empresa = { DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) } and modelo = { DB.SQLString(_oModeloFiscalLibros._Modelo) } 
                            and guid_id = { DB.SQLString(loFila._IdentificacionFactura) }                    
                        ;");
                }
            }
        }
        /// <summary>
        /// Does nothing when the row is flagged _SII1FNoid. When the helper reports a NIF, the
        /// row's own _NIF is written. When it has no NIF but has an IDOtro, that IDOtro is used;
        /// with neither, no identifier is set. The name is assigned whenever the flag is off, and
        /// the helper is disposed on exit.
        /// </summary>
        protected void _IdentificadorFiscal(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom toDatosCriterioCaja_Pagos, ILibroFila toLibroFila)
        {
            if (((IDatosIVA)toLibroFila)._SII1FNoid)
            {
                return;
            }

            using (var oIdentificadorFiscal = new IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!String.IsNullOrWhiteSpace(oIdentificadorFiscal._Item_Nif))
                {
                    toDatosCriterioCaja_Pagos.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (oIdentificadorFiscal._IDOtroCom != null)
                {
                    toDatosCriterioCaja_Pagos.EmisorFacturaRecibida.Item_IDOtro = oIdentificadorFiscal._IDOtroCom;
                }

                toDatosCriterioCaja_Pagos.EmisorFacturaRecibida.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;
            }
        }
        /// <summary>
        /// Same identifier choice as _IdentificadorFiscal, applied to IDPago.EmisorFacturaRecibida
        /// of an annulation. It sets no name and is skipped when _SII1FNoid is set.
        /// </summary>
        protected void _IdentificadorFiscalBaja(ref CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation.IAnulacionCriterioCajaPagoPJCom toDatosCriterioCaja_Pagos, ILibroFila toLibroFila)
        {
            if (((IDatosIVA)toLibroFila)._SII1FNoid)
            {
                return;
            }

            using (var oIdentificadorFiscal = new IdentificadorFiscalFactucert(this, toLibroFila))
            {
                if (!String.IsNullOrWhiteSpace(oIdentificadorFiscal._Item_Nif))
                {
                    toDatosCriterioCaja_Pagos.IDPago.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
                }
                else if (oIdentificadorFiscal._IDOtroCom != null)
                {
                    toDatosCriterioCaja_Pagos.IDPago.EmisorFacturaRecibida.Item_IDOtro = oIdentificadorFiscal._IDOtroCom;
                }
            }
        }

        #endregion
        #region "Protegidos"

        /// <summary>
        /// Drops the cached helper before unloading, so the next access to _oLibroFactuCert builds
        /// a new one.
        /// </summary>
        public override bool _DescargarDatos()
        {
            loLibroFactuCert = null;
            return base._DescargarDatos();
        }

        #region "Validciones Previas"

        /// <summary>
        /// Returns the helper's license-check list with the base XML validation results appended
        /// after it. When the base returns null or nothing, only the license results are returned.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> CRespuestas = new List<IRespuestaFactura>();
            List<IRespuestaFactura> loRespuesta = new List<IRespuestaFactura>();

            loRespuesta = _oLibroFactuCert._ValidarLicencia(this);

            CRespuestas = base._ValidarXML();

            if (CRespuestas != null && CRespuestas.Count > 0)
            {
                CRespuestas.AsEnumerable().ToList().ForEach((RespValidacion) =>
                {
                    loRespuesta.Add(RespValidacion);
                });
            }

            return loRespuesta;
        }

        #endregion

        #region "Agregar Datos a Fichero"

        /// <summary>
        /// History lookup is delegated entirely to the helper.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            return _oLibroFactuCert._GetHistorial(toFila);
        }
        /// <summary>
        /// Row creation from a DataRow is delegated to the helper, which decides the concrete
        /// IDatosIVA type.
        /// </summary>
        public override IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return _oLibroFactuCert._AddDatosIVABase(teTipoLista, tdrIVA);
        }
        /// <summary>
        /// Combines the helper's XML folder, the trimmed book name (or "Libro" when blank) and
        /// "respuesta". Example: book name " Pagos " gives &lt;xml folder&gt;\Pagos\respuesta.
        /// </summary>
        protected override string _RutaGeneracionModelo()
        {
            return Path.Combine( _oLibroFactuCert._RutaFicheroXML , string.IsNullOrWhiteSpace(_Libro) ? "Libro" : _Libro.Trim() , "respuesta");
        }

        #endregion
        #region "AEAT"

        /// <summary>
        /// Runs only when some row is selected; otherwise it returns an empty list. It reads the
        /// latest HISIVASOP line for each company, model, year, invoice and account. Each selected
        /// row whose invoice has no such line, or whose line's state is neither Aceptada nor
        /// AceptadaConErrores, gets an error response and is deselected.
        /// </summary>
        protected override List<IRespuestaFactura> ValidarDocumentosNoEnviados()
        {
            DataTable datos = new DataTable();
            List<IRespuestaFactura> lstDocumentosNoEnviados = new List<IRespuestaFactura>();

            if (_Filas.Any(f => f._Seleccion))
            {
                // The grouped subquery includes ejercicio in GROUP BY, but the join back matches
                // only on empresa, factura, cuenta and linea.
                DB.SQLExec(@" SELECT hist.EJERCICIO, hist.ESTADO, hist.FACTURA, hist.CUENTA  
                    FROM " + DB.SQLDatabase(gardenix.factucert.FACTUCERT._NombreAddOn, "HISIVASOP") + @" hist
                    INNER JOIN(SELECT hist.modelo, hist.empresa, hist.factura, hist.cuenta, max(hist.linea) as linea
                               FROM  " + DB.SQLDatabase(gardenix.factucert.FACTUCERT._NombreAddOn, "HISIVASOP") + @" hist
                               WHERE hist.empresa = " + DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) + @"
                               AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo) + @"
                               GROUP BY hist.ejercicio, hist.modelo, hist.empresa, hist.factura, hist.cuenta) as hisivamax ON hist.empresa = hisivamax.empresa AND hist.factura = hisivamax.factura AND hist.cuenta = hisivamax.cuenta AND hisivamax.linea =  hist.linea
                    WHERE hist.empresa = " + DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) + " AND hist.modelo = " + DB.SQLString(_oModeloFiscalLibros._Modelo), ref datos);

                
                // Left join on trimmed invoice, year as text and account. Example: row invoice "F1
                // ", year 2023, account 400001 matches history "F1"/"2023"/"400001". With state
                // Aceptada the row is skipped; with no history, fact is null and the row is
                // reported.
                foreach (var item in _Filas.Where(f => f._Seleccion)
                                        .GroupJoin(datos.AsEnumerable(), loFila => new { FACTURA = loFila._Factura.TrimEnd(), EJERCICIO = Convert.ToString(loFila._Ejercicio), CUENTA = loFila._Codigo }, fact => new { FACTURA = Convert.ToString(fact["FACTURA"]).TrimEnd(), EJERCICIO = Convert.ToString(fact["EJERCICIO"]), CUENTA = Convert.ToString(fact["CUENTA"]) }, (loFila, g) => new { loFila, g }).SelectMany(a => a.g.DefaultIfEmpty(), (a, fact) => new { a, fact })
                                        .Where(a => a.fact == null || Convert.ToInt32(a.fact["ESTADO"]) != Convert.ToInt32(EstadoAEATModelos.Aceptada) && !(Convert.ToInt32(a.fact["ESTADO"]) == Convert.ToInt32(EstadoAEATModelos.AceptadaConErrores))).Select(a => a.a.loFila))
                {
                    var lstDocumentosNoEnviado = new CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase();

                    lstDocumentosNoEnviado._Libro = this;
                    // Uses the row's issue date only when it is already a DateTime; otherwise the
                    // current time is used.
                    lstDocumentosNoEnviado._FechaExpedicion = (item._FechaExpedicion is DateTime) ? Convert.ToDateTime(item._FechaExpedicion) :  DateTime.Now;
                    lstDocumentosNoEnviado._Factura = item._Factura;
                    lstDocumentosNoEnviado._Error._Descripcion = "No se puede enviar el pago. Para poder enviarlo, la factura debe haber sido enviada y aceptada por la administración tributaria.";
                    lstDocumentosNoEnviados.Add(lstDocumentosNoEnviado);

                    // Clears the selection flag, so the row no longer counts as selected for the
                    // send.
                    item._Seleccion = false;
                }

                // The history table is released after the loop. When nothing was selected, no
                // query runs and the empty table is not disposed here.
                FUNCTIONS._DisposeDatatable(datos);
            }

            return lstDocumentosNoEnviados;
        }

        #endregion

        #endregion

        #endregion
    }
}
