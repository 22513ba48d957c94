/*
 * Represents a sales quote built on the generic document base with its own header, line and footer
 * types. When the header marks the customer as potential (_Futuro), the customer, salesperson,
 * rate and pricing hooks use the potential-customer record in place of a regular customer. It
 * supplies the select list used to load the header together with its lines, and builds the insert
 * or update statement for the header. It also makes the quote read-only once it is transferred or
 * cancelled. Helpers for marks, additional information and printing are created on first use and
 * cached in base fields. Changing the potential customer runs a process that resets header
 * conditions and can recalculate prices and green-point amounts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    /// <summary>
    /// Clase con las propiedades y los métodos de un presupuesto de venta
    /// </summary>
    public partial class obveVanPRESUP : Docsven.obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        #region variables
        protected internal string _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
        protected internal double _lnDias = Convert.ToDouble(EW_GLOBAL._GetVariable("wn_Dias"));
        private string _cAlmacenFactura = string.Empty; // Comprobante
        private DateTime _dFechaFactura;
        private DateTime _dFechaOperacion;
        private bool _lVencimFechaOperacion;
        private bool _lVisualizarFactura;
        private decimal? _nCambioFactura;
        private DatosFraElectronicaDoc _oDatosFraElectronicaDocFacturacion;
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de la clase obveVanPRESUP
        /// </summary>
        public obveVanPRESUP()
        {
            // Both constructors set the same access code and form type, so a change to either
            // value has to be made in both; the second one also keeps the calling form in _oForm.
            _cFormAcceso = "PRESUVEN";
            _FormDocumentoBaseType = typeof(frmDocVentaPresupuesto);
        }

        /// <summary>
        /// Constructor de la clase obveVanPRESUP
        /// </summary>
        /// <param name="toForm">Formulario que llama a la clase</param>
        public obveVanPRESUP(object toForm)
        {
            _oForm = toForm;
            _cFormAcceso = "PRESUVEN";
            _FormDocumentoBaseType = typeof(frmDocVentaPresupuesto);
        }
        #endregion 

        /// <summary>
        /// Serie por defecto de la empresa indicada para el presupuesto, como la pide su formulario al crearse.
        /// </summary>
        public new string _Letra_Defecto(brinoria.empresa.Empresa toEmpresa)
        {
            // Declared with new rather than override, so a caller holding this object through a
            // base-type reference reaches the base version, not this one. It asks the company for
            // its default series for this document's _TipoDoc.
            return toEmpresa._Letra_Defecto(_TipoDoc);
        }

        #region Properties
        /// <summary>
        /// Guarda las propiedades de las que depende la cabecera de presupuestos de venta.
        /// </summary>
        public brinoria.interficies.IMarcas _MarcasDocumento
        {
            get
            {
                // Created on first access with this quote as its owner, then cached in _oMarcas,
                // so every later call returns that same instance.
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasPresupuestoVenta(this);
                }

                return _oMarcas;
            }
        }

        /// <summary>
        /// Información adicional asociada a la cabecera del presupuesto actual.
        /// </summary>
        public override Docsven.ewInfoAdicional _InfoAdicional
        {
            get
            {
                // Built and loaded only on the first read, keyed by company, number, series and
                // "PRES_ADI". This getter does not reload it if _Numero or _Letra change
                // afterwards.
                if (_oInfoAdicional is null == true)
                {
                    _oInfoAdicional = new Docsven.ewInfoAdicional(_Empresa, _Numero, _Letra, "PRES_ADI");
                    _oInfoAdicional._Load();
                }

                return _oInfoAdicional;
            }
        }

        /// <summary>
        /// Obtiene/Establece la clase imprimir o exportar un <see cref="obveVanPRESUP"/>
        /// </summary>
        public override brinoria.interficies.IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint is null == true)
                {
                    // The print helper is built through Activator with this quote as its
                    // constructor argument. The getter casts the cached value back to
                    // DocPrintVentaPresupuesto, so anything stored through the setter has to be of
                    // that type or the cast throws InvalidCastException.
                    _oDocPrint = (DocPrintVentaPresupuesto)Activator.CreateInstance(typeof(DocPrintVentaPresupuesto), this);
                }

                return (DocPrintVentaPresupuesto)_oDocPrint;
            }
            set
            {
                // Stores any IDocPrint as given; its type is only checked by the cast on the next
                // get.
                _oDocPrint = value;
            }
        }
        #endregion

        #region FUNCIONES
        // ==================================================================================================== 
        // Nombre: _ConsultarSoloLectura
        // Proposito: Cambiar el estado del documento 
        // ==================================================================================================== 
        /// <summary>
        /// Cambiar el estado del documento 
        /// </summary>
        /// <returns>Se esta en modo de solo lectura (true) o no (false)</returns>
        protected internal override bool _ConsultarSoloLectura()
        {
            // The base decision comes first, and this override can only turn a false into true,
            // never the reverse.
            bool llRespn = base._ConsultarSoloLectura();
            // Example: base returns false, _Traspasado is true and _Solo_Lectura_disabled is
            // false, so the result is true. With _Solo_Lectura_disabled set to true, neither the
            // transferred flag nor the cancelled flag forces read-only.
            if ((llRespn == false) && ((_Cabecera._Traspasado == true && _Solo_Lectura_disabled == false) || (_Cabecera._Cancelado == true && _Solo_Lectura_disabled == false)))
            {
                llRespn = true;
            }

            return llRespn;
        }

        /// <summary>
        /// For a potential customer the quote counts as having no customer only when the header
        /// _Cliente code is null or whitespace; otherwise the base rule decides.
        /// </summary>
        protected internal override bool _Cliente_Vacio()
        {
            bool llResp = false;
            if (_Cabecera._Futuro)
            {
                //Es un potencial
                llResp = string.IsNullOrWhiteSpace(_Cabecera._Cliente);
            }
            else
            {
                llResp = base._Cliente_Vacio();
            }

            return llResp;
        }

        /// <summary>
        /// For a potential customer the salesperson comes from the header's _oFuturo_Cliente record
        /// instead of the base lookup.
        /// </summary>
        protected internal override string _Vendedor_Cliente()
        {
            string lcVendedor = "";
            if (_Cabecera._Futuro)
            {
                //Es un potencial
                lcVendedor = _Cabecera._oFuturo_Cliente._Vendedor;
            }
            else
            {
                lcVendedor = base._Vendedor_Cliente();
            }

            return lcVendedor;
        }

        /// <summary>
        /// Tarifa_Cliente_Potencial returns the rate and also sets tlIVaInc through ref, so the
        /// caller's VAT-included flag changes in both branches.
        /// </summary>
        protected internal override string _Tarifa_Cliente(ref bool tlIVaInc)
        {
            string cTarifa = "";
            if (_Cabecera._Futuro)
            {
                //Es un potencial
                cTarifa = Tarifa_Cliente_Potencial(_Cabecera._oFuturo_Cliente, ref tlIVaInc);
            }
            else
            {
                cTarifa = base._Tarifa_Cliente(ref tlIVaInc);
            }

            return cTarifa;
        }

        protected internal override int _DonaPreu(Cliente toCliente, Articulo toArticulo, DateTime tdFecha,
            ref DataTable tdtResposta, ref DataTable tdtRegalo, string tcDivisa, decimal tnUnidades = 0,
            string tcObra = "", string tcTalla = "", string tcColor = "", string tcTarifaAlbaran = "", bool tlEsCaja = false, decimal tnCajasReales = 0, 
            DataTable tdtCurTc = null, string tcCodigoAgrupacion = "")
        {
            // For a potential customer, the caller's tcTarifaAlbaran is always overwritten and
            // toCliente is replaced by a new empty Cliente before base pricing runs. Example:
            // header rate blank and potential customer sales rate "T1" gives "T1"; header rate
            // "T2" gives "T2" whatever the customer has.
            if (this._Cabecera._Futuro)
            {
                //Es un potencial
                //La tarifa que hay escogida la del cliente potencial
                if (string.IsNullOrWhiteSpace(this._Cabecera._Tarifa))
                {
                    tcTarifaAlbaran = this._Cabecera._oFuturo_Cliente._TarifaVenta;
                }
                else
                {
                    tcTarifaAlbaran = this._Cabecera._Tarifa;
                }
                toCliente = new Cliente();
            }

            // Every other argument passes through unchanged, and the ref tables are filled by the
            // base pricing.
            return base._DonaPreu(toCliente, toArticulo, tdFecha, ref tdtResposta, ref tdtRegalo, tcDivisa, tnUnidades, tcObra, tcTalla, tcColor, tcTarifaAlbaran, tlEsCaja, tnCajasReales, tdtCurTc, tcCodigoAgrupacion);
        }

        // ==================================================================================================== 
        // Nombre: _Consulta_Load
        // Proposito: configura Consulta SQL con parámetros (Documento numero)
        //            Es utilizada por el Pej.Clase para clase _Grabar()
        //            Para la consulta de las líneas del documento
        // ==================================================================================================== 
        /// <summary>
        /// Configura Consulta SQL con parámetros (Documento numero)
        /// Es utilizada por el Pej.Clase para clase _Grabar()
        /// Para la consulta de las líneas del documento
        /// </summary>
        protected override void _Consulta_Load()
        {
            // Field widths are read from the global length dictionary and used to build blank
            // strings of the same length as coalesce defaults. Example: an article width of 15
            // makes the default article 15 spaces, so a header row with no line still returns
            // padded blank text columns.
            int lnLenFamilia = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familia));
            int lnLenArticulo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
            int lnLenTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
            int lnLenColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
            int lnLenCampoDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            int lnLenDefinicionAr = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo));

            // Only assigns the select list to _cSql; no query is run here. Columns prefixed c.
            // come from the header and d. from the lines. The header column fpag2 is read as fpag
            // and fpag as formapago, matching the insert that writes _FormaPago into FPAG2.
            // Constant columns such as almacen, stock_coef, factura and the doc_ fields give the
            // result set fixed values under those names. haylineas is true when a line row was
            // found for the header row.
            _cSql = "Select c.cliente,c.fecha, c.vendedor, c.operario, '' as almacen, c.fpag2 as fpag, c.fpag as formapago, c.divisa,  "
                          + "c.pronto, c.tarifa, c.iva_inc, " + DB.SQLString(false) + " as finan,  "
                          + "c.cambio, c.comms, c.env_cli, c.impdivisa, c.litros, c.obra, c.observacio, c.ruta,  "
                          + "0 as stock_coef, space(10) as factura, c.importe as importecab, null as exportar, c.peso as pesocab, c.clienteerp,  "
                          + "c.codpost, c.canal, '' as asi, c.impreso, c.calculo,  "
                          + "c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, c.porcen_ret,  "
                          + "coalesce(d.linia,0) as linia, coalesce(d.articulo,'" + new string(' ', lnLenArticulo) + "') as articulo,  "
                          + "coalesce(d.cuenta,'" + new string(' ', lnLenCampoDigitos) + "') as cuenta,  "
                          + "coalesce(d.definicion, '" + new string(' ', lnLenDefinicionAr) + "') as definicion,  "
                          + "coalesce(d.familia, '" + new string(' ', lnLenFamilia) + "') as familia,  "
                          + "coalesce(d.cajas, 0.00) as cajas, coalesce(d.unidades, 0.000000) as unidades,  "
                          + "coalesce(d.peso, 0.0000) as peso, coalesce(d.talla, '" + new string(' ', lnLenTalla) + "') as talla,  "
                          + "coalesce(d.color, '" + new string(' ', lnLenColor) + "') as color,  "
                          + "coalesce(d.precio, 0.000000) as precio, coalesce(d.precioiva, 0.000000) as precioiva,  "
                          + "coalesce(d.preciodiv, 0.000000) as preciodiv, coalesce(d.prediviva, 0.000000) as prediviva,  "
                          + "coalesce(d.tipo_iva,'  ') as tipo_iva,  "
                          + "coalesce(d.coste, 0.000000) as coste, coalesce(d.dto1, 0.00) as dto1,  "
                          + "coalesce(d.dto2, 0.00) as dto2, coalesce(d.importe, 0.000000) as importe, coalesce(d.importeiva, 0.000000) as importeiva,  "
                          + "coalesce(d.importediv, 0.000000) as importediv, coalesce(d.impdiviva, 0.000000) as impdiviva, 0 as comision,  "
                          + "0 as imp_com, coalesce(d.pverde,0.000000) as pverde , '' as keycopy, coalesce(d.escandal,SPACE(30)) as escandal,  "
                          + "coalesce(d.tipoprec, 0) as tipoprec,  "

                          + " c.entrega, c.nota, c.traspasado, c.cancelado, c.futuro, c.hora, c.aceptado, c.produccion, c.servido, c.fechaacep,  "
                          + "c.impreso, c.traspejer,  "
                          + "coalesce(d.traspaso, 0.000000) as traspaso, coalesce(d.servidas,0.000000) as servidas, coalesce(d.cajaserv,0.00) as cajaserv,  "
                          + "coalesce(d.falta," + DB.SQLFalse() + ") as falta, 0 as doc, 0 as doc_lin,  space(12) as doc_num, 0.00 as doc_unid, 0.00 as doc_caja,  "
                          + "coalesce(d.codagrup,space(10)) as codagrup, coalesce(d.uniagrup, 0.0000) as uniagrup, coalesce(d.lote," + DB.SQLFalse() + ") as lote,  "
                          + "coalesce(d.tipo_ivav, space(2)) as tipo_ivav, coalesce(d.asi,space(20)) as lin_asi,  "
                          + "coalesce(d.suplido," + DB.SQLFalse() + ") as suplido, coalesce(d.guid_id,space(50)) as guid_iddet,  "
                          + "coalesce(d.created, GETDATE()) as createddet,  "
                          + "coalesce(d.modified, GETDATE()) as modifieddet, "
                          + DB.SQLIif("d.linia != null", DB.SQLTrue(), DB.SQLFalse()) + " as haylineas ";
        }
        #endregion

        #region Cabecera
        // ==================================================================================================== 
        // Nombre: _Save_Capsalera
        // Proposito: Guardar la capçelera del documento 
        // ==================================================================================================== 
        /// <summary>
        /// Guardar la capçelera del documento 
        /// </summary>
        /// <returns>True or False</returns>
        protected internal override bool _Save_Capsalera()
        {
            //Se comprueba esto en un MotorEvent. Hay que mantenerlo pq existen botones que comprueban el documento
            if ((!_Solo_Lectura_disabled) && (_Solo_Lectura))
            {
                // A read-only quote whose read-only mode is not disabled reports success without
                // writing, so callers carry on as if the header had been saved.
                return true;
            }

            return base._Save_Capsalera();
        }

        // ==================================================================================================== 
        // Nombre: _Consulta_Save_Capsalera
        // Proposito: Graba las datos del documento en la bbdd 
        // ==================================================================================================== 
        /// <summary>
        /// Graba las datos del documento en la bbdd
        /// </summary>
        /// <returns>Cadena con la sentencia SQL</returns>
        protected internal override string _Consulta_Save_Capsalera()
        {
            // Stays empty when neither an insert nor an update is needed, and the caller receives
            // an empty statement.
            string lcSql = string.Empty;

            // Has to run first, because it sets _eInsertUpdateCabecera, which picks between
            // insert, update or nothing below.
            _InsertUpdateCabecera();

            if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
            {

                string columna = "";
                string valor = "";
                // Yields an optional extra column name and value. In the insert, columna is
                // appended to the column list as returned and valor is added after a comma only
                // when it is not blank. In the update, "columna = valor" is added only when
                // columna is not blank.
                _CalcularValidCheckCabecera(ref columna, ref valor);
                if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert)
                {
                    // The column list and the values must stay in the same order, one value per
                    // column. The number is padded to 10 with spaces and the series limited to 2
                    // through DB.SQLString. Prompt-payment discount, totals and retention come
                    // from the footer _Pie. USUARIO, GUID_ID and CREATED are written only here.
                    lcSql = "Insert Into " + DB.SQLDatabase("GESTION", this._cTablaCab) + "(USUARIO,EMPRESA,NUMERO,LETRA,FECHA,VENDEDOR,OPERARIO,FPAG2,DIVISA,PRONTO,TARIFA,IVA_INC,CLIENTE, "
                            + "CAMBIO,COMMS,ENV_CLI,IMPDIVISA,LITROS,OBRA,OBSERVACIO,RUTA,IMPORTE,PESO,ENTREGA,NOTA, "
                            + "TRASPASADO,CANCELADO,FUTURO,HORA,ACEPTADO,PRODUCCION,FECHAACEP,IMPRESO, "
                            + "CLIENTEERP,CODPOST,TOTALDOC,CANAL,TOTALDIV,CALCULO,  "
                            + "GUID_ID, CREATED, MODIFIED, PORCEN_RET"
                            + columna + ") "
                            + "Values(" + DB.SQLString(_lcUsuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Numero, 10, ' ', true) + ", " + DB.SQLString(_Letra, 2) + ", " + DB.SQLString(_oCabecera._Fecha) + ", " + DB.SQLString(_Cabecera._Vendedor) + ", " + DB.SQLString(_Cabecera._Operario) + ", " + DB.SQLString(_Cabecera._FormaPago) + ", " + DB.SQLString(_Cabecera._Divisa) + ", " + DB.SQLString(_Pie._DtoPP) + ", " + DB.SQLString(_Cabecera._Tarifa) + ", " + DB.SQLString(_Cabecera._IvaInc) + ", " + DB.SQLString(_Cabecera._Cliente) + ", "
                            + DB.SQLString(_Cabecera._Cambio) + ", " + DB.SQLString(_Cabecera._Comms) + ", " + DB.SQLString(_Cabecera._Env_cli) + ", " + DB.SQLString(_Cabecera._ImpDivisa) + ", " + DB.SQLString(_Cabecera._Litros) + ", " + DB.SQLString(_Cabecera._Obra) + ", " + DB.SQLString(_Cabecera._Observacio) + ", " + DB.SQLString(_Cabecera._Ruta) + ", " + DB.SQLString(_Cabecera._Importe) + ", " + DB.SQLString(_Cabecera._Peso) + ", " + DB.SQLString(_Cabecera._Entrega) + ", " + DB.SQLString(_Cabecera._Nota) + ", "
                            + DB.SQLString(_Cabecera._Traspasado) + ", " + DB.SQLString(_Cabecera._Cancelado) + ", " + DB.SQLString(_Cabecera._Futuro) + ", " + DB.SQLString(_Cabecera._Hora) + ", " + DB.SQLString(_Cabecera._Aceptado) + ", " + DB.SQLString(_Cabecera._Produccion) + ", " + DB.SQLString(_Cabecera._FechaAcep) + ", " + DB.SQLString(_Cabecera._Impreso) + ", "
                            + DB.SQLString(_Cabecera._ClienteERP) + ", " + DB.SQLString(_Cabecera._CPostal) + ", " + DB.SQLString(_Pie._TotalImporte) + ", " + DB.SQLString(_Cabecera._Canal) + ", " + DB.SQLString(_Pie._TotalImporteDivisa) + ", " + DB.SQLString(_Cabecera._CalculoDivisaSegunBase) + ", "
                            + DB.SQLString(_Cabecera._Guid_Id) + ", " + DB.SQLString(_Cabecera._Created) + ", " + DB.SQLString(_Cabecera._Modified) + ", " + DB.SQLString(_Pie._RetencionPorcen)
                            + (!string.IsNullOrWhiteSpace(valor) ? ", " + valor : "") + ")";
                }
                else
                {
                    // The row is matched by company, number and series. User, GUID and creation
                    // date are not rewritten, while modified and every header and footer value
                    // listed are overwritten.
                    lcSql = "Update " + DB.SQLDatabase("GESTION", this._cTablaCab) + " Set "
                            + "fecha = " + DB.SQLString(_Cabecera._Fecha)
                            + ", vendedor = " + DB.SQLString(_Cabecera._Vendedor)
                            + ", operario = " + DB.SQLString(_Cabecera._Operario)
                            + ", fpag2 = " + DB.SQLString(_Cabecera._FormaPago)
                            + ", divisa = " + DB.SQLString(_Cabecera._Divisa)
                            + ", pronto = " + DB.SQLString(_Pie._DtoPP)
                            + ", tarifa = " + DB.SQLString(_Cabecera._Tarifa)
                            + ", iva_inc = " + DB.SQLString(_Cabecera._IvaInc)
                            + ", cliente = " + DB.SQLString(_Cabecera._Cliente)
                            + ", cambio  = " + DB.SQLString(_Cabecera._Cambio)
                            + ", comms  = " + DB.SQLString(_Cabecera._Comms)
                            + ", env_cli  = " + DB.SQLString(_Cabecera._Env_cli)
                            + ", impdivisa  = " + DB.SQLString(_Cabecera._ImpDivisa)
                            + ", litros  = " + DB.SQLString(_Cabecera._Litros)
                            + ", obra  = " + DB.SQLString(_Cabecera._Obra)
                            + ", observacio  = " + DB.SQLString(_Cabecera._Observacio)
                            + ", ruta  = " + DB.SQLString(_Cabecera._Ruta)
                            + ", importe = " + DB.SQLString(_Cabecera._Importe)
                            + ", peso = " + DB.SQLString(_Cabecera._Peso)
                            + ", entrega= " + DB.SQLString(_Cabecera._Entrega)
                            + ", nota= " + DB.SQLString(_Cabecera._Nota)
                            + ", traspasado= " + DB.SQLString(_Cabecera._Traspasado)
                            + ", cancelado= " + DB.SQLString(_Cabecera._Cancelado)
                            + ", futuro= " + DB.SQLString(_Cabecera._Futuro)
                            + ", hora= " + DB.SQLString(_Cabecera._Hora)
                            + ", aceptado = " + DB.SQLString(_Cabecera._Aceptado)
                            + ", produccion = " + DB.SQLString(_Cabecera._Produccion)
                            + ", Fechaacep = " + DB.SQLString(_Cabecera._FechaAcep)
                            + ", impreso = " + DB.SQLString(_Cabecera._Impreso)
                            + ", clienteerp= " + DB.SQLString(_Cabecera._ClienteERP)
                            + ", codpost= " + DB.SQLString(_Cabecera._CPostal)
                            + ", totaldoc = " + DB.SQLString(_Pie._TotalImporte)
                            + ", canal = " + DB.SQLString(_Cabecera._Canal)
                            + ", totaldiv = " + DB.SQLString(_Pie._TotalImporteDivisa)
                            + ", calculo = " + DB.SQLString(_Cabecera._CalculoDivisaSegunBase)
                            + ", modified = " + DB.SQLString(_Cabecera._Modified)
                            + ", porcen_ret = " + DB.SQLString(_Pie._RetencionPorcen)
                            + " " + (!string.IsNullOrWhiteSpace(columna) ? columna + " = " + valor : "") + "  "
                            + "Where empresa = " + DB.SQLString(_Empresa) + " and numero = " + DB.SQLString(_Numero) + " and letra = " + DB.SQLString(_Letra);
                }
            }

            return lcSql;
        }
        /// <summary>
        /// Procesar el cambio del cliente potencial que tenemos seleccionado en el desplegable
        /// </summary>
        /// <returns>Proceso correcto o no</returns>
        protected internal bool _Proceso_Cambio_Cliente_Potencial()
        {
            // llRetorno is never reassigned, so the method returns true on every path.
            bool llRetorno = true;
            bool Iva_inc = false;
            bool lbGoOn = true;

            string cTarifaAntigua = string.Empty;
            string cPaisAbt = string.Empty;

            // The new and old potential customers are loaded from the header field's new and old
            // values. Both are disposed by using blocks, and the old one is only read for its rate
            // and country.
            using (FuturoCliente clienteNuevo = new FuturoCliente(_Cabecera._ewCampoFuturoCliente._NewVal.ToString()))
            {
                using (FuturoCliente clienteAbt = new FuturoCliente(_Cabecera._ewCampoFuturoCliente._OldVal.ToString()))
                {
                    if (string.IsNullOrWhiteSpace(clienteAbt._Codigo))
                    {
                        // With no previous potential customer, the old rate is _nLongTarifa
                        // spaces, so the later rate comparison treats that case as a blank rate of
                        // the field's length.
                        cTarifaAntigua = new string(' ', _nLongTarifa);
                    }
                    else
                    {
                        cTarifaAntigua = Tarifa_Cliente_Potencial(clienteAbt, ref Iva_inc);
                    }

                    cPaisAbt = clienteAbt._Pais;
                }

                // Work, delivery address and rate are reset, and the VAT-included flag is taken
                // from the new potential customer, before the condition prompt below. Declining
                // that prompt does not undo these changes.
                _oCabecera._Obra = "";
                _oCabecera._Env_cli = 0;
                _oCabecera._cTarifa = Tarifa_Cliente_Potencial(clienteNuevo, ref Iva_inc);
                _oCabecera._IvaInc = Iva_inc;

                // Currency is handled only when no origin-document currency is set. If currencies
                // are in use and the quote has content, the exchange rate is reviewed with a
                // message naming the new customer. Otherwise the currency is set to the company
                // currency code.
                if (_lDivisaDocumentoOrigen is null)
                {
                    if (_llDivisa && !_Documento_Vacio())
                    {
                        string c = "La cotización de la divisa para el cliente " + clienteNuevo._Codigo + " es distinta a la actual. ";
                        _RevisarCotizacion(c, tcMonedaCliNuevo: brinoria.@global.EW_GLOBAL._Moneda._Codigo);
                    }
                    else
                    {
                        _oCabecera._Divisa = brinoria.@global.EW_GLOBAL._Moneda._Codigo;
                    }
                }

                // --------------PARAMETROS CONDICIONES CLIENTE--------------
                if (_lAplicarCondicionesCliente is null && !string.IsNullOrWhiteSpace(_Cabecera._ewCampoFuturoCliente._OldVal.ToString()))
                {
                    lbGoOn = _MessageBox("¿Desea cambiar las características del " + _Nombre_Documento(true) + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes;
                }
                else if (_lAplicarCondicionesCliente is object)
                {
                    lbGoOn = Convert.ToBoolean(_lAplicarCondicionesCliente);
                }

                if (lbGoOn)
                {
                    // Accepting clears the payment method, takes the route from the new potential
                    // customer and reapplies the default salesperson.
                    _Cabecera._cFormaPago = "";
                    _Cabecera._Ruta = Convert.ToString(clienteNuevo._Ruta);
                    _Escalado_Vendedor_Defecto();
                }
                //----------------------------------------------------------
                //Controles q se tiene q hacer si a la hora de cambiar el cliente también son recalculables los precios del
                //altraliñes de nuevo...igual que si cambieramos el precio fijo manualmente
                if (_Lineas.Count > 0 && _Cabecera._ewCampoFuturoCliente._Changed())
                {
                    string liMsg = "";

                    if (_oCabecera._Tarifa != cTarifaAntigua)
                    {
                        liMsg = "Se ha cambiado la tarifa de venta." + "\n" + "\n";
                    }

                    var llRecalcPrecios = false;
                    var llRecalcPverde = false;

                    if (_MessageBox(liMsg + "¿Desea actualizar los precios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                    {
                        // Recalculates with a new empty Cliente, in line with _DonaPreu, which
                        // also prices potential-customer quotes without a regular customer.
                        _Recalcular_Precios(new Cliente());
                        llRecalcPrecios = true;
                    }

                    // Green-point amounts are recalculated when the country changes or prices were
                    // recalculated. A blank old or new country falls back to the company country.
                    // Example: old potential customer with no country and company "ES", new
                    // customer "PT": "ES" differs from "PT", so the amounts are recalculated.
                    if (_llPVerde || _llPVerdeInf)
                    {
                        string lcPaisEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_emppais"));
                        string lcPaisNew = clienteNuevo._Pais;
                        cPaisAbt = string.IsNullOrWhiteSpace(cPaisAbt) ? lcPaisEmpresa : cPaisAbt;

                        // Para ser coherentes con el punto anterior, pues en este caso el pais del cliente no se está modificando
                        if (string.IsNullOrWhiteSpace(_Cabecera._ewCampoFuturoCliente._OldVal.ToString()) && _Cabecera._oCliente is object && !string.IsNullOrWhiteSpace(_Cabecera._oCliente._Codigo))
                        {
                            if (_Cabecera._oCliente._NoApli_Impuesto_Artic)
                            {
                                cPaisAbt = string.Empty;
                            }
                            else
                            {
                                // Fem que el país per defecte sigui el del client.
                                cPaisAbt = string.IsNullOrWhiteSpace(_Cabecera._oCliente._Pais) ? lcPaisEmpresa : _Cabecera._oCliente._Pais;
                            }
                        }

                        lcPaisNew = string.IsNullOrWhiteSpace(lcPaisNew) ? lcPaisEmpresa : lcPaisNew;
                        // The non-short-circuit | evaluates both booleans; with plain bool values
                        // the result is the same as ||.
                        if (cPaisAbt != lcPaisNew | llRecalcPrecios == true)
                        {
                            llRecalcPverde = true;
                            _RecalcularImportePVerdeLineal();
                        }
                    }

                    // The form is refreshed only when prices or green-point amounts were actually
                    // recalculated.
                    if (llRecalcPrecios | llRecalcPverde)
                    {
                        _Refrescar_Form();
                    }
                }
            }

            // The completion event is raised after every run, whatever the user answered and
            // whether or not lines exist, and before the result is returned.
            _Dispara_Event_Metode(MetodoFinalizado._Procesos_Cambio_cliente, null);

            return llRetorno;
        }
        #endregion Cabecera
    }
}
