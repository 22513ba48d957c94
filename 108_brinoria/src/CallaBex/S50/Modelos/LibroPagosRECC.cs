/*
 * Builds the fiscal book of cash-basis (RECC) supplier payments, stored in COMUNES.IVACJSOPOR with
 * history in IVACJSOSII, on top of LibroBase's hooks for columns, buttons, tables, loading,
 * validation and SQL state updates. _AddPagosRECC duplicates each flagged payment row with a
 * negated amount, right after the original, and records its guid_id in _oListBajas.
 * _DatosActualizarHistorial later reads that list, so the duplication must run before history rows
 * are written for those ids to get state 99. Before sending, selected payments are blocked and
 * deselected when their invoice appears in IVASOPOR in a state other than accepted or accepted
 * with errors. The remaining overrides append SQL that copies state fields across every IVACJSOPOR
 * row sharing company, period, invoice, account, payment date and payment key.
 */
namespace CallaBex.S50.Modelos
{
    using CallaBex.S50.Modelos.Clases;
    using CallaBex.S50.Modelos.ModelosFiscalLibros;

    using brinoria.db;
    using brinoria.enumerations;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.global;
    using brinoria.reports;
    using brinoria.usuario;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    using Interficies;

    public class LibroPagosRECC : LibroBase
    {
        /// <summary>
        /// Read once, when the object is constructed, from the global WL_RECC;
        /// _DefinicionLiteralesLibro attaches an informational message when it is false.
        /// </summary>
        private bool _bRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));

        /// <summary>
        /// Filled only by _AddPagosRECC and only ever added to; _DatosActualizarHistorial tests
        /// membership to choose between the response's state and the fixed value 99.
        /// </summary>
        private List<string> _oListBajas = new List<string>();


        public LibroPagosRECC() : base()
        {
        }

        public LibroPagosRECC(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {
        }


        protected override void _DefinicionLiteralesLibro()
        {
            // The base runs first so that the title and chapter set here overwrite its values.
            base._DefinicionLiteralesLibro();
            _Titulo = "Pagos RECC";
            _Capitulo = "Información adicional de pagos régimen especial del criterio de caja";
            _Subcapitulo = "Información adicional de pagos régimen especial del criterio de caja";

            if (!_bRecc)
            {
                _Mensaje = new Mensaje();
                _Mensaje._Descripcion = "La empresa no esta acogida al Régimen Especial de Criterio de Caja.";
                _Mensaje._Tipo = TipoMensaje.Info;
            }
        }

        //Añadir los registro duplicados de los registros marcados
        protected override void _AddPagosRECC()
        {
            // Works directly on the model's _DatosPagosRECC table; an empty or null table skips
            // the duplication but still calls the base.
            var loModelo = _oModeloFiscalLibros as ModeloFiscalLibrosBase;

            if (loModelo._DatosPagosRECC != null && loModelo._DatosPagosRECC.Rows.Count > 0)
            {
                // ToList materialises the rows with siinofact true before the loop, so the rows
                // inserted inside it are not enumerated and duplicated again.
                loModelo._DatosPagosRECC.AsEnumerable().Where(f => Convert.ToBoolean(f["siinofact"])).ToList().ForEach(f =>
                {
                    // A row in state 99 moves to state 1 with send type 4; any other state resets
                    // both fields to 0.
                    if (Convert.ToInt32(f["siiestado"]) == 99)
                    {
                        f["siiestado"] = 1;
                        f["siitipenv"] = 4;
                    }
                    else
                    {
                        f["siiestado"] = 0;
                        f["siitipenv"] = 0;
                    }

                    f["incidencia"] = "";
                    // Clearing incidencia and siinofact before ItemArray is copied means the
                    // duplicate inherits the reset state, send type and flag, and also the same
                    // guid_id.
                    f["siinofact"] = false;

                    DataRow lrRow = loModelo._DatosPagosRECC.NewRow();
                    lrRow.ItemArray = f.ItemArray;
                    // Only the copy's amount is negated; for example, an importeRECC of 150.00 on
                    // the original gives -150.00 on the inserted row.
                    lrRow["importeRECC"] = Convert.ToDecimal(lrRow["importeRECC"]) * -1;

                    // Inserting at the original's index plus one keeps each original and its
                    // negated copy adjacent in the table.
                    loModelo._DatosPagosRECC.Rows.InsertAt(lrRow, loModelo._DatosPagosRECC.Rows.IndexOf(f) + 1);
                    _oListBajas.Add(Convert.ToString(f["guid_id"]));
                });
            }

            // The base runs last, so it sees the table with the inserted copies already in place.
            base._AddPagosRECC();
        }

        protected override void _DefinicionColumnasLibro()
        {
            //Cols no editables
            _ColumnaSeleccion();
            _ColumnaTerritorio();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.FacturaCompra);
            _ColumnaOrden();
            _ColumnaFechaExpedicion();

            //Cols editables
            _ColumnaFechaOperacion();
            _ColumnaCodigo();
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaBase();
            _ColumnaIVA();
            _ColumnaRecargo();

            // The deductible and non-deductible VAT columns only appear when the global
            // wl_prorrata_aplicar is true.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")))
            {
                _ColumnaIVADeducible();
                _ColumnaIVANoDeducible();
            }

            _ColumnaImportePagoRECC();
            _ColumnaFechaPagoRECC();
            _ColumnaEjercicioRECC();
            _ColumnaMedioRECC();
            _ColumnaCuentaODescripcionMedioRECC();
        }

        protected override void _DescripcionesFila()
        {
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            _BotonAsiento();
            _BotonFacturaCompra();
            _BotonProveedor();
        }

        protected override void _DefinicionTablas()
        {
            // Rows are read from and saved to COMUNES.IVACJSOPOR; the SQL-building overrides below
            // use the same table name.
            _AddTabla(new LibroTabla() { _BD = "COMUNES", _Tabla = "IVACJSOPOR" });
        }

        protected override void _DefinicionTablasHistorial()
        {
            // _DatosActualizarHistorial writes to the first entry of _lstTablasHistorial, which
            // this call registers.
            _AddTablaHistorial(new LibroTabla() { _BD = "COMUNES", _Tabla = "IVACJSOSII" });
        }

        protected override bool _DatosLoad()
        {
            // Only payments accepted by _FiltrarRegistros are added, ordered by territory
            // descending; the method returns true even when nothing is loaded.
            if (_PagosRECC != null && _PagosRECC.Count() > 0)
            {
                foreach (var pago in _PagosRECC.Where(iva=> _FiltrarRegistros(iva)).AsEnumerable().OrderByDescending(e => e._Territorio).ToList())
                {
                    _Filas.Add(pago);
                }
            }

            return true;
        }

        protected override bool _DatosSave(IDatosIVA tcDatos, ref StringBuilder tcSave)
        {
            return base._DatosSave(tcDatos, ref tcSave);
        }

        protected override int _EjercicioFactura(ILibroFila toILibroFila)
        {
            // With wl_Parti off the base rule applies; with it on, the payment date's year is
            // used, and a row with no payment date falls back to its own _Ejercicio.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti")))
            {
                return base._EjercicioFactura(toILibroFila);
            }
            else
            {
                int lnEjercicio = toILibroFila._FechaPago.HasValue ? Convert.ToDateTime(toILibroFila._FechaPago).Year : 0;

                if (lnEjercicio == 0)
                {
                    lnEjercicio = toILibroFila._Ejercicio;
                }

                return lnEjercicio;
            }

        }

        public override bool _DescargarDatos()
        {
            return base._DescargarDatos();
        }

        public override DataTable _ToDataTable(Report.ReportAction toAction)
        {
            // The printable flag is cleared on the column objects themselves, so Recargo and
            // MedioRECC stay unprintable after this call returns.
            _Columnas.Where(f => f._Propiedad == CamposModelos.Recargo || f._Propiedad == CamposModelos.MedioRECC).ToList().ForEach(f =>
            {
                f._ColumnaImprimible = false;
            });

            return base._ToDataTable(toAction);
        }

        public override List<IRespuestaFactura> _ValidarXML()
        {
            var respValidacion = new List<IRespuestaFactura>();

            // With no selected rows an empty list is returned and the base validation is skipped
            // entirely.
            if (_Filas.Any(f => f._Seleccion))
            {
                // This check runs first and clears _Seleccion on blocked rows before the base
                // validation runs.
                respValidacion = ValidarDocumentosNoEnviados();

                var respuestavalibase = base._ValidarXML();
                if (respuestavalibase != null && respuestavalibase.Count > 0)
                {
                    respValidacion.AddRange(respuestavalibase);
                }
            }
            return respValidacion;
        }

        protected virtual List<IRespuestaFactura> ValidarDocumentosNoEnviados()
        {
            var respValidacion = new List<IRespuestaFactura>();
            DataTable ldFacturasEnviar = new DataTable();

            if (_Filas.Any(f => f._Seleccion))
            {
                // The period comes from the global wc_any; its current and previous exercise are
                // passed to SQLExecEjer so the query covers both years.
                PeriodoItem loDatosPeriodo = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

                // Collects this company's purchase invoices whose siiestado is neither Aceptada
                // nor AceptadaConErrores.
                DB.SQLExecEjer("SELECT siiestado, UPPER(NUMFRA) as factura, cuenta FROM [multiples_ejercicios].dbo.IVASOPOR" +
                    " WHERE EMPRESA =" + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " AND siiestado <> " + Convert.ToInt32(EstadoAEATModelos.Aceptada) + " AND siiestado <> " + Convert.ToInt32(EstadoAEATModelos.AceptadaConErrores) + " ",
                    ref ldFacturasEnviar, new string[] { loDatosPeriodo.Ejercicio, loDatosPeriodo.Anterior });

                // GroupJoin, DefaultIfEmpty and the non-null filter together act as an inner join
                // on trimmed invoice number, exercise and account, so a selected row that matches
                // two such invoices yields two responses.
                foreach (var loFactura in _Filas.Where(f => f._Seleccion).GroupJoin(ldFacturasEnviar.AsEnumerable(), loFila => new { Factura = loFila._Factura.TrimEnd(Array.Empty<char>()), Ejercicio = Convert.ToString(loFila._Ejercicio), Cuenta = loFila._Codigo }, fact => new { Factura = Convert.ToString(fact["FACTURA"]).TrimEnd(Array.Empty<char>()), Ejercicio = Convert.ToString(fact["EJERCICIO"]), Cuenta = Convert.ToString(fact["CUENTA"]) }, (loFila, g) => new { loFila, g }).SelectMany(a => a.g.DefaultIfEmpty(), (a, fact) => new { a, fact }).Where(a => a.fact != null).Select(a => a.a.loFila))
                {
                    RespuestaFacturaBase RespFac = new RespuestaFacturaBase();
                    RespFac._Libro = this;
                    // When _FechaExpedicion is not a DateTime, the current time is used instead.
                    RespFac._FechaExpedicion = loFactura._FechaExpedicion is DateTime ? Convert.ToDateTime(loFactura._FechaExpedicion) : DateTime.Now;
                    RespFac._Factura = loFactura._Factura;
                    RespFac._Error._Descripcion = "No se puede enviar el pago. Para poder enviarlo, la factura debe haber sido enviada y aceptada por la administración tributaria.";
                    respValidacion.Add(RespFac);
                    // Deselecting the row keeps it out of the send that follows validation.
                    loFactura._Seleccion = false;
                }

            }

            // The table is disposed on every path, including when no row was selected.
            FUNCTIONS._DisposeDatatable(ldFacturasEnviar);

            return respValidacion;
        }

        protected override void _DatosActualizarEstadoAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref StringBuilder tcEstado)
        {
            // The row identified by _IdentificacionFactura supplies siiestado, siitipenv and
            // modified to every row sharing its company, period, invoice, account, payment date
            // and payment key, and all of them receive the given guid_hist.
            tcEstado.Append(@"UPDATE icj SET icj.siiestado = icj2.siiestado, icj.siitipenv = icj2.siitipenv, icj.modified = icj2.modified, guid_hist = " + DB.SQLString(toDatosIva._Guid_Hist) + @" 
                            FROM " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @" icj 
                            INNER JOIN " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @" icj2 
                            ON icj.empresa = icj2.empresa AND icj.periodo=icj2.periodo AND icj.factura = icj2.factura AND icj.cuenta = icj2.cuenta AND icj.fechapago = icj2.fechapago AND icj.clavepago = icj2.clavepago
                            WHERE icj2.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and icj2.guid_id = " + DB.SQLString(toDatosIva._IdentificacionFactura) + @";
            ; ");
        }

        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            base._DatosActualizarAdicionales(toResp, ref tcEstado);
            // After the base SQL, modified and guid_hist are copied from the identified row to
            // every IVACJSOPOR row with the same six-field key.
            tcEstado.Append(@"UPDATE icj SET icj.modified = icj2.modified, icj.guid_hist = icj2.guid_hist 
                            FROM " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @" icj 
                            INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @" icj2 
                            ON icj.empresa = icj2.empresa AND icj.periodo=icj2.periodo AND icj.factura = icj2.factura AND icj.cuenta = icj2.cuenta AND icj.fechapago = icj2.fechapago AND icj.clavepago = icj2.clavepago
                            WHERE icj2.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and icj2.guid_id = " + DB.SQLString(toResp._IdentificacionFactura) + @";
                    ; ");
        }

        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            base._DatosBorrarEstado(toResp, ref tcEstado);

            // The base statements are appended first; one reset statement per matching row then
            // follows.
            List<ILibroFila> loFilaExiste = _FilaIdentificadorFactura(toResp, true);

            if (loFilaExiste != null && loFilaExiste.Count > 0)
            {
                foreach (DatosIVABase oFila2 in loFilaExiste)
                {

                    // Each matching row resets to state 0 and send type 0 the IVACJSOPOR rows
                    // found by joining on company, period, invoice, account, payment date and payment
                    // key.
                    tcEstado.Append(@"                   
                        UPDATE " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @" SET siiestado = 0, siitipenv  =0, modified = " + DB.SQLString(DateTime.Now) + @" 
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and 
                        guid_id IN (
                        SELECT f.guid_id
                        FROM " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @" i INNER JOIN " + DB.SQLDatabase("COMUNES", "IVACJSOPOR") + @" f 
                        On i.empresa=f.empresa and i.periodo=f.periodo and i.factura = f.factura and i.cuenta = f.cuenta and i.fechapago = f.fechapago AND i.clavepago = f.clavepago
                        WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and i.guid_id = " + DB.SQLString(oFila2._IdentificacionFactura) + @")                    
                    ;");

                }
            }
        }

        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            bool lbBaja;
            string lcLinea;
            DateTime? lnMayus = null;

            // Only the first matching row is used, and nothing is appended when no row matches.
            DatosIVABase loDatosIva = _FilaIdentificadorFactura(toResp, true).FirstOrDefault() as DatosIVABase;

            if (loDatosIva != null)
            {
                // For ids in _oListBajas, ESTADO and TIPOENVIO are written as 99, ABONO as true
                // and the FECHAABONO value as the current time; otherwise the response's state and
                // send type are used and FECHAABONO is null.
                lbBaja = _oListBajas.Contains(loDatosIva._IdentificacionFactura);

                if (lbBaja)
                {
                    lnMayus = DateTime.Now;
                }

                lcLinea = "(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @" WHERE EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and FACTURA = " + DB.SQLString(loDatosIva._Factura, 75, ' ', true) + " AND CUENTA = " + DB.SQLString(loDatosIva._Codigo) + ")";

                // Values map by position: CLAVEPAGO takes _MedioRECC, NOMCLAVEPG takes
                // _CuentaODescripcionMedioRECC, FECHAABONO takes lnMayus, GUID_ID takes _Guid_Hist
                // and MAYUS takes _SIIHistMayus.
                tcEstado.Append(@"                    
                        INSERT INTO " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"
                        (   USUARIO,
                            EMPRESA,
                            FACTURA,
                            CUENTA,
                            FECHA,
                            FECHACOBPA,
                            FECHAFRA,
                            ESTADO,
                            TIPOENVIO,
                            MOTIVO,
                            FICHERO,
                            SIIFRAMOD,
                            PERIODO,
                            IMPORTE,
                            ABONO,
                            LINEA,
                            CLAVEPAGO,
                            NOMCLAVEPG,
                            FECHAABONO,
                            GUID_ID,
                            MAYUS)  
                        VALUES
                        (
                            " + DB.SQLString(Usuario._This._Nombre) + @",
                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @",
                            " + DB.SQLString(loDatosIva._Factura, 75, ' ', true) + @",
                            " + DB.SQLString(loDatosIva._Codigo) + @",
                            " + DB.SQLString(DateTime.Now) + @",
                            " + DB.SQLString(loDatosIva._FechaRECC) + @",
                            " + DB.SQLString(loDatosIva._FechaExpedicion) + @",
                            " + DB.SQLString((lbBaja)? 99 : Convert.ToInt32(toResp._Estado)) + @",
                            " + DB.SQLString((lbBaja) ? 99 : Convert.ToInt32(toResp._Envio)) + @",
                            " + DB.SQLString(toResp._Error._Descripcion) + @",
                            " + DB.SQLString(toResp._Fichero) + @",
                            " + DB.SQLString(loDatosIva._NumeroFacturaExpedicion) + @",
                            " + DB.SQLString(loDatosIva._EjercicioRECC) + @",
                            " + DB.SQLString(loDatosIva._ImporteRECC) + @",
                            " + DB.SQLString(lbBaja) + @",
                            " + lcLinea + @",
                            " + DB.SQLString(loDatosIva._MedioRECC) + @",
                            " + DB.SQLString(loDatosIva._CuentaODescripcionMedioRECC) + @",
                            " + DB.SQLString(lnMayus) + @",
                            " + DB.SQLString(loDatosIva._Guid_Hist) + @",
                            " + DB.SQLString(loDatosIva._SIIHistMayus) + @"
                         );");

                // For Baja sends, history rows whose guid_id equals the row's
                // _IdentificacionFactura have estado, tipoenvio and modified overwritten with the
                // response's values.
                if (toResp._Envio == TipoEnvioModelos.Baja)
                {
                    tcEstado.Append(@"                   
                        UPDATE " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + @"
                        SET estado = " + DB.SQLString(Convert.ToInt32(toResp._Estado)) + @", tipoenvio = " + DB.SQLString(Convert.ToInt32(toResp._Envio)) + @" , modified = " + DB.SQLString(DateTime.Now) + @"
                        WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and guid_id = " + DB.SQLString(loDatosIva._IdentificacionFactura) + @"                    
                        ;");
                }
            }
        }

    }
}
