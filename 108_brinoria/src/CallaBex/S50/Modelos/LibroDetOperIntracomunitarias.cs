/*
 * Defines the book of certain intra-community operations on top of LibroBase. It declares the
 * book's literals, columns, row descriptions, buttons, source tables and history tables.
 * _DatosLoad then builds the rows from received VAT, issued VAT, exempt records and their removal
 * (Bajas) lists, keeping only records that pass the shared filters and, for non-removal records, a
 * VAT type configured for operation "DOI". Editing the operation type of one row copies it to
 * every row of the same invoice. Two methods append UPDATE statements for state and history tables
 * to a caller-supplied builder, and _AsignarPeriodo fills in a missing period from a date chosen
 * by row type.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static brinoria.contabilidad.CONTABILIDAD;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Specialises the base book only through overrides, so the base decides when each override
    /// runs.
    /// </summary>
    public class LibroDetOperIntracomunitarias : LibroBase
    {
        public LibroDetOperIntracomunitarias()
        {
        }

        /// <summary>
        /// The model passed here is handed to the base class; _DatosLoad reads _oModeloFiscalLibros
        /// for the VAT types and the double-territory flag.
        /// </summary>
        public LibroDetOperIntracomunitarias(IModeloFiscalLibros toModeloFiscalLibros)
            : base(toModeloFiscalLibros)
        {
        }

        public override void _OnChange(ILibroColumnaDef toColumn, ILibroFila toLibroFila)
        {
            // Resolves the edited column's name: a custom column is matched by its
            // _PropiedadNombrePersonalizado, any other by the code of its _Propiedad. Only the
            // "_TipoOperacionIntra" name triggers the propagation below, and other columns are
            // ignored.
            if (((toColumn._Propiedad == CamposModelos.Personalizado) ? toColumn._PropiedadNombrePersonalizado : toColumn._Propiedad.__Codigo()) == "_TipoOperacionIntra")
            {
                // Applies the edited operation type to every row of the same invoice, account and
                // fiscal year, so all rows of one invoice always carry one value. Invoice numbers
                // are trimmed on both sides before they are compared.
                _Filas.AsEnumerable().Where((ILibroFila f) => f._Factura.Trim() == toLibroFila._Factura.Trim() && f._Codigo == toLibroFila._Codigo && f._Ejercicio == toLibroFila._Ejercicio).ToList()
                    .ForEach(delegate(ILibroFila f)
                    {
                        // The edited row also matches the filter, so it simply gets its own value
                        // again.
                        f._TipoOperacionIntra = toLibroFila._TipoOperacionIntra;
                    });
            }
        }

        /// <summary>
        /// Rows of _Tipo 1 are coloured by their expedition date, and every other row by its entry
        /// date. Through Convert.ToDateTime a null value becomes DateTime.MinValue, while text that
        /// is not a date throws.
        /// </summary>
        public override DateTime _ObtenerFechaCalculoColor(IDatosIVA toFila)
        {
            if (toFila._Tipo == 1)
            {
                return Convert.ToDateTime(toFila._FechaExpedicion);
            }

            return Convert.ToDateTime(toFila._FechaAsiento);
        }

        protected override void _DefinicionLiteralesLibro()
        {
            // The base runs first, so the three literals set below replace whatever the base
            // assigned.
            base._DefinicionLiteralesLibro();
            _Titulo = "Det. op. intracomunitarias";
            _Capitulo = "Cap\u00edtulo de determinadas operaciones intracomunitarias";
            _Subcapitulo = "Cap\u00edtulo de determinadas operaciones intracomunitarias";
        }

        /// <summary>
        /// The order of the calls is the column order. Two lines adjust the entry at
        /// _lstColumnas.Count - 1, so each must stay directly after the call that adds the column
        /// it means to change.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaTerritorio();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaFactura(TipoFactura.FacturaCompra);
            _ColumnaNumeroFacturaExpedicion();
            // Makes the just-added expedition invoice number column editable.
            _lstColumnas[_lstColumnas.Count - 1]._Readonly = false;
            _ColumnaAutorizacion();
            _ColumnaFechaExpedicion();
            _ColumnaCodigo();
            // Retitles the just-added code column as "Cuenta".
            _lstColumnas[_lstColumnas.Count - 1]._Titulo = "Cuenta";
            _ColumnaTipoIdentificacion();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaDireccionOperador();
            _ColumnaImporte();
            _ColumnaTipoOperacionIntracomunitaria();
            _ColumnaClaveDeclarado();
            _ColumnaPlazoOperacion();
            _ColumnaDescripcionBien();
            _ColumnaOtrasFacturasDocumentacion();
            _ColumnaCamposAdicionales();
            _ColumnaRegistroPrevio();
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
            _BotonFactura();
            _BotonCuenta();
            _BotonAplicarRegistroPrevio();
        }

        protected override void _DefinicionTablas()
        {
            // Three source tables in the GESTION database: supported VAT, charged VAT and, flagged
            // with _Exento, exempt VAT.
            _AddTabla(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVASOPOR"
            });
            _AddTabla(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVAREPER"
            });
            _AddTabla(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVA_EXEN",
                _Exento = true
            });
        }

        protected override void _DefinicionTablasHistorial()
        {
            // The two non-exempt history tables list the InformacionModelos origins they hold,
            // each with its removal origin. The exempt history table carries only the _Exento
            // flag.
            _AddTablaHistorial(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVASOPSII",
                _OrigenInformacionModelos = new List<InformacionModelos>
                {
                    InformacionModelos.IVASoportado,
                    InformacionModelos.BajasIvaSoportado
                }
            });
            _AddTablaHistorial(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVAREPSII",
                _OrigenInformacionModelos = new List<InformacionModelos>
                {
                    InformacionModelos.IVARepercutido,
                    InformacionModelos.BajasIvaRepercutido
                }
            });
            _AddTablaHistorial(new LibroTabla
            {
                _BD = "GESTION",
                _Tabla = "IVAEXESII",
                _Exento = true
            });
        }

        public override bool _EsRojo(IDatosIVA toFila)
        {
            // SII state 3 always paints the row red and reports true without asking the base. Any
            // other state is left to the base check.
            if (toFila._SIIEstado == 3)
            {
                toFila._Color = Color.Red;
                return true;
            }
            return base._EsRojo(toFila);
        }

        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lstRecibidas = new List<IDatosIVA>();
            List<IDatosIVA> lstEmitidas = new List<IDatosIVA>();
            // Collects the VAT types configured for operation "DOI" under the model's main types.
            // The list is used to filter every non-removal source below.
            List<string> loTipoIvasDOI = _oModeloFiscalLibros?._GetTiposIvaOperacion(_oModeloFiscalLibros._TiposModelo, new List<string> { "DOI" }, "");
            if (_oModeloFiscalLibros._DobleTerritorio)
            {
                // With two territories, the Canary types are appended to the same list, so one
                // filter accepts records from either territory.
                List<string> tiposIvaOperacion = _oModeloFiscalLibros?._GetTiposIvaOperacion(_oModeloFiscalLibros._TiposModeloCanarias, new List<string> { "DOI" }, "");
                loTipoIvasDOI.AddRange(tiposIvaOperacion);
            }
            if (_IVASoportado != null && _IVASoportado.Count() > 0)
            {
                // Received rows come from supported VAT whose account is not a customer, pass the
                // shared filters and have a DOI VAT type.
                lstRecibidas = _IVASoportado.Where(delegate(IDatosIVA iva)
                {
                    return !_EsCliente(iva._Codigo) && _FiltrarRegistros(iva) && _FiltrarRegistrosTipoIVA(iva, loTipoIvasDOI);
                })
                    .ToList();
            }
            if (_BajasIVASoportado != null && _BajasIVASoportado.Count() > 0)
            {
                // Removals skip the VAT type check and instead require _Comunitario, and they are
                // appended after the regular supported records.
                _BajasIVASoportado.Where((IDatosIVA iva) => !_EsCliente(iva._Codigo) && iva._Comunitario && _FiltrarRegistros(iva)).ToList()
                    .ForEach(delegate(IDatosIVA iva)
                    {
                        lstRecibidas.Add(iva);
                    });
            }
            if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
            {
                // Issued rows are the mirror case: charged VAT whose account is a customer.
                lstEmitidas = _IVARepercutido.Where(delegate(IDatosIVA iva)
                {
                    return _EsCliente(iva._Codigo) && _FiltrarRegistros(iva) && _FiltrarRegistrosTipoIVA(iva, loTipoIvasDOI);
                })
                    .ToList();
            }
            if (_BajasIVARepercutido != null && _BajasIVARepercutido.Count() > 0)
            {
                _BajasIVARepercutido.Where((IDatosIVA iva) => _EsCliente(iva._Codigo) && iva._Comunitario && _FiltrarRegistros(iva)).ToList()
                    .ForEach(delegate(IDatosIVA iva)
                    {
                        lstEmitidas.Add(iva);
                    });
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                // Exempt records of _Tipo 1 join the received rows. The second pass over
                // _IVAExento sends _Tipo 2 to the issued rows, so each exempt record lands in at
                // most one list.
                _IVAExento.Where((IDatosIVA iva) => iva._Tipo == 1 && _FiltrarRegistros(iva) && _FiltrarRegistrosTipoIVA(iva, loTipoIvasDOI)).ToList()
                    .ForEach(delegate(IDatosIVA exen)
                    {
                        lstRecibidas.Add(exen);
                    });
            }
            if (_BajasIVAExento != null && _BajasIVAExento.Count() > 0)
            {
                _BajasIVAExento.Where(delegate(IDatosIVA iva)
                {
                    if (iva._Tipo == 1 && iva._Comunitario)
                    {
                        // An exempt removal is added only when no supported removal shares its
                        // company, account and trimmed invoice. For example, a supported removal
                        // for invoice " F1" and an exempt removal for "F1 " with the same company
                        // and account match after trimming, so the exempt one is dropped and the
                        // invoice is not listed twice.
                        return ((_BajasIVASoportado != null) ? _BajasIVASoportado.Where((IDatosIVA x) => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()).Count() : 0) == 0 && _FiltrarRegistros(iva);
                    }

                    return false;
                }).ToList()
                    .ForEach(delegate(IDatosIVA exen)
                    {
                        lstRecibidas.Add(exen);
                    });
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                _IVAExento.Where((IDatosIVA iva) => iva._Tipo == 2 && _FiltrarRegistros(iva) && _FiltrarRegistrosTipoIVA(iva, loTipoIvasDOI)).ToList()
                    .ForEach(delegate(IDatosIVA exen)
                    {
                        lstEmitidas.Add(exen);
                    });
            }
            if (_BajasIVAExento != null && _BajasIVAExento.Count() > 0)
            {
                _BajasIVAExento.Where(delegate(IDatosIVA iva)
                {
                    if (iva._Tipo == 2 && iva._Comunitario)
                    {
                        // Same duplicate check against charged VAT removals, for exempt removals
                        // of _Tipo 2.
                        return ((_BajasIVARepercutido != null) ? _BajasIVARepercutido.Where((IDatosIVA x) => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()).Count() : 0) == 0 && _FiltrarRegistros(iva);
                    }

                    return false;
                }).ToList()
                    .ForEach(delegate(IDatosIVA exen)
                    {
                        lstEmitidas.Add(exen);
                    });
            }
            if (lstRecibidas != null && lstRecibidas.Count() > 0)
            {
                (from e in lstRecibidas
                    orderby e._Territorio descending
                    select e).ThenBy((IDatosIVA e) => e._Empresa + e._CuentaBancaria + e._Factura).ToList()
                    .ForEach(delegate(IDatosIVA iva)
                    {
                        _Filas.Add(iva);
                    });
            }
            if (lstEmitidas != null && lstEmitidas.Count() > 0)
            {
                (from e in lstEmitidas
                    orderby e._Territorio descending
                    select e).ThenBy((IDatosIVA e) => e._Empresa + e._CuentaBancaria + e._Factura).ToList()
                    .ForEach(delegate(IDatosIVA iva)
                    {
                        _Filas.Add(iva);
                    });
            }
            // The rows already live in _Filas, so the temporary lists are only emptied and
            // released. The method returns true whether or not any row was found.
            lstRecibidas.Clear();
            lstRecibidas = null;
            lstEmitidas.Clear();
            lstEmitidas = null;
            return true;
        }

        protected override void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref System.Text.StringBuilder tcEstado)
        {
            // Only IVAREPSII gets the extra range columns. The fragment opens with a comma because
            // the fechaasi assignment before it has none, and for other tables it stays empty, so
            // the SET list ends at fechaasi.
            string text = ((toTabla._Tabla == "IVAREPSII") ? (",siinumini = " + brinoria.db.DB.SQLString(toDatosIva._SIINumIni) + ",") : "");
            text += ((toTabla._Tabla == "IVAREPSII") ? ("siinumfin = " + brinoria.db.DB.SQLString(toDatosIva._SIINumFin) + " ") : "");
            // intracom is written true only when the book type is LibroDetOperIntracomunitarias.
            // The row is matched by the company held in the global variable "wc_empresa" and by
            // the history GUID, and the text is appended to the caller's builder rather than run
            // here.
            tcEstado.Append("                    \r\n                            UPDATE " + brinoria.db.DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + "\r\n                            SET intracom =  " + ((_TipoLibro == TipoLibros.LibroDetOperIntracomunitarias) ? brinoria.db.DB.SQLTrue() : brinoria.db.DB.SQLFalse()) + ",\r\n                                fechaoper = " + brinoria.db.DB.SQLString(toDatosIva._FechaOperacion) + ",\r\n                                fechaasi = " + brinoria.db.DB.SQLString(toDatosIva._FechaAsiento) + "\r\n                                " + text + "                                                         \r\n                            WHERE empresa = " + brinoria.db.DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) + " and guid_id = " + brinoria.db.DB.SQLString(toDatosIva._Guid_Hist) + ";           \r\n                ;");
        }

        protected override void _DatosActualizarEstadoAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref System.Text.StringBuilder tcEstado)
        {
            // Writes this book's editable fields, authorisation, corrected invoice, the operation
            // type, declared key, term, description, other documentation, period and previous
            // registration, to the state row. The row's guid_id is matched against
            // _IdentificacionFactura.
            tcEstado.Append("                    \r\n                            UPDATE " + brinoria.db.DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + "\r\n                            SET siiautoriz = " + brinoria.db.DB.SQLString(toDatosIva._Autorizacion) + ",\r\n                                SIIFRAMOD  = " + brinoria.db.DB.SQLString(toDatosIva._NumeroFacturaExpedicion) + ",                        \r\n                                SIIDOIOPE  = " + brinoria.db.DB.SQLString(toDatosIva._TipoOperacionIntra) + ",\r\n                                SIIDOIDEC = " + brinoria.db.DB.SQLString(toDatosIva._ClaveDeclarado) + ",\r\n                                SIIDOIPLA  = " + brinoria.db.DB.SQLString(toDatosIva._PlazoOperacion) + ",    \r\n                                SIIDOIDES = " + brinoria.db.DB.SQLString(toDatosIva._DescripcionBien) + ",    \r\n                                SIIDOIDOC = " + brinoria.db.DB.SQLString(toDatosIva._OtrasFacturasDocumentacion) + ",\r\n                                SIIPERIOD = " + brinoria.db.DB.SQLString(toDatosIva._PeriodoFactura) + ",\r\n                                SIIPREVIO = " + brinoria.db.DB.SQLString(toDatosIva._SIIPrevio) + "\r\n                            WHERE empresa = " + brinoria.db.DB.SQLString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")) + " and guid_id = " + brinoria.db.DB.SQLString(toDatosIva._IdentificacionFactura) + ";           \r\n                ;");
        }

        protected override void _AsignarPeriodo(DatosIVABase toFila)
        {
            // A period that is already set is never recalculated.
            if (!string.IsNullOrWhiteSpace(toFila._PeriodoFactura))
            {
                return;
            }
            DateTime fechaCalculo;
            if (toFila._Tipo == 1)
            {
                // For _Tipo 1 the expedition date is the default. Each later check may replace it,
                // so the last matching rule wins.
                fechaCalculo = Convert.ToDateTime(toFila._FechaExpedicion);
                if (toFila._FechaOperacion.HasValue)
                {
                    DateTime? fechaOperacion = toFila._FechaOperacion;
                    DateTime minValue = DateTime.MinValue;
                    // The HasValue check above means only the MinValue comparison matters here,
                    // and an operation date equal to DateTime.MinValue is treated as absent.
                    if (fechaOperacion.HasValue ? (fechaOperacion.GetValueOrDefault() != minValue) : true)
                    {
                        fechaCalculo = Convert.ToDateTime(toFila._FechaOperacion);
                    }
                }
                if (!string.IsNullOrWhiteSpace(toFila._SIIOriTip) && !string.IsNullOrWhiteSpace(toFila._SIIOriMot))
                {
                    // When both the original type and the reason are filled in, the expedition
                    // date is used again, even if an operation date was taken just before.
                    fechaCalculo = Convert.ToDateTime(toFila._FechaExpedicion);
                }
                if (toFila._Operacion == 28)
                {
                    // Operation 28 overrides every earlier choice with the accrual start date. For
                    // example, a row with an operation date a month earlier than its expedition
                    // date, no original type and operation 28 still takes its period from
                    // _SIIDevengoFechaIni.
                    fechaCalculo = Convert.ToDateTime(toFila._SIIDevengoFechaIni);
                }
            }
            else
            {
                // Other rows use the entry date, or the expedition date when _SIINoFact is set.
                fechaCalculo = Convert.ToDateTime(toFila._FechaAsiento);
                if (toFila._SIINoFact)
                {
                    fechaCalculo = Convert.ToDateTime(toFila._FechaExpedicion);
                }
            }
            // The chosen date is turned into the period text by _ObtenerPeriodo and stored on the
            // row, so the early return above skips it on later calls.
            toFila._PeriodoFactura = _ObtenerPeriodo(fechaCalculo);
        }
    }
}
