/*
 * Builds the annual insurance-operations book from the fiscal model's VAT data tables. The
 * _AddIVA* overrides reduce each source table to normal documents whose operation is an insurance
 * premium or consideration and pass the result to _AddLista. _DatosLoad then splits the rows into
 * received and issued rows, merges rows that share an account and operation, and keeps only totals
 * above a fixed amount. It then merges earlier submission states from
 * _DatosEstadosOperacionesSeguros before applying the book's own row filter. Operation codes 14
 * and 5 are stored as keys "A" and "B" in the SIIANUAL history table, which _GetHistorial reads
 * and _DatosActualizarHistorial extends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;

namespace CallaBex.S50.Modelos
{
    public class LibroOperacionesSeguros : LibroBase
    {
        #region Constructore

        /// <summary>
        /// Both constructors fix the book to annual presentation; the second also hands the fiscal
        /// model to the base class, which the _AddIVA* overrides and history methods cast to
        /// ModeloFiscalLibrosBase.
        /// </summary>
        public LibroOperacionesSeguros()
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }
        public LibroOperacionesSeguros(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros)
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }

        #endregion Constructores

        #region Sobreescritura de propiedades y métodos del padre

        protected override void _DefinicionLiteralesLibro()
        {
            base._DefinicionLiteralesLibro();
            _Titulo = "Operaciones de seguros";
            _Capitulo = "Capítulo de operaciones de seguros";
            _Subcapitulo = "Capítulo de operaciones de seguros";
        }
        protected override void _DefinicionColumnasLibro()
        {
            _ColumnaSeleccion();
            _ColumnaTerritorio();
            _ColumnaEstado();
            _ColumnaTipoEnvio();
            _ColumnaEstadoAEAT();
            _ColumnaIncidencia();
            _ColumnaNIF();
            _ColumnaNombreRazonSocial();
            _ColumnaImporte();
            _ColumnaTipoOperacionAsientosSeguros();
            _ColumnaEjercicio();
            _ColumnaCamposAdicionales();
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
        /// Registers SIIANUAL as the first history table; _GetHistorial reads it by index 0, so it
        /// must stay first.
        /// </summary>
        protected override void _DefinicionTablasHistorial()
        {
            _AddTablaHistorial(new LibroTabla { _BD = "COMUNES", _Tabla = "SIIANUAL" });
        }
        /// <summary>
        /// Builds _Filas in four stages: collect and sort received then issued rows, merge and
        /// threshold them, add or flag rows from stored submission states, then apply
        /// _FiltrarRegistros.
        /// </summary>
        protected override bool _DatosLoad()  
        {
            List<IDatosIVA> lstRecibidas = new List<IDatosIVA>();
            List<IDatosIVA> lstEmitidas = new List<IDatosIVA>();


            if (_IVASoportado != null && _IVASoportado.Count() > 0)
            {
                // Received rows are the input-VAT entries whose account is not a client, and
                // issued rows are the output-VAT entries whose account is a client; other entries
                // are dropped.
                lstRecibidas = _IVASoportado.Where(iva => !CONTABILIDAD._EsCliente(iva._Codigo)).ToList();
            }
            if (_IVARepercutido != null && _IVARepercutido.Count() > 0)
            {
                lstEmitidas = _IVARepercutido.Where(iva => CONTABILIDAD._EsCliente(iva._Codigo)).ToList();
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                // Exempt entries are split by _Tipo: 1 joins the received rows, 2 joins the issued
                // rows, and any other value is ignored.
                _IVAExento.Where(iva => iva._Tipo == 1).ToList().ForEach(exen => lstRecibidas.Add(exen));
            }
            if (_IVAExento != null && _IVAExento.Count() > 0)
            {
                _IVAExento.Where(iva => iva._Tipo == 2).ToList().ForEach(exen => lstEmitidas.Add(exen));
            }
            if (lstRecibidas != null && lstRecibidas.Count() > 0)
            {
                // Sorts by territory descending, then by the concatenated company, bank account
                // and invoice strings; received rows are added before issued rows, and this order
                // is kept only where later grouping ties on NIF.
                lstRecibidas.OrderByDescending(e => e._Territorio).ThenBy(e => e._Empresa + e._CuentaBancaria + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }


            if (lstEmitidas != null && lstEmitidas.Count() > 0)
            {
                lstEmitidas.OrderByDescending(e => e._Territorio).ThenBy(e => e._Empresa + e._CuentaBancaria + e._Factura).ToList().ForEach(iva => _Filas.Add(iva));
            }

            // Grouping must run before UnirDatosBajas so that stored amounts are compared with
            // merged totals; rows added from stored states afterwards skip the amount threshold
            // but still pass _FiltrarRegistros.
            filtrarAgruparFilasOperacionesSeguros();
            UnirDatosBajas();
            // The filtered rows are copied to a list first because _Filas is cleared and refilled
            // from that list.
            var list = _Filas.AsEnumerable().Where(x => _FiltrarRegistros((IDatosIVA)x)).ToList();
            _Filas.Clear();
            list.ForEach(iva => _Filas.Add(iva));
            lstRecibidas.Clear();
            lstRecibidas = null;
            lstEmitidas.Clear();
            lstEmitidas = null;

            return true;
        }
        public override bool _DescargarDatos()
        {
            return base._DescargarDatos();
        }

        protected override void _AddIVARepercutido()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.Rows.Count > 0)
            {
                // Adds a decimal "orden" column computed as the constant 0 when the source lacks
                // it, because UnirDatos sorts on it and copies it into each row. The same step is
                // repeated for the soportado and exento tables.
                if (!((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.Columns.Contains("orden"))
                {
                    ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.Columns.Add("orden", typeof(decimal), "0");
                }
                var dtDataIva = UnirDatos(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido);
                _AddLista(InformacionModelos.IVARepercutido, dtDataIva);
            }
        }
        protected override void _AddIVASoportado()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor.Rows.Count > 0)
            {
                if (!((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor.Columns.Contains("orden"))
                {
                    ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor.Columns.Add("orden", typeof(decimal), "0");
                }
                var dtDataIva = UnirDatos(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor);
                _AddLista(InformacionModelos.IVASoportado, dtDataIva);
            }
        }
        protected override void _AddIVAExento()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.Rows.Count > 0)
            {
                if (!((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.Columns.Contains("orden"))
                {
                    ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.Columns.Add("orden", typeof(decimal), "0");
                }
                var dtDataIva = UnirDatos(((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento);
                _AddLista(InformacionModelos.IvaExento, dtDataIva);
            }
        }

        protected override bool _DatosSave(IDatosIVA toDatos, ref StringBuilder tcSave)
        {
            return base._DatosSave(toDatos, ref tcSave);
        }
        /// <summary>
        /// Appends nothing to tcEstado; submission results for this book are written through
        /// _DatosActualizarHistorial.
        /// </summary>
        protected override void _DatosActualizarEstado(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {

        }

        /// <summary>
        /// Returns the submission history for one row's company, fiscal year, operation key and
        /// account, newest first, or an empty table when nothing matches.
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            DataTable dt = new DataTable();
            StringBuilder lcSel = new StringBuilder();
            // An operation other than 14 or 5 gives an empty key, which is then used as is in the
            // claveop filter.
            string lcClaveOp = ClaveOperacionSeguros(toFila._Operacion);
            lcSel.Append($@"
                    SELECT fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, fichero
                    FROM {DB.SQLDatabase(_lstTablasHistorial[0]._BD, _lstTablasHistorial[0]._Tabla)}                            
                    WHERE empresa = {toFila._Empresa.SQLString()}  
                        and periodo = {toFila._Ejercicio.SQLString()}
                        and tipo = 'SEG'  
                        and claveop = {lcClaveOp.SQLString()} 
                        and cuenta = {toFila._Codigo.SQLString()} 
                    ORDER BY fecha DESC
                    ");
            DB.SQLExec(lcSel.ToString(), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The blank tipoenvdesc and estadodesc columns are selected alongside the raw
                // codes. Each row passes through _ConvertirEnumerablesHistorial before the raw
                // tipoenvio and estado columns are removed, so that conversion can still read
                // them.
                dt.AsEnumerable().ToList().ForEach(l => _ConvertirEnumerablesHistorial(l));
                dt.Columns["fecha"].Caption = "Fecha";
                dt.Columns["tipoenvdesc"].Caption = "Tipo envío";
                dt.Columns["estadodesc"].Caption = "Estado";
                dt.Columns.Remove("tipoenvio");
                dt.Columns.Remove("estado");
            }
            return dt;
        }
        /// <summary>
        /// Appends an INSERT for the history table to tcEstado instead of running it, so the caller
        /// decides when the batch executes.
        /// </summary>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string lcLinea = string.Empty;
            // The current user is recorded with a "_NET" suffix, and the company comes from the
            // global session rather than from the row.
            string lcUsr = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
            string lcOrg = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DatosIVABase loFila = (DatosIVABase)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (loFila != null)
            {
                string lcClaveOp = ClaveOperacionSeguros(loFila._Operacion);
                // Line number is computed inside the INSERT as one more than the highest existing
                // line for the same company, type, account, key and year, starting at 1 when none
                // exist.
                lcLinea = $@" 
                                (select coalesce(max(linea),0)+1 from {DB.SQLDatabase("COMUNES", "SIIANUAL")} 
                                where 
                                empresa = {lcOrg.SQLString()} and
                                tipo = {"SEG".SQLString()} and
                                cuenta = {loFila._Codigo.SQLString()} and
                                claveop = {lcClaveOp.SQLString()} and
                                periodo = {loFila._Ejercicio.SQLString()} 
                                )";
                tcEstado.Append($@"
                    INSERT INTO {DB.SQLDatabase("COMUNES", "SIIANUAL")}
                    (usuario, empresa, tipo, cuenta, claveop, linea, fecha, estado, tipoenv, periodo, motivo, fichero, guid_id, importe)  
                    Values(
                    {lcUsr.SQLString()}, {lcOrg.SQLString()}, {"SEG".SQLString()},                      
                    {loFila._Codigo.SQLString()}, {lcClaveOp.SQLString()}, {lcLinea}, {DateTime.Now.SQLString()}, 
                    {((int)toResp._Estado).SQLString()}, {((int)toResp._Envio).SQLString()}, {loFila._Ejercicio.SQLString()},
                    {toResp._Error._Descripcion.SQLString()}, {toResp._Fichero.SQLString()},{loFila._Guid_Hist.SQLString()}, 
                    {loFila._Importe.SQLString()}
                    )");
            }
            // The stored-state table is discarded whether or not a matching row was found, so
            // UnirDatosBajas sees no stored states until the model sets that table again.
            loFila = null;
            ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEstadosOperacionesSeguros = null;

        }
        #endregion Sobreescritura de propiedades y métodos del padre

        #region Métodos privados

        /// <summary>
        /// Applies ActualizarEstadosYBajas to every stored-state row; the method itself always
        /// returns null.
        /// </summary>
        private DataTable UnirDatosBajas()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEstadosOperacionesSeguros != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEstadosOperacionesSeguros.Rows.Count > 0)
            {
                var dtEstados = ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEstadosOperacionesSeguros;
                if (dtEstados != null && dtEstados.Rows.Count > 0)
                {
                    dtEstados.AsEnumerable().ToList().ForEach(row => ActualizarEstadosYBajas(row));
                }
            }
            return null;
        }

        /// <summary>
        /// Reconciles one stored submission with the current rows, matched by account and operation
        /// code. Stored state 1 or 2 with no current match re-adds the stored row; a current match
        /// whose amount differs is flagged as a modification.
        /// </summary>
        private void ActualizarEstadosYBajas(DataRow tdrDataRowEstado)
        {
            // These Convert calls throw on DBNull or non-numeric values, so every stored-state row
            // must carry siiestado, importe, siitipenv and claveop.
            int lnKoEstado = Convert.ToInt16(tdrDataRowEstado["siiestado"]);
            decimal lnKoimporte = Convert.ToDecimal(tdrDataRowEstado["importe"]);
            string lcCuenta = Convert.ToString(tdrDataRowEstado["cuenta"]);
            int lnKoTipenv = Convert.ToInt16(tdrDataRowEstado["siitipenv"]);
            // The stored letter is turned back into an operation code; letters other than "A" and
            // "B" give -1.
            int lnClaveOpAsiento = ClaveOperacionSegurosAsientos(Convert.ToString(tdrDataRowEstado["claveop"]));
            var loFilaPosterior = _Filas.AsEnumerable().Where(r => r._Codigo == lcCuenta && (int)((DatosIVABase)r)._TipoOperacionAsientoSeguros == lnClaveOpAsiento).ToList().FirstOrDefault();
            if (loFilaPosterior == null)
            {
                if (lnKoEstado == 1 || lnKoEstado == 2)
                {
                    // The stored row is rewritten in place before being wrapped: its operation
                    // code is set, and a send type of 3 is kept while any other send type marks
                    // the row with siinofact instead.
                    tdrDataRowEstado["operacion"] = lnClaveOpAsiento;

                    if (lnKoTipenv == 3)
                    {
                        tdrDataRowEstado["siitipenv"] = lnKoTipenv;
                    }
                    else
                    {
                        tdrDataRowEstado["siinofact"] = true;
                    }
                    var loData = new DatosIVABase(this, InformacionModelos.OperacionesSeguros, tdrDataRowEstado);
                    _Filas.Add(loData);
                }
            }
            else
            {
                if (lnKoEstado == 1 || lnKoEstado == 2)
                {
                    // Example: stored state 1 with amount 4000 and a current merged total of 4500
                    // sets both the next and current send type to Modificacion; equal amounts
                    // leave the row untouched.
                    if (loFilaPosterior._Importe != lnKoimporte)
                    {
                        ((DatosIVABase)loFilaPosterior)._ProximoEnvio = TipoEnvioModelos.Modificacion;
                        ((DatosIVABase)loFilaPosterior)._TipoEnvio = TipoEnvioModelos.Modificacion;
                    }
                }
            }
        }

        /// <summary>
        /// Merges rows that share account code and operation by adding each later row's amount into
        /// the first such row, then keeps groups above 3005.06 ordered by NIF.
        /// </summary>
        private void filtrarAgruparFilasOperacionesSeguros()
        {

            decimal importeMinimo = 3005.06m;
            BindingList<ILibroFila> filasAgrupadas = new BindingList<ILibroFila>();

            foreach (var fila in _Filas)
            {

                // Linear search over the groups built so far, so the cost grows with the square of
                // the row count.
                ILibroFila filaExistente = filasAgrupadas.Where(f => f._Codigo == fila._Codigo && ((IDatosIVA)f)._Operacion == ((IDatosIVA)fila)._Operacion).FirstOrDefault();

                if (filaExistente == null)
                {
                    filasAgrupadas.Add(fila);
                }
                else
                {
                    // Mutates the first row of the group, so its _Importe becomes the group total.
                    // Example: 2000 and 1500 on the same account and operation give one row of
                    // 3500.
                    filaExistente._Importe += fila._Importe;
                }

            }

            _Filas.Clear();
            // The comparison is strict: a group totalling exactly 3005.06 is dropped, while
            // 3005.07 is kept.
            filasAgrupadas.Where(f => (f._Importe > importeMinimo)).OrderBy(f => f._NIF).ToList().ForEach(f => _Filas.Add(f));
        }

        /// <summary>
        /// Maps operation code 14 to "A" and 5 to "B", and any other code to an empty string;
        /// ClaveOperacionSegurosAsientos is its inverse.
        /// </summary>
        private string ClaveOperacionSeguros(int tnOperacion)
        {
            switch (tnOperacion)
            {
                case 14:
                    return "A";
                case 5:
                    return "B";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Inverse of ClaveOperacionSeguros: "A" gives 14, "B" gives 5, and anything else gives -1.
        /// </summary>
        private int ClaveOperacionSegurosAsientos(string tcOperacion)
        {
            switch (tcOperacion)
            {
                case "A":
                    return 14;
                case "B":
                    return 5;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Projects a VAT source table into the column set the book rows are built from, or returns
        /// null when the table has no rows.
        /// </summary>
        private System.Data.DataTable UnirDatos(DataTable tdtDataIva)
        {
            DataTable dtnueva = null;
            if (tdtDataIva.Rows.Count > 0)
            {
                // Keeps only rows with document type "N" whose operation is an insurance premium
                // or consideration, ordered by orden, invoice, VAT type and account.
                dtnueva = tdtDataIva.AsEnumerable().Where(r => r.Field<string>("tipodoc") == "N").Where(reper => reper.Field<eOperacionesAsientos>("operacion") == eOperacionesAsientos.SegurosPrimas || reper.Field<eOperacionesAsientos>("operacion") == eOperacionesAsientos.SegurosContraprestaciones)
                    .OrderBy(reper => reper.Field<decimal>("orden"))
                    .ThenBy(reper => reper.Field<string>("factura"))
                    .ThenBy(reper => reper.Field<string>("tipo_iva"))
                    .ThenBy(reper => reper.Field<string>("cuenta")).Select(reper => new
                    {
                        Empresa = Convert.ToString(reper["empresa"]),
                        Factura = Convert.ToString(reper["factura"]),
                        Estado = Convert.ToInt32(reper["opsegestado"]),
                        TipoEnvio = Convert.ToInt32(reper["opsegtipenv"]),
                        DocOperacion = valorPorDefectoTercero(Convert.ToInt32(reper["siidoiope"]), Convert.ToString(reper["cuenta"])),
                        DocDescripcion = valorPorDefectoTercero(Convert.ToInt32(reper["siidoidec"]), Convert.ToString(reper["cuenta"])),
                        TipoIva = Convert.ToString(reper["tipo_iva"]),
                        Objeto = Convert.ToString(reper["siiframod"]),
                        OperacionReal = Convert.ToString(reper["siidescope"]),
                        FechaFactura = Convert.ToDateTime(reper["fecha"]),
                        FechaOperacion = Convert.ToDateTime(reper["fechaoper"]),
                        Contado = Convert.ToInt32(reper["contado"]),
                        Cuenta = Convert.ToString(reper["cuenta"]),
                        Clase = Convert.ToInt32(reper["tipo"]),
                        TipoDoc = Convert.ToString(reper["tipodoc"]),
                        Nif = Convert.ToString(reper["cif"]),
                        Nombre = Convert.ToString(reper["nombre"]),
                        BaseImponible = Convert.ToDecimal(reper["bimpo"]),
                        PorceIva = Convert.ToDecimal(reper["porcen_iva"]),
                        Iva = Convert.ToDecimal(reper["iva"]),
                        PorceRec = Convert.ToDecimal(reper["porcen_rec"]),
                        Recargo = Convert.ToDecimal(reper["recargo"]),
                        CasuistasEspecial = Convert.ToInt32(reper["siicasuex"]),
                        CasuistasNoSujeta = Convert.ToInt32(reper["siicanosu"]),
                        CuotaRepercusion = 1,
                        Comunitario_c = Convert.ToInt32(reper["comunitario_c"]),
                        Comunitario_pro = Convert.ToInt32(reper["comunitario_pro"]),
                        IvaExento = Convert.ToBoolean(reper["ivaexen"]),
                        OperacionExtranjera = Convert.ToInt32(reper["iva_serv"]),
                        TipoOperacionAsientosSeguros = Convert.ToInt32(reper["operacion"]),
                        Direccion = Convert.ToString(reper["siinumder"]),
                        Metadato = Convert.ToInt32(reper["siidoipla"]),
                        Asiento = Convert.ToInt32(reper["asiento"]),
                        direccion = Convert.ToString(reper["direccion"]),
                        codpost = Convert.ToString(reper["codpost"]),
                        poblacion = Convert.ToString(reper["poblacion"]),
                        provincia = Convert.ToString(reper["provincia"]),
                        Ejercicio = Convert.ToString(reper["ejercicio"]),
                        SubDescripcion = Convert.ToString(reper["siidoides"]),
                        SubOperacion = Convert.ToString(reper["siidoidoc"]),
                        idfiscal = Convert.ToInt32(reper["idfiscal"]),
                        Letra = Convert.ToString(reper["letra_pais"]),
                        Orden = Convert.ToDecimal(reper["orden"]),
                        Guid_Hist = Convert.ToString(reper["guid_id"]),
                        OpSegIncidencia = Convert.ToString(reper["opsegincidencia"]),
                        SiiRazSuc = Convert.ToString(reper["siirazsuc"]),
                        SiiNifSuc = Convert.ToString(reper["siinifsuc"]),
                        SiiTesig = Convert.ToInt32(reper["siitesig"]),
                        OpSegHist = Convert.ToBoolean(reper["opseghist"])
                    }).__CopyToDataTable();
            }
            return dtnueva;
        }
        /// <summary>
        /// Returns valor when it is 1 or 2, otherwise 1 for a client account and 2 for any other.
        /// Example: 0 on a client gives 1, and 5 on a supplier gives 2.
        /// </summary>
        private int valorPorDefectoTercero(int valor, string cuenta)
            {
            if(valor < 1 || valor > 2)
            {
                return (CONTABILIDAD._EsCliente(cuenta) ? 1 : 2);
            }
            return valor;
            } 
        #endregion Métodos privados
    }
}
