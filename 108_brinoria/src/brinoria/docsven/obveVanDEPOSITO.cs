/*
 * Sales deposit document built on the generic sales document base with its own header, line and
 * footer types, stored in the C_ALBDEP and D_ALBDEP tables. It checks that the header's required
 * fields are filled in before saving, builds the SQL that reads the header joined with its lines
 * and the SQL that inserts or updates the header, and locks the document through an EnUso key made
 * from _lcAny, company, number and letter. For transfers it builds a ConfiguradorTraspasoAlbaran
 * whose options depend on the destination (albarán, ticket or deposit return) and on global flags.
 * _To_Devolucion creates or reuses a destination deposit and passes the work to To_Documento. A
 * document marked as transferred becomes read-only, and _Marca_Documento_Traspasado lifts that
 * rule through _Solo_Lectura_disabled only for the duration of its own save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven.Forms;
using brinoria.enumerations;
using brinoria.ewbase.Clases;
using Microsoft.VisualBasic;
using static brinoria.@global.EW_GLOBAL;
using brinoria.reports;
using brinoria.images;
using brinoria.functions;
using brinoria.empresa;
using brinoria.global.Diccionarios;

namespace brinoria.docsven
{
    public partial class obveVanDEPOSITO : Docsven.obveVan<obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP
    {
        /// <summary>
        /// Read once per instance from the global variable store; Convert.ToString turns a null
        /// variable into an empty string.
        /// </summary>
        protected internal string _lcTerminal = Convert.ToString(_GetVariable("wc_terminal"));
        /// <summary>
        /// Parameterless form used by _To_Devolucion when it has to create a new destination
        /// deposit; it sets the access key and the form type but links no form.
        /// </summary>
        public obveVanDEPOSITO() { _cFormAcceso = "DEPOVEN"; _FormDocumentoBaseType = typeof(frmDocVentaDeposito); }

        /// <summary>
        /// Same setup, but keeps the owning form in _oForm.
        /// </summary>
        public obveVanDEPOSITO(object toForm) { _oForm = toForm; _cFormAcceso = "DEPOVEN"; _FormDocumentoBaseType = typeof(frmDocVentaDeposito); }

        /// <summary>
        /// Built lazily from the company, number and letter current at first access, with the
        /// "DEPV_ADI" key. This getter never rebuilds the cached object afterwards.
        /// </summary>
        public override Docsven.ewInfoAdicional _InfoAdicional
        {
            get
            {
                if (_oInfoAdicional == null)
                {
                    _oInfoAdicional = new Docsven.ewInfoAdicional(_Empresa, _Numero, _Letra, "DEPV_ADI");
                    _oInfoAdicional._Load();
                }
                return _oInfoAdicional;
            }
        }

        /// <summary>
        /// The print helper is created on first use with this document as its constructor argument.
        /// </summary>
        public override brinoria.interficies.IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                    _oDocPrint = (DocPrintVentaDeposito)Activator.CreateInstance(typeof(DocPrintVentaDeposito), this);

                // The getter casts to DocPrintVentaDeposito, so a value of another IDocPrint type
                // assigned through the setter makes this cast throw InvalidCastException.
                return (DocPrintVentaDeposito)_oDocPrint;
            }

            set
            {
                _oDocPrint = value;
            }
        }

        public override eTipoDocumento _TipoDocumento
        {
            get { return eTipoDocumento.DepositoVenta; }
        }

        /// <summary>
        /// Extra checks run only when the base validation passed and the document is editable,
        /// numbered, has a client and is not empty. They run in a fixed order and stop at the first
        /// gap, so with both warehouse and seller blank only the warehouse message is shown.
        /// </summary>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            bool llValido = base._Es_Valido(tlAbandonaDocumento);
            if (llValido && !_Solo_Lectura && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Cliente) && !_Documento_Vacio())
            {
                if (string.IsNullOrWhiteSpace(_Cabecera._Almacen))
                {
                    _MessageBox("No se ha entrado el almacén.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                else if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
                {
                    _MessageBox("No se ha entrado el vendedor.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                else if (_llOperario && string.IsNullOrWhiteSpace(_Cabecera._Operario))
                {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            // If any of the preconditions above fails, the base result is returned unchanged.
            return llValido;
        }

        protected internal override bool _ConsultarSoloLectura()
        {
            // A transferred deposit is read-only unless _Solo_Lectura_disabled is set, which
            // _Marca_Documento_Traspasado does while it saves the transferred flag.
            return base._ConsultarSoloLectura() || (_Cabecera._Traspasado && !_Solo_Lectura_disabled);
        }



        protected override void _Consulta_Load()
        {
            // Field widths come from the length dictionary so that blank defaults for text columns
            // have the same width as real values. For example, an article width of 15 gives a
            // default of 15 spaces.
            int lnLenFam = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_familia));
            int lnLenArt = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_articulo));
            int lnLenTalla = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_talla));
            int lnLenColor = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_color));
            int lnLenDigito = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            int lnLenDefinicion = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_nombrearticulo));
            int lnLenSerie = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_serie));

            // Header columns come from alias c and line columns from alias d. Each d column is
            // wrapped in coalesce, so a header with no line rows still yields typed defaults:
            // zeros for amounts, padded blanks for codes, getdate() for timestamps. Columns such
            // as finan, factura, exportar, stock_coef, comision, imp_com and lote are constants
            // here rather than read from the tables. haylineas reports whether d.linia was
            // present.
            _cSql = "Select c.cliente,c.fecha, c.vendedor, c.operario, c.almacen, c.fpag, c.divisa, c.pronto, c.tarifa, c.iva_inc, " +
                "" + DB.SQLString(false) + " as finan, c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra as obra, " +
                "c.observacio, c.ruta, c.traspasado, c.traspejer,   " +
                "1 as stock_coef, space(10) as factura, c.importe as importecab, null as exportar,  c.peso as pesocab, " +
                "c.clienteerp,  c.codpost, c.canal, '' as asi, c.nota, c.impreso, c.calculo,  " +
                "c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.porcen_ret,  " +
                "coalesce(d.linia, 0) as linia, coalesce(d.articulo, '" + new string(' ', lnLenArt) + "') as articulo,  " +
                "coalesce(d.cuenta, '" + new string(' ', lnLenDigito) + "') as cuenta,  " +
                "coalesce(d.definicion, '" + new string(' ', lnLenDefinicion) + "') as definicion,  " +
                "coalesce(d.familia, '" + new string(' ', lnLenFam) + "') as familia,  " +
                "coalesce(d.cajas, 0.00) as cajas, coalesce(d.unidades, 0.000000) as unidades,  " +
                "coalesce(d.peso, 0.0000) as peso,  coalesce(d.talla, '" + new string(' ', lnLenTalla) + "') as talla,  " +
                "coalesce(d.color, '" + new string(' ', lnLenColor) + "') as color,  " +
                "coalesce(d.precio, 0.000000) as precio, coalesce(d.precioiva, 0.000000) as precioiva,  " +
                "coalesce(d.preciodiv, 0.000000) as preciodiv, coalesce(d.prediviva, 0.000000) as prediviva,  " +
                "coalesce(d.tipo_iva,space(2)) as tipo_iva, coalesce(d.coste, 0.000000) as coste, " +
                "coalesce(d.dto1, 0.00) as dto1, coalesce(d.dto2, 0.00) as dto2,  " +
                "coalesce(d.importe, 0.000000) as importe, coalesce(d.importeiva, 0.000000) as importeiva, " +
                "coalesce(d.importediv, 0.000000) as importediv, coalesce(d.impdiviva, 0.000000) as impdiviva,  " +
                "0 as comision, 0 as imp_com, " +
                "COALESCE(d.pverde, 0.0000) as pverde, '' as keycopy,  " +
                "coalesce(d.escandal, space(30)) as escandal, coalesce(d.tipoprec, 0) as tipoprec,  " +
                "coalesce(d.traspaso, 0.000000) as traspaso, coalesce(d.servidas, 0.000000) as servidas, " +
                "coalesce(d.cajaserv, 0.00) as cajaserv,  coalesce(d.doc, 0) as doc,   " +
                "coalesce(d.doc_lin, 0) as doc_lin, coalesce(d.doc_num, space(12)) as doc_num, " +
                "coalesce(d.doc_unid, 0.000000) as doc_unid, coalesce(d.doc_caja, 0.00) as doc_caja,  " +
                "coalesce(d.serie, '" + new string(' ', lnLenSerie) + "') as serie,  " +
                "coalesce(d.tipo,0) as tipo, " +
                "COALESCE(d.tipo_ivav, SPACE(2)) as tipo_ivav, " +
                "0 as lote,  " +
                "coalesce(d.suplido, " + DB.SQLFalse() + ") as suplido,  " +
                "coalesce(d.guid_id, space(50)) as guid_iddet, coalesce(d.created, getdate()) as createddet,  " +
                "coalesce(d.modified, getdate()) as modifieddet, " +
                "" + DB.SQLIif("d.linia != null", DB.SQLTrue(), DB.SQLFalse()) + " as haylineas ";
        }


        protected internal override bool _Save_Capsalera()
        {
            // When the document is read-only and the temporary override is not set, the header is
            // not written but true is returned, so the caller carries on as if the save had
            // succeeded.
            if (!_Solo_Lectura_disabled && _Solo_Lectura) return true;
            return base._Save_Capsalera();
        }

        /// <summary>
        /// Returns an empty string when _InsertUpdateCabecera decides there is nothing to write.
        /// Otherwise it returns one INSERT or one UPDATE statement for the header table.
        /// </summary>
        protected internal override string _Consulta_Save_Capsalera()
        {
            string stsql = string.Empty;
            _InsertUpdateCabecera();
            if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
            {
                string lcInsertKeys = "";
                string lcInsertValues = "";
                // Fills extra column names and values that are appended to either statement.
                _CalcularValidCheckCabecera(ref lcInsertKeys, ref lcInsertValues);

                if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert)
                {
                    // The column list and the Values list are matched by position, so a column
                    // added or moved in one must be matched in the other. pronto, totaldoc,
                    // totaldiv and porcen_ret come from the footer (_Pie), not from the header.
                    stsql = "Insert Into " + DB.SQLDatabase("GESTION", _cTablaCab) + "(USUARIO,EMPRESA,NUMERO,LETRA,FECHA,VENDEDOR,OPERARIO,DIVISA,PRONTO,TARIFA,IVA_INC,CLIENTE, CAMBIO,ENV_CLI,IMPDIVISA,LITROS,OBRA,OBSERVACIO,RUTA,IMPORTE,PESO,TRASPASADO,CLIENTEERP,CODPOST,CANAL,ALMACEN,TOTALDOC,NOTA,FPAG,TOTALDIV,CALCULO,  GUID_ID, CREATED, MODIFIED, PORCEN_RET" + lcInsertKeys + ") " +
                                    "Values(" + DB.SQLString(_lcUsuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Numero, 10, ' ', true) + ", " + DB.SQLString(_Letra, 2, ' ', false) + ", " +
                                    "" + DB.SQLString(_oCabecera._Fecha) + ", " + DB.SQLString(_Cabecera._Vendedor) + ", " + DB.SQLString(_Cabecera._Operario) + ", " +
                                    "" + DB.SQLString(_Cabecera._Divisa) + ", " + DB.SQLString(_Pie._DtoPP) + ", " + DB.SQLString(_Cabecera._Tarifa) + ", " +
                                    "" + DB.SQLString(_Cabecera._IvaInc) + ", " + DB.SQLString(_Cabecera._Cliente) + ", " + DB.SQLString(_Cabecera._Cambio) + ", " +
                                    "" + DB.SQLString(_Cabecera._Env_cli) + ", " + DB.SQLString(_Cabecera._ImpDivisa) + ", " + DB.SQLString(_Cabecera._Litros) + ", " +
                                    "" + DB.SQLString(_Cabecera._Obra) + ", " + DB.SQLString(_Cabecera._Observacio) + ", " + DB.SQLString(_Cabecera._Ruta) + ", " +
                                    "" + DB.SQLString(_Cabecera._Importe) + ", " + DB.SQLString(_Cabecera._Peso) + ", " + DB.SQLString(_Cabecera._Traspasado) + ", " + DB.SQLString(_Cabecera._ClienteERP) + ", " +
                                    "" + DB.SQLString(_Cabecera._CPostal) + ", " + DB.SQLString(_Cabecera._Canal) + ", " + DB.SQLString(_Cabecera._Almacen) + ", " +
                                    "" + DB.SQLString(_Pie._TotalImporte) + ", " + DB.SQLString(_Cabecera._Nota) + ", " + DB.SQLString(_Cabecera._FormaPago) + ", " +
                                    "" + DB.SQLString(_Pie._TotalImporteDivisa) + ", " + DB.SQLString(_Cabecera._CalculoDivisaSegunBase) + ", " +

                                    "" + DB.SQLString(_Cabecera._Guid_Id) + ", " + DB.SQLString(_Cabecera._Created) + ", " + DB.SQLString(_Cabecera._Modified) + ", " +
                                    "" + DB.SQLString(_Pie._RetencionPorcen) + ( !string.IsNullOrWhiteSpace(lcInsertValues) ? ", " + lcInsertValues : "" ) + ")";
                }
                else
                {
                    // The update leaves usuario, guid_id and created untouched, so they keep the
                    // values written at insert time, and it stamps modified. Rows are matched on
                    // empresa, numero and letra.
                    stsql = "Update " + DB.SQLDatabase("GESTION", _cTablaCab) + " Set " +
                                    "fecha = " + DB.SQLString(_Cabecera._Fecha) + ", vendedor = " + DB.SQLString(_Cabecera._Vendedor) + ", operario = " + DB.SQLString(_Cabecera._Operario) + ", " +
                                    "divisa = " + DB.SQLString(_Cabecera._Divisa) + ", pronto = " + DB.SQLString(_Pie._DtoPP) + ", tarifa = " + DB.SQLString(_Cabecera._Tarifa) + ", " +
                                    "iva_inc = " + DB.SQLString(_Cabecera._IvaInc) + ", cliente = " + DB.SQLString(_Cabecera._Cliente) + ", " +
                                    "cambio  = " + DB.SQLString(_Cabecera._Cambio) + ", env_cli  = " + DB.SQLString(_Cabecera._Env_cli) + ", " +
                                    "impdivisa  = " + DB.SQLString(_Cabecera._ImpDivisa) + ", litros  = " + DB.SQLString(_Cabecera._Litros) + ", " +
                                    "obra  = " + DB.SQLString(_Cabecera._Obra) + ", observacio  = " + DB.SQLString(_Cabecera._Observacio) + ", ruta  = " + DB.SQLString(_Cabecera._Ruta) + ", " +
                                    "importe = " + DB.SQLString(_Cabecera._Importe) + ", peso = " + DB.SQLString(_Cabecera._Peso) + ", traspasado= " + DB.SQLString(_Cabecera._Traspasado) + ", " +
                                    "clienteerp= " + DB.SQLString(_Cabecera._ClienteERP) + ", codpost= " + DB.SQLString(_Cabecera._CPostal) + ", " +
                                    "almacen= " + DB.SQLString(_Cabecera._Almacen) + ", canal = " + DB.SQLString(_Cabecera._Canal) + ", nota= " + DB.SQLString(_Cabecera._Nota) + ", totaldoc = " + DB.SQLString(_Pie._TotalImporte) + ", " +
                                    "fpag = " + DB.SQLString(_Cabecera._FormaPago) + ", totaldiv = " + DB.SQLString(_Pie._TotalImporteDivisa) + ", calculo = " + DB.SQLString(_Cabecera._CalculoDivisaSegunBase) + ", " +
                                    "modified = " + DB.SQLString(_Cabecera._Modified) + ", porcen_ret = " + DB.SQLString(_Pie._RetencionPorcen) + " " +
                                    (!string.IsNullOrWhiteSpace(lcInsertKeys) ? lcInsertKeys + " = " + lcInsertValues : "") +
                                    "  Where empresa = " + DB.SQLString(_Empresa) + " and   numero = " + DB.SQLString(_Numero) + "  and letra = " + DB.SQLString(_Letra);
                }
            }
            return stsql;
        }

        /// <summary>
        /// Exposes the inherited modified flag to other code in the assembly.
        /// </summary>
        protected internal bool _Es_Modificado() { return _lModificado; }

        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcLetra = "  ")
        {
            // Builds the same lock key as _Bloquear_Documento: the number is right-aligned to 10
            // characters and the letter to 2. For example, number "25" and letter "A" become eight
            // spaces plus "25" and " A", so both methods refer to the same lock.
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcLetra.Trim().PadLeft(2);
            _loEnUso._Tipo = EnUso.TiposEnUso.DEPOVEN.ToString();
        }

        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // Locking applies only to a document linked to a form and having both a company and a
            // number.
            if (_LinkForm && !string.IsNullOrEmpty(_Empresa) && !string.IsNullOrEmpty(_Numero))
            {
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10) + _Letra.Trim().PadLeft(2);
                _loEnUso._Tipo = EnUso.TiposEnUso.DEPOVEN.ToString();
                // Passes _lcKeyCopy along with the lock request.
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
                // NO PODEMOS RETORNAR EL VALOR QUE NOS DEVUELVE _Bloquear PUES NO SABEMOS SI EL QUE BLOQUEA ES EL PRORIO USUARIO!
            }
        }

        protected override void Inicializar_Constructor_obveVan()
        {
            // Table names, numbering field and report settings are assigned before the base
            // initializer is called, so they are already set when it runs.
            _cTablaCab = "C_ALBDEP"; _cTablaDatos = "D_ALBDEP"; _cCampoNumero = "DEPVEN";
            _lActualizaStock = true;
            _cReportBase = "DEPOVEN"; _cFormImp = "IMP_DEPV"; _nTipoDoc = 4; _cReportTitlePreview = "Depósito de venta";

            base.Inicializar_Constructor_obveVan();
        }

        protected override bool _Riesgo_Cliente_Bloquear(brinoria.cliente.Cliente toCliente)
        {
            // Two ways to measure risk, chosen by wl_riscli2. When it is off, the client's risk
            // check runs for a zero amount. When it is on, risk exists only if the total risk is
            // below zero.
            decimal lnDifRiesgo = decimal.Zero; bool llRiesgo = false;
            if (!Convert.ToBoolean(_GetVariable("wl_riscli2")))
                llRiesgo = toCliente._Riesgo_Cliente(decimal.Zero, ref lnDifRiesgo, _LinkForm);
            else
                llRiesgo = toCliente._Total_Riesgo() < decimal.Zero;

            // When there is risk, the client's credit block decides. Only a confirmed block
            // returns true, but the client's error message is copied in both branches. With no
            // risk, _Mensaje_Error is left as it was.
            if (llRiesgo)
                if (toCliente._Bloq_Credito("Ventas bloqueadas", "DEPVEN", _LinkForm))
                {
                    _Mensaje_Error = toCliente._Error_Message;
                    return true;
                }
                else
                    _Mensaje_Error = toCliente._Error_Message;
            return false;
        }

        public override bool _Documento_CobradoOPagado(bool tlMensajes = false)
        {
            // Deposits always report that they are neither collected nor paid.
            return false;
        }

        #region TRASPASAR
        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> poParams = new Dictionary<string, object>();
            poParams.Add("ok", true);
            poParams.Add("mensajeerror", "");

            // The base checks run first, and their dictionary (keys "ok" and "mensajeerror") is
            // the one returned and updated.
            poParams = base._Traspaso_DocDestino_Validaciones_Previas();
            if (!Convert.ToBoolean(poParams["ok"]))
                return poParams;

            // The checks stop at the first failure: base rules, then read-only access, then the
            // transferred flag.
            if (_Solo_Lectura)
            {
                poParams["ok"] = false;
                poParams["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return poParams;
            }

            if (_Cabecera._Traspasado)
            {
                poParams["ok"] = false;
                poParams["mensajeerror"] = "El depósito de venta está marcado como traspasado.";
                return poParams;
            }

            return poParams;
        }

        public override List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia)
        {
            // Passes a fresh empty list for deleted documents to the extension search.
            List<string> poDocumentosBorrados = new List<string>();
            return _Buscar_Por_Referencia_Extension(tcLetraReferencia, tcNumeroReferencia, poDocumentosBorrados);
        }

        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // Global flags read once and used for the options below.
            bool llOperario = Convert.ToBoolean(_GetVariable("wl_operari"));
            bool llObra = Convert.ToBoolean(_GetVariable("wl_obra"));
            bool llLineasTraspasadas = Convert.ToBoolean(_GetVariable("wl_traspven"));
            bool llStockPedidosDevoluciones = Convert.ToBoolean(_GetVariable("wl_stock"));
            bool llEstadosPedidos = Convert.ToBoolean(_GetVariable("wl_estadoped"));
            Convert.ToBoolean(_GetVariable("wl_series"));
            // Casts the global to LotesConfig, so a variable of another type throws here.
            bool llModuloLotes = ((LotesConfig)_GetVariable("wo_lotesconfig"))._ModuloLotes;
            bool llCliPort = Convert.ToBoolean(_GetVariable("wl_cliport"));

            ConfiguradorTraspasoAlbaran poConfigurador = new ConfiguradorTraspasoAlbaran();

            //Campos específicos de la pantalla de configuración de TPV
            poConfigurador._Control_Aplicar_Caja_Activa = true;
            poConfigurador._Control_Letra_Documento_Origen = true;
            poConfigurador._Control_Convertir_En_Venta = false;
            //Documentos a mostrar en la ComboBox de Destino de Traspaso
            poConfigurador._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso> { ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran };

            bool llTicketRapido = false;
            // A ticket needs a TPV cash register code in wc_cajatpv. When wl_sage50 is on, the TPV
            // module must also be active. For example, with wl_sage50 on and a register set but
            // TPV inactive, no ticket destination is offered.
            if (Convert.ToBoolean(_GetVariable("wl_sage50")))
                llTicketRapido = _ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(Convert.ToString(_GetVariable("wc_cajatpv")));
            else
                llTicketRapido = !string.IsNullOrWhiteSpace(Convert.ToString(_GetVariable("wc_cajatpv")));
            if (llTicketRapido)
                poConfigurador._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);

            poConfigurador._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito);

#region Configuración de textos que aparecerán en la pantalla de configuración
            poConfigurador._NombreCuenta = "Cliente";
            poConfigurador._NombreDocOrigen = "Depósito";
#endregion

            poConfigurador._Control_Vendedor = true;
            poConfigurador._Control_Almacen = true;
            poConfigurador._Control_Aplicar_Caja_Activa = true;
            poConfigurador._Control_Letra_Documento_Origen = true;
            poConfigurador._Control_InsertarReferencia = false;
            poConfigurador._Texto_InsertarReferencia = "Insertar referencia del cliente del depósito como línea del albarán";
            // The freight option appears only for albarán and deposit-return destinations, so a
            // ticket gets false.
            poConfigurador._Control_Traspaso_Portes = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito;
            // Freight is transferred automatically only if wl_cliport is on and both portcomp and
            // valportes of the client are non-zero.
            poConfigurador._Control_Traspaso_Portes_Auto = llCliPort && Convert.ToDecimal(_Cabecera._oCliente._Campo("portcomp")) != 0 && Convert.ToDecimal(_Cabecera._oCliente._Campo("valportes")) != 0;
            // Checks for null first, so a footer without freight shows no origin-freight option.
            poConfigurador._Control_Portes_Documento_Origen = _Pie._Portes != null && _Pie._Portes._Importe > 0;

            switch (teDestinoTraspaso)
            {
                // A deposit return requires warehouse and seller, plus operator when wl_operari is
                // on. Unlike albarán, it does not require a payment method.
                case ConfiguradorTraspasoAlbaran._DestinosTraspaso.devoluciondeposito:
                    //Campos específicos de la pantalla de configuración de traspaso a devolución de depósito
                    poConfigurador._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino> { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen, ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor };
                    if (llOperario)
                        poConfigurador._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);

                    //comunes
                    poConfigurador._Control_FormaPago = true;
                    poConfigurador._Control_Obra = false;
                    poConfigurador._Control_Operario = llOperario;

                    // Shown and unchecked by default. Traced results: traspven and stock on gives
                    // hidden and checked; traspven on with stock off gives shown and checked
                    // unless lots are active; stock on alone gives hidden and unchecked; both off
                    // keeps the default.
                    poConfigurador._Control_TraspasarTodasUnidades = true;
                    poConfigurador._Valor_Control_TraspasarTodasUnidades = false;
                    if (llLineasTraspasadas)
                    {
                        if (llStockPedidosDevoluciones)
                        {
                            poConfigurador._Control_TraspasarTodasUnidades = false;
                            poConfigurador._Valor_Control_TraspasarTodasUnidades = true;
                        }
                        else
                        {
                            poConfigurador._Control_TraspasarTodasUnidades = true;
                            poConfigurador._Valor_Control_TraspasarTodasUnidades = !llModuloLotes;
                        }
                    }
                    else if (llStockPedidosDevoluciones)
                    {
                        poConfigurador._Control_TraspasarTodasUnidades = false;
                        poConfigurador._Valor_Control_TraspasarTodasUnidades = false;
                    }
                    //caso especial x pedido cliente con lineas pendientes y lineas servidas
                    //nota: si lineas traspasadas es activo hace traspaso de lineas pendientes mientras solo stock sea activo(pero solo si hay traspasos parciales. 
                    //si las lineas estan traspasadas, variable lineas traspasadas es inactiva y traspasa solo lineas pendientes
                    if (llLineasTraspasadas && !llModuloLotes && !llStockPedidosDevoluciones)// SI TIENE LINEAS TRASPASADAS y NO HAY LOTES y NO HAVIA ACTIVA ESTA VARIABLE
                    {
                        poConfigurador._Control_TraspasarTodasUnidades = true;
                        poConfigurador._Valor_Control_TraspasarTodasUnidades = true;//pedido necesita tener activa la var.
                    }

                    poConfigurador._Control_TraspasarTodosComentarios = true;
                    // Comments are transferred by default only when wl_traspven is on.
                    poConfigurador._Valor_Control_TraspasarTodosComentarios = llLineasTraspasadas;

                    // The stock-only option, the document comment line and the cost update are all
                    // turned off for deposit returns.
                    poConfigurador._Control_TraspSoloUnidStock = false;
                    poConfigurador._Valor_Control_TraspSoloUnidStock = false;

                    poConfigurador._Control_InsertarComentarioDocumento = false;
                    poConfigurador._Texto_InsertarComentarioDocumento = "Insertar comentario del depósito como línea del albarán";
                    poConfigurador._Control_ActCoste = false;
                    break;

                default:
                    // Destinations that compare greater than albarán in the enum leave the switch
                    // here and keep only the common settings made above.
                    if (teDestinoTraspaso > ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
                        break;

                    //Campos específicos de la pantalla de configuración de traspaso a albarán
                    poConfigurador._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino> { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen, ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor, ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago };
                    if (llOperario)
                        poConfigurador._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario);

                    //comunes
                    poConfigurador._Control_Obra = teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran && llObra;
                    poConfigurador._Control_Operario = llOperario;
                    poConfigurador._Control_FormaPago = true;
                    poConfigurador._Control_TraspasarTodasUnidades = true;
                    // Starts checked when traspven is on. Traced results: traspven and stock gives
                    // hidden and checked; traspven with lots gives hidden and unchecked; traspven
                    // alone stays shown and checked; stock alone gives hidden and unchecked;
                    // neither gives shown and unchecked.
                    poConfigurador._Valor_Control_TraspasarTodasUnidades = llLineasTraspasadas;
                    if (llLineasTraspasadas)
                    {
                        if (llStockPedidosDevoluciones)
                        {
                            poConfigurador._Control_TraspasarTodasUnidades = false;
                            poConfigurador._Valor_Control_TraspasarTodasUnidades = true;
                        }
                        else if (llModuloLotes) // si hay traspasos parciales las lineas queden pendientes
                        {
                            poConfigurador._Control_TraspasarTodasUnidades = false;
                            poConfigurador._Valor_Control_TraspasarTodasUnidades = false;
                        }
                    }
                    else if (llStockPedidosDevoluciones)
                    {
                        poConfigurador._Control_TraspasarTodasUnidades = false;
                        poConfigurador._Valor_Control_TraspasarTodasUnidades = false;
                    }

                    poConfigurador._Control_TraspasarTodosComentarios = true;
                    poConfigurador._Valor_Control_TraspasarTodosComentarios = llLineasTraspasadas;

                    // The stock-only control is hidden only when lots are active and order states
                    // are off. It is checked only when shown and wl_stock is on.
                    poConfigurador._Control_TraspSoloUnidStock = llModuloLotes && !llEstadosPedidos ? false : true;
                    poConfigurador._Valor_Control_TraspSoloUnidStock = poConfigurador._Control_TraspSoloUnidStock && llStockPedidosDevoluciones;
                    // Stops the all-units and stock-only options from both being checked while the
                    // all-units control is shown. When it is hidden (for example, traspven and
                    // stock both on) its checked value stays as set above.
                    if (poConfigurador._Valor_Control_TraspSoloUnidStock && poConfigurador._Control_TraspasarTodasUnidades)
                        poConfigurador._Valor_Control_TraspasarTodasUnidades = false;

                    poConfigurador._Control_InsertarComentarioDocumento = true;
                    poConfigurador._Texto_InsertarComentarioDocumento = "Insertar comentario del depósito como línea del albarán";
                    // Cost update and the document comment line are offered for albarán but not
                    // for deposit returns.
                    poConfigurador._Control_ActCoste = true;
                    break;
            }

            return poConfigurador;
        }
        #endregion TRASPASAR

        public override bool _Borrar_Capsalera()
        {
            // The lock is released only after the base delete succeeds; a failed delete keeps the
            // document locked.
            bool llCorrecto = base._Borrar_Capsalera();

            if (llCorrecto)
                _Bloquear_Documento(false);

            return llCorrecto;
        }

        protected internal void _Marca_Documento_Traspasado(bool tlPregunta = true)
        {
            // Acts only on a deposit that is not yet marked but has every line transferred.
            if (!_Cabecera._Traspasado && _Documento_Traspasado_Totalmente())
            {
                var result = DialogResult.Yes;
                // Without a prompt the answer stays Yes. With a prompt, only an explicit No stops
                // the marking.
                if (tlPregunta)
                    result = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + "¿Desea marcar el documento como traspasado?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                if (result == System.Windows.Forms.DialogResult.No)
                    return;

                // The override lets _Save pass both _ConsultarSoloLectura and _Save_Capsalera,
                // which would otherwise treat the now-transferred deposit as read-only and skip
                // writing the header. It is cleared straight after the save.
                _Solo_Lectura_disabled = true;
                _Cabecera._Traspasado = true;
                _Save();
                _Solo_Lectura_disabled = false;
                // Refreshes the form so it shows the new transferred state.
                _Refrescar_Form();
            }
        }

        /// <summary>
        /// Traspasa el documento según la configuración de traspaso recibida y devuelve el resultado del traspaso.
        /// </summary>
        public string _To_Devolucion(Dictionary<string, object> toParam)
        {
            DateTime ldFecha = default;
            string lcAlmacen = "", lcCliente = "", lcVendedor = "", lcOperario = "", lcFPag = "", lcNumero = "", lcLetra = "";

            obveVanDEPOSITO loDocumentoDestino = null;
            // Wraps the parameter dictionary so its values can be read as typed properties.
            Docsven.ConfiguracionTraspasoVenta loConfigTraspasoDoc = new Docsven.ConfiguracionTraspasoVenta(toParam);

            ldFecha = loConfigTraspasoDoc._Fecha;
            lcAlmacen = loConfigTraspasoDoc._Almacen;
            lcCliente = loConfigTraspasoDoc._Cliente;
            lcVendedor = loConfigTraspasoDoc._Vendedor;
            lcOperario = loConfigTraspasoDoc._Operario;
            // The configured destination must be a deposit, or this cast throws.
            loDocumentoDestino = (obveVanDEPOSITO)loConfigTraspasoDoc._DocumentoDestino;
            lcFPag = loConfigTraspasoDoc._FormaPago;
            lcNumero = loConfigTraspasoDoc._Numero;
            lcLetra = loConfigTraspasoDoc._Letra;

            bool llNuevoDoc = false;
            bool llEditable = true;
            // With no destination given, a new deposit is opened for the source company, using the
            // letter and number from the configuration. Whether _New succeeds decides if the
            // transfer may continue.
            if (loDocumentoDestino == null)
            {
                loDocumentoDestino = new obveVanDEPOSITO();
                llEditable = loDocumentoDestino._New(_Empresa, lcLetra, lcNumero);   //se fija la letra establecida en la configuración del traspaso
                llNuevoDoc = true;
            }
            else
                llEditable = !loDocumentoDestino._Solo_Lectura;

            // A destination that cannot be edited ends the transfer with a warning and an empty
            // result.
            if (!llEditable)
            {
                _MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar depósitos de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return "";
            }

            // Hands the transfer to To_Documento with the destination, whether it was just
            // created, the configuration, the header values read above and the currency settings,
            // and returns its string result unchanged.
            return To_Documento(0, ldFecha, 1, loDocumentoDestino, llNuevoDoc, loConfigTraspasoDoc, lcCliente, lcVendedor,
                        lcOperario, "", true, lcAlmacen, lcFPag, false,
                        loConfigTraspasoDoc._ActualizarCambio, loConfigTraspasoDoc._Divisa, loConfigTraspasoDoc._Cambio, false);
        }
    }
}
