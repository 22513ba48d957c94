/*
 * Builds an annual book of property rows, one per declared NIF and cadastral reference, from
 * received and issued VAT invoices with operation 2. During import, UnirDatos left-joins each
 * invoice table with the cadastral reference table and the per-property state table, sums amounts
 * per NIF and reference, and resets the state when the amount differs from the last one sent.
 * _DatosLoad then filters and sorts those rows and adds them, with the cancellation rows, to
 * _Filas. The XML methods turn rows into model 140 chapter Item7 registration or cancellation
 * entries, and _DatosActualizarHistorial queues an INSERT into FACTUCERT.HISANUAL per response,
 * which _GetHistorial reads back by the same keys. _oModeloFiscalCert and _dtRefCatas must be set,
 * by the model-taking constructor and by ConsultaReferenciaCatastral, before import and load run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Text;
using CallaBex.S50.Modelos.Interficies;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.usuario;
using brinoria.listados.Clases;
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using gardenix.factucert.Negocio.Clases;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using gardenix.factucert.Negocio.ModelosFiscalLibros;
using CallaBex.SII.Interfaces.Entities.Respuesta;
using IRespuestaFactura = CallaBex.S50.Modelos.Interficies.IRespuestaFactura;


namespace CallaBex.S50.Modelos._140
{
    public class LibroArrendamientosLocalNegocio : LibroFactucertBase
    {
        /// <summary>
        /// Typed view of the base model, set only by the constructor that receives a model.
        /// _DatosLoad, both _AddIVA overrides and _BajasArrendamientosLocal dereference it, so
        /// those paths need an instance built with that constructor.
        /// </summary>
        private ModeloFiscalLibrosFactucertBase _oModeloFiscalCert;
        /// <summary>
        /// Cadastral reference table assigned by ConsultaReferenciaCatastral and enumerated by the
        /// first join in UnirDatos, so it has to be assigned before UnirDatos runs.
        /// </summary>
        private DataTable _dtRefCatas;

        /// <summary>
        /// History type code written into HISANUAL.TIPO by _DatosActualizarHistorial and used as a
        /// filter by its line-number subquery and by _GetHistorial; all three must use the same
        /// value for stored entries to be found again.
        /// </summary>
        private string _cTipoAnual = "ALN";
        
        
        /// <summary>
        /// Sets the annual presentation only; _oModeloFiscalCert stays null with this constructor.
        /// </summary>
        public LibroArrendamientosLocalNegocio()
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }

        public LibroArrendamientosLocalNegocio( IModeloFiscalLibros toModeloFiscalLibros )
            : base( toModeloFiscalLibros )
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
            // The explicit cast throws InvalidCastException if the model held by the base is not a
            // ModeloFiscalLibrosFactucertBase, so only such models can build this book.
            _oModeloFiscalCert = ( ModeloFiscalLibrosFactucertBase )_oModeloFiscalLibros;
        }


        #region Metodos Sobreescritos
        /// <summary>
        /// Runs the licence check before the base validation but appends its messages after the
        /// base ones, so callers see the base results first; an empty licence list adds nothing.
        /// </summary>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            List<IRespuestaFactura> loLicencia = _ValidarLicencia( this );
            List<IRespuestaFactura> loRespuestas = base._ValidarXML();

            if (loLicencia.Count > 0)
            {
                loRespuestas.AddRange( loLicencia );
            }

            return loRespuestas;
        }

        /// <summary>
        /// Marks the row red and returns true in two cases, checked in order: today is past 31
        /// January of the year after the row's exercise, or the row's SII state is 3. Otherwise it
        /// returns false and leaves _Color untouched. Example: for exercise N the limit is 31
        /// January of N+1, so from 1 February of N+1 every row of that exercise is red, whatever
        /// its state.
        /// </summary>
        public override bool _EsRojo(IDatosIVA toFila)
        {
            // The text is built as day/month/year and parsed by Convert.ToDateTime with the
            // current culture, so the parse relies on that culture reading the first field as the
            // day.
            DateTime _dtLimite = Convert.ToDateTime("31/01/" + Convert.ToString(toFila._Ejercicio + 1));
            if (DateTime.Today > _dtLimite)
            {
                toFila._Color = Color.Red;
                return true;
            }

            if (toFila._SIIEstado == 3)               // envio rechazado
            {
                toFila._Color = Color.Red;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Definiciones generales del Libro, titulo del libro, titulo del capítulo/subcapítulo etc..
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            // Base literals are set first and then overwritten here; the subchapter is left empty.
            base._DefinicionLiteralesLibro();

            _Titulo = "Arrendamientos local negocio";
            _Capitulo = "Subcapítulo de arrendamientos local negocio";
            _Subcapitulo = "";
        }

        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaProximoEnvio();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaReferenciaCatastral();
            _ColumnaSituacionInmueble();
            _ColumnaImporte();
            _ColumnaEjercicio();
        }

        protected override void _DescripcionesFila()
        {
            _DescripcionRechazadasFueraPlazo();
            _DescripcionAceptadasConErrores();
            _DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            _BotonCuenta();
        }

        /// <summary>
        /// Fills _Filas in three blocks: received-VAT rows, then issued-VAT rows, each filtered and
        /// sorted, then the cancellation rows. It finally clears _Factura on every row and releases
        /// the temporary lists. ConsultaReferenciaCatastral always returns true, so this method
        /// returns true unless something throws.
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> _loListaDatosIVASopor = new List<IDatosIVA>();
            List<IDatosIVA> _loListaDatosIVARepercutido = new List<IDatosIVA>();

            // Loads _dtRefCatas, the table UnirDatos joins invoices against.
            if (ConsultaReferenciaCatastral() == false) return false;

            if (_IVASoportado != null && _IVASoportado.Count() > 0)
            {
                // Keeps only rows with _Operacion 2 that also pass _FiltrarRegistros; when the
                // source is null or empty the list stays empty rather than null.
                _loListaDatosIVASopor = _IVASoportado.Where(iva => iva._Operacion == 2 && _FiltrarRegistros(iva)).ToList();
            }
            if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
            {
                _loListaDatosIVARepercutido = _IVARepercutido.Where(iva => iva._Operacion == 2 && _FiltrarRegistros(iva)).ToList();
            }

            if (_loListaDatosIVASopor != null && _loListaDatosIVASopor.Count() > 0)
            {
                // The sort key pads the NIF on the left to 15 characters, so NIFs are compared
                // right-aligned; register type and invoice number then break ties. Example: "B12"
                // becomes twelve spaces plus "B12" and "A1234" ten spaces plus "A1234", so they
                // first differ at a leading space rather than at their first letters. NIFs already
                // longer than 15 characters are not cut.
                _loListaDatosIVASopor.OrderBy(e => e._NIF.PadLeft(15, ' ') + e._TipoRegIVA + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }

            if (_loListaDatosIVARepercutido != null && _loListaDatosIVARepercutido.Count() > 0)
            {
                // Issued-VAT rows are appended after all received-VAT rows, so the two groups are
                // sorted separately and never interleaved.
                _loListaDatosIVARepercutido.OrderBy(e => e._NIF.PadLeft(15, ' ') + e._TipoRegIVA + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }

            // añadimos todas las bajas del subgrupo "bajas" para ello consultar con la DataTable que viene de "_DatosBajasArrendamientosLocalNegocio"
            if (_oModeloFiscalCert._DatosBajasArrendamientosLocalNegocio != null && _oModeloFiscalCert._DatosBajasArrendamientosLocalNegocio.Rows.Count > 0)
            {
                // CARGAR Bajas - Reglamentarios
                _BajasArrendamientosLocal.Where(iva => _FiltrarRegistros(iva)).ToList().ForEach(iva => _Filas.Add(iva)); ;
            }

            // Clears the invoice number on every row in _Filas, cancellation rows included, after
            // the sort above has already used it.
            _Filas.AsEnumerable().ToList().ForEach(r => r._Factura = "");
            // Only the temporary lists are emptied and dropped; the rows themselves stay
            // referenced by _Filas.
            _loListaDatosIVASopor.Clear();
            _loListaDatosIVASopor = null;
            _loListaDatosIVARepercutido.Clear();
            _loListaDatosIVARepercutido = null;

            return true;
        }

        protected override bool _DatosSave( IDatosIVA tcDatos, ref StringBuilder tcSave )
        {
            return base._DatosSave( tcDatos, ref tcSave );
        }

        /// <summary>
        /// Picks a state table name from an invoice number and account: a blank or whitespace
        /// account gives "", a match found by _EsIvaSopor(string, string) gives "ESTIVASOP", and
        /// anything else gives "ESTIVAREP".
        /// </summary>
        private string _GetTablaEstado(string tcFactura, string tcCuenta)
        {
            if (String.IsNullOrWhiteSpace(tcCuenta) == true) return "";
            if (_EsIvaSopor(tcFactura, tcCuenta) == false)
            {
                return "ESTIVAREP";
            }
            else
            {
                return "ESTIVASOP";
            }
        }
        /// <summary>
        /// Same choice keyed by _IdentificacionFactura; there is no blank check, so any row not
        /// found in the received or exempt lists is classed as issued.
        /// </summary>
        private string _GetTablaEstado(IDatosIVA toDatos)
        {
            
            if (_EsIvaSopor(toDatos) == false)
            {
                return "ESTIVAREP";
            }
            else
            {
                return "ESTIVASOP";
            }
        }

        /// <summary>
        /// Checks four lists in order and stops at the first hit: received VAT, received
        /// cancellations, exempt, and exempt cancellations, the last two only for _Tipo 1. Both
        /// sides of _IdentificacionFactura are trimmed, so trailing spaces do not matter. A null
        /// list is skipped, and if every list is null or none matches the result is false.
        /// </summary>
        private bool _EsIvaSopor(IDatosIVA toDatos)
        {
            bool _bEsIvaSopor = false;
            if (_IVASoportado != null)
            {
                _bEsIvaSopor = _IVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();
            }
            if (_bEsIvaSopor == false && _BajasIVASoportado != null)
            {
                _bEsIvaSopor = _BajasIVASoportado.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim()).Any();
            }
            if (_bEsIvaSopor == false && _IVAExento != null)
            {
                _bEsIvaSopor = _IVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == 1).Any();
            }
            if (_bEsIvaSopor == false && _BajasIVAExento != null)
            {
                _bEsIvaSopor = _BajasIVAExento.Where(i => i._IdentificacionFactura.Trim() == toDatos._IdentificacionFactura.Trim() && i._Tipo == 1).Any();
            }
            return _bEsIvaSopor;
        }
        /// <summary>
        /// Same four-list search, but matching the trimmed invoice number and the account exactly;
        /// the account is not trimmed, so "4000 " and "4000" do not match.
        /// </summary>
        private bool _EsIvaSopor(string tcFactura, string tcCuenta)
        {
            bool _bEsIvaSopor = false;
            if (_IVASoportado != null)
            {
                _bEsIvaSopor = _IVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();
            }
            if (_bEsIvaSopor == false && _BajasIVASoportado != null)
            {
                _bEsIvaSopor = _BajasIVASoportado.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta).Any();
            }
            if (_bEsIvaSopor == false && _IVAExento != null)
            {
                _bEsIvaSopor = _IVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == 1).Any();
            }
            if (_bEsIvaSopor == false && _BajasIVAExento != null)
            {
                _bEsIvaSopor = _BajasIVAExento.Where(i => i._Factura.Trim() == tcFactura.Trim() && i._Codigo == tcCuenta && i._Tipo == 1).Any();
            }
            return _bEsIvaSopor;
        }
        #endregion

        #region Import
        /// <summary>
        /// Cache of cancellation rows built on first access by _BajasArrendamientosLocal and
        /// dropped by _DescargarDatos.
        /// </summary>
        List<IDatosIVA> _lstBajasArrendamientosLocal;

        /// <summary>
        /// Drops both lazy caches so the next access rebuilds them from the model's current tables,
        /// then lets the base unload its own data.
        /// </summary>
        public override bool _DescargarDatos()
        {
            _lstBajasArrendamientosLocal?.Clear();
            _lstBajasArrendamientosLocal = null;
            loLibroFactuCert = null;

            return base._DescargarDatos();
        }

        /// <summary>
        /// Adds issued-VAT rows only when the model's issued table has rows; sopor false makes
        /// UnirDatos match invoices to cadastral references by invoice number alone.
        /// </summary>
        protected override void _AddIVARepercutido()
        {
            if (_oModeloFiscalCert._DatosIVARepercutido != null && _oModeloFiscalCert._DatosIVARepercutido.Rows.Count > 0)
            {
                DataTable _td = UnirDatos(_oModeloFiscalCert._DatosIVARepercutido, false);
                _AddLista(InformacionModelos.IVARepercutido, _td);
            }
        }

        /// <summary>
        /// Received-VAT counterpart: sopor true adds the account to the join key, so the same
        /// invoice number under two accounts matches two different reference rows.
        /// </summary>
        protected override void _AddIVASoportado()
        {
            if (_oModeloFiscalCert._DatosIVASopor != null && _oModeloFiscalCert._DatosIVASopor.Rows.Count > 0)
            {
                DataTable _td = UnirDatos(_oModeloFiscalCert._DatosIVASopor, true);
                _AddLista(InformacionModelos.IVASoportado, _td);
            }
        }

        /// <summary>
        /// Turns raw VAT rows into one row per NIF and cadastral reference. Without _DatosFactucert
        /// an empty table is returned; if tdtDataIva has no rows, _DatosFactucert itself is
        /// returned, a case both callers avoid by checking Rows.Count first. Otherwise the joined
        /// and grouped result replaces it. Every returned row then goes through
        /// ActualizarEstadosModificaciones, which reads importe, importehist, siiestado and siihist
        /// by column name, so those property names in the projection must stay as they are.
        /// </summary>
        private DataTable UnirDatos( DataTable tdtDataIva, bool sopor )
        {
            DataTable _dtIVA = new DataTable();
            DataTable _dtRefCat = null;

            if (((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert != null)
            {
                _dtIVA = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosFactucert;
                // Per-property state table, matched by account plus cadastral reference. When a
                // state row matches, it supplies siiestado, siitipenv, incidencia and the sent
                // amount importehist, and siihist is true; otherwise these are 0, "" and false.
                // bimpo, iva and recargo are always 0, and the property fields (reference,
                // situation, address, importe, quarters, guid_id) come from the reference row when
                // one matched.
                _dtRefCat = _oModeloFiscalCert._DatosEstadosArrendamientosLocalNegocio;

                // Grouping sums importe and the four quarters and takes Max of every other field,
                // bools included, so siihist is true if any invoice had a state row. Example: two
                // invoices for one NIF and reference with importe 500 and 700 become one row with
                // importe 1200. importehist uses Max, not Sum, so the sent amount repeated on each
                // invoice of the group counts once. OrderBy cif before GroupBy yields the groups
                // in NIF order.
                if (tdtDataIva.Rows.Count > 0)
                {
                    // Keeps tipodoc "N" and left-joins each invoice to _dtRefCatas on trimmed
                    // factura, plus trimmed cuenta when sopor, against numfra plus cuenta. It then
                    // left-joins to the state table on cuenta plus refcatastral against cuenta
                    // plus referencia, and drops rows without a reference or with an operation
                    // other than 2. Example: factura "F1" with cuenta "400" gives key "F1400" when
                    // sopor and "F1" otherwise. An invoice with no reference row gets an empty
                    // refcatastral and is removed by that filter.
                    _dtIVA = ExtensionesListados.__CopyToDataTable(
                        tdtDataIva.AsEnumerable()
                        .Where(r => r.Field<string>("tipodoc") == "N")
                        .GroupJoin(_dtRefCatas.AsEnumerable(), 
                        reper => reper.Field<string>("factura").Trim() + (sopor ? reper.Field<string>("cuenta").Trim() : ""), 
                        refcas => refcas.Field<string>("numfra").Trim() + (sopor ? refcas.Field<string>("cuenta").Trim() : ""),
                        ( reper, g2 ) => new { reper, g2 })
                        .SelectMany(a => a.g2.DefaultIfEmpty(), ( a, refcas ) => new { a, refcas })
                        .GroupJoin(_dtRefCat.AsEnumerable(), a => a.refcas != null ? a.refcas.Field<string>("cuenta").Trim() + a.refcas.Field<string>("refcatastral").Trim() : "", esthist => esthist.Field<string>("cuenta").Trim() + esthist.Field<string>("referencia").Trim(),
                        ( a, g3 ) => new { a = a.a, a.refcas, g3 })
                        .SelectMany(a => a.g3.DefaultIfEmpty(), ( a, esthist ) => new
                        {
                            ejercicio = Convert.ToString( a.a.reper[ "ejercicio" ] ) ,
                            empresa = Convert.ToString( a.a.reper[ "empresa" ] ),
                            factura = Convert.ToString( a.a.reper[ "factura" ] ),
                            siiestado = esthist != null ? Convert.ToInt32( esthist["siiestado"] ) : 0 ,
                            siitipenv = esthist != null ? Convert.ToInt32( esthist["siitipenv"] ) : 0 , 
                            siinofact = false ,
                            tipo_iva = Convert.ToString( a.a.reper["tipo_iva"] ), 
                            siiframod = Convert.ToString( a.a.reper["siiframod"] ), 
                            siiautoriz = Convert.ToString( a.a.reper["siiautoriz"] ), 
                            siidescope = Convert.ToString( a.a.reper["siidescope"] ), 
                            fecha = Convert.ToDateTime( a.a.reper["fecha"] ),
                            fechaoper = Convert.ToDateTime( a.a.reper["fechaoper"] ), 
                            contado = Convert.ToInt32( a.a.reper["contado"] ), 
                            cuenta = Convert.ToString( a.a.reper["cuenta"] ) , 
                            tipo = Convert.ToInt32(a.a.reper["tipo"] ), 
                            tipodoc = Convert.ToString( a.a.reper["tipodoc"] ), 
                            cif = Convert.ToString( a.a.reper["cif"] ), 
                            nombre = Convert.ToString( a.a.reper["nombre"] ), 
                            bimpo = 0, 
                            porcen_iva = Convert.ToDecimal( a.a.reper["porcen_iva"] ),
                            iva = 0, 
                            porcen_rec = Convert.ToDecimal( a.a.reper["porcen_rec"] ), 
                            recargo = 0, 
                            siicasuex = Convert.ToInt32( a.a.reper["siicasuex"] ),
                            siicanosu = Convert.ToInt32( a.a.reper["siicanosu"] ) ,  
                            comunitario = Convert.ToInt32( a.a.reper["comunitario"] ), 
                            comunitario_c = Convert.ToInt32( a.a.reper["comunitario_c"] ), 
                            comunitario_pro = Convert.ToInt32( a.a.reper["comunitario_pro"] ), 
                            ivaexen = Convert.ToBoolean( a.a.reper["ivaexen"] ), 
                            iva_serv = Convert.ToInt32( a.a.reper["iva_serv"] ), 
                            operacion = Convert.ToInt32( a.a.reper["operacion"] ), 
                            siinumder = Convert.ToString( a.a.reper["siinumder"] ), 
                            asiento = Convert.ToInt32( a.a.reper["asiento"] ), 
                            guid_id = a.refcas != null ? Convert.ToString( a.refcas["guid_id"] ) : Convert.ToString( a.a.reper["guid_id"] ), 
                            idfiscal = Convert.ToInt32( a.a.reper["idfiscal"] ) , 
                            letra_pais = Convert.ToString( a.a.reper["letra_pais"] ), 
                            refcatastral = a.refcas != null ? Convert.ToString( a.refcas["refcatastral"] ) : "" , 
                            situacioninm = a.refcas != null ? Convert.ToInt32( a.refcas["situacioninm"] ) : 3 , 
                            direccioninmueble = a.refcas != null ? Convert.ToString(a.refcas["direccioninmueble"] ): "", 
                            importe = a.refcas != null ? Convert.ToDecimal( a.refcas["importe"] ) : 0, 
                            trimestre1 = a.refcas != null ? Convert.ToDecimal( a.refcas["trimestre1"] ) : 0, 
                            trimestre2 = a.refcas != null ? Convert.ToDecimal( a.refcas["trimestre2"] ) : 0, 
                            trimestre3 = a.refcas != null ? Convert.ToDecimal( a.refcas["trimestre3"] ) : 0, 
                            trimestre4 = a.refcas != null ? Convert.ToDecimal( a.refcas["trimestre4"] ) : 0,
                            siihist = esthist != null,
                            incidencia = esthist != null ? Convert.ToString( esthist["incidencia"] ) : "" ,
                            importehist = esthist != null ? Convert.ToDecimal(esthist["importe"]) : 0 
                        }    
                        )
                        .Where(r => Convert.ToString( r.refcatastral ).Trim() != "" && r.operacion == 2)
                        .OrderBy(r => r.cif)
                        .GroupBy(r => new { r.cif, r.refcatastral })
                        .Select(ragrup => new
                        {
                            cif = ragrup.Key.cif,
                            refcatastral = ragrup.Key.refcatastral,
                            ejercicio = ragrup.Max(r => r.ejercicio),
                            empresa = ragrup.Max(r => r.empresa),
                            factura = ragrup.Max(r => r.factura),
                            siiestado = ragrup.Max(r => r.siiestado),
                            siitipenv = ragrup.Max(r => r.siitipenv),
                            tipo_iva = ragrup.Max(r => r.tipo_iva),
                            siiframod = ragrup.Max(r => r.siiframod),
                            siiautoriz = ragrup.Max(r => r.siiautoriz),
                            siidescope = ragrup.Max(r => r.siidescope),
                            siinofact = ragrup.Max(r => r.siinofact),
                            fecha = ragrup.Max(r => r.fecha),
                            fechaoper = ragrup.Max(r => r.fechaoper),
                            contado = ragrup.Max(r => r.contado),
                            cuenta = ragrup.Max(r => r.cuenta),
                            tipo = ragrup.Max(r => r.tipo),
                            tipodoc = ragrup.Max(r => r.tipodoc),
                            nombre = ragrup.Max(r => r.nombre),
                            bimpo = ragrup.Sum(r => r.bimpo),
                            porcen_iva = ragrup.Max(r => r.porcen_iva),
                            iva = ragrup.Sum(r => r.iva),
                            porcen_rec = ragrup.Max(r => r.porcen_rec),
                            recargo = ragrup.Sum(r => r.recargo),
                            siicasuex = ragrup.Max(r => r.siicasuex),
                            siicanosu = ragrup.Max(r => r.siicanosu),
                            comunitario = ragrup.Max(r => r.comunitario),
                            comunitario_c = ragrup.Max(r => r.comunitario_c),
                            comunitario_pro = ragrup.Max(r => r.comunitario_pro),
                            ivaexen = ragrup.Max(r => r.ivaexen),
                            iva_serv = ragrup.Max(r => r.iva_serv),
                            operacion = ragrup.Max(r => r.operacion),
                            siinumder = ragrup.Max(r => r.siinumder),
                            asiento = ragrup.Max(r => r.asiento),
                            guid_id = ragrup.Max(r => r.guid_id),
                            idfiscal = ragrup.Max(r => r.idfiscal),
                            letra_pais = ragrup.Max(r => r.letra_pais),
                            situacioninm = ragrup.Max(r => r.situacioninm),
                            direccioninmueble = ragrup.Max(r => r.direccioninmueble),
                            importe = ragrup.Sum(r => r.importe),
                            trimestre1 = ragrup.Sum(r => r.trimestre1),
                            trimestre2 = ragrup.Sum(r => r.trimestre2),
                            trimestre3 = ragrup.Sum(r => r.trimestre3),
                            trimestre4 = ragrup.Sum(r => r.trimestre4),
                            siihist = ragrup.Max(r => r.siihist),
                            incidencia = ragrup.Max(r => r.incidencia),
                            importehist = ragrup.Max(r => r.importehist)
                        })
                    );
                }
            }
            // Runs in every branch, so rows whose amount changed since the last send have their
            // state reset before the table is returned. The row object itself is modified; the ref
            // only passes the lambda's own variable.
            _dtIVA.AsEnumerable().ToList().ForEach(datarow =>{this.ActualizarEstadosModificaciones(ref datarow);});
            return _dtIVA;
        }

        #endregion Import

        #region Creacion del XML

        /// <summary>
        /// Creates the registration container and fills only its header: model 140, chapter Item7,
        /// the ARRENDAMIENTO_LOCALES_NEGOCIO subchapter, the operation mapped from
        /// toTipoOperacionLibro and the exercise. _DatosXMLFilasAltas returns false for any object
        /// that does not implement the matching interface.
        /// </summary>
        protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loArrend = new CallaBex.Batuz.Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom();

            // The operation enum comes from _oLibroFactuCert, which is created on first use.
            CallaBex.Batuz.Interfaces.Entities.OperacionEnum _OperacionEnum = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loArrend.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item7,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.ARRENDAMIENTO_LOCALES_NEGOCIO,
                _OperacionEnum, tnEjercicio);

            return loArrend;
        }

        /// <summary>
        /// Returns false, changing nothing, if the container is not the registration interface.
        /// Otherwise it builds an array the size of tstFilas, one entry per row in list order, and
        /// assigns it to ArrendamientosLocalesNegocios; an empty list gives an empty array, not
        /// null. Each row must be a DatosIVAFactucert or the cast throws.
        /// </summary>
        protected override bool _DatosXMLFilasAltas(ref object toDatosArrendamientos, List<ILibroFila> tstFilas)
        {
            if ((toDatosArrendamientos is CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom) == false) return false;

            var loArrend = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)toDatosArrendamientos;
            CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom[] loArrendamientos = null;

            #region ArrendamientosLocalesNegocios
            int nTotRegistros = tstFilas.Count;
            int i = 0;
            CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom[] loArrendamiento =
                new CallaBex.Batuz.Entities.ComModel._140.Invoice.ArrendamientoLocalNegocioCom[nTotRegistros];

            loArrendamientos = loArrendamiento;

            foreach (ILibroFila _fila in tstFilas)
            {
                DatosIVAFactucert _filaSub = (DatosIVAFactucert)_fila;
                // Each entry carries the property (situation through _ToXML._SituacionInmueble,
                // address, and the cadastral reference as the chosen item) and the four quarterly
                // amounts; Declarado starts empty and is filled by _IdentificadorFiscal.
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom _loArrendamiento = new CallaBex.Batuz.Entities.ComModel._140.Invoice.ArrendamientoLocalNegocioCom()
                {
                    Declarado = new CallaBex.Batuz.Entities.ComModel._140.Common.DocumentoPersonaCom(),
                    DatosInmueble = new CallaBex.Batuz.Entities.ComModel._140.Invoice.DatosInmuebleCom()
                    {
                        SituacionInmueble = _ToXML._SituacionInmueble(_filaSub._SituacionInmueble),
                        DireccionInmueble = Convert.ToString(_filaSub._DireccionInmueble),
                        ItemElementName = CallaBex.Batuz.Interfaces.Entities.ItemChoiceType.ReferenciaCatastral,
                        ReferenciaCatastral = _filaSub._ReferenciaCatastral
                    },
                    Importes = new CallaBex.Batuz.Entities.ComModel._140.Common.ImportesTrimestresCom()
                    {
                        ImporteTrimestre1 = _oLibroFactuCert._ToXML._Importe(_filaSub._Trimestre1, 2),
                        ImporteTrimestre2 = _oLibroFactuCert._ToXML._Importe(_filaSub._Trimestre2, 2),
                        ImporteTrimestre3 = _oLibroFactuCert._ToXML._Importe(_filaSub._Trimestre3, 2),
                        ImporteTrimestre4 = _oLibroFactuCert._ToXML._Importe(_filaSub._Trimestre4, 2)
                    }
                };
                // Writes the declared party's NIF or other identifier and its name into the entry
                // before the entry is stored.
                _IdentificadorFiscal(ref _loArrendamiento, _fila);

                // i follows the foreach position, so entries keep the order of tstFilas.
                loArrendamientos[i] = _loArrendamiento;
                i++;
            }

            loArrend.ArrendamientosLocalesNegocios = loArrendamientos;
            #endregion

            return true;
        }


        #region Bajas

        /// <summary>
        /// Cancellation header built like the registration one, with the same chapter and
        /// subchapter, but in the annulment container type that _DatosXMLFilasBajas requires.
        /// </summary>
        protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
        {
            var loArrend = new CallaBex.Batuz.Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom();

            CallaBex.Batuz.Interfaces.Entities.OperacionEnum _OperacionEnum = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

            loArrend.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum.Item7,
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum.ARRENDAMIENTO_LOCALES_NEGOCIO,
                _OperacionEnum, tnEjercicio);

            return loArrend;
        }

        /// <summary>
        /// Cancellation counterpart of _DatosXMLFilasAltas: same type check, sizing and order, but
        /// each entry only identifies the property and the declared party, with no amounts.
        /// </summary>
        protected override bool _DatosXMLFilasBajas(ref object toDatosArrendamientos, List<ILibroFila> tstFilas)
        {
            if ((toDatosArrendamientos is CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom) == false) return false;

            var loArrend = (CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)toDatosArrendamientos;
            CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionArrendamientoLocalNegocioCom[] loArrendamientos = null;

            #region ArrendamientosLocalesNegocios
            int nTotRegistros = tstFilas.Count;
            int i = 0;
            CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionArrendamientoLocalNegocioCom[] loArrendamiento =
                new CallaBex.Batuz.Entities.ComModel._140.Annulation.AnulacionArrendamientoLocalNegocioCom[nTotRegistros];

            loArrendamientos = loArrendamiento;

            foreach (ILibroFila _fila in tstFilas)
            {
                DatosIVAFactucert _filaSub = (DatosIVAFactucert)_fila;
                
                CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionArrendamientoLocalNegocioCom _loArrendamiento = new CallaBex.Batuz.Entities.ComModel._140.Annulation.AnulacionArrendamientoLocalNegocioCom()
                {
                    IDArrendamientoLocalNegocio = new CallaBex.Batuz.Entities.ComModel._140.Annulation.IDArrendamientoLocalNegocioCom()
                    {
                        Declarado = new CallaBex.Batuz.Entities.ComModel._140.Common.DocumentoCom(),
                        DatosInmueble = new CallaBex.Batuz.Entities.ComModel._140.Annulation.DatosInmuebleCom()
                        {
                            SituacionInmueble = _ToXML._SituacionInmueble(_filaSub._SituacionInmueble),
                            DireccionInmueble = Convert.ToString(_filaSub._DireccionInmueble),
                            ItemElementName = CallaBex.Batuz.Interfaces.Entities.ItemChoiceType.ReferenciaCatastral,
                            ReferenciaCatastral = _filaSub._ReferenciaCatastral
                        }
                    }
                };

                // May leave Declarado without any identifier: _IdentificadorFiscalBaja returns at
                // once for rows with _SII1FNoid set, and it never writes a name.
                _IdentificadorFiscalBaja(ref _loArrendamiento, _fila);

                loArrendamientos[i] = _loArrendamiento;
                i++;
            }

            loArrend.ArrendamientosLocalesNegocios = loArrendamientos;
            #endregion

            return true;
        }
        #endregion

        /// <summary>
        /// IdentificadorFiscalFactucert receives the row and may fill _IdOtro through the ref. If
        /// it reports a non-blank _Item_Nif, the row's own _NIF is written; otherwise _IdOtro is
        /// used when it was filled, and if neither applies no identifier is set. The name is
        /// written in every case, and the helper is disposed when the using block ends.
        /// </summary>
        protected void _IdentificadorFiscal(ref CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IArrendamientoLocalNegocioCom toDatosArrentamiento, ILibroFila toLibroFila)
        {
            IDatosIVA _DatosIVA = (IDatosIVA)toLibroFila;

            CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDOtroCom _IdOtro = null;

            using (IdentificadorFiscalFactucert _oIdentificador = new IdentificadorFiscalFactucert(this, toLibroFila, ref _IdOtro))
            {
                if (string.IsNullOrWhiteSpace( _oIdentificador._Item_Nif ) == false)
                {
                    toDatosArrentamiento.Declarado.Item_NIF = toLibroFila._NIF;
                }
                else
                {
                    if (_IdOtro != null)
                    {
                        toDatosArrentamiento.Declarado.Item_IDOtro = _IdOtro;
                    }
                }

                toDatosArrentamiento.Declarado.ApellidosNombreRazonSocial = toLibroFila._NombreRazonSocial;
            }
        }

        /// <summary>
        /// Cancellation variant: returns before touching the entry when _SII1FNoid is true, and
        /// otherwise chooses NIF or _IdOtro by the same rule as _IdentificadorFiscal, but writes no
        /// name.
        /// </summary>
        protected void _IdentificadorFiscalBaja(ref CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionArrendamientoLocalNegocioCom toDatosArrentamiento, ILibroFila toLibroFila)
        {
            if (((IDatosIVA)toLibroFila)._SII1FNoid == true) return;

            CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IIDOtroCom _IdOtro = null;

            using (IdentificadorFiscalFactucert _oIdentificador = new IdentificadorFiscalFactucert(this, toLibroFila, ref _IdOtro))
            {
                if (string.IsNullOrWhiteSpace(_oIdentificador._Item_Nif) == false)
                {
                    toDatosArrentamiento.IDArrendamientoLocalNegocio.Declarado.Item_NIF = toLibroFila._NIF;
                }
                else
                {
                    if (_IdOtro != null)
                    {
                        toDatosArrentamiento.IDArrendamientoLocalNegocio.Declarado.Item_IDOtro = _IdOtro;
                    }
                }
            }
        }
        #endregion

        #region Datos bajas

        /// <summary>
        /// Built on first access from the model's cancellation table, with one IDatosIVA per
        /// DataRow made by _AddDatosIVABase with IVARegularizacionArrendamiento. If the table is
        /// null or empty at that moment, an empty list is cached and kept until _DescargarDatos
        /// clears it, even if the table is filled later.
        /// </summary>
        protected List<IDatosIVA> _BajasArrendamientosLocal
        {
            get
            {
                if (_lstBajasArrendamientosLocal == null)
                {
                    _lstBajasArrendamientosLocal = new List<IDatosIVA>();

                    if (_oModeloFiscalCert._DatosBajasArrendamientosLocalNegocio != null && _oModeloFiscalCert._DatosBajasArrendamientosLocalNegocio.Rows.Count > 0)
                    {
                        _oModeloFiscalCert._DatosBajasArrendamientosLocalNegocio.AsEnumerable().ToList().ForEach(iva => _lstBajasArrendamientosLocal.Add(_AddDatosIVABase(InformacionModelos.IVARegularizacionArrendamiento, iva)));
                    }
                }
                return _lstBajasArrendamientosLocal;
            }
        }
        #endregion

        #region Gestión historial de envíos
        /// <summary>
        /// Backing field for _oLibroFactuCert; _DescargarDatos sets it to null so the next access
        /// builds a fresh helper.
        /// </summary>
        LibroFactucertBase loLibroFactuCert;
        /// <summary>
        /// Helper book wrapping this instance, used for the operation enum, the XML header and the
        /// quarterly amounts; it is created with _TablaEstado empty and _ColorPersonalizado true.
        /// </summary>
        protected LibroFactucertBase _oLibroFactuCert
        {
            get
            {
                if (loLibroFactuCert == null)
                {
                    loLibroFactuCert = new LibroFactucertBase(this) { _TablaEstado = "", _ColorPersonalizado = true };
                    
                }
                return loLibroFactuCert;
            }
        }
        /// <summary>
        /// Appends nothing to tcEstado whatever _TablaEstado holds, so this book writes no state
        /// table and sends only the history insert.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        { 
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado) == false)
            {
                /* NO HAY TABLAS ESTADO */ 
            }
        }


        /// <summary>
        /// Queues one INSERT into FACTUCERT.HISANUAL for the first row that
        /// _FilaIdentificadorFactura matches to the response; if none matches, tcEstado is left
        /// unchanged. The entry records model, exercise, user, company, _cTipoAnual, account and
        /// current time, the response's state, send type, error text and file, and the row's
        /// amount, situation, reference, address and _Guid_Hist.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string _cSqlLinea;

            DatosIVAFactucert _Fila = (DatosIVAFactucert)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            
            if (_Fila != null)
            {
                _cSqlLinea = "(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM " + DB.SQLDatabase("FACTUCERT", "HISANUAL") +
                                " WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                " AND modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) +
                                " AND periodo = " + DB.SQLString(_Fila._Ejercicio) +
                                " AND tipo = " + DB.SQLString(_cTipoAnual) +  
                                " AND cuenta = " + DB.SQLString(_Fila._Codigo) + ")";

                // Every value goes through DB.SQLString except the LINEA subquery, which is
                // spliced in raw so the database evaluates it. The table is named directly, not
                // through _lstTablasHistorial, so _DefinicionTablasHistorial has to keep pointing
                // at the same table for _GetHistorial to read these entries.
                tcEstado.Append("                    \r\n" +
                                "                        INSERT INTO " + DB.SQLDatabase("FACTUCERT", "HISANUAL") + "\r\n" +
                                "                        (   MODELO,\r\n" +
                                "                            PERIODO,\r\n" +
                                "                            USUARIO,\r\n" +
                                "                            EMPRESA,\r\n" +
                                "                            TIPO,\r\n" +
                                "                            CUENTA,\r\n" +
                                "                            FECHA,\r\n" +
                                "                            ESTADO,\r\n" +
                                "                            TIPOENV,\r\n" +
                                "                            MOTIVO,\r\n" +
                                "                            LINEA,\r\n" +
                                "                            IMPORTE,\r\n" +
                                "                            SITUACION,\r\n" +
                                "                            REFERENCIA,\r\n" +
                                "                            DIR_INMUEB,\r\n" +
                                "                            GUID_ID,\r\n" +
                                "                            XMLRESP)  \r\n" +
                                "                        VALUES\r\n" +
                                "                        (\r\n" +
                                "                            " + DB.SQLString(_ModeloFiscalLibros._Modelo) + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._Ejercicio) + ",\r\n" +
                                "                            " + DB.SQLString(Usuario._This._Nombre) + ",\r\n" +
                                "                            " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + ",\r\n" +
                                "                            " + DB.SQLString(_cTipoAnual) + ",\r\n" +              //tipo
                                "                            " + DB.SQLString(_Fila._Codigo) + ",\r\n" +
                                "                            " + DB.SQLString(DateTime.Now) + ",\r\n" +
                                "                            " + DB.SQLString(Convert.ToInt32(toResp._Estado)) + ",\r\n" +
                                "                            " + DB.SQLString(Convert.ToInt32(toResp._Envio)) + ",\r\n" +
                                "                            " + DB.SQLString(toResp._Error._Descripcion) + ",\r\n" +
                                "                            " + _cSqlLinea + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._Importe) + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._SituacionInmueble) + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._ReferenciaCatastral) + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._DireccionInmueble) + ",\r\n" +
                                "                            " + DB.SQLString(_Fila._Guid_Hist) + ",\r\n" +
                                "                            " + DB.SQLString( toResp._Fichero ) + "\r\n" +
                                "                         );");
            }

        }


        /// <summary>
        /// Like _DatosActualizarEstado, adds no SQL whatever _TablaEstado holds.
        /// </summary>
        protected override void _DatosActualizarAdicionales(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado) == false)
            {
                /* No hay adiciones */
            }
        }

        /// <summary>
        /// Also adds no SQL; no state row is deleted for this book.
        /// </summary>
        protected override void _DatosBorrarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            if (string.IsNullOrEmpty(_oLibroFactuCert._TablaEstado) == false)
            {
                /* No hay borrado tabla estado */
            }
        }

        /// <summary>
        /// Reads the send history for the row's account and exercise, newest first. The NIF column
        /// repeats the row's own NIF on every line, and tipoenvdesc and estadodesc start as single
        /// spaces. With no rows the table is returned as queried, keeping tipoenvio and estado and
        /// the default captions.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable _dtHisAnual = new DataTable();
            StringBuilder _loSql = new StringBuilder();

            _loSql.Append(
                "\r\n" +
                "                    SELECT " + DB.SQLString( toFila._NIF ) + " as NIF, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, xmlresp as fichero\r\n" +
                "                    FROM " + DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla) + "                            \r\n" +
                "                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + "  \r\n" +
                "                        and periodo = " + DB.SQLString(toFila._Ejercicio) + "\r\n" +
                "                        and modelo = " + DB.SQLString(_ModeloFiscalLibros._Modelo) + "\r\n" +
                "                        and tipo = " + DB.SQLString(_cTipoAnual) + "                            \r\n" +
                "                        and cuenta = " + DB.SQLString(toFila._Codigo) + "                         \r\n" +
                "                    ORDER BY fecha DESC\r\n" +
                "                    "
                );

            // DB.SQLExec fills _dtHisAnual through the ref; the check below also covers it coming
            // back null.
            DB.SQLExec(_loSql.ToString(), ref _dtHisAnual);

            if (_dtHisAnual != null && _dtHisAnual.Rows.Count > 0)
            {
                // Each row goes through _ConvertirEnumerablesHistorial, and the raw tipoenvio and
                // estado columns are removed only after this per-row step has run.
                _dtHisAnual.AsEnumerable().ToList().ForEach(l => _ConvertirEnumerablesHistorial(l));
                _dtHisAnual.Columns["NIF"].Caption = "NIF";
                _dtHisAnual.Columns["fecha"].Caption = "Fecha";
                _dtHisAnual.Columns["tipoenvdesc"].Caption = "Tipo envío";
                _dtHisAnual.Columns["estadodesc"].Caption = "Estado";
                _dtHisAnual.Columns["fichero"].Caption = "Respuesta";
                _dtHisAnual.Columns.Remove("tipoenvio");
                _dtHisAnual.Columns.Remove("estado");
            }

            return _dtHisAnual;
        }

        /// <summary>
        /// Registers FACTUCERT.HISANUAL, the table _DatosActualizarHistorial writes by name;
        /// _GetHistorial reads whichever table is first in _lstTablasHistorial.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            _AddTablaHistorial(new LibroTabla { _BD = "FACTUCERT", _Tabla = "HISANUAL" });
        }
        #endregion

        #region Funciones privadas
        /// <summary>
        /// Resets a row whose amount differs from the amount stored in the state table. Only states
        /// 1 and 2 are considered, and only when both amounts are nonzero and differ; the state
        /// becomes 0 and siihist true. Example: state 1, importehist 1200 and importe 1500 give
        /// state 0, while importe 1200, or importehist 0, leave the row unchanged.
        /// </summary>
        private void ActualizarEstadosModificaciones( ref DataRow tdrDataRowEstado )
        {
            decimal ldImporteEnv = Convert.ToDecimal( tdrDataRowEstado[ "importehist" ] );
            decimal ldImporte = Convert.ToDecimal( tdrDataRowEstado[ "importe" ] );
            int lnEstado = Convert.ToInt32( tdrDataRowEstado[ "siiestado" ] );
            if ( lnEstado == 1 || lnEstado == 2 )
            {
                if (ldImporte != ldImporteEnv && ldImporteEnv != 0 && ldImporte != 0 )
                {
                    tdrDataRowEstado[ "siiestado" ] = 0;
                    tdrDataRowEstado[ "siihist" ] = true;
                }
            }
        }
        #endregion
        #region Referencias Catastrales
        /// <summary>
        /// Points _dtRefCatas at the model's _DatosReferenciasCatastralesTrimestre table and always
        /// returns true, so _DatosLoad never stops here; a null table is stored as is.
        /// </summary>
        private bool ConsultaReferenciaCatastral()
        {
            _dtRefCatas = ((ModeloFiscalLibrosFactucertBase)_oModeloFiscalLibros)._DatosReferenciasCatastralesTrimestre;
            
            return true;
        }
        #endregion
    }
}
