/*
 * Builds the book of received invoices on top of LibroBase. Each constructor reads two settings:
 * whether the company applies prorrata and whether it keeps a registration date. Those flags then
 * decide which columns appear, which date sets the row colour, which validations run and which SQL
 * is used for state updates. The _Add methods take the fiscal model's DataTables, filter them and
 * pass them to _AddLista. _DatosLoad then merges the supported, exempt and cancellation lists into
 * _Filas in a fixed order. _ValidarXML checks registration dates before the base schema
 * validation, and the update methods append SQL to a StringBuilder that the caller owns.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.WebView;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using Unity;
using brinoria.articulo;

namespace CallaBex.S50.Modelos
{
    public class LibroRecibidas : LibroBase
    {
        /// <summary>
        /// Comes from the global variable "wl_prorrata_aplicar". When true, the deductible and
        /// non-deductible VAT columns are added and _DatosActualizarEstado builds its own SQL
        /// instead of calling the base.
        /// </summary>
        private bool _lProrrataEmpAplicar;
        /// <summary>
        /// Comes from the company's _SIIRegis. When true, the registration date and reason columns
        /// are added, _SIIFRegis drives the row colour and ValidarFechaRegistro actually checks
        /// rows.
        /// </summary>
        private bool _lFechaRegistro;
        /// <summary>
        /// Convert.ToBoolean returns false for a null setting and throws for a string it cannot
        /// parse. The dynamic assignment fails at run time if _SIIRegis cannot convert to bool.
        /// </summary>
        public LibroRecibidas() : base()
        {
            this._lProrrataEmpAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            this._lFechaRegistro = (dynamic)EW_GLOBAL._Empresa._SIIRegis;
        }
        /// <summary>
        /// Reads the same two settings as the parameterless constructor, but passes the fiscal
        /// model on to the base.
        /// </summary>
        public LibroRecibidas(Interficies.IModeloFiscalLibros toModeloFiscalLibros): base(toModeloFiscalLibros)
        {
            this._lProrrataEmpAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            this._lFechaRegistro = (dynamic)EW_GLOBAL._Empresa._SIIRegis;
        }

        #region Cálculo Colores Fila

        /// <summary>
        /// Método que determina la fecha a utilizar para el cálculo de los colores de la fila
        /// </summary>
        /// <param name="toFila">Fila con los datos</param>
        /// <returns>Fecha da cálculo</returns>
        public override DateTime _ObtenerFechaCalculoColor(Interficies.IDatosIVA toFila)
        {
            // The registration date is used only when the company flag is on and the row has a
            // real _SIIFRegis; a null or MinValue value falls back to the posting date. For
            // example, with the flag on and _SIIFRegis null, the colour is worked out from
            // _FechaAsiento.
            if (this._lFechaRegistro && toFila._SIIFRegis != null && toFila._SIIFRegis != DateTime.MinValue) return Convert.ToDateTime(toFila._SIIFRegis);
            return Convert.ToDateTime(toFila._FechaAsiento);
        }
        #endregion
        #region Funciones de definición del Libro
        /// <summary>
        /// The base literals are set first, so that the three titles below override them.
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            base._DefinicionLiteralesLibro();

            this._Titulo = "Recibidas";
            this._Capitulo = "Capítulo de facturas recibidas";
            this._Subcapitulo = "Capítulo de facturas recibidas";
        }
        /// <summary>
        /// Call order here sets the order of the grid columns. Only the two conditional blocks vary
        /// between companies.
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            this._ColumnaSeleccion();
            this._ColumnaTerritorio();
            this._ColumnaEstado();
            this._ColumnaTipoEnvio();
            this._ColumnaEstadoAEAT();
            this._ColumnaIncidencia();
            this._ColumnaProximoEnvio();
            this._ColumnaOrden();
            this._ColumnaFactura(TipoFactura.FacturaCompra);
            this._ColumnaAutorizacion();
            this._ColumnaDescripcionOperacion();
            this._ColumnaFechaExpedicion();
            this._ColumnaFechaOperacion();
            this._ColumnaFechaAsiento();

            // The registration date and reason columns exist only when the company keeps a
            // registration date, the same flag that gates ValidarFechaRegistro.
            if (this._lFechaRegistro)
            {
                this._ColumnaFechaRegistro();
                this._ColumnaMotivoRegistro();
            }

            this._ColumnaCodigo();

            // _CambiarTitulosCampos renames only a column that is already in _lstColumnas and
            // silently does nothing otherwise, so it has to run after the code column is defined.
            this._CambiarTitulosCampos(CamposModelos.Codigo, "Proveedor");

            this._ColumnaTipoIdentificacion();
            this._ColumnaNIF();
            this._ColumnaNombreRazonSocial();
            this._ColumnaBase();
            this._ColumnaIVA();

            // With prorrata, the VAT is also shown split into its deductible and non-deductible
            // parts.
            if (this._lProrrataEmpAplicar)
            {
                this._ColumnaIVADeducible();
                this._ColumnaIVANoDeducible();
            }

            this._ColumnaRecargo();
            this._ColumnaImporte();
            this._ColumnaTipoOperacion();
            this._ColumnaTipoFacturaRectificativa();
            this._ColumnaRectificativa();
            this._ColumnaCamposAdicionales();
            this._ColumnaRegistroPrevio();
        }

        protected override void _DescripcionesFila()
        {
            this._DescripcionFacturasAnterioresInclusionSII();
            this._DescripcionRechazadasFueraPlazo();
            this._DescripcionAceptadasConErrores();
            this._DescripcionAceptadas();

        }
        protected override void _DefinicionBotones()
        {
            this._BotonAsiento();
            this._BotonFacturaCompra();
            this._BotonProveedor();
            this._BotonAplicarRegistroPrevio();
        }
        /// <summary>
        /// These are the two source tables for the book; the exempt one is flagged with _Exento.
        /// </summary>
        protected override void _DefinicionTablas()
        {
            // IVA SOPORTADO
            this._AddTabla(new LibroTabla { _BD = "GESTION", _Tabla = "IVASOPOR" });
            // IVA EXENTO
            this._AddTabla(new LibroTabla { _BD = "GESTION", _Tabla = "IVA_EXEN", _Exento = true });
        }
        /// <summary>
        /// These are the history tables that match the two source tables, with the exempt one
        /// flagged in the same way.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            // IVA SOPORTADO
            this._AddTablaHistorial(new LibroTabla { _BD = "GESTION", _Tabla = "IVASOPSII" });
            // IVA EXENTO
            this._AddTablaHistorial(new LibroTabla { _BD = "GESTION", _Tabla = "IVAEXESII", _Exento = true });
        }
        #endregion

        #region Funciones de Gestión de datos
        /// <summary>
        /// Rows are gathered into one local list, then copied into _Filas in two sorted passes. The
        /// method returns true whatever it loaded, including when every list is null or empty.
        /// </summary>
        protected override bool _DatosLoad()
        {
            List<IDatosIVA> lstRecibidas = new List<IDatosIVA>();

            if (this._IVASoportado != null && this._IVASoportado.Count() > 0)
            {
                lstRecibidas = this._IVASoportado.Where(iva => this._FiltrarRegistros(iva)).ToList();
            }
            if (this._IVAExento != null && this._IVAExento.Count() > 0)
            {
                // Only exempt rows with _Tipo 1 are taken into this book; the rest are ignored.
                this._IVAExento.Where(iva => iva._Tipo == 1 && this._FiltrarRegistros(iva)).ToList().ForEach(exen => { lstRecibidas.Add(exen); });
            }
            if (this._BajasIVASoportado != null && this._BajasIVASoportado.Count() > 0)
            {
                this._BajasIVASoportado.Where(iva => this._FiltrarRegistros(iva)).ToList().ForEach(iva => { lstRecibidas.Add(iva); });
            }
            if (this._BajasIVAExento != null && this._BajasIVAExento.Count() > 0)
            {
                // An exempt cancellation is dropped when a supported-VAT cancellation has the same
                // company, code and trimmed invoice number. This keeps one invoice from showing up
                // twice, with the supported row taking priority.
                this._BajasIVAExento.Where(iva => iva._Tipo == 1 &&
                                       (this._BajasIVASoportado == null || this._BajasIVASoportado.Where(x => x._Empresa == iva._Empresa && x._Codigo == iva._Codigo && x._Factura.Trim() == iva._Factura.Trim()).Count() == 0)
                                       && this._FiltrarRegistros(iva)).ToList().ForEach(exen => { lstRecibidas.Add(exen); });
            }

            if (lstRecibidas != null && lstRecibidas.Count() > 0)
            {
                // Rows with a non-zero _Orden are added first and rows with _Orden 0 after them.
                // Each pass sorts by territory descending, then order, invoice, and code joined to
                // VAT type as text. For example, orders 0, 2 and 1 end up as 1, 2, 0.
                lstRecibidas.Where(e => e._Orden != 0).OrderByDescending(e => e._Territorio).ThenBy(e => e._Orden).ThenBy(e => e._Factura).ThenBy(e => (e._Codigo + e._TipoIVA)).ToList().ForEach(iva => this._Filas.Add(iva));
                lstRecibidas.Where(e => e._Orden == 0).OrderByDescending(e => e._Territorio).ThenBy(e => e._Orden).ThenBy(e => e._Factura).ThenBy(e => (e._Codigo + e._TipoIVA)).ToList().ForEach(iva => this._Filas.Add(iva));
            }

            lstRecibidas.Clear();
            lstRecibidas = null;

            return true;
        }
        #endregion

        #region Gestión de datos de recibidas

        protected override void _AddIVASoportado()
        {
            // The double cast throws InvalidCastException when the model is not a
            // ModeloFiscalLibrosBase.
            ModeloFiscalLibrosBase loModelo = (ModeloFiscalLibrosBase)(object)_oModeloFiscalLibros;
            if (loModelo._DatosIVASopor != null && loModelo._DatosIVASopor.Rows.Count > 0)
            {

                // Rows whose VAT type is in _TipoIvasExcluidos are dropped unless siitransf is 1.
                // When the filter leaves no rows, nothing is added, as with an empty table.
                List<DataRow> lstIvaSoportado = loModelo._DatosIVASopor.AsEnumerable().Where(row => row.Field<int>("siitransf") == 1 || !_TipoIvasExcluidos.Contains(row.Field<string>("tipo_iva"))).ToList();
                // This early return is needed because CopyToDataTable throws on an empty sequence.
                // Field<int> also throws if siitransf is DBNull.
                if (lstIvaSoportado.Count == 0) return;
                // The copy keeps the source table's schema and holds only the rows that passed the
                // filter.
                DataTable tdtIvaSoportado = lstIvaSoportado.CopyToDataTable();


                this._AddLista(InformacionModelos.IVASoportado, tdtIvaSoportado);
            }
        }
        protected override void _AddIVAExento()
        {
            ModeloFiscalLibrosBase loModelo = (ModeloFiscalLibrosBase)(object)_oModeloFiscalLibros;
            if (loModelo._DatosIVAExento != null && loModelo._DatosIVAExento.Rows.Count > 0)
            {
                // This uses the same exclusion rule as the deductible VAT. Nothing is added when
                // every row is filtered out.
                List<DataRow> lstIvaExento = loModelo._DatosIVAExento.AsEnumerable().Where(row => row.Field<int>("siitransf") == 1 || !_TipoIvasExcluidos.Contains(row.Field<string>("tipo_iva"))).ToList();
                // The guard is there because CopyToDataTable throws when the filter leaves
                // nothing.
                if (lstIvaExento.Count == 0) return;
                DataTable tdtIvaExento = lstIvaExento.CopyToDataTable();
                this._AddLista(InformacionModelos.IvaExento, tdtIvaExento);
            }
        }
        protected override void _AddBajasIVASoportado()
        {
            ModeloFiscalLibrosBase loModelo = (ModeloFiscalLibrosBase)(object)_oModeloFiscalLibros;
            // A null or empty cancellations table adds nothing to the book.
            if (loModelo._DatosBajasIVASopor != null && loModelo._DatosBajasIVASopor.Rows.Count > 0)
            {
                // Obtenemos las bajas que no son comunitarias.
                List<DataRow> lstBajasIVAsopor = loModelo._DatosBajasIVASopor
                                                .AsEnumerable()
                                                .Where(row => row.Field<int>("comunitario") == 0)
                                                .ToList();
                // The guard is there because CopyToDataTable throws on an empty sequence. A DBNull
                // in comunitario makes Field<int> throw.
                if (lstBajasIVAsopor.Count == 0) return;
                DataTable tdtBajasIVAsopor = lstBajasIVAsopor.CopyToDataTable();
                this._AddLista(InformacionModelos.BajasIvaSoportado, tdtBajasIVAsopor);
            }
        }
        protected override void _AddBajasIVAExento()
        {
            ModeloFiscalLibrosBase loModelo = (ModeloFiscalLibrosBase)(object)_oModeloFiscalLibros;
            if (loModelo._DatosBajasIVAExen != null && loModelo._DatosBajasIVAExen.Rows.Count > 0)
            {
                // This applies the same non-intra-community filter to exempt cancellations, and
                // nothing is added when nothing remains.
                List<DataRow> lstBajasIvaExento = loModelo._DatosBajasIVAExen
                                                .AsEnumerable()
                                                .Where(row => row.Field<int>("comunitario") == 0)
                                                .ToList();
                // The guard is there because CopyToDataTable throws on an empty sequence.
                if (lstBajasIvaExento.Count == 0) return;
                DataTable tdtBajasIvaExento = lstBajasIvaExento.CopyToDataTable();
                this._AddLista(InformacionModelos.BajasIvaExento, tdtBajasIvaExento);
            }
        }
        /// <summary>
        /// Appends UPDATE statements to tcEstado for every row that matches the response and runs
        /// nothing itself. Without prorrata, all the work is left to the base class.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref System.Text.StringBuilder tcEstado)
        {
            string tcIDsFactura = string.Empty;

            if (!this._lProrrataEmpAplicar)
            {
                base._DatosActualizarEstado(toResp, ref tcEstado);
                return;
            }

            // When no tables are registered, only IVASOPOR is updated, with numfra as the invoice
            // key.
            if (this._lstTablas == null || this._lstTablas.Count == 0)
            {
                List<ILibroFila> lstBuscar;

                // Every row returned here must be a DatosIVABase, or the foreach cast throws.
                lstBuscar = _FilaIdentificadorFactura(toResp, true);
                if (lstBuscar != null && lstBuscar.Count > 0)
                    foreach (DatosIVABase loFila in lstBuscar)
                    {

                        // The self-join extends the update from the row with this guid to every
                        // row of the same company, numfra and account. For example, an invoice
                        // split over three VAT rates shares one numfra, so all three rows get the
                        // new state, send type and modified time.
                        tcEstado.Append(@"                   
                                UPDATE " + DB.SQLDatabase("GESTION", "IVASOPOR") + @" 
                                SET siiestado = " + DB.SQLString((int)toResp._Estado) + @", 
                                    siitipenv = " + DB.SQLString((int)toResp._Envio) + @",
                                    modified  = " + DB.SQLString(DateTime.Now) + @"
                                WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and 
                                    guid_id IN (
                                        SELECT f.guid_id
                                        FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") + " i INNER JOIN " + DB.SQLDatabase("GESTION", "IVASOPOR") + @" f 
                                            On i.empresa=f.empresa and i.numfra = f.numfra and i.cuenta = f.cuenta
                                        WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                                ;");
                        // This second statement copies the row's authorisation, description,
                        // registration date and reason, period and previous-registration values
                        // onto every row of the same invoice, using the same self-join.
                        tcEstado.Append(@"
                                UPDATE " + DB.SQLDatabase("GESTION", "IVASOPOR") + @"
                                SET siiautoriz = " + DB.SQLString(loFila._Autorizacion) + @",
                                    siidescope = " + DB.SQLString(loFila._DescripcionOperacion) + @",
                                    siifregis = " + DB.SQLString(loFila._FechaRegistro) + @",
                                    siidregis = " + DB.SQLString(loFila._MotivoRegistro) + @",
                                    siiperiod = " + DB.SQLString(loFila._PeriodoFactura) + @",
                                    siiprevio = " + DB.SQLString(loFila._SIIPrevio) + @"
                                WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and
                                    guid_id IN(
                                        SELECT f.guid_id
                                        FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") + " i INNER JOIN " + DB.SQLDatabase("GESTION", "IVASOPOR") + @" f 
                                             On i.empresa = f.empresa and i.numfra = f.numfra and i.cuenta = f.cuenta
                                        WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                                ; ");
                    }
            }
            else
            {
                tcIDsFactura = string.Empty;
                foreach (ILibroTabla loTabla in this._lstTablas)
                {
                    // The exempt table stores the invoice number in "factura" and the other tables
                    // in "numfra". For example, for IVA_EXEN the join becomes i.factura =
                    // f.factura.
                    string tcClave = (loTabla._Tabla.ToString().ToUpper() == "IVA_EXEN") ? "factura" : "numfra";
                    // This lookup takes the same arguments on every loop pass. Each table
                    // therefore gets statements for the same set of rows, with only the table name
                    // and key column changing.
                    List<ILibroFila> lstBuscar = _FilaIdentificadorFactura(toResp, true);
                    if (lstBuscar != null && lstBuscar.Count > 0)
                        foreach (DatosIVABase loFila in lstBuscar)
                        {

                            // State, send type and modified time are updated for all rows of this
                            // table that share the invoice key and account with the matched guid.
                            tcEstado.Append(@"                   
                                    UPDATE " + DB.SQLDatabase("GESTION", loTabla._Tabla.ToString()) + @" 
                                    SET siiestado = " + DB.SQLString((int)toResp._Estado) + @", 
                                        siitipenv = " + DB.SQLString((int)toResp._Envio) + @",
                                        modified  = " + DB.SQLString(DateTime.Now) + @"
                                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and 
                                        guid_id IN (
                                            SELECT f.guid_id
                                            FROM " + DB.SQLDatabase("GESTION", loTabla._Tabla.ToString()) + " i INNER JOIN " + DB.SQLDatabase("GESTION", loTabla._Tabla.ToString()) + @" f 
                                                On i.empresa=f.empresa and i." + tcClave + @" = f." + tcClave + @" and i.cuenta = f.cuenta
                                            WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                                    ;");
                            // The complementary data is written to this table's own database and
                            // table, and the invoice rows are found through the same self-join.
                            tcEstado.Append(@"                    
                                    UPDATE " + DB.SQLDatabase(loTabla._BD, loTabla._Tabla) + @"
                                    SET siiautoriz = " + DB.SQLString(loFila._Autorizacion) + @",     
                                        siidescope = " + DB.SQLString(loFila._DescripcionOperacion) + @",
                                        siifregis = " + DB.SQLString(loFila._FechaRegistro) + @",   
                                        siidregis = " + DB.SQLString(loFila._MotivoRegistro) + @",
                                        siiperiod = " + DB.SQLString(loFila._PeriodoFactura) + @",
                                        siiprevio = " + DB.SQLString(loFila._SIIPrevio) + @"
                                    WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and 
                                        guid_id IN (
                                            SELECT f.guid_id
                                            FROM " + DB.SQLDatabase("GESTION", loTabla._Tabla.ToString()) + " i INNER JOIN " + DB.SQLDatabase("GESTION", loTabla._Tabla.ToString()) + @" f 
                                                On i.empresa=f.empresa and i." + tcClave + @" = f." + tcClave + @" and i.cuenta = f.cuenta
                                            WHERE i.empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + @" and i.guid_id = " + DB.SQLString(loFila._IdentificacionFactura) + @")                    
                                    ;");
                        }
                }
            }
        }
        /// <summary>
        /// Keeps only the first response for each account and invoice pair, in list order. For
        /// example, responses for (430, F1), (430, F1) and (430, F2) shrink to two.
        /// </summary>
        protected override List<IRespuestaFactura> _DatosActualizarHistorialValidacion(List<IRespuestaFactura> tlstRespuestas)
        {
            tlstRespuestas = tlstRespuestas.GroupBy(loFila => new { loFila._Cuenta, loFila._Factura }).Select(g => g.First()).ToList();
            return tlstRespuestas;

        }
        /// <summary>
        /// Writes the intra-community flag and the operation and posting dates to a single history
        /// row, found by _Guid_Hist rather than by invoice.
        /// </summary>
        protected override void _DatosActualizarHistorialAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref System.Text.StringBuilder tcEstado)
        {
            tcEstado.Append(@"                    
                            UPDATE " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @"
                            SET intracom =  " + (toDatosIva._Comunitario ? DB.SQLTrue() : DB.SQLFalse()) + @",
                                fechaoper = " + DB.SQLString(toDatosIva._FechaOperacion) + @",
                                fechaasi = " + DB.SQLString(toDatosIva._FechaAsiento) + @"                                                                                            
                            WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and guid_id = " + DB.SQLString(toDatosIva._Guid_Hist) + @";           
                ;");
        }
        /// <summary>
        /// Updates only the one row whose guid is _IdentificacionFactura. Unlike the prorrata
        /// branch of _DatosActualizarEstado, it does not reach the other rows of the same invoice.
        /// </summary>
        protected override void _DatosActualizarEstadoAdicional(ILibroTabla toTabla, DatosIVABase toDatosIva, ref System.Text.StringBuilder tcEstado)
        {
            tcEstado.Append(@"                    
                            UPDATE " + DB.SQLDatabase(toTabla._BD, toTabla._Tabla) + @"
                            SET siiautoriz = " + DB.SQLString(toDatosIva._Autorizacion) + @",     
                                siidescope = " + DB.SQLString(toDatosIva._DescripcionOperacion) + @",
                                siifregis = " + DB.SQLString(toDatosIva._FechaRegistro) + @",   
                                siidregis = " + DB.SQLString(toDatosIva._MotivoRegistro) + @",
                                siiperiod = " + DB.SQLString(toDatosIva._PeriodoFactura) + @",
                                siiprevio = " + DB.SQLString(toDatosIva._SIIPrevio) + @"
                            WHERE empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) + " and guid_id = " + DB.SQLString(toDatosIva._IdentificacionFactura) + @";           
                ;");
        }
        protected override bool _DatosSave(IDatosIVA tcDatos, ref System.Text.StringBuilder tcSave)
        {
            return base._DatosSave(tcDatos, ref tcSave);
        }
        #endregion


        /// <summary>
        /// Función que lanza la descarga de datos.
        /// </summary>
        public override bool _DescargarDatos()
        {

            return base._DescargarDatos();
        }


        /// <summary>
        /// Función que lanza convierte los datos del libro en un data table.
        /// </summary>
        public override DataTable _ToDataTable(brinoria.reports.Report.ReportAction toAction)
        {
            // The surcharge column is marked as not printable before the base builds the table.
            // The flag stays set on _Columnas after this call returns.
            this._Columnas.Where(f => f._Propiedad == CamposModelos.Recargo).ToList().ForEach(f => f._ColumnaImprimible = false);

            return base._ToDataTable(toAction);
        }

        /// <summary>
        /// A period that is already filled in is kept. Otherwise it comes from the posting date,
        /// or, for _SIINoFact rows with no usable posting date, from the expedition date.
        /// </summary>
        protected override void _AsignarPeriodo(DatosIVABase toFila)
        {
            // Si ya viene relleno, se deja.
            if (!string.IsNullOrWhiteSpace(toFila._PeriodoFactura))
                return;

            // Convert.ToDateTime turns a null boxed value into DateTime.MinValue, so a
            // non-_SIINoFact row without a posting date gets the period of MinValue.
            DateTime tdtFecha = Convert.ToDateTime(toFila._FechaAsiento);

            if (toFila._SIINoFact)
            {
                // For example, a _SIINoFact row with _FechaAsiento equal to MinValue takes its
                // period from _FechaExpedicion.
                if (toFila._FechaAsiento != null && toFila._FechaAsiento != DateTime.MinValue)
                    tdtFecha = Convert.ToDateTime(toFila._FechaAsiento);
                else
                    tdtFecha = Convert.ToDateTime(toFila._FechaExpedicion);
            }

            toFila._PeriodoFactura = this._ObtenerPeriodo(tdtFecha);
        }

        /// <summary>
        /// Funcion que se encarga de realizar todas las validaciones de datos necesarias.
        /// </summary>
        /// <returns></returns>
        public override List<IRespuestaFactura> _ValidarXML()
        {
            // When no row is selected, an empty list is returned and the base validation is never
            // called.
            List<IRespuestaFactura> tlstValidarXML = new List<IRespuestaFactura>();
            List<IRespuestaFactura> tlstValidarFechaRegistro = new List<IRespuestaFactura>();
            if (this._Filas.Any(f => f._Seleccion))
            {
                // Validar las fechas de registro
                tlstValidarFechaRegistro = this.ValidarFechaRegistro();
                if (tlstValidarFechaRegistro.Count > 0)
                    tlstValidarXML.AddRange(tlstValidarFechaRegistro);

                // Una vez validadas las restricciones de los datos, se hace la validación según el esquema.

                var lstDatosXMLValidos = base._ValidarXML();
                // A null or empty result from the base adds nothing, leaving only the
                // registration-date errors.
                if (lstDatosXMLValidos != null && lstDatosXMLValidos.Count > 0)
                {
                    tlstValidarXML.AddRange(lstDatosXMLValidos);
                }
            }

            return tlstValidarXML;
        }

        /// <summary>
        /// Validación de los datos rectificativos.
        /// </summary>
        /// <returns></returns>
        protected virtual List<IRespuestaFactura> ValidarDatosRectificativas()
        {
            // Selected rows with a negative amount and a missing rectification type or reason get
            // an error and are deselected.
            RespuestaFacturaBase toResp = null;
            List<IRespuestaFactura> tlstValidarXMLRectificativo = new List<IRespuestaFactura>();
            if (this._Filas.Any(f => f._Seleccion))
            {
                // Deselecting inside the loop only changes each row's _Seleccion, not the _Filas
                // collection being enumerated.
                foreach (ILibroFila loFila in this._Filas.Where(f => f._Seleccion && (0 > f._Importe) && (string.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIOriTip) || string.IsNullOrWhiteSpace(((DatosIVABase)f)._SIIOriMot))))
                {
                    toResp = new RespuestaFacturaBase();

                    toResp._Libro = this;

                    // When the expedition date is not a DateTime, such as null, the current time
                    // goes in its place.
                    toResp._FechaExpedicion = ((loFila._FechaExpedicion is DateTime)) ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                    toResp._Factura = loFila._Factura;
                    toResp._Cuenta = loFila._Codigo;
                    toResp._Error._Descripcion = "No se puede enviar la factura. Debe introducir los datos rectificativos desde el botón de la columna 'Rectificativa'.";

                    tlstValidarXMLRectificativo.Add(toResp);

                    loFila._Seleccion = false;
                }
            }

            return tlstValidarXMLRectificativo;
        }

        /// <summary>
        /// Validación de la fecha para la facturas seleccionadas     
        /// </summary>
        /// <returns></returns>
        protected virtual List<IRespuestaFactura> ValidarFechaRegistro()
        {
            // Returns one error per selected row whose registration date falls outside its allowed
            // range.
            RespuestaFacturaBase toResp = null;
            List<IRespuestaFactura> tlstValidarFechaRegistro = new List<IRespuestaFactura>();

            // With the registration-date flag off, nothing is checked and the list is always
            // empty.
            if (!_lFechaRegistro) return tlstValidarFechaRegistro;

            if (this._Filas.Any(f => f._Seleccion))
            {
                // Rows are validated by FechaRegistroValida. Each failing row gets an error
                // response and is deselected so it is not sent.
                foreach (ILibroFila loFila in
                    this._Filas.Where(f => f._Seleccion &&
                    !(this.FechaRegistroValida(f))))
                {
                    toResp = new RespuestaFacturaBase();

                    // The upper limit is worked out again here only for the message text. For
                    // example, a posting date in month 3 gives a limit of the 15th of month 4.
                    DateTime tdtFechaRegistroMax = this.FechaRegistroMaxima(Convert.ToDateTime(loFila._FechaAsiento));
                    toResp._Libro = this;

                    toResp._FechaExpedicion = ((loFila._FechaExpedicion is DateTime)) ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                    toResp._Factura = loFila._Factura;
                    toResp._Cuenta = loFila._Codigo;
                    // The message names the allowed range, from the posting date to the maximum,
                    // using the short date format of the current culture.
                    toResp._Error._Descripcion =
                        "No se puede enviar la factura. La fecha de registro contable debe estar comprendida entre " +
                        Convert.ToDateTime(loFila._FechaAsiento).ToShortDateString().ToString() + " y " +
                        tdtFechaRegistroMax.ToShortDateString().ToString() + ".";

                    tlstValidarFechaRegistro.Add(toResp);

                    loFila._Seleccion = false;
                }
            }

            return tlstValidarFechaRegistro;
        }

        /// <summary>
        /// Permite cambiar la descripcion de un campo de la grid
        /// </summary>
        /// <param name="toPropiedad"></param>
        /// <param name="tcTitulo"></param>
        protected void _CambiarTitulosCampos(CamposModelos toPropiedad, string tcTitulo)
        {
            // This does nothing when the column list is null or empty or has no column for the
            // property.
            if (this._lstColumnas == null || this._lstColumnas.Count == 0) return ;

            // Only the first matching column is renamed.
            ILibroColumnaDef loColumna = this._lstColumnas.Where(x => x._Propiedad == toPropiedad).FirstOrDefault();
            if (loColumna != null) loColumna._Titulo = tcTitulo;
        }

        /// <summary>
        /// Lines are grouped by order, invoice and supplier code, and rows with a blank invoice or
        /// code are skipped. Dates take the latest value, while amounts are summed. For example,
        /// base 100 plus 50, VAT 21 plus 10.5 and no surcharge give a total of 181.5.
        /// The table's columns are the grouped fields, by name.
        /// </summary>
        protected DataTable agruparRegistrosPorFactura(List<ILibroFila> tstFilas)
        {
            // Sorting before GroupBy fixes the output order, because GroupBy keeps groups in the
            // order their keys first appear.
            return tstFilas.Where(registros => !String.IsNullOrWhiteSpace(registros._Factura) && !String.IsNullOrWhiteSpace(registros._Codigo))
                            .OrderBy(registros => registros._Factura).ThenBy(registros => registros._Orden).ThenBy(registros => registros._Codigo)
                            .GroupBy(registros => new { orden = registros._Orden, factura = registros._Factura, cuenta = registros._Codigo }).Select(factura => new
                            {
                                orden = factura.Key.orden,
                                factura = factura.Key.factura,
                                cuenta = factura.Key.cuenta,
                                _FechaExpedicion = factura.Max(max => max._FechaExpedicion),
                                _FechaOpe = factura.Max(max => max._FechaOperacion),
                                _FechaAsiento = factura.Max(max => max._FechaAsiento),
                                baseImponible = factura.Sum(max => max._Base),
                                _IVA = factura.Sum(max => max._IVA),
                                _Recargo = factura.Sum(max => max._Recargo),
                                _Total = factura.Sum(max => max._Base) + factura.Sum(max => max._IVA) + factura.Sum(max => max._Recargo)
                            }).__CopyToDataTable();
        }
        /// <summary>
        /// Takes the TotalFactura of the first row whose Factura and Cuenta match, and returns 0
        /// when none match. The table must have those three columns.
        /// </summary>
        protected decimal obtenerTotalFactura(string tcFactura, string tcCuenta, System.Data.DataTable tdtTotalesFactura)
        {
            decimal tdTotal = 0;
            // DB.SQLString quotes the values for the DataTable.Select filter expression.
            System.Data.DataRow[] rows = tdtTotalesFactura.Select("Factura=" + DB.SQLString(tcFactura) + " and Cuenta=" + DB.SQLString(tcCuenta));
            if (rows.Count() > 0)
            {
                tdTotal = Convert.ToDecimal(rows[0]["TotalFactura"]);
            }

            return tdTotal;
        }

        /// <summary>
        /// A registration date is valid only from the posting date up to and including the 15th of
        /// the month after it.
        /// </summary>
        private bool FechaRegistroValida(ILibroFila toFila)
        {
            //Sea igual o mayor a la fecha de registro contable-->tdtFechaRegistroASI.
            //Sea menor que el 15 del mes siguiente al de la fecha de registro contable (inclusive)-->tdtFechaRegistroMax
            if (((DatosIVABase)toFila)._FechaRegistro < toFila._FechaAsiento) return false;

            // For example, a posting date in month 12 gives a limit of the 15th of month 1 of the
            // next year.
            DateTime tdtFechaRegistroMax = this.FechaRegistroMaxima(Convert.ToDateTime(toFila._FechaAsiento));

            if (((DatosIVABase)toFila)._FechaRegistro > tdtFechaRegistroMax) return false;

            return true;
        }

        /// <summary>
        /// The day and time of the posting date are ignored; the result is midnight on the 15th of
        /// the following month.
        /// </summary>
        private DateTime FechaRegistroMaxima(DateTime tdtFechaAsiento)
        {
            DateTime tdtFechaRegistroMax;
            // December is handled on its own because Month + 1 would be 13, which the DateTime
            // constructor rejects.
            if (tdtFechaAsiento.Month == 12)
            {
                tdtFechaRegistroMax = new DateTime(tdtFechaAsiento.Year + 1, 1, 15);
            }
            else
            {
                tdtFechaRegistroMax = new DateTime(tdtFechaAsiento.Year, tdtFechaAsiento.Month + 1, 15);
            }
            return tdtFechaRegistroMax;
        }
    }
}
