/*
 * Builds the book of issued invoices on top of LibroBase by filling in its hooks: titles, columns,
 * row descriptions, buttons, the IVAREPER and IVA_EXEN source tables and the IVAREPSII and
 * IVAEXESII history tables. _DatosLoad merges output-VAT and exempt records, plus their removal
 * lists, into one filtered and sorted set of rows. The two update hooks append SQL UPDATE
 * statements to a caller-supplied StringBuilder instead of running them. _ValidarXML first rejects
 * selected rectifying invoices that lack their rectification data, then adds the base validation
 * results.
 */
using log4net;
using Sage.AppMirror.Pendo;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.serie;
using CallaBex.Onboarding;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    public class LibroEmitidas : LibroBase
    {
        public LibroEmitidas()
        {
        }

        /// <summary>
        /// _AddIVARepercutido and _AddIVAExento cast the stored model to ModeloFiscalLibrosBase, so
        /// a model of any other type makes those casts throw InvalidCastException.
        /// </summary>
        public LibroEmitidas(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
        }

        protected override void _DefinicionLiteralesLibro()
        {
            // The base literals are set first, so the three assignments below replace whatever the
            // base put in the same fields.
            base._DefinicionLiteralesLibro();
            _Titulo = "Emitidas";
            _Capitulo = "Capítulo de facturas emitidas";
            _Subcapitulo = "Capítulo de facturas emitidas";
        }

        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaTerritorio();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.FacturaVenta);
            _ColumnaNumeroFacturaExpedicion();
            _ColumnaAutorizacion();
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
            _ColumnaCausaOperacionSujetaExentaCanarias();
            _ColumnaCausaOperacionNoSujeta();
            _ColumnaTipoFacturaRectificativa();
            _ColumnaRectificativa();
            _ColumnaCamposAdicionales();
            _ColumnaRegistroPrevio();
        }

        protected override void _DescripcionesFila()
        {
            _DescripcionFacturasAnterioresInclusionSII();
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            _BotonAsiento();
            _BotonFacturaVenta();
            _BotonCliente();
            _BotonAlbaranesPedientesFacturar();
            _BotonDatosContado();
            _BotonAplicarRegistroPrevio();
        }

        protected override void _DefinicionTablas()
        {
            // The second table is flagged _Exento, while the first is told apart later by its
            // name: the cash-sale columns in _DatosActualizarEstadoAdicional are written only when
            // the table is IVAREPER.
            _AddTabla(new LibroTabla()
            {
                _BD = "GESTION",
                _Tabla = "IVAREPER",
            });
            _AddTabla(new LibroTabla()
            {
                _BD = "GESTION",
                _Tabla = "IVA_EXEN",
                _Exento = true
            });
        }

        protected override void _DefinicionTablasHistorial()
        {
            // The history tables follow the same pattern as the source tables, with the exempt one
            // flagged _Exento.
            _AddTablaHistorial(new LibroTabla()
            {
                _BD = "GESTION",
                _Tabla = "IVAREPSII",
            });
            _AddTablaHistorial(new LibroTabla()
            {
                _BD = "GESTION",
                _Tabla = "IVAEXESII",
                _Exento = true
            });
        }

        /// <summary>
        /// Merges four sources into one list, turns each record into a row through _AddFila, then
        /// drops the list; a null or empty source is skipped and the method always returns true.
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lstEmitidas = new List<IDatosIVA>();

            if (base._IVARepercutido != null && base._IVARepercutido.Count() > 0)
            {
                // Current output-VAT records must be non-community, pass the SII removal-date
                // filter and pass the base filter.
                lstEmitidas = base._IVARepercutido.Where(iva => (!iva._Comunitario && lFiltroSII(iva._FechaAsiento) && base._FiltrarRegistros(iva))).ToList();
            }

            if (base._BajasIVARepercutido != null && base._BajasIVARepercutido.Count() > 0)
            {
                // Removed output-VAT records skip the date filter that lFiltroSII applies to
                // current ones.
                base._BajasIVARepercutido.Where(iva => (!iva._Comunitario && base._FiltrarRegistros(iva))).ToList().ForEach(iva => lstEmitidas.Add(iva));
            }

            if (base._IVAExento != null && base._IVAExento.Count() > 0)
            {
                // Only exempt records with _Tipo 2 are taken, and unlike the removed exempt
                // records below they are not checked for _Comunitario.
                base._IVAExento.Where(iva => (iva._Tipo == 2 && base._FiltrarRegistros(iva))).ToList().ForEach(exen => lstEmitidas.Add(exen));
            }

            if (base._BajasIVAExento != null && base._BajasIVAExento.Count() > 0)
            {
                // A removed exempt record is left out when a removed output-VAT record has the
                // same company, code and trimmed invoice number, because that invoice is already
                // in the list from the step above.
                base._BajasIVAExento.Where(iva => (iva._Tipo == 2 && !iva._Comunitario && (base._BajasIVARepercutido == null || base._BajasIVARepercutido.Where(x => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()).Count() == 0) && base._FiltrarRegistros(iva))).ToList().ForEach(exen => lstEmitidas.Add(exen));
            }

            if (lstEmitidas != null && lstEmitidas.Count() > 0)
            {
                // Sorted by territory descending, then VAT regime type, invoice and VAT type; the
                // last key casts each item to DatosIVABase, so every merged record must be of that
                // type.
                lstEmitidas.OrderByDescending(e => e._Territorio).ThenBy(e => e._TipoRegIVA).ThenBy(e => e._Factura).ThenBy(e => ((DatosIVABase)e)._TipoIVA).ToList().ForEach(iva => _AddFila(iva));
            }

            lstEmitidas.Clear();
            lstEmitidas = null;

            return true;
        }

        /// <summary>
        /// With SII off, or SII on without the removal flag, every date passes. With the removal
        /// flag set, an entry passes only if it is strictly earlier than the removal date: one day
        /// before passes, the same day does not. With the flag set but no removal date, nothing
        /// passes.
        /// </summary>
        private bool lFiltroSII(DateTime? FechaAsiento)
        {
            brinoria.empresa.Empresa loEmpresa = EW_GLOBAL._Empresa as brinoria.empresa.Empresa;
            if (loEmpresa._SII)
            {
                if (loEmpresa._SIIBaja)
                {
                    if (loEmpresa._SIIBaja)
                    {
                        if (loEmpresa._SIIFechaBaja != null)
                        {
                            return (FechaAsiento < loEmpresa._SIIFechaBaja);
                        }
                    }
                    return false;
                }
                return true;
            }
            return true;
        }

        protected override void _AddIVARepercutido()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.Rows.Count > 0)
            {
                // Rows whose tipo_iva column is in _TipoIvasExcluidos are removed before the table
                // is handed to _AddLista as the output-VAT list.
                DataTable ldt = ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.AsEnumerable().Where(row => !_TipoIvasExcluidos.Contains(row.Field<string>("tipo_iva"))).__CopyToDataTable<DataRow>();
                _AddLista(InformacionModelos.IVARepercutido, ldt);
            }
        }

        protected override void _AddIVAExento()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.Rows.Count > 0)
            {
                // The exempt data goes through the same exclusion by tipo_iva and is registered as
                // the exempt list.
                DataTable ldt = ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.AsEnumerable().Where(row => !_TipoIvasExcluidos.Contains(row.Field<string>("tipo_iva"))).__CopyToDataTable<DataRow>();
                _AddLista(InformacionModelos.IvaExento, ldt);
            }
        }

        /// <summary>
        /// No behaviour of its own: saving is left entirely to the base class.
        /// </summary>
        protected override bool _DatosSave(IDatosIVA tcDatos, ref StringBuilder tcSave)
        {
            return base._DatosSave(tcDatos, ref tcSave);
        }

        protected override List<IRespuestaFactura> _DatosActualizarHistorialValidacion(List<IRespuestaFactura> tlstRespuestas)
        {
            // Keeps the first response for each invoice number. For example, three responses for
            // invoice A and one for B become two responses. The anonymous-type key compares
            // _Factura by value.
            tlstRespuestas = tlstRespuestas.GroupBy(loFila => new { loFila._Factura }).Select(g => g.First()).ToList();
            return tlstRespuestas;
        }

        protected override void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {
            // Updates the history row found by the wc_empresa company variable and the record's
            // history guid. The community flag is written as the database's true or false literal,
            // and the other values go through DB.SQLString. The statement is only appended here
            // and runs wherever the caller executes the builder.
            tcEstado.Append(@"                    
                            UPDATE " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @"
                            SET intracom =  " + (toDatosIva._Comunitario ? DB.SQLTrue() : DB.SQLFalse()) + @",
                                fechaoper = " + DB.SQLString(toDatosIva._FechaOperacion) + @",
                                fechaasi = " + DB.SQLString(toDatosIva._FechaAsiento) + @",
                                siinumini = " + DB.SQLString(toDatosIva._SIINumIni) + @",
                                siinumfin = " + DB.SQLString(toDatosIva._SIINumFin) + @"                                                              
                            WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and guid_id = " + DB.SQLString(toDatosIva._Guid_Hist) + @";           
                ;");
        }

        protected override void _DatosActualizarEstadoAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {
            // Both cash-sale parts use the same condition, so they are added together or not at
            // all. The trailing comma after cif joins it to nombre, and the leading comma joins it
            // to siiprevio.
            string lcDatosContado = toDatosIva._Contado && toTabla._Tabla == "IVAREPER" ? ",cif = " + DB.SQLString(toDatosIva._NIF) + "," : "";
            lcDatosContado += toDatosIva._Contado && toTabla._Tabla == "IVAREPER" ? "nombre = " + DB.SQLString(toDatosIva._NombreRazonSocial) + " " : "";
            var tcCausaOperacionSujetaExenta = this.DatosCausaOperacionSujetaExenta(toDatosIva);
            // Each cause column is written only if DB.SQLExisteCampo finds it in the table, so the
            // same statement works on tables with or without these columns. Each fragment starts
            // with a comma to follow the fixed SET list.
            string lcCausaOperacionSujenta = DB.SQLExisteCampo(toTabla._BD, toTabla._Tabla, "siicasuex") ? ",siicasuex = " + DB.SQLString(toDatosIva._CausaOperacionSujeta) + @" " : "";
            string lcCausaOperacionNoSujeta = DB.SQLExisteCampo(toTabla._BD, toTabla._Tabla, "siicanosu") ? ",siicanosu = " + DB.SQLString(toDatosIva._CausaOperacionNoSujeta) + @" " : "";
            // siiexenta also needs a non-blank value from DatosCausaOperacionSujetaExenta, so an
            // empty breakdown never overwrites the stored one.
            string lcCausaOperacionSujentaExenta = DB.SQLExisteCampo(toTabla._BD, toTabla._Tabla, "siiexenta") && !String.IsNullOrWhiteSpace(tcCausaOperacionSujetaExenta) ? ",siiexenta = " + DB.SQLString(tcCausaOperacionSujetaExenta) + @" " : "";

            // The state row is found by _IdentificacionFactura as guid_id, whereas the history
            // update uses _Guid_Hist.
            tcEstado.Append(@"                    
                            UPDATE " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @"
                            SET siiautoriz = " + DB.SQLString(toDatosIva._Autorizacion) + @",
                                siidescope = " + DB.SQLString(toDatosIva._DescripcionOperacion) + @",
                                siiperiod = " + DB.SQLString(toDatosIva._PeriodoFactura) + @",
                                siiprevio = " + DB.SQLString(toDatosIva._SIIPrevio) + @"
                                " + lcDatosContado + @"
                                " + lcCausaOperacionSujenta + @"          
                                " + lcCausaOperacionNoSujeta + @"
                                " + lcCausaOperacionSujentaExenta + @"  
                            WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and guid_id = " + DB.SQLString(toDatosIva._IdentificacionFactura) + @";           
                ;");
        }

        /// <summary>
        /// A period that is already set is kept. Otherwise the date is chosen by later checks
        /// overriding earlier ones: expedition date, then operation date when set and not MinValue,
        /// then expedition date again when both original type and reason are filled, and finally
        /// the accrual start date for operation 28. For example, operation 28 with an operation
        /// date uses the accrual start date.
        /// </summary>
        protected override void _AsignarPeriodo(DatosIVABase toFila)
        {
            if (!String.IsNullOrWhiteSpace(toFila._PeriodoFactura)) return;

            DateTime tdtFecha = Convert.ToDateTime(toFila._FechaExpedicion);

            if (toFila._FechaOperacion != null && toFila._FechaOperacion != DateTime.MinValue)
            {
                tdtFecha = Convert.ToDateTime(toFila._FechaOperacion);
            }
            if (!String.IsNullOrWhiteSpace(toFila._SIIOriTip) && !String.IsNullOrWhiteSpace(toFila._SIIOriMot))
            {
                tdtFecha = Convert.ToDateTime(toFila._FechaExpedicion);
            }

            if (toFila._Operacion == 28)
            {
                tdtFecha = Convert.ToDateTime(toFila._SIIDevengoFechaIni);
            }

            toFila._PeriodoFactura = _ObtenerPeriodo(tdtFecha);

        }

        /// <summary>
        /// Nothing is validated unless some row is selected. The rectification check runs first and
        /// clears the selection of the rows it rejects before base._ValidarXML runs. Its errors
        /// come first in the combined list, followed by the base responses.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> tlstRespuestas = new List<IRespuestaFactura>();

            if (_Filas.Any(f => f._Seleccion))
            {
                tlstRespuestas = ValidarDatosRectificativas();

                List<IRespuestaFactura> tlstRespuestasEmitidas = base._ValidarXML();
                if (tlstRespuestasEmitidas != null && tlstRespuestasEmitidas.Count > 0)
                {
                    tlstRespuestas.AddRange(tlstRespuestasEmitidas);
                }

            }
            return tlstRespuestas;
        }

        protected virtual List<IRespuestaFactura> ValidarDatosRectificativas()
        {
            List<IRespuestaFactura> tlstRespuestas = new List<IRespuestaFactura>();
            if (_Filas.Any(f => f._Seleccion))
            {
                // Only selected rows missing the original type or the original reason are checked.
                // Of these, only the rows CONTABILIDAD identifies as rectifying sales invoices get
                // an error response and lose their selection.
                foreach (var f in _Filas.Where(f => (f._Seleccion && (String.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIOriTip) || String.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIOriMot)))))
                {
                    if (CONTABILIDAD._EsFacturaVentaRectificativa(f._Factura))
                    {
                        var loRespuestaFactura = new RespuestaFacturaBase();
                        loRespuestaFactura._Libro = this;
                        // If the expedition date is not a DateTime, for example when it is null,
                        // the response uses the current time instead.
                        loRespuestaFactura._FechaExpedicion = f._FechaExpedicion is DateTime ? Convert.ToDateTime(f._FechaExpedicion) : DateTime.Now;
                        loRespuestaFactura._Factura = f._Factura;
                        loRespuestaFactura._Cuenta = f._Codigo;
                        loRespuestaFactura._Error._Descripcion = "No se puede enviar la factura. Debe introducir los datos rectificativos desde el botón de la columna 'Rectificativa'.";
                        tlstRespuestas.Add(loRespuestaFactura);
                        f._Seleccion = false;
                    }
                }
            }
            return tlstRespuestas;
        }

        public override bool _DescargarDatos()
        {
            // No behaviour of its own: downloading is left entirely to the base class.
            return base._DescargarDatos();
        }


        /// <summary>
        /// Returns the stored exempt breakdown with its first entry's cause replaced by the row's
        /// subject-operation cause. A blank breakdown, or one that deserializes to nothing, is
        /// returned unchanged. Any exception is logged and the raw stored string is returned,
        /// because it was assigned before deserializing.
        /// </summary>
        private string DatosCausaOperacionSujetaExenta(DatosIVABase toDatosIva)
        {
            var lcDatoSIIExenta = String.Empty;
            try
            {
                var oDatosAdicionaesFactura = new DatosAdicionalesFacturaExenta();
                lcDatoSIIExenta = ((IDatosIVA)toDatosIva)._SIIExenta;
                if (String.IsNullOrWhiteSpace(lcDatoSIIExenta))
                    return lcDatoSIIExenta;

                var lstExencionesSII = oDatosAdicionaesFactura.DeserializeDesgloseExenciones(((IDatosIVA)toDatosIva)._SIIExenta);
                if (lstExencionesSII != null && lstExencionesSII.Count() > 0)
                {
                    lstExencionesSII.First()._Causa = toDatosIva._CausaOperacionSujeta;
                    lcDatoSIIExenta = oDatosAdicionaesFactura.SerializeDesgloseExenciones(lstExencionesSII);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(new Exception("Error al deserializar la información de causas de operaciones sujetas y exentas de la factura " + toDatosIva._Factura + ". Se ignorará la información de causas. Error: " + ex.Message));
            }
            return lcDatoSIIExenta;
        }
    }
}
