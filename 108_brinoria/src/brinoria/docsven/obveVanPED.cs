/*
 * Represents a sales order (access code PEDIVEN, form frmDocVentaPed) on top of the generic sales
 * document with order‑specific header, line and footer types. It lazily builds and caches its
 * marks, additional info and print helper, loads deliveries on account with one grouped SQL query,
 * and builds the header select list plus the insert or update statement for the header. The
 * _Solo_Lectura_disabled flag is shared state: _Validar_Traspasar_Central and _Delete set it so
 * that _ConsultarSoloLectura and _Save_Capsalera stop treating transferred or cancelled orders as
 * read‑only. Pricing and header defaults are adjusted from global settings before delegating to
 * the base class.
 */
using brinoria.articulo;
using brinoria.cliente;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.db;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.enumerations;

namespace brinoria.docsven
{
    public partial class obveVanPED : obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        private DateTime _dFechaFactura;
        private DateTime _dFechaOperacion;
        private Boolean _lVisualizarFactura;
        private Boolean _lVencimFechaOperacion;
        private Decimal? _nCambioFactura;
        private DatosFraElectronicaDoc _oDatosFraElectronicaDocFacturacion;
        private string _cAlmacenFactura = string.Empty;

        /// <summary>
        /// These settings are read from the globals when each instance is constructed, so later
        /// changes to the globals are not seen by an existing document. _lc_Any is the exercise
        /// that _GetEntregas matches TPV tickets against when the order is in the current exercise.
        /// </summary>
        protected internal String _lc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        protected internal Boolean _lValfpag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_valfpag"));
        protected internal Boolean _lPuntos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos"));
        protected internal String _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
        protected internal Double _lnDias = Convert.ToDouble(EW_GLOBAL._GetVariable("wn_Dias"));
        protected internal Boolean _ll_Operario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));


        #region Metodos Privados y Protegidos

        /// <summary>
        /// Raises the header field change event; when nobody has subscribed the call does nothing
        /// instead of throwing.
        /// </summary>
        protected internal void _Dispara_Event_Cab_Ped(CampsDocVentaCab teColumna, ewCampo toewCampo)
        {
            if (this._Event_Camps_Cab_Ped_Change != null)
                this._Event_Camps_Cab_Ped_Change(teColumna, toewCampo);
        }

        /// <summary>
        /// Same as the header version but also passes the line object the changed field belongs to.
        /// </summary>
        protected internal void _Dispara_Event_Lin_Ped(CampsDocVentaLin teColumna, object toLinia, ewCampo toewCampo)
        {
            if (this._Event_Camps_Lin_Ped_Change != null)
                this._Event_Camps_Lin_Ped_Change(teColumna, toLinia, toewCampo);
        }

        protected internal void _Dispara_Event_Pie_Ped(CampsDocVentaPie teColumna, ewCampo toewCampo)
        {
            if (this._Event_Camps_Pie_Ped_Change != null)
                this._Event_Camps_Pie_Ped_Change(teColumna, toewCampo);
        }

        #endregion
        #region Metodos Propiedad

        /// <summary>
        /// Returns the linked form as a plain object; the parameterless constructor does not assign
        /// _oForm here.
        /// </summary>
        protected internal object _loformularioPedido
        {
            get { return this._oForm; }
        }
        #endregion

        #region Constructores y metodos Sobrecarga

        /// <summary>
        /// Used when the order is handled without a form; only the access code and form type are
        /// set.
        /// </summary>
        public obveVanPED()
            : base()
        {
            this._cFormAcceso = "PEDIVEN";
            this._FormDocumentoBaseType = typeof(frmDocVentaPed);
        }

        /// <summary>
        /// Links the document to an existing form, which _Cargar_Valores_Por_Defecto_Cabecera later
        /// queries for default values.
        /// </summary>
        public obveVanPED(object toForm)
            : base()
        {
            this._oForm = toForm;
            this._cFormAcceso = "PEDIVEN";
            this._FormDocumentoBaseType = typeof(frmDocVentaPed);
        }
        #endregion

        #region FloatingMenu

        public brinoria.interficies.IMarcas _MarcasDocumento
        {
            get
            {
                // Created on first access and cached, so every caller shares the same marks object
                // bound to this order.
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasPedidoVenta(this);
                };

                return _oMarcas;
            }
        }
        #endregion
        #region obveVanBase

        public override ewInfoAdicional _InfoAdicional
        {
            get
            {
                // Loaded once from the PEDV_ADI data keyed by company, number and letter at first
                // access; if the number or letter changes afterwards, the cached object is not
                // reloaded.
                if (this._oInfoAdicional == null)
                {
                    this._oInfoAdicional = new ewInfoAdicional(_Empresa, _Numero, _Letra, "PEDV_ADI");
                    _oInfoAdicional._Load();
                }

                return this._oInfoAdicional;
            }
        }
        public override IDocPrint _DocPrint
        {
            get
            {
                // Activator.CreateInstance with this as argument calls the DocPrintVentaPedido
                // constructor that takes the document, the same as using new with it.
                if (this._oDocPrint == null)
                    this._oDocPrint = (DocPrintVentaPedido)Activator.CreateInstance(typeof(DocPrintVentaPedido), this);

                // The cast throws InvalidCastException if the setter stored an IDocPrint of
                // another type.
                return (DocPrintVentaPedido)this._oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

        /// <summary>
        /// Builds one OR‑ed filter term per (number, letter) pair, for example pairs (123, A) and
        /// (124, B) give (e.numero = 123 AND e.letra = A) OR (e.numero = 124 AND e.letra = B), with
        /// each value passed through DB.SQLString. A null list throws from Select.
        /// </summary>
        protected override BindingList<IEntregasDoc> _GetEntregas(List<Tuple<string, string>> toNumeroLetras)
        {
            BindingList<IEntregasDoc> loEntregas = new BindingList<IEntregasDoc>();
            
            List<string> lcListaWhere = toNumeroLetras.Select(loNumeroLetra => "(e.numero = " + DB.SQLString(loNumeroLetra.Item1) + " AND e.letra = " + DB.SQLString(loNumeroLetra.Item2) + ")").ToList();

            // With no pairs there is nothing to filter on, so no query runs and an empty list is
            // returned.
            if (lcListaWhere.Count() > 0)
            {
                string lcTablaEntrePV = "ENTRE_PV";
                string lcTablaCuentas = "CUENTAS";

                DataTable ldtEntregas = new DataTable();
               
                // Takes the ticket concept when the delivery's own concept is blank after
                // trimming, otherwise the delivery concept.
                string lcConcepto = DB.SQLIif("RTRIM(MAX(e.concepto)) = '' ", "MAX(t.concepto)", "MAX(e.concepto)");

                // Current‑exercise orders read deliveries and accounts from GESTION and match
                // tickets on _lc_Any; orders of a previous exercise read both from _EjercicioDB
                // and match tickets on that same exercise.
                string lcEjercicio = "GESTION"; string lcEjercicioDoc = _lc_Any;
                if(_EsEjercicioAnterior)
                {
                    lcEjercicio = _EjercicioDB; lcEjercicioDoc = _EjercicioDB;
                }

                // The left joins keep deliveries that have no account or no matching ticket (type
                // 10 with the same asi), leaving those columns null. Grouping by company, number,
                // letter and line collapses the rows the joins can multiply, and MAX picks one
                // value per delivery line.
                if (DB.SQLExec("SELECT " + DB.SQLFalse() + " AS sel, MAX(e.fecha) AS fecha, e.empresa, e.numero, e.letra, " +
                    lcConcepto +  " AS concepto, MAX(e.importe) AS importe, MAX(e.importediv) AS importediv, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa," +
                    "e.linea, MAX(t.ejercicio) AS ejercicio, MAX(e.asi) AS asi, MAX(t.arqueo) AS arqueo, MAX(e.pr_num) AS pr_num, MAX(e.cuenta) as cuenta, MAX(e.pr_letra) AS pr_letra, MAX(c.nombre) AS nombre, " +
                    "MAX(c.nombre) AS nombre, " +
                    "MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa " +

                    "FROM " + DB.SQLDatabase(lcEjercicio, lcTablaEntrePV) + " e left join " + DB.SQLDatabase(lcEjercicio, lcTablaCuentas) + " c on c.codigo = e.cuenta left join " + DB.SQLDatabase("TPV", "TIKETS") + " t on e.empresa = t.empresa AND e.numero = t.numero AND e.letra = t.letra AND t.tipo = 10 AND t.ejercicio = " + DB.SQLString(lcEjercicioDoc) + " AND e.asi = t.asi " +
                    "WHERE e.empresa = " + DB.SQLString(_Empresa) + " AND " + "(" + String.Join(" OR ", lcListaWhere) + ") " +
                    "GROUP BY e.empresa, e.numero, e.letra, e.linea", ref ldtEntregas) == true)
                {
                    // Each row becomes an EntregaPedido with a back reference to this order; the
                    // table is disposed only when the query succeeded, and a failed query yields
                    // the empty list.
                    ldtEntregas.AsEnumerable().ToList().ForEach(lfEntrega => loEntregas.Add(new EntregaPedido(lfEntrega) { _Documento = this }));
                    FUNCTIONS._DisposeDatatable(ref ldtEntregas);
                }
            }
            return loEntregas;
        }

        /// <summary>
        /// Factory used by the generic base to create a fresh, form‑less order of the same type.
        /// </summary>
        public override IDocVenta<obveVanCabPED, obveVanLinPED, obveVanPiePED> _NuevaInstanciaDocumento()
        {
            return new obveVanPED ();
        }
        
        /// <summary>
        /// The flag is set before any check, so it stays set even when the validation rejects the
        /// value. The &amp; operator does not short‑circuit, so _TotalEntregas runs on every call,
        /// including when tlValor is false.
        /// </summary>
        public override Boolean _Validar_Traspasar_Central(Boolean tlValor)
        {
            this._Solo_Lectura_disabled = true;

            // Marking (tlValor true) is refused for transferred or cancelled orders and for orders
            // with any delivery on account; unmarking (tlValor false) passes every check and
            // returns false. Example: not transferred, not cancelled, deliveries total 0, tlValor
            // true gives true.
            if (this._Cabecera._Traspasado & tlValor)
            {
                _MessageBox("No se puede marcar para traspasar a la central si el documento está traspasado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            if (this._Cabecera._Cancelado & tlValor)
            {
                _MessageBox("No se puede marcar para traspasar a la central si el documento está cancelado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            if (this._TotalEntregas() != 0 & tlValor)
            {
                _MessageBox("No se permite marcar traspasar a central si hay entregas a cuenta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return tlValor;
        }

        /// <summary>
        /// This header flag is what the header save writes to the TRASPERP column.
        /// </summary>
        public override Boolean _Es_Traspasar_Central()
        {
            return this._Cabecera._Traspasar_Central;
        }

        /// <summary>
        /// A cancelled order would report itself read‑only, so the flag is lifted around the base
        /// delete and put back to false afterwards; orders that are only transferred get no such
        /// unlock.
        /// </summary>
        public override Boolean _Delete()
        {
            if (this._Cabecera._Cancelado == true)
                this._Solo_Lectura_disabled = true;

            Boolean llSalida = base._Delete();

            if (this._Cabecera._Cancelado == true)
                this._Solo_Lectura_disabled = false;

            return llSalida;
        }

        /// <summary>
        /// Read‑only when the base says so, or when the order is transferred or cancelled and the
        /// flag is not set. Example: cancelled with the flag false gives true; the same order after
        /// _Delete sets the flag gives the base result.
        /// </summary>
        protected internal override bool _ConsultarSoloLectura()
        {
            return base._ConsultarSoloLectura() || (this._Cabecera._Traspasado == true && this._Solo_Lectura_disabled == false) || (this._Cabecera._Cancelado == true && this._Solo_Lectura_disabled == false);
        }

        /// <summary>
        /// Column widths come from the configured field lengths so that blank placeholders have the
        /// same width as real codes.
        /// </summary>
        protected override void _Consulta_Load()
        {
            int llLongFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familia));
            int llLongArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
            int llLongTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
            int llLongColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color));
            int llLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            int llLongDefinicion= Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_nombrearticulo));


            // Header columns come from alias c and line columns from alias d; names both sides
            // share are renamed (pesocab, importecab, guid_idcab, createdcab, lin_asi,
            // guid_iddet). Each line column is wrapped in COALESCE so a header row without lines
            // still yields fixed‑width blanks or zeros, for example an article length of 13 gives
            // a 13‑space string. Only the select list is built and stored in _cSql.
            this._cSql =
                //******CAMPOS CAPÇALERA****************************************************************************
                "Select c.cliente,c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, c.tarifa, c.iva_inc, " +
                         DB.SQLString(false) + " as finan, c.peso as pesocab, c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta, '' as asi,  " +
                         "0 as stock_coef, space(10) as factura," +
                         "c.totalped as importecab, c.exportar, c.clienteerp, c.trasperp, c.codpost, c.canal, c.impreso, c.calculo, " +
                         @"c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, " +
                         "c.porcen_ret, " +
                    
                //******CAMPOS LÍNIA********************************************************************************
                         "COALESCE(d.linia,0) as linia, COALESCE(d.articulo,'" + String.Empty.PadLeft(llLongArticulo, ' ') + "') as articulo, " +
                         "COALESCE(d.cuenta,'" + String.Empty.PadLeft(llLongCuenta, ' ') + "') as cuenta, " + 
                         "COALESCE(d.definicion, '" + String.Empty.PadLeft(llLongDefinicion, ' ') + "') as definicion, " + 
                         "COALESCE(d.familia, '" + String.Empty.PadLeft(llLongFamilia, ' ') + "') as familia, " + 
                         "COALESCE(d.cajas, 0.00) as cajas, " + 
                         "COALESCE(d.unidades, 0.000000) as unidades, COALESCE(d.peso, 0.0000) as peso, " + 
                         "COALESCE(d.talla, '" + String.Empty.PadLeft(llLongTalla) + "') as talla, COALESCE(d.color, '" + String.Empty.PadLeft(llLongColor) + "') as color, " + 
                         "COALESCE(d.precio, 0.000000) as precio , COALESCE(d.precioiva, 0.000000) as precioiva, " +
                         "COALESCE(d.preciodiv, 0.000000) as preciodiv, COALESCE(d.prediviva, 0.000000) as prediviva, " +
                         "COALESCE(d.tipo_iva,'  ') as tipo_iva, COALESCE(d.coste, 0.000000) as coste, COALESCE(d.dto1, 0.00) as dto1, " +
                         "COALESCE(d.dto2, 0.00) as dto2, " + 
                         "COALESCE(d.importe, 0.000000) as importe, COALESCE(d.importeiva, 0.000000) as importeiva, " + 
                         "COALESCE(d.importediv, 0.000000) as importediv, COALESCE(d.impdiviva, 0.000000) as impdiviva, " +
                         "COALESCE(d.comision, 0.000000) as comision, COALESCE(d.imp_com, 0.0000) as imp_com, COALESCE(d.pverde,0.000000) as pverde, " +
                         "'' as keycopy, COALESCE(d.escandal,SPACE(30)) as escandal, " +
                         "COALESCE(d.tipoprec, 0) as tipoprec, c.entrega, c.nota, c.traspasado, c.cancelado, c.refercli, c.traspejer, c.hora, " +
                         "COALESCE(d.traspaso, 0.000000) as traspaso, COALESCE(d.servidas, 0.000000) as servidas, COALESCE(d.cajaserv, 0.00) as cajaserv, " +
                         "COALESCE(d.f_llegada, null) as f_llegada, " + 
                         "COALESCE(d.ped_compra, SPACE(10)) AS ped_compra, COALESCE(d.asi, space(20)) as lin_asi, COALESCE(d.estado,SPACE(15)) AS estado, " + 
                         "COALESCE(d.pro_pe_com, SPACE(8)) AS pro_pe_com, " + 
                         "COALESCE(d.doc,0) as doc, " + 
                         "COALESCE(d.doc_lin,0) as doc_lin, " + 
                         "COALESCE(d.doc_num,SPACE(12)) as doc_num, " + 
                         "COALESCE(d.doc_unid, 0.000000) AS doc_unid, COALESCE(d.doc_caja, 0.00) as doc_caja, " + 
                         "COALESCE(d.asi_ped,SPACE(20)) as asi_ped, COALESCE(d.codagrup, space(10)) as codagrup, " + 
                         "COALESCE(d.uniagrup, 0.0000) as uniagrup, COALESCE(d.lote," + DB.SQLFalse() + ") as lote, COALESCE(d.tipo_ivav,space(2)) as tipo_ivav, " +
                         "COALESCE(d.suplido, " + DB.SQLFalse() + ") as suplido, " + 
                         @"COALESCE(d.guid_id, space(50)) as guid_iddet, COALESCE(d.created, getdate()) as createddet, 
                         COALESCE(d.modified, getdate()) as modifieddet, " +
                         DB.SQLIif("d.linia != null", DB.SQLTrue(), DB.SQLFalse()) + " as haylineas ";
        }
      
        /// <summary>
        /// _InsertUpdateCabecera decides between insert, update or nothing; with nothing, an empty
        /// string is returned and no statement is built. _CalcularValidCheckCabecera fills the
        /// extra column list and value list that are appended to the fixed ones.
        /// </summary>
        protected internal override string _Consulta_Save_Capsalera() 
        {
            string lcSql_Save_Cap = string.Empty;
            
            this._InsertUpdateCabecera();

            if (this._eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
            {
                string lcConcatSQLVariableCapDoc = "";
                string lcValorSQLVariableCapDoc = "";
                this._CalcularValidCheckCabecera(ref lcConcatSQLVariableCapDoc, ref lcValorSQLVariableCapDoc);

                if (this._eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert) //Afegim la capçalera
                {
                    // The hour is stamped with the moment of saving only on insert; updates write
                    // back whatever _Hora already holds.
                    this._Cabecera._Hora = DateTime.Now;
                    // The 41 fixed columns pair with the 41 values by position, so any column
                    // added to the list needs its value at the same position. Number and letter go
                    // through DB.SQLString with widths 10 and 2. PRONTO, TOTALDOC and TOTALDIV
                    // come from the footer, TOTALPED from the header amount, and TRASPERP from
                    // _Traspasar_Central.
                    lcSql_Save_Cap = "Insert Into " + DB.SQLDatabase("GESTION", this._cTablaCab) + "(USUARIO,EMPRESA,NUMERO,LETRA,FECHA,VENDEDOR,OPERARIO,ALMACEN,FPAG,DIVISA,PRONTO,TARIFA,IVA_INC," +
                        "CLIENTE, CAMBIO,COMMS,ENV_CLI,IMPDIVISA,LITROS,OBRA,OBSERVACIO,RUTA,TOTALPED,PESO,ENTREGA,NOTA,TRASPASADO," +
                        "CANCELADO,REFERCLI,HORA,TRASPERP,CLIENTEERP,TOTALDOC,CODPOST,CANAL,TOTALDIV,CALCULO, GUID_ID, CREATED, MODIFIED, PORCEN_RET" + lcConcatSQLVariableCapDoc + ") Values(" +
                        DB.SQLString(this._lcUsuario) + ","
                                                        + DB.SQLString(this._Empresa) + ","
                                                        + DB.SQLString(this._Numero, 10, ' ', true) + ","
                                                        + DB.SQLString(this._Letra, 2, ' ', false) + ","
                                                        + DB.SQLString(this._oCabecera._Fecha) + ","
                                                        + DB.SQLString(this._Cabecera._Vendedor) + ","
                                                        + DB.SQLString(this._Cabecera._Operario) + ","
                                                        + DB.SQLString(this._Cabecera._Almacen) + ","
                                                        + DB.SQLString(this._Cabecera._FormaPago) + ","
                                                        + DB.SQLString(this._Cabecera._Divisa) + ","
                                                        + DB.SQLString(this._Pie._DtoPP) + ","
                                                        + DB.SQLString(this._Cabecera._Tarifa) + ","
                                                        + DB.SQLString(this._Cabecera._IvaInc) + ","
                                                        + DB.SQLString(this._Cabecera._Cliente) + ","
                                                        + DB.SQLString(this._Cabecera._Cambio) + ","
                                                        + DB.SQLString(this._Cabecera._Comms) + ","
                                                        + DB.SQLString(this._Cabecera._Env_cli) + ","
                                                        + DB.SQLString(this._Cabecera._ImpDivisa) + ","
                                                        + DB.SQLString(this._Cabecera._Litros) + ","
                                                        + DB.SQLString(this._Cabecera._Obra) + ","
                                                        + DB.SQLString(this._Cabecera._Observacio) + ","
                                                        + DB.SQLString(this._Cabecera._Ruta) + ","
                                                        + DB.SQLString(this._Cabecera._Importe) + ","
                                                        + DB.SQLString(this._Cabecera._Peso) + ","
                                                        + DB.SQLString(this._Cabecera._Entrega) + ","
                                                        + DB.SQLString(this._Cabecera._Nota) + ","
                                                        + DB.SQLString(this._Cabecera._Traspasado) + ","
                                                        + DB.SQLString(this._Cabecera._Cancelado) + ","
                                                        + DB.SQLString(this._Cabecera._Refercli) + ","
                                                        + DB.SQLString(this._Cabecera._Hora) + ","
                                                        + DB.SQLString(this._Cabecera._Traspasar_Central) + ","
                                                        + DB.SQLString(this._Cabecera._ClienteERP) + ","
                                                        + DB.SQLString(this._Pie._TotalImporte) + ","
                                                        + DB.SQLString(this._Cabecera._CPostal) + ","
                                                        + DB.SQLString(this._Cabecera._Canal) + ","
                                                        + DB.SQLString(this._Pie._TotalImporteDivisa) + ","
                                                        + DB.SQLString(this._Cabecera._CalculoDivisaSegunBase) + ","
                                                        + DB.SQLString(this._Cabecera._Guid_Id) + ","
                                                        + DB.SQLString(this._Cabecera._Created) + ","
                                                        + DB.SQLString(this._Cabecera._Modified) + ","
                                                        + DB.SQLString(this._Pie._RetencionPorcen) +
                                                        ((!string.IsNullOrWhiteSpace(lcValorSQLVariableCapDoc)) ? ", " + lcValorSQLVariableCapDoc : "") + ")";
                }
                else
                {
                    // The update sets no user, GUID or creation date, so those keep their
                    // insert‑time values; the row is located by company, number and letter.
                    lcSql_Save_Cap =  "Update " + DB.SQLDatabase("GESTION", this._cTablaCab) + " Set fecha = " + DB.SQLString(this._Cabecera._Fecha) +
                        ", vendedor = " + DB.SQLString(this._Cabecera._Vendedor) +
                        ", operario = " + DB.SQLString(this._Cabecera._Operario) +
                        ", almacen = " + DB.SQLString(this._Cabecera._Almacen) +
                        ", fpag = " + DB.SQLString(this._Cabecera._FormaPago) +
                        ", divisa = " + DB.SQLString(this._Cabecera._Divisa) + 
                        ", pronto = " + DB.SQLString(this._Pie._DtoPP) +
                        ", tarifa = " + DB.SQLString(this._Cabecera._Tarifa) + 
                        ", iva_inc = " + DB.SQLString(this._Cabecera._IvaInc) + 
                        ", cliente = " + DB.SQLString(this._Cabecera._Cliente) + 
                        ", cambio  = " + DB.SQLString(this._Cabecera._Cambio) + 
                        ", comms  = " + DB.SQLString(this._Cabecera._Comms) + 
                        ", env_cli  = " + DB.SQLString(this._Cabecera._Env_cli) + 
                        ", impdivisa  = " + DB.SQLString(this._Cabecera._ImpDivisa) + 
                        ", litros  = " + DB.SQLString(this._Cabecera._Litros) + 
                        ", peso  = " + DB.SQLString(this._Cabecera._Peso) + 
                        ", obra  = " + DB.SQLString(this._Cabecera._Obra) + 
                        ", observacio  = " + DB.SQLString(this._Cabecera._Observacio) + 
                        ", ruta  = " + DB.SQLString(this._Cabecera._Ruta) + 
                        ", totalped = " + DB.SQLString(this._Cabecera._Importe) + 
                        ", entrega= " + DB.SQLString(this._Cabecera._Entrega) + 
                        ", nota= " + DB.SQLString(this._Cabecera._Nota) + 
                        ", traspasado= " + DB.SQLString(this._Cabecera._Traspasado) + 
                        ", cancelado= " + DB.SQLString(this._Cabecera._Cancelado) + 
                        ", refercli= " + DB.SQLString(this._Cabecera._Refercli) +
                        ", trasperp= " + DB.SQLString(this._Cabecera._Traspasar_Central) +
                        ", clienteerp= " + DB.SQLString(this._Cabecera._ClienteERP) + 
                        ", hora= " + DB.SQLString(this._Cabecera._Hora) + 
                        ", codpost= " + DB.SQLString(this._Cabecera._CPostal) + 
                        ", totaldoc = " + DB.SQLString(this._Pie._TotalImporte) +
                        ", canal = " + DB.SQLString(this._Cabecera._Canal) +
                        ", totaldiv = " + DB.SQLString(this._Pie._TotalImporteDivisa) + 
                        ", calculo = " + DB.SQLString(this._Cabecera._CalculoDivisaSegunBase) +
                         ", modified = " + DB.SQLString(this._Cabecera._Modified) +
                         ", porcen_ret = " + DB.SQLString(this._Pie._RetencionPorcen) +
                         ((!string.IsNullOrWhiteSpace(lcConcatSQLVariableCapDoc)) ? " " + lcConcatSQLVariableCapDoc + " = " + lcValorSQLVariableCapDoc : "") +
                         "  Where empresa = " + DB.SQLString(this._Empresa) +
                         " and   numero = " + DB.SQLString(this._Numero) +
                         "  and letra = " + DB.SQLString(this._Letra);
                }
            }
            return lcSql_Save_Cap; 
        }

        protected internal override bool _Save_Capsalera() 
        {
            // When the order is read‑only and the flag is not set, saving is skipped and reported
            // as successful so the overall save can go on.
            if (!this._Solo_Lectura_disabled && this._Solo_Lectura)
                return true;

            return base._Save_Capsalera();
        }

        protected override void _Cargar_Valores_Por_Defecto_Cabecera(Boolean tlRefrescar = true)
        {
            
            // The base receives false for refresh so the form is refreshed at most once, at the
            // end of this method, and only when linked; this method's own tlRefrescar argument is
            // not consulted.
            base._Cargar_Valores_Por_Defecto_Cabecera(false);

            if (this._llTorbetro && this._LinkForm)
            {
                // The warehouse starts as blanks of the configured warehouse length and is
                // replaced by the form's default for _Almacen only when that default is not null.
                string lcAlmacen = new string(' ', _nLongAlmacen);

                object toAlmacenPorAgrupacion = this._oForm._Obtener_Valor_Defecto_CampoCap("_Almacen");
                if(toAlmacenPorAgrupacion != null)
                    lcAlmacen = Convert.ToString(toAlmacenPorAgrupacion);

                this._oCabecera._Almacen = lcAlmacen;
            }

            if (this._LinkForm)
                this._Refrescar_Form();
        }

        /// <summary>
        /// Adjusts the price date and tariff before delegating to the base price lookup; all other
        /// arguments pass through unchanged.
        /// </summary>
        protected internal override int _DonaPreu(Cliente toCliente, Articulo toArticulo, DateTime tdFecha, ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0, string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, DataTable tdtCurTc = null, string tcCodigoAgrupacion = "")
        {
            // With wl_fentofpedi set, prices are taken at the header's delivery date instead of
            // the given date; Convert.ToDateTime throws if that value can't be converted.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fentofpedi")))
                tdFecha = Convert.ToDateTime(this._Cabecera._Entrega);

            // With wl_torbetro set and no tariff passed, the client's sale tariff is used, falling
            // back to the wc_tarifapret global when the client has none. Example: blank client
            // tariff and wc_tarifapret T1 give T1.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && string.IsNullOrWhiteSpace(tcTarifaAlbaran))
            {
                string lcTarifaAlbaran = "";

                lcTarifaAlbaran = toCliente._TarifaVenta;

                if (string.IsNullOrWhiteSpace(lcTarifaAlbaran))
                {
                    lcTarifaAlbaran = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
                }

                tcTarifaAlbaran = lcTarifaAlbaran;
            }

            return base._DonaPreu(toCliente, toArticulo, tdFecha, ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran, tlEsCaja, tnCajasReales, tdtCurTc,tcCodigoAgrupacion);
        }
        #endregion
    }
}
