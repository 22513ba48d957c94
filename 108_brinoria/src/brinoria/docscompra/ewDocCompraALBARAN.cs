using brinoria.articulo;
using brinoria.botones.UserControls;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.serie;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    /// <summary>
    /// The supplier is part of the identity in _Keys and in every SQL filter below, so the same
    /// number can exist once for each supplier within an empresa.
    /// </summary>
    public class ewDocCompraALBARAN : DocsCompra.ewDocCompra<ewDocCompraCabALBARAN, ewDocCompraLinALBARAN, ewDocCompraPieALBARAN>, IDocumentoMarcas
    {
        /// <summary>
        /// When true, _Solo_Lectura skips the closed-month and paid-forecast tests, and
        /// _Save_Capsalera writes even if the document reads as read-only. It is reset to false by
        /// _DescargarDatos, at the end of To_Documento and on the header-transfer failure paths.
        /// </summary>
        protected internal bool _Solo_Lectura_disabled = false;
        /// <summary>
        /// When true, a header already marked as transferred no longer forces _Solo_Lectura to
        /// true. _Documento_Traspasado raises it only around its own save, and To_Documento raises
        /// it when it starts.
        /// </summary>
        protected internal bool _SoloLecturaTraspasado = false;
        /// <summary>
        /// Both reference-action fields are reset to Nada by _DescargarDatos and are not read
        /// anywhere else in this class.
        /// </summary>
        protected internal eReferenciaProveedor _eBorrarRefProv;
        protected internal eReferenciaProveedor _eActRefProv;
        /// <summary>
        /// Lets _Bloquear_Documento take the lock when the document is not opened from a linked
        /// form, but only while the EnUso record is not already in use. _DescargarDatos clears it.
        /// </summary>
        protected internal bool _LoadFacturaCompra = false;
        /// <summary>
        /// Set by InicializarAlbaranCompra through DocsCompraUtils after a successful load. It is
        /// cleared on every _Load and whenever _Numero is blank. When every other test passes,
        /// _Solo_Lectura returns this value.
        /// </summary>
        private bool _esFacturaCompraAutofactura = false;
        protected internal string _lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"));
        /// <summary>
        /// Global WL_RECC switch, read once per instance. After a supplier change it decides
        /// whether Recc comes from the supplier's _RECC property or from its recc2 field.
        /// </summary>
        protected internal bool _llRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC"));
        protected internal string _cProveedor = string.Empty;
        /// <summary>
        /// A separate in-use record for the purchase invoice named in _Cabecera._Factura.
        /// _Bloquear_Documento locks and releases it together with this albarán when the albarán is
        /// opened from a linked form.
        /// </summary>
        protected internal EnUso _loEnUsoFactura = new EnUso();
        /// <summary>
        /// Both constructors set the same access code in _cFormAcceso. The second one also keeps
        /// the owning form object in _oForm.
        /// </summary>
        public ewDocCompraALBARAN()
        {
            _cFormAcceso = "ALBACOM";
        }

        public ewDocCompraALBARAN(Object toForm)
        {
            this._oForm = toForm;
            _cFormAcceso = "ALBACOM";
        }
        public IMarcas _MarcasDocumento
        {
            get
            {
                // Created on the first read and reused for the rest of this instance's life.
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasAlbaranCompra(this);
                }
                return _oMarcas;
            }
        }
        /// <summary>
        /// The document is read-only unless every test passes: the base is editable, the month is
        /// open (or the tests are disabled), there are no paid forecasts on the invoice (or the
        /// tests are disabled), access 0042 is allowed, and the header is not transferred unless
        /// _SoloLecturaTraspasado is set. Only then does the autofactura flag decide. Example: an
        /// untransferred, unpaid document in an open month with permission returns false unless it
        /// is an autofactura.
        /// </summary>
        public override bool _Solo_Lectura
        {
            get
            {
                // A document without a number cannot still be an autofactura, so a flag left over
                // from an earlier load is dropped here before it is returned below.
                if (string.IsNullOrWhiteSpace(_Numero)) { _esFacturaCompraAutofactura = false; }
                if (!(base._Solo_Lectura))
                {
                    if (_Solo_Lectura_disabled || !(_Cabecera._Control_Mes_Cerrado(_Cabecera._Fecha, false)))
                    {
                        // _Documento_CobradoOPagado(false) only stores its text in _Mensaje_Error,
                        // so reading this property never opens the paid-forecast dialog.
                        if (_Solo_Lectura_disabled || !(_Documento_CobradoOPagado(false)))
                        {
                            if (_Control_Usuario("0042"))
                            {
                                if (!(_Cabecera._Traspasado) || _SoloLecturaTraspasado)
                                {
                                    return this._esFacturaCompraAutofactura;
                                }
                            }
                        }
                    }
                }
                return true;
            }
        }
        public override eTipoDocumento _TipoDocumento
        {
            get { return eTipoDocumento.AlbaranCompra; }
        }
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public BindingList<int> _Giros
        {
            get
            {
                // Creates an empty list on the first read so callers never get null. The list
                // lives on _Cabecera, so the getter and the setter share that one instance.
                if (_Cabecera._blGiros == null) { _Cabecera._blGiros = new BindingList<int>(); }
                return _Cabecera._blGiros;
            }
            set
            {
                _Cabecera._blGiros = value;
            }
        }

        /// <summary>
        /// Propiedad que indica os giros del documento y su correspondiente porcentaje en el cálculo del importe total a pagar.
        /// </summary>
        public BindingList<LineaGiro> _GirosPrc {
            get {
                // Same lazy pattern as _Giros, on the header's list of giros with percentages. The
                // list is created empty when missing and stored on _Cabecera.
                if (_Cabecera._blGirosPrc == null) { _Cabecera._blGirosPrc = new BindingList<LineaGiro>(); }
                return _Cabecera._blGirosPrc;
            }
            set
            {
                this._Cabecera._blGirosPrc = value;
            }
        }

        public override Dictionary<string, string> _Keys
        {
            // Maps each key column to the member path that holds its value. A new dictionary is
            // built on every read.
            get { return new Dictionary<string, string>() { { "EMPRESA", "_Empresa" }, { "NUMERO", "_Numero" }, { "PROVEEDOR", "_Cabecera._Proveedor" } }; }
        }

        /// <summary>
        /// A true result means the action is allowed. Only codes 0040 and 0042 are tested, and any
        /// other code returns true. A dialog and _Mensaje_Error are set only when a check fails and
        /// its message text is not blank.
        /// </summary>
        protected internal override bool _Control_Usuario(string tcAcceso)
        {
            bool llResultado = true;
            string lcMensaje = string.Empty;

            switch (tcAcceso)
            {
                case "0040":  //-- Borrar documento
                    // Deleting an empty document is never blocked here. For a non-empty document,
                    // the result follows _oUsuario._Opcesp for this code.
                    if (!(_Documento_Vacio()) && _oUsuario._Opcesp(tcAcceso))
                    {
                        lcMensaje = "El usuario no tiene permisos para borrar el documento.";
                        llResultado = false;
                    }
                    break;
                case "0042":  //-- Borrar asiento de la factura a la que este traspasado;
                    {
                        // The 0042 check applies only once the document has both an invoice number
                        // and an entry in _Asi. Its failure sets an empty message, so it blocks
                        // silently: no dialog appears, and _Solo_Lectura simply turns read-only.
                        if (_TipoDocumento == eTipoDocumento.AlbaranCompra || _TipoDocumento == eTipoDocumento.FacturaCompra)
                        {
                            if (!(string.IsNullOrWhiteSpace(_Cabecera._Factura)))
                            {
                                if (!(string.IsNullOrWhiteSpace(_Asi)))
                                {
                                    if (_oUsuario._Opcesp(tcAcceso))
                                    {
                                        lcMensaje = "";
                                        llResultado = false;
                                    }
                                }
                            }
                        }
                    } break;
            }
            if (!(llResultado) && !(string.IsNullOrWhiteSpace(lcMensaje)))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _Mensaje_Error = lcMensaje;
            }
            return llResultado;
        }

        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            //No cuadra la validación de que el documento aun existe, por lo que lo dejamos sin validar si no esta guardado
            if (string.IsNullOrWhiteSpace(_Numero)) { return true; }
            // Unsaved or supplier-less documents are dropped without the base validation. The true
            // result lets navigation or closing go on.
            if (string.IsNullOrWhiteSpace(_Cabecera._Proveedor)) { return true; }
            return base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);

        }
        /// <summary>
        /// A true result means the number is taken for this empresa and supplier. A blank supplier
        /// returns true, so no number counts as free without one. _Suma_Numero negates this result
        /// to decide whether a candidate can be kept.
        /// </summary>
        protected internal override bool _Comprovar_Existeix_Numero(string tcEmpresa, string tcNumero, string tcProveedor = "", string tcEjercicio = "GESTION")
        {
            bool llResult = false;
            string lcTCondicionAdicional = "";
            string lcDbKeyCopy;
            if (string.IsNullOrWhiteSpace(tcProveedor)) { return true; }

            lcDbKeyCopy = "";
            DataTable _oResult = new DataTable();
            // Both queries share the supplier filter because numbers are unique per supplier.
            lcTCondicionAdicional = " AND c.proveedor = " + brinoria.db.DB.SQLString(tcProveedor) + " ";

            // The LEFT JOIN with count(d.articulo) gives one row per matching header, holding the
            // number of its lines that have an article. A header with no such lines gives numlin
            // 0.
            DB.SQLExec("SELECT c.numero, c.keycopy, coalesce(count(d.articulo),0) as numlin " +
                        "  FROM " + DB.SQLDatabase(tcEjercicio,_cTablaCab) + " c " +
                        "  LEFT JOIN " + DB.SQLDatabase(tcEjercicio, _cTablaDatos) + " d On c.empresa = d.empresa and c.numero = d.numero and c.proveedor=d.proveedor " +
                        "  WHERE c.empresa= " + brinoria.db.DB.SQLString(tcEmpresa) + " " +
                        "  AND c.numero= " + brinoria.db.DB.SQLString(tcNumero, 10, ' ', true) + " " + lcTCondicionAdicional +
                        " group by c.numero, c.keycopy", ref _oResult);

            if (_oResult.Rows.Count != 0)
            {
                // If this instance already holds lines, any matching header counts as taken and
                // numlin is not checked.
                if (!(_Documento_Vacio()))
                {
                    functions.FUNCTIONS._DisposeDatatable(ref _oResult);
                    return true;
                }

                // A header with no article lines does not block the number, so an abandoned empty
                // header can be reused. Example: header 42 exists with numlin 0 and the current
                // document is empty, so the result is false; with numlin 3 it would be true.
                if (Convert.ToInt16(_oResult.Rows[0]["numlin"]) == 0)
                {
                    llResult = false;
                }
                else
                {
                    llResult = true;
                }
            }
            else
            {
                // When no header is found, orphan line rows with this key still mark the number as
                // taken.
                DB.SQLExec("SELECT c.numero FROM " + DB.SQLDatabase(tcEjercicio, _cTablaDatos) + " c  WHERE " +
                      " c.empresa= " + brinoria.db.DB.SQLString(tcEmpresa) + " AND c.numero= " + brinoria.db.DB.SQLString(tcNumero, 10, ' ', true) + " " + lcTCondicionAdicional, ref _oResult);
                if (_oResult.Rows.Count != 0)
                {
                    llResult = true;
                }
                else
                {
                    llResult = false;
                }
            }

            functions.FUNCTIONS._DisposeDatatable(ref _oResult);
            return llResult;
        }

        protected internal override void _Condicion_Consulta()
        {
            // Builds the WHERE fragment reused by _Save_Capsalera, _Save_Linea and
            // _Bloquear_Documento. A blank _cNumero leaves it empty, which makes both save methods
            // return false without writing.
            if (string.IsNullOrWhiteSpace(_cNumero))
            {
                _cCondicionConsulta = "";
                return;
            }

            if (string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
            {
                _cCondicionConsulta = "";
            }
            else
            {
                // The supplier clause is added only once the supplier is known. Without it the
                // condition matches the number for any supplier.
                _cCondicionConsulta = " and  proveedor = " + DB.SQLString(_Cabecera._Proveedor) + " ";
            }

            // Example: empresa E1, number 42 and supplier P7 give empresa = E1 and numero = 42
            // followed by the proveedor = P7 clause, with each value quoted by SQLString.
            _cCondicionConsulta = " empresa = " + DB.SQLString(_Empresa) + " and  numero = " + DB.SQLString(_cNumero) + " " + _cCondicionConsulta;
        }

        protected override void _Consulta_Load()
        {
            base._Consulta_Load();

            // The columns are appended to the select list built by the base, so this must run
            // after base._Consulta_Load. The prefix c. is the header and d. the lines. Both have
            // an albven column, so the line one is aliased albvenlinia, and the header importe and
            // asi are aliased importecab and asicab.
            _cSql = _cSql + ", c.factura, c.stock_coef, c.keycopy, c.recequiv, c.albven, c.facturable, c.isp, c.recc, c.importe as importecab, c.encargado,"
                             + " c.operario, c.asi as asicab, c.descfac, c.modo_ret, c.girmescomp, d.pedido, d.garantia, d.lote, d.rappel, d.albven as albvenlinia, c.fpag, d.doc, d.doc_lin, d.doc_num, d.doc_unid, d.doc_caja ";
            
        }

        /// <summary>
        /// Procedimiento que recarga la variable de instancia de loEnUso, con la clave que nos indican.
        /// Para el albarán la clave está formada por la "empresa" y el "numero", y el tppo de documento.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "  ")
        {
            // Key = _lcAny trimmed + empresa + number trimmed and left-padded to 10 + supplier.
            // Example: empresa 01, number 42 and the default two-space supplier give _lcAny, then
            // 01, eight spaces, 42 and two spaces. _Bloquear_Documento builds the same layout for
            // its lock.
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10) + tcProveedor;
            _loEnUso._Tipo = EnUso.TiposEnUso.ALBCOM.ToString();
            _cKeyCopy = _loEnUso._GetKeyCopy();
        }

        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            string lcKeyDef = "";
            // Nothing is locked until empresa, number and supplier are all known.
            // _cCondicionConsulta must already be built, because the keycopy update below uses it.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero) || string.IsNullOrWhiteSpace(_Cabecera._Proveedor)) { return; }
            // A linked form always goes ahead. Otherwise the method acts only while loading from a
            // purchase invoice and only when the record is not already in use, so an existing lock
            // is not taken over.
            if (_LinkForm || (!_LinkForm && _LoadFacturaCompra && !(_loEnUso != null ? _loEnUso._EnUso : false)))
            {
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10) + _Cabecera._Proveedor;
                _loEnUso._Tipo = EnUso.TiposEnUso.ALBCOM.ToString();
                
                // Takes or releases the EnUso lock with _lcKeyCopy as the owner token, then
                // mirrors it into the header's keycopy column, which is emptied on release.
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);

                if (tlBloqueo) { lcKeyDef = _lcKeyCopy; } else { lcKeyDef = ""; }

                // The clause modified = modified keeps the modification stamp as it was, so taking
                // or releasing the lock does not count as an edit of the header.
                DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaCab) + " Set keycopy = " + DB.SQLString(lcKeyDef) + ", modified = modified Where " + _cCondicionConsulta);

                // Si el documento que estamos marcando en uso, es porque viene de Factura de Compra y la ficha de la Factura de compra tiene un albarán informado, debemos bloquear la factura también.
                if (_LinkForm && !string.IsNullOrWhiteSpace(this._Cabecera._Factura))
                {
                    int lnLenFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                    // The invoice key differs from the albarán key: the invoice number is padded
                    // to the configured wn_factcompra length, and the supplier is trimmed.
                    _loEnUsoFactura._Clave = _lcAny.Trim() + _Empresa + this._Cabecera._Factura.Trim().PadLeft(lnLenFactCompra) + this._Cabecera._Proveedor.Trim();
                    _loEnUsoFactura._Tipo = EnUso.TiposEnUso.FACTUCOM.ToString();

                    // The invoice is locked only if nobody holds it, and released only if this
                    // instance is the one editing it, so this method never releases an invoice
                    // lock it did not take.
                    if (tlBloqueo)
                    {
                        if (!(_loEnUsoFactura._EnUso))
                        {
                            _loEnUsoFactura._CambiarBloqueo(true, false, _lcKeyCopy);
                        }
                    }
                    else
                    {
                        if (_loEnUsoFactura._Editando) { _loEnUsoFactura._CambiarBloqueo(false, false, _lcKeyCopy); }
                    }
                }
            }
        }


        protected override void Inicializar_Constructor_ewDocCompra()
        {
            // Table names, the numbering field, the report base and the print form for purchase
            // albaranes are set before the base initialisation is called.
            this._cTablaCab = "C_ALBCOM";
            this._cTablaDatos = "D_ALBCOM";
            this._cCampoNumero = "ALBACOM";
            this._lActualizaStock = true;

            this._cReportBase = "ALBACOM";
            this._cFormImp = "IMP_ALBC";
            this._cReportTitlePreview = "Albarán de compra";

            base.Inicializar_Constructor_ewDocCompra();
        }

        /// <summary>
        /// Returns true without writing when the document is read-only, unless the call is forced
        /// or _Solo_Lectura_disabled is set. Returns false when there is no query condition.
        /// _InsertUpdateCabecera chooses Insert, Update or Nothing.
        /// </summary>
        protected internal override bool _Save_Capsalera(bool tlForzar = false)
        {
            string lcSql = string.Empty;
            bool llResultado = true;
            string lcCampos = "";
            string lcValores = "";

            //-- Si está en solo lectura no guardamos
            if (!(_Solo_Lectura_disabled) && _Solo_Lectura && !tlForzar) { return true; }
            if (string.IsNullOrWhiteSpace(_cCondicionConsulta)) { return false; }

            //-- Montamos el SQL
            _InsertUpdateCabecera();
            if (_eInsertUpdateCabecera != eTipoActualizacionDocumento.Nothing)
            {
                // The extra header columns and their values come back ready to concatenate.
                // lcCampos is appended straight after the fixed column list, so it carries its own
                // leading separator.
                _CalcularValidCheckCabecera(ref lcCampos, ref lcValores);

                // Only the insert path writes USUARIO, GUID_ID and CREATED. The update path never
                // touches them, so the creator data stays as first stored.
                if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert)
                {
                    lcSql = "Insert Into " + DB.SQLDatabase("GESTION", _cTablaCab);
                    lcSql += "(USUARIO,EMPRESA,NUMERO,FECHA,PROVEEDOR,PRONTO,TRASPASADO,OBSERVACIO,CAMBIO,DIVISA,IMPDIVISA,";
                    lcSql += "ALMACEN,COMMS,TOTALDOC,OBRA,DESCFAC,FACTURA,STOCK_COEF,RECEQUIV,ALBVEN,FACTURABLE,ISP,RECC,IMPORTE,";
                    lcSql += "ENCARGADO,FPAG,ASI,OPERARIO,TOTALDIV,TRASPEJER, GUID_ID, CREATED, MODIFIED, PORCEN_RET, MODO_RET, GIRMESCOMP" + lcCampos + ") Values(";

                    lcSql += DB.SQLString(_lcUsuario) + ", ";
                    // The number is stored space-padded to width 10 through SQLString, in the same
                    // form the existence check queries.
                    lcSql += DB.SQLString(this._Empresa) + ", " + DB.SQLString(this._Numero, 10, ' ', true) + ",";
                    lcSql += DB.SQLString(this._Cabecera._Fecha) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Proveedor) + ", ";
                    lcSql += DB.SQLString(this._Pie._DtoPP) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Traspasado) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Observacio) + " , ";
                    lcSql += DB.SQLString(this._Cabecera._Cambio) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Divisa) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._ImpDivisa) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Almacen) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Comms) + ", ";
                    lcSql += DB.SQLString(this._Pie._TotalImporteDivisa) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Obra) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._DescFac) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Factura) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Stock_Coef) + ", ";
                    lcSql += DB.SQLString(this._Pie._RecEquiv) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._AlbaranVenta) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Facturable) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Isp) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Recc) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Importe) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Encargado) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._FormaPago) + ", ";
                    lcSql += DB.SQLString(this._Asi) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Operario) + ", ";
                    lcSql += DB.SQLString(this._Pie._TotalImporteDivisa) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._TraspasadoEjercicio) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Guid_Id) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Created) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._Modified) + ", ";
                    lcSql += DB.SQLString(this._Pie._RetencionPorcen) + ", ";
                    lcSql += DB.SQLString(Convert.ToInt32(_Pie._RetencionModo)) + ", ";
                    lcSql += DB.SQLString(this._Cabecera._GirosMesesCompletos) + ((!string.IsNullOrWhiteSpace(lcValores)) ? ", " + lcValores : "")+ ")";
                }
                else
                {
                    // The update targets the rows picked by _cCondicionConsulta, which is empresa,
                    // number and, when known, supplier.
                    lcSql = "Update " + DB.SQLDatabase("GESTION", _cTablaCab);
                    lcSql += " Set FECHA = " + DB.SQLString(this._Cabecera._Fecha) + ", ";
                    lcSql += " PROVEEDOR = " + DB.SQLString(this._Cabecera._Proveedor) + ", ";
                    lcSql += " PRONTO = " + DB.SQLString(this._Pie._DtoPP) + ", ";
                    lcSql += " TRASPASADO = " + DB.SQLString(this._Cabecera._Traspasado) + ", ";
                    lcSql += " OBSERVACIO = " + DB.SQLString(this._Cabecera._Observacio) + ", ";
                    lcSql += " CAMBIO = " + DB.SQLString(this._Cabecera._Cambio) + ", ";
                    lcSql += " DIVISA = " + DB.SQLString(this._Cabecera._Divisa) + ", ";
                    lcSql += " IMPDIVISA = " + DB.SQLString(this._Cabecera._ImpDivisa) + ", ";
                    lcSql += " ALMACEN = " + DB.SQLString(this._Cabecera._Almacen) + ", ";
                    lcSql += " COMMS = " + DB.SQLString(this._Cabecera._Comms) + ", ";
                    lcSql += " OBRA = " + DB.SQLString(this._Cabecera._Obra) + ", ";
                    lcSql += " TOTALDOC = " + DB.SQLString(this._Pie._TotalImporte) + ", ";
                    lcSql += " TOTALDIV = " + DB.SQLString(this._Pie._TotalImporteDivisa) + ", ";
                    lcSql += " factura = " + DB.SQLString(this._Cabecera._Factura) + ", ";
                    lcSql += " stock_coef = " + DB.SQLString(this._Cabecera._Stock_Coef) + ", ";
                    lcSql += " recequiv = " + DB.SQLString(this._Pie._RecEquiv) + ", ";
                    lcSql += " albven = " + DB.SQLString(this._Cabecera._AlbaranVenta) + ", ";
                    lcSql += " facturable = " + DB.SQLString(this._Cabecera._Facturable) + ", ";
                    lcSql += " isp = " + DB.SQLString(this._Cabecera._Isp) + ", ";
                    lcSql += " recc = " + DB.SQLString(this._Cabecera._Recc) + ", ";
                    lcSql += " importe = " + DB.SQLString(this._Cabecera._Importe) + ", ";
                    lcSql += " encargado = " + DB.SQLString(this._Cabecera._Encargado) + ", ";
                    lcSql += " fpag = " + DB.SQLString(this._Cabecera._FormaPago) + ", ";
                    lcSql += " asi = " + DB.SQLString(this._Asi) + ", ";
                    lcSql += " operario  = " + DB.SQLString(this._Cabecera._Operario) + ", ";
                    lcSql += " descfac = " + DB.SQLString(this._Cabecera._DescFac) + ", ";
                    lcSql += " traspejer = " + DB.SQLString(this._Cabecera._TraspasadoEjercicio) + ", ";
                    lcSql += " modified = " + DB.SQLString(this._Cabecera._Modified) + ", ";
                    lcSql += " porcen_ret = " + DB.SQLString(this._Pie._RetencionPorcen) + ", ";
                    lcSql += " modo_ret = " + DB.SQLString(Convert.ToInt32(_Pie._RetencionModo)) + ", ";
                    lcSql += " girmescomp = " + DB.SQLString(this._Cabecera._GirosMesesCompletos) + ((!string.IsNullOrWhiteSpace(lcCampos)) ? lcCampos + " = " + lcValores : "") + "";
                    lcSql += " Where " + this._cCondicionConsulta;
                }
                llResultado = DB.SQLExec(lcSql);
                
            }

            // Portes and giros are saved after the header, and also when the header had nothing to
            // write. The portes save result is not checked; the method returns the result of
            // _Save_Giros.
            if (llResultado)
            {
                //Ahora guardamos las tablas dependientes a la cabecera
                _Pie._Portes._Save();
                llResultado = _Cabecera._Save_Giros();
            }
            return llResultado;
        }
        /// <summary>
        /// Updates only the albarán-specific columns of one existing line, found by the document
        /// condition plus linia. Fecha and almacen are copied from the header so each saved line
        /// follows it. Without a condition the method returns false and sends no SQL. It never
        /// inserts a line.
        /// </summary>
        protected internal bool _Save_Linea(ewDocCompraLinALBARAN toLineaAlb)
        {
            bool llResultado = true;
            string lcSql;

            if (string.IsNullOrWhiteSpace(_cCondicionConsulta)) { return false; }

            lcSql = "Update " + DB.SQLDatabase("GESTION", _cTablaDatos) + " Set ";
            lcSql = lcSql + "pedido = " + DB.SQLString(toLineaAlb._Pedido) + ", ";
            lcSql = lcSql + "fecha = " + DB.SQLString(_Cabecera._Fecha) + ", ";
            lcSql = lcSql + "garantia = " + DB.SQLString(toLineaAlb._Garantia) + ", ";
            lcSql = lcSql + "lote = " + DB.SQLString(toLineaAlb._Lote) + ", ";
            lcSql = lcSql + "albven = " + DB.SQLString(toLineaAlb._AlbaranVenta) + ", ";
            lcSql = lcSql + "rappel = " + DB.SQLString(toLineaAlb._Rappel) + ", ";
            lcSql = lcSql + "almacen = " + DB.SQLString(_Cabecera._Almacen) + ", ";
            lcSql = lcSql + "doc = " + DB.SQLString(toLineaAlb._Doc) + ", ";
            lcSql = lcSql + "doc_lin = " + DB.SQLString(toLineaAlb._Doc_Lin) + ", ";
            lcSql = lcSql + "doc_num = " + DB.SQLString(toLineaAlb._Doc_Num) + ", ";
            lcSql = lcSql + "doc_unid = " + DB.SQLString(toLineaAlb._Doc_Unid) + ", ";
            lcSql = lcSql + "doc_caja = " + DB.SQLString(toLineaAlb._Doc_Caja) + ", ";
            lcSql = lcSql + "modified = " + DB.SQLString(DateTime.Now) ;
            lcSql = lcSql + "  Where " + this._cCondicionConsulta + " and linia = " + DB.SQLString(toLineaAlb._Linea);
           llResultado = DB.SQLExec(lcSql);
            return llResultado;

        }
        
        /// <summary>
        /// Takes the next number for empresa and supplier from the CONTPROV counter. Each pass tags
        /// the counter row with a random 10-character token, reads it back by that token,
        /// increments it and, if the result is already used, stores it anyway and tries again.
        /// Example: the counter holds 41 and 42 is taken, so pass one stores 42 and pass two
        /// returns 43.
        /// </summary>
        protected override string _Suma_Numero(string tcProveedor = "")
        {
            bool llSortida = false;
            int lnNum = 0;
            string lcNumero = string.Empty;

            DataTable _oResult = new DataTable();
            string lcReserva = functions.FUNCTIONS._Random_Asi(10);
            do
            {
                // The reservation and its read-back run between SQLBegin and SQLCommit. The
                // increment and the release of the token happen after the commit.
                DB.SQLBegin();
                lcNumero = Reservar_Numero_Albaran(lcReserva, tcProveedor);

                bool llResultado = DB.SQLExec("Select numero From " + DB.SQLDatabase("GESTION", "CONTPROV") + " Where Empresa = " + DB.SQLString(_Empresa) 
                                                                                         + " and Proveedor = " + brinoria.db.DB.SQLString(tcProveedor)
                                                                                         + " and reserva = " + brinoria.db.DB.SQLString(lcReserva) + " ", ref _oResult);
                DB.SQLCommit();

                // A failed read ends the loop at once with an empty number.
                if (!llResultado)
                {
                    lcNumero = string.Empty;
                    llSortida = true;
                    break;
                }
                
                // No row means the token was not placed, for example because another caller had
                // already reserved the counter row, so the pass is repeated.
                if (_oResult.Rows.Count > 0)
                {
                    lcNumero = functions.FUNCTIONS._SumarCarRecursivo(_oResult.Rows[0]["numero"].ToString()).PadLeft(10);
                    
                    llSortida = !(_Comprovar_Existeix_Numero(_Empresa, lcNumero, tcProveedor, "GESTION"));
                    // Clears the token and stores the candidate even when it is taken, so the next
                    // pass starts from it instead of trying the same number again.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CONTPROV") + " SET Reserva = '', numero =  " + DB.SQLString(lcNumero)
                                                                                            + ", modified=" + DB.SQLString(DateTime.Now)
                                                                                            + " Where Empresa = " + DB.SQLString(_Empresa) 
                                                                                            + " and Proveedor = " + DB.SQLString(tcProveedor) 
                                                                                            + " and reserva = " + DB.SQLString(lcReserva) + " ");
                }
                _oResult = new DataTable(); //Si no se inicializa por eso no funciona como creemos.
                
                lnNum = lnNum + 1;
            } while (!(llSortida || lnNum > 50));

            // After 51 passes without a free number, the result is empty and the reason is left in
            // _Mensaje_Error.
            if (!llSortida && lnNum > 50)
            {
                lcNumero = string.Empty;
                _Mensaje_Error = "No se ha podido dar un número.";
            }

            functions.FUNCTIONS._DisposeDatatable(ref _oResult);
            return lcNumero;
        }

        /// <summary>
        /// Gives the number back to the counter only if it is the latest one issued for empresa and
        /// supplier. Example: counter 43 and document 43 set the counter to 42, while document 40
        /// leaves the counter alone and returns the select result. A blank _Numero returns false.
        /// </summary>
        protected override bool _Resta_Numero()
        {
            bool llResultado = false;
            DataTable _oResult = new DataTable();
            string lcResta = string.Empty;

            if (string.IsNullOrWhiteSpace(_Numero)) { return llResultado; }

            llResultado = DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", "CONTPROV")
                                                                                  + " WHERE empresa =" + DB.SQLString(_Empresa)
                                                                                  + " and Proveedor = " + DB.SQLString(this._Cabecera._Proveedor) + " ", ref _oResult);

            if (llResultado && _oResult.Rows.Count > 0)
            {
                string lcNumero = Convert.ToString(_oResult.Rows[0]["numero"]);
                // The counter value is trimmed and re-padded to 10 before the comparison, so it is
                // compared in the same padded form as _Numero.
                if (!string.IsNullOrWhiteSpace( lcNumero) && lcNumero.Trim().PadLeft(10) == this._Numero)
                {
                    lcResta = functions.FUNCTIONS._RestaCar(lcNumero).PadLeft(10);
                    llResultado = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CONTPROV") + " SET numero = " + DB.SQLString(lcResta)
                                                                                               + ", modified=" + DB.SQLString(DateTime.Now)
                                                                                               + "  WHERE empresa = " + DB.SQLString(_Empresa) 
                                                                                               + " and Proveedor = " + DB.SQLString(this._Cabecera._Proveedor ) + " ");
                }
            }
            functions.FUNCTIONS._DisposeDatatable(ref _oResult);
            return llResultado;
        }

        protected internal int _Numero_Lineas_Con_Articulo()
        {
            // Counts only lines that have both an IVA type and an article, so lines missing either
            // are left out. A document with no lines gives 0.
            int lnResultado = this._Lineas.Count;
            if (lnResultado != 0) {
                lnResultado = this._Lineas.ToList().Where(lin => { return !string.IsNullOrWhiteSpace(lin._TipoIva) && !string.IsNullOrWhiteSpace(lin._Articulo); }).Count();
            }

            return lnResultado;
        }

        public override IDocCompra<ewDocCompraCabALBARAN, ewDocCompraLinALBARAN, ewDocCompraPieALBARAN> _NuevaInstanciaDocumento()
        {
            // Returns a fresh instance with no form attached.
            return new ewDocCompraALBARAN();
        }

        public bool _Es_Documento_ISP()
        {
            return this._Cabecera._Es_Documento_ISP();
        }

        private void InicializarAlbaranCompra(string tcProveedor)
        {
            // Runs after a successful _Load. The supplier is set before the autofactura check,
            // which receives this whole document, and the form is refreshed last so it shows the
            // resulting read-only state.
            _Cabecera._Proveedor = tcProveedor;
            _esFacturaCompraAutofactura = this.EsFacturaCompraAutoFactura();

            this._Refrescar_Form();
        }

        private bool EsFacturaCompraAutoFactura()
        {
            var docsCompraUtils = new DocsCompraUtils();
            return docsCompraUtils.EsFacturaCompraAutoFactura(this);
        }

        public void _Cambiar_Giros_Documento(string tcFormaPago)
        {
            this._Cabecera._CambiarGirosDocumento(tcFormaPago);
        }

        public void _Documento_Traspasado(bool tlPregunta = true)
        {
            // Acts only when the header is not yet transferred and every line is. When tlPregunta
            // is false the answer counts as Yes.
            if (_Cabecera._Traspasado ==  false && this._Documento_Traspasado_Totalmente())
            {
                DialogResult respuesta = DialogResult.Yes;
                if (tlPregunta)
                {
                    respuesta = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + "¿Desea marcar el documento como traspasado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }

                if (respuesta != DialogResult.No)
                {
                    // Setting _Traspasado would make _Solo_Lectura true and make _Save_Capsalera
                    // skip the write. Raising _SoloLecturaTraspasado around _Save lets this one
                    // save through, and the flag drops back afterwards.
                    this._SoloLecturaTraspasado = true;
                    this._Cabecera._Traspasado = true;
                    this._Save();
                    this._SoloLecturaTraspasado = false;
                    this._Refrescar_Form();
                }
            }
        }

        public void _RecalcularCosteLineas()
        {
            // Asks each line to recompute its amount for additional processes. Nothing is saved
            // here.
            foreach (ewDocCompraLinALBARAN loLinea in this._Lineas)
            {
                loLinea._Recalcular_Importe_Procesos_Adicionales();
            }
        }

        #region Navegación

        protected override void _Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
        {
            string lcProveedor ="";
            string lcEmpresa = "";
            string lcNumero = "";
            string[] lcNavegacionClave;

            // The navigation key is a comma-separated list, read here as position 0 for empresa, 1
            // for supplier and 2 for number.
            lcEmpresa = teClave[_oNavegacion._Clave.Split(',')[0]].ToString();
            lcNumero = teClave[_oNavegacion._Clave.Split(',')[2]].ToString();
            lcProveedor = teClave[_oNavegacion._Clave.Split(',')[1]].ToString();


            // If the current saved document cannot be abandoned (called with validation skipped),
            // navigation is sent back to the current key so the form stays on it. Otherwise the
            // target document is loaded.
            if (!string.IsNullOrWhiteSpace(_Numero) && !_Abandonar_Documento(true))
            {
                Dictionary<string, object> loClave = new Dictionary<string, object>();
                lcNavegacionClave = _oNavegacion._Clave.Split(',');

                loClave.Add(lcNavegacionClave[0], _Empresa);
                loClave.Add(lcNavegacionClave[1], this._Cabecera._Proveedor);
                loClave.Add(lcNavegacionClave[2], this._Numero);
                _oNavegacion._GoTo(loClave);
            }
            else
            {
                _Load(lcEmpresa, lcNumero, lcProveedor); 
            }

        }

        protected override void _Cargar_Valores_Por_Defecto_Cabecera(bool tlRefrescar = true, string tcProveedor = "")
        {

            // With a supplier, the portes record is keyed to this document's empresa, number and
            // supplier and marked for inclusion in the invoice, and the giros are built from the
            // supplier and the payment method. The base always receives an empty supplier.
            if (!string.IsNullOrWhiteSpace(tcProveedor))
            {
                this._Cabecera._Proveedor = tcProveedor;                
                this._Pie._Portes._Empresa = _Empresa;
                this._Pie._Portes._Numero = _Numero ;
                this._Pie._Portes._Proveedor = this._Cabecera._Proveedor;
                this._Pie._Portes._Incluir_EnFactura = true;
                this._Cabecera._Albaran_Giros(this._Cabecera._Proveedor, this._Cabecera._FormaPago);
            }

            base._Cargar_Valores_Por_Defecto_Cabecera(tlRefrescar, "");
        }

        protected override void _Navegacion_Configuracion_Load(string tcNumero)
        {
            Dictionary<string, object> loClave = new Dictionary<string, object>();
            string[] lcNavegacionClave;
            lcNavegacionClave = _oNavegacion._Clave.Split(',');
            loClave.Add(lcNavegacionClave[0], _Empresa);
            loClave.Add(lcNavegacionClave[1], _Cabecera._Proveedor);
            // The number is padded to 10 so the key matches the stored form.
            loClave.Add(lcNavegacionClave[2], tcNumero.PadLeft(10, ' '));
            _oNavegacion._GoTo(loClave, true, false);
        }

        public override void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta)
        {
            // Three orderings: Documento sorts by number, and Factura sorts by invoice then
            // number, both within empresa and supplier. The Proveedor ordering uses the same
            // fields as Documento and is hidden.
            _Documento._AliasCamp = "C.Empresa, C.Proveedor, C.Numero";
            _Documento._TitolBoto = "Documento";
            _Documento._Visible = true;

            _Factura._AliasCamp = "C.Empresa, C.Proveedor, C.Factura, C.Numero";
            _Factura._TitolBoto = "Factura";
            _Factura._Visible = true;

            _Cuenta._AliasCamp = "C.Empresa, C.Proveedor, C.Numero";
            _Cuenta._TitolBoto = "Proveedor";
            _Cuenta._Visible = false;
        }
        #endregion

        #region SUBDOCUMENTOS

        // <summary>
        // ''' Procedimiento que se ejecuta en el cambio de proveedor antes de cualquier modificación. 
        // ''' Se utiliza para borrar el documento o modificar la secuencia y controlar el cambio de proveedor
        // ''' </summary>
        // ''' <param name="toProveedorAnterior"></param>
        // ''' <param name="toProveedorNuevo"></param>
        // ''' <returns></returns>
        // ''' <remarks></remarks>
        protected internal override bool _Procesos_Cambio_Proveedor_Antes(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
        {
            bool llResultado = true;

            // Runs its own steps only when the base agrees and there was an old supplier. An empty
            // document loses its header row, and a non-empty one gives its number back to the old
            // supplier's counter.
            llResultado = base._Procesos_Cambio_Proveedor_Antes(toProveedorAnterior, toProveedorNuevo);
            if (llResultado && !string.IsNullOrWhiteSpace(toProveedorAnterior._Codigo))
            {
                if (_Documento_Vacio())
                {
                    _Borrar_Capsalera(false);
                }
                else
                {
                    _Resta_Numero();
                }
                // The header and line rows are re-keyed from the old supplier code to the new one.
                // The method returns the result of the last of these updates.
                llResultado = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "c_albcom")
                                                                   + "  set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo) + " "
                                                                   + "  where empresa=" + DB.SQLString(_Empresa) + " "
                                                                   + "  and numero =" + DB.SQLString(_Numero) + " "
                                                                   + "  and proveedor =" + DB.SQLString(toProveedorAnterior._Codigo) + " ");

                llResultado = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "d_albcom")
                                                                   + "  set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo) + " "
                                                                   + "  where empresa=" + DB.SQLString(_Empresa) + " "
                                                                   + "  and numero =" + DB.SQLString(_Numero) + " "
                                                                   + "  and proveedor =" + DB.SQLString(toProveedorAnterior._Codigo) + " ");                   
            }
            
            return llResultado;
        }

        public override bool _Procesos_Cambio_Proveedor_Despues(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
        {
            //actualiza el sistema propio de numeros de referencia del proveedor
            if (!(string.IsNullOrWhiteSpace(_Numero)) && !(string.IsNullOrWhiteSpace(toProveedorNuevo._Codigo)))
            {
                Cambio_Proveedor_Referpro(toProveedorAnterior, toProveedorNuevo);
            }

            bool llResultado = base._Procesos_Cambio_Proveedor_Despues(toProveedorAnterior, toProveedorNuevo);

            // After a successful base call on a numbered document, Recc and the complete-month
            // giros setting come from the new supplier. Example: with WL_RECC on, Recc copies
            // _oProveedor._RECC; with it off, it is the supplier's recc2 field converted to bool.
            if (llResultado && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(toProveedorNuevo._Codigo))
            {
                _Cabecera._Recc = (_llRecc) ? _Cabecera._oProveedor._RECC : Convert.ToBoolean(_Cabecera._oProveedor._Campo("recc2"));
                _Cabecera._GirosMesesCompletos = _Cabecera._oProveedor._GirosMesesCompletos;

                // Giros (alb_fpa2) and portes rows exist only under an old supplier, so only then
                // are they re-keyed and the in-memory portes saved under the new code.
                if (!string.IsNullOrWhiteSpace(toProveedorAnterior._Codigo))
                {
                    llResultado = DB.SQLExec("update " + DB.SQLDatabase("gestion", "alb_fpa2") + " set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo) 
                                             + ", modified="+ DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(_Empresa)
                                             + " and numero=" + DB.SQLString(_Numero) + " and proveedor =" + DB.SQLString(toProveedorAnterior._Codigo));

                    llResultado = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "portesc") + "  set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo) 
                                             + ",  modified=" + DB.SQLString(DateTime.Now) 
                                             + "  where empresa=" + DB.SQLString(_Empresa) + " "
                                             + "  and albaran=" + DB.SQLString(_Numero) + " "
                                             + "  and proveedor =" + DB.SQLString(toProveedorAnterior._Codigo));
                    _oPie._Portes._Proveedor = toProveedorNuevo._Codigo;
                    _Pie._Portes._Save();
                }
            }
            return llResultado;
        }
        #endregion

        private void Cambio_Proveedor_Referpro(Proveedor toProveedorAnterior, Proveedor toProveedorNuevo)
        {
            // For each line, the old supplier reference is updated and a new one inserted. Returns
            // at once when there are no lines.
            if (this._Lineas.ToList().Count == 0) { return; }
            foreach (ewDocCompraLinALBARAN loLinea in _Lineas)
            {
                loLinea._Referpro_Documento_Update(toProveedorAnterior);
                loLinea._Referpro_Documento_Insert(false);

                //Si existe Albarán de venta, actualizamos el proveedor en el D_ALBVEN tambien
                if (!string.IsNullOrWhiteSpace(loLinea._AlbaranVenta))
                {
                    // doc = 4, together with doc_num and doc_lin, matches the origin link that
                    // To_Documento_Lineas_Destino writes on each sale line.
                    DB.SQLExec(" Update " + DB.SQLDatabase("gestion", "D_ALBVEN") + "  set proveedor = " + DB.SQLString(toProveedorNuevo._Codigo)
                               + "  where empresa= " + DB.SQLString(_Empresa) + " "
                               + " and letra = " + DB.SQLString(loLinea._AlbaranVenta.Substring(0, 2)) + " "
                               + " AND numero = " + DB.SQLString(loLinea._AlbaranVenta.Substring(2,10)) + " "
                               + "  and doc = 4 and doc_num = " + DB.SQLString(loLinea._Numero) + " "
                               + " and doc_lin = " + DB.SQLString(loLinea._Linea) + " "
                               + " and proveedor = " + DB.SQLString(toProveedorAnterior._Codigo) + " ");
                }

            }
        }

        protected internal override bool _CambioDivisa(string tcNewDivisa, out string lcMensaje) {
            bool rs = base._CambioDivisa(tcNewDivisa, out lcMensaje);

            // Once the base accepts the change, a document marked Recc may only use the company
            // currency, and any other currency code is refused with a message.
            if (rs && _Cabecera._Recc && tcNewDivisa != EW_GLOBAL._Moneda._Codigo) {
                lcMensaje = "No se puede modificar la divisa ya que el documento tiene marcada la casilla de criterio de caja (Recc).";
                rs = false;
            }
            return rs;
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                // Created once with this document as its constructor argument. The setter can
                // replace it.
                if (_oDocPrint == null)
                {
                    _oDocPrint = (DocPrintCompraAlbaran)Activator.CreateInstance(typeof(DocPrintCompraAlbaran), new object[] { this });
                }
                return (DocPrintCompraAlbaran)_oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

        public bool _Actualizar_Campo_Factura(string tcFactura, DateTime tdFechaFactura, string tcAsi)
        {
            // Writes the invoice number, invoice date and entry straight to the header row for
            // this empresa, number and supplier. The in-memory _Cabecera is left unchanged.
            bool llResultado = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "c_albcom")
                                          + " set factura= " + DB.SQLString(tcFactura) + ", "
                                          + " fecha_fac= " + DB.SQLString(tdFechaFactura) + ", "
                                          + " asi = " + DB.SQLString(tcAsi) + ", "
                                          + " modified = " + DB.SQLString(DateTime.Now) + " "
                                          + " where empresa=" + DB.SQLString(_Empresa) + " "
                                          + " and numero=" + DB.SQLString(_Numero) + " "
                                          + " and proveedor=" + DB.SQLString(_Cabecera._Proveedor));
            return llResultado;

        }

        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            bool llResultado = base._Es_Valido(tlAbandonaDocumento);
            // The extra checks run only on a numbered, non-empty document with a supplier. An
            // almacén is always required. An operario is required when operarios are enabled,
            // unless the albarán is already invoiced.
            if (llResultado && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor) && !_Documento_Vacio())
            {
                if (string.IsNullOrWhiteSpace(_Cabecera._Almacen))
                {
                    _MessageBox("No se ha entrado el almacén.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                if (_llOperario && string.IsNullOrWhiteSpace(_Cabecera._Operario) && string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            return llResultado;
        }

        public override bool _Borrar_Capsalera_Despres()
        {
            // Dependents go first: giros, the portes for this albarán and supplier, and the
            // additional costs. The base then finishes the delete.
            this._Cabecera._Borrar_Giros();

            //Borrar los portes asociados
            DB.SQLExec(" delete from " + DB.SQLDatabase("gestion", "portesc") + "  where empresa=" + DB.SQLString(_Empresa) + " "
                       + "  and albaran=" + DB.SQLString(_Numero) + " "
                       + "  and proveedor =" + DB.SQLString(this._Cabecera._Proveedor));

            //Borrar los gastos asociados
            _Cabecera._GastosAdicionales._Delete(true);

            return base._Borrar_Capsalera_Despres();
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor, string tcEjercicio = "GESTION")
        {
            bool llResultado = base._Load(tcEmpresa, tcNumero, tcProveedor, tcEjercicio);
            // The autofactura flag is cleared even when the load fails. On success,
            // InicializarAlbaranCompra recomputes it and refreshes the form.
            _esFacturaCompraAutofactura = false;
            if (llResultado)
            {
                this.InicializarAlbaranCompra(tcProveedor);
            }
            return llResultado;
        }

        public override ewDocCompraLinALBARAN _Clonar_Linea(ewDocCompraLinALBARAN toLinea, DocsCompra.ewDocCompra<ewDocCompraCabALBARAN, ewDocCompraLinALBARAN, ewDocCompraPieALBARAN> toDocumento)
        {
            ewDocCompraLinALBARAN loLinea = new ewDocCompraLinALBARAN(toDocumento);
            // The base copies the common fields. The albarán-specific ones (order, warranty, lot,
            // sale albarán link and series use) are then copied onto the returned line.
            loLinea = base._Clonar_Linea(toLinea, toDocumento);
            loLinea._cPedido = toLinea._Pedido;
            loLinea._dGarantia = toLinea._Garantia;
            loLinea._lLote = toLinea._Lote;
            loLinea._lLote = toLinea._Lote;
            loLinea._cAlbaranVenta = toLinea._AlbaranVenta;
            loLinea._lUsaSeries = toLinea._UsaSeries;
            return loLinea;
        }

        public bool _Documento_CobradoOPagado(bool tlMensajes = false)
        {
            // Returns true only when the albarán has an invoice and the supplier reports paid
            // forecasts for it. With tlMensajes the message is shown in a dialog; otherwise it
            // only goes to _Mensaje_Error.
            string lcFactura = _Cabecera._Factura;
            bool llResul = false;

            if (!string.IsNullOrWhiteSpace(lcFactura))
            {
                if (_Cabecera._oProveedor._Previsiones_Pagadas(lcFactura))
                {
                    llResul = true;
                    string lcMensaje = "Existen previsiones pagadas de esta factura.";
                    if (tlMensajes)
                    {
                        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        _Mensaje_Error = lcMensaje;
                    }
                }
            }
            return llResul;
        }

        public override void _Otros_Procesos_Load_Clases_Derivadas(string tcEmpresa, string tcNumero, string tcProveedor)
        {
            base._Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcProveedor);

            // After the base load, giros, portes and additional costs are loaded from their own
            // tables. The portes are keyed by the empresa, number and supplier just loaded.
            this._Cabecera._Load_Giros();
            this._Pie._Portes._Empresa = tcEmpresa;
            this._Pie._Portes._Numero = tcNumero;
            this._Pie._Portes._Proveedor = tcProveedor;
            this._Pie._Portes._Load();
            this._Cabecera._GastosAdicionales._Load();
        }

        public override void _DescargarDatos()
        {
            // Besides the base data, this releases the invoice in-use data and resets every flag
            // this class keeps, so a reused instance does not carry them into the next document.
            base._DescargarDatos();
            _loEnUsoFactura._DescargarDatos();
            _eBorrarRefProv = eReferenciaProveedor.Nada;
            _eActRefProv = eReferenciaProveedor.Nada;
            _LoadFacturaCompra = false;
            _SoloLecturaTraspasado = false;
            _Solo_Lectura_disabled = false;
        }

        public bool _Buscar_Documentos_Venta_Lineas(ref DataTable loResultados)
        {
            bool llResult = false;

            // Returns false without querying, leaving loResultados as it was, when no line has a
            // sale albarán.
            if (_Lineas.ToList().Where(lnlin => !string.IsNullOrWhiteSpace(lnlin._AlbaranVenta)).Count() == 0) { return llResult; }

            // Lists each sale albarán header, with the client name, that has lines whose origin
            // link points at this albarán. The grouping gives one row per document, and Ver is an
            // empty column. The result is true only if rows came back.
            llResult = DB.SQLExec(
                                    "SELECT c.empresa, c.letra,c.numero,c.cliente,cli.nombre, '' as Ver FROM " + DB.SQLDatabase("C_ALBVEN") + " c" +
                                    " INNER JOIN " + DB.SQLDatabase("D_ALBVEN") + " d On c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                                    " INNER JOIN " + DB.SQLDatabase("CLIENTES") + " cli On cli.codigo = c.cliente " +
                                    " WHERE d.empresa= " + DB.SQLString(_Empresa) + " " +
                                    " AND doc = 4 and doc_num = " + DB.SQLString(_Numero) + " " +
                                    " and proveedor = " + DB.SQLString(this._Cabecera._Proveedor) +
                                    " Group by c.empresa,c.letra, c.numero,c.cliente,cli.nombre "
                                , ref loResultados);
            if (!(llResult)) { return false; }

            if (loResultados.Rows.Count > 0) { llResult = true; } else { llResult = false; }
            return llResult;
        }

        public override bool _Contiene_Series()
        {
            // Series and lot detection are delegated to the extension classes, which receive this
            // document.
            return ExtensionesSerie.__Contiene_Series_Compra(this);
        }

        public override bool _Contiene_Lotes()
        {
            return ExtensionesLote.__Contiene_Lotes_Albacom(this);
        }

        public override bool _Comprobaciones_Borrado_Series(ref string tcMensaje)
        {
            // True when series are disabled or the document has none. Only otherwise do the series
            // deletion checks decide.
            return !_llSeries || !_Contiene_Series() || ExtensionesSerie.__Comprobaciones_Borrado_Series(this, ref tcMensaje);
        }

        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            // Permission comes first. Then the document is refused if
            // _Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio reports it, if it is
            // transferred to sales, if any line has a linked document, or if it is invoiced. The
            // base checks run only when all of these pass.
            bool llResultado = _Control_Usuario("0040");
            if (llResultado)
            {
                if (_Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio())
                {
                    llResultado = false;
                }
                else if (_Cabecera._Traspasado)
                {
                    _MessageBox("El documento está traspasado a ventas. " + Environment.NewLine + "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llResultado = false;
                }
                else
                {
                    // Lines are checked by their linia and a 1-based position, and the first line
                    // with a linked document stops the loop.
                    int lnPosicion = 1;
                    foreach (ewDocCompraLinALBARAN loLinea in _Lineas)
                    {
                        if (loLinea._Buscar_Documento_Linea(loLinea._Linea, lnPosicion))
                        {
                            llResultado = false;
                            break;
                        }
                        lnPosicion++;
                    }
                }

                if (llResultado && !string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    _MessageBox("El documento está facturado, se debe borrar primero la factura.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llResultado = false;
                }
            }
            llResultado = llResultado && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
            return llResultado;
        }

        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {
            // With wl_elresto set, extra report rows are added for each distinct order referenced
            // by the lines (_Doc 1) that is not fully transferred: a title row with the order
            // number, then one row per remaining item with its units.
            bool llElResto = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_elresto", false));
            DataTable ldtDatos = base._Obtener_Datos_SageReports(tdicParametros);

            if (llElResto)
            {
                List<string> loPedidos = _Lineas.Where(loEle => loEle._Doc == 1 && !string.IsNullOrWhiteSpace(loEle._Doc_Num))
                                                .Select(loItem => loItem._Doc_Num)
                                                .Distinct()
                                                .ToList();
                foreach (string lcPedido in loPedidos)
                {
                    ewDocCompraPEDIDO loPedido = new ewDocCompraPEDIDO();
                    // The order is loaded with an empty supplier.
                    loPedido._Load(_Empresa, lcPedido, "", "GESTION");
                    if (!loPedido._Documento_Traspasado_Totalmente())
                    {
                        DataRow loFilaTitulo = ldtDatos.NewRow();
                        foreach (DataColumn loColumna in loFilaTitulo.Table.Columns)
                        {
                            // Decimal columns are set to 0 first so the added rows carry zeros
                            // instead of nulls in the report.
                            if (loColumna.DataType == typeof(decimal)) { loFilaTitulo[loColumna] = 0.0m; }
                        }
                        loFilaTitulo["descripcion"] = "Resto del pedido Nº " + lcPedido.Trim();
                        ldtDatos.Rows.Add(loFilaTitulo);

                        foreach (KeyValuePair<string, decimal> loResto in loPedido._Obtener_elResto())
                        {
                            DataRow loFila = ldtDatos.NewRow();
                            foreach (DataColumn loColumna in loFila.Table.Columns)
                            {
                                if (loColumna.DataType == typeof(decimal)) { loFila[loColumna] = 0.0m; }
                            }
                            loFila["descripcion"] = loResto.Key;
                            loFila["unidades"] = loResto.Value;
                            ldtDatos.Rows.Add(loFila);
                        }
                    }
                }
            }
            return ldtDatos;
        }

        /// <summary>
        /// Función que guarda el número en la tabla de control de numeros de proveedor. 2023/02/24
        /// </summary>
        /// <param name="tcReserva">Número que indica la reserva que hace el objeto para poder recuperarse despues.</param>
        /// <param name="tcProveedor">Proveedor que utilizaremos para numerar en la tabla.</param>
        /// <returns>Número de la factura resultado de el número que hay en la tabla mas uno.</returns>
        private string Reservar_Numero_Albaran(string tcReserva, string tcProveedor)
        {
            // If a counter row exists, it is tagged with the token only when its reserva is empty,
            // and the result is empty because the caller reads the number back by token. If no row
            // exists, the row is seeded from the highest stored albarán number (0 if none), padded
            // to 10, and inserted already holding the token, and that number is returned.
            DataTable _oResult = new DataTable();
            string lcNumero = string.Empty;
            string sss = string.Empty;

            if (DB.SQLExec("Select empresa, proveedor, numero, reserva, factura From " + DB.SQLDatabase("GESTION", "CONTPROV") + " Where Empresa = " + DB.SQLString(_Empresa)
                                                                                                         + " and Proveedor = " + DB.SQLString(tcProveedor) + " "
                                                                                                         , ref _oResult))
            {
                if (_oResult != null && _oResult.Rows.Count > 0)
                {
                    sss = "UPDATE " + DB.SQLDatabase("GESTION", "CONTPROV") + " SET Reserva = " + DB.SQLString(tcReserva)
                                                                         + ", modified=" + DB.SQLString(DateTime.Now)
                                                                         + " Where Empresa = " + DB.SQLString(_Empresa)
                                                                         + " and Proveedor = " + DB.SQLString(tcProveedor)
                                                                            + " and reserva = space(0) ";
                }
                else
                {
                    DataTable _oResultTMax = new DataTable();
                    // Max compares the stored text. With equal-width padding that follows numeric
                    // order, e.g. seven spaces and 7 sorts below eight spaces and 12.
                    if (DB.SQLExec("Select Max(numero) as numero From " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " Where Empresa = " + DB.SQLString(_Empresa)
                                                                                                             + " and Proveedor = " + DB.SQLString(tcProveedor) + " "
                                                                                                             + " Group by empresa, proveedor", ref _oResultTMax))
                    {
                        if (_oResultTMax != null && _oResultTMax.Rows.Count > 0)
                        {
                            lcNumero = Convert.ToString(_oResultTMax.Rows[0]["numero"]);
                        }
                        else { lcNumero = "0"; }
                        lcNumero = lcNumero.PadLeft(10);
                    }
                    functions.FUNCTIONS._DisposeDatatable(ref _oResultTMax);

                    sss = "INSERT INTO " + DB.SQLDatabase("GESTION", "CONTPROV") + " (empresa,proveedor,numero,reserva) "
                                                                        + " VALUES (" + DB.SQLString(_Empresa) + ", " + DB.SQLString(tcProveedor) + ", " + DB.SQLString(lcNumero) + ", " +  DB.SQLString( tcReserva) + ")";
                }
                DB.SQLExec(sss);
            }
            functions.FUNCTIONS._DisposeDatatable(ref _oResult);
            return lcNumero;
        }

        #region TRASPASO DE ALBARÁN DE COMPRA A ALBARAN DE VENTA

        /// <summary>
        /// Función que retorna los datos de configuración del traspaso de albarán de compra a ucno de venta
        /// </summary>
        /// <param name="teDestinoTraspaso">Destinos a los que se les quiere traspasar los albaranes de compra</param>
        /// <returns></returns>
        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // Albarán is always a destination, and ticket is added when wc_cajatpv is not blank.
            // For albarán or ticket destinations, almacén, vendedor and forma de pago are
            // required, plus operario when enabled. The obra control follows wl_obra except for
            // tickets.
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            var loConfigTraspaso = new ConfiguradorTraspasoAlbaran();
            loConfigTraspaso._Control_Vendedor = true;
            loConfigTraspaso._Control_FormaPago = true;
            loConfigTraspaso._Control_TraspasarTodasUnidades = true;
            loConfigTraspaso._Valor_Control_TraspasarTodasUnidades = false;
            loConfigTraspaso._Control_TraspasarTodosComentarios = true;
            loConfigTraspaso._Valor_Control_TraspasarTodosComentarios = false;
            loConfigTraspaso._Control_Aplicar_Caja_Activa = true;
            loConfigTraspaso._Control_Letra_Documento_Origen = true;

            loConfigTraspaso._Control_TraspSoloUnidStock = false;
            loConfigTraspaso._Valor_Control_TraspSoloUnidStock = false;
            loConfigTraspaso._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso>() { ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran };
            if (!string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
            {
                loConfigTraspaso._Documentos_Destino.Add(ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket);
            }

            loConfigTraspaso._NombreCuenta = "Cliente";
            loConfigTraspaso._NombreDocOrigen = "Albarán";
            if(teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran || teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket)
            {
                loConfigTraspaso._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>()
                            { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen,
                              ConfiguradorTraspasoAlbaran._CamposObligDocDestino.vendedor,
                              ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago
                            };
                if (_llOperario) { loConfigTraspaso._CamposOblig_DocDestino.Add(ConfiguradorTraspasoAlbaran._CamposObligDocDestino.operario); }
                
                loConfigTraspaso._Control_Obra = (teDestinoTraspaso == ConfiguradorTraspasoAlbaran._DestinosTraspaso.ticket) ? false : llObra;
                loConfigTraspaso._Control_Almacen = true;
                loConfigTraspaso._Control_Operario = _llOperario;
                loConfigTraspaso._Control_InsertarComentarioDocumento = false;
                loConfigTraspaso._Control_InsertarReferencia = false;
                loConfigTraspaso._Control_ActCoste = false;
                
            }
            return loConfigTraspaso;
        }

        public override bool _Documento_Traspasado_Totalmente()
        {
            // False when there are no lines or when every line has zero units.
            if (this._Lineas.Count <= 0) { return false; }

            if (this._Lineas.ToList().Where(loLinea => loLinea._Unidades != 0).Count() == 0) { return false; }

            // True when no line remains that either has units but no sale albarán, or names a sale
            // albarán whose line can no longer be found. Example: A sent and found, B unsent with
            // 0 units, C unsent with 5 units; C remains, so the result is false.
            return this._Lineas.ToList().Where(loLinea => (string.IsNullOrWhiteSpace(loLinea._AlbaranVenta) && loLinea._Unidades != 0)
                                                          || (!string.IsNullOrWhiteSpace(loLinea._AlbaranVenta) && !loLinea._Buscar_Documento_Linea(false, -1, -1))).Count() == 0;
        }

        /// <summary>
        /// Método que copia el documento de compra al de venta enviado como argumento
        /// </summary>
        /// <param name="toParam">Diccionario con los parámetros necesarios para realizar el traspaso.</param>
        /// <returns>La letra y numero del documento generado</returns>
        public string _To_Albaran(Dictionary<string, object> toParam)
        {
            int tnTipoDoc;
            DateTime tdFecha;
            string tcAlmacen = "";
            string tcCliente = "";
            string tcVendedor = "";
            string tcOperario = "";
            string tcObra = "";
            bool tlActCoste = false;
            string tcFormaPago = "";

            obveVanTPV loDocumentoDestino = null;
            // Reads every setting from toParam. When no destination is given, a new sale document
            // is created (tnTipoDoc 1 marks its header as type 1) and its header is treated as
            // new. A given destination is used only if it is not read-only.
            ConfiguracionTraspasoVenta loConfigTraspaso = new ConfiguracionTraspasoVenta(toParam);
            tnTipoDoc = loConfigTraspaso._TipoDoc;
            tdFecha = loConfigTraspaso._Fecha;
            tcAlmacen = loConfigTraspaso._Almacen;
            tcCliente = loConfigTraspaso._Cliente;
            tcVendedor = loConfigTraspaso._Vendedor;
            tcOperario = loConfigTraspaso._Operario;
            loDocumentoDestino = (obveVanTPV)loConfigTraspaso._DocumentoDestino;
            tcObra = loConfigTraspaso._Obra;
            tlActCoste = loConfigTraspaso._ActualizarCoste;
            tcFormaPago = loConfigTraspaso._FormaPago;


            string lcNumero = loConfigTraspaso._Numero;
            string lcLetra = loConfigTraspaso._Letra;

            bool llTraspasoCabecera = false;

            //1 Si no existe el documento lo creamos
            //2 Si lo asignamos a un documento de venta de solo lectura salimos si traspasar
            
            bool llCreaDocumento = true;
            if (loDocumentoDestino == null)
            {
                //Si está vacío será nuevo o nos lo han pasado directamente para guardar de forma independiente
                loDocumentoDestino = new obveVanTPV();
                if (tnTipoDoc == 1) { loDocumentoDestino._Cabecera._Tipo_Doc = 1; }
                //Existe una letra y numero
                if (!string.IsNullOrWhiteSpace(lcNumero))
                {
                    // With a number, the document is created under that letter and number.
                    // Otherwise the number is left blank for _New.
                    llCreaDocumento = loDocumentoDestino._New(_Empresa, lcLetra, lcNumero);
                }
                else { llCreaDocumento = loDocumentoDestino._New(this._Empresa, lcLetra, "");}
               llTraspasoCabecera = true;
            }
            else
            {
                llCreaDocumento = !(loDocumentoDestino._Solo_Lectura);
            }

            // On failure, wl_demo mode shows the destination's own error when it has one;
            // otherwise the read-only access message is shown. Nothing is transferred and the
            // result is empty.
            if (!llCreaDocumento)
            {
                //Si hemos detectado un error hay que sacarlo por pantalla
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) && !string.IsNullOrWhiteSpace(loDocumentoDestino._Mensaje_Error))
                {
                    functions.FUNCTIONS._MessageBox(loDocumentoDestino._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
                else
                {
                    functions.FUNCTIONS._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine
                               + "No se permite crear/modificar albaranes de compra.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }
                return "";
            }

            // Destination id 4 is passed here. The same value is written to _Doc on the sale lines
            // and given as the last argument to _AddLinea.
            string lcDocumento = To_Documento(tnTipoDoc, tdFecha, 4, loDocumentoDestino, llTraspasoCabecera, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago, loConfigTraspaso._ActualizarCambio, loConfigTraspaso._Divisa, loConfigTraspaso._Cambio);
            if (!string.IsNullOrWhiteSpace(lcDocumento)) { _Save(); }
            return lcDocumento;
        }

        /// <summary>
        /// Método que realiza el traspaso del albarán de compra al documento de venta pasado como argumento.
        /// </summary>
        /// <param name="tnTipoDoc">Tipo de documento ALBARAN/TICKET.</param>
        /// <param name="tdFecha">Fecha del documento destino.</param>
        /// <param name="tnDocumentoDestino">Id del tipo de documento de destino.</param>
        /// <param name="toDocumento">Documento de destino</param>
        /// <param name="tlEsNuevo">Indica si el documento destino es nuevo</param>
        /// <param name="tcCliente">Cuenta a la que se quiere traspasar el documento</param>
        /// <param name="tcVendedor">Vendedor al que se quiere traspasar el documento</param>
        /// <param name="tcOperario">Operario al que se le quiere traspasar el documento</param>
        /// <param name="tcObra">Obra a la que se le quiere traspasar el documento</param>
        /// <param name="tlActCoste">Indica si se quieren actualizar los costes a la hora de traspasar las líneas</param>
        /// <param name="tcAlmacen">Almacen al que se quiere traspasar el documento</param>
        /// <param name="tcFormaPago">Forma de pago a la que se quiere traspasar el documento</param>
        /// <param name="recalcularCambio">Indica si se recalcula el cambio de las líneas del documento destino</param>
        /// <param name="codigoDivisa">Divisa del documento destino cuando es nuevo</param>
        /// <param name="cambioDivisa">Cambio de la divisa del documento destino cuando es nuevo</param>
        /// <returns>La letra y numero del documento generado, o vacío si no se ha podido traspasar</returns>
        private string To_Documento(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, obveVanTPV toDocumento, bool tlEsNuevo, string tcCliente = "", string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = false, string tcAlmacen = "", string tcFormaPago = "", bool recalcularCambio = true, string codigoDivisa = "000", decimal cambioDivisa = 1.0m)
        {
            // Order: destination check, header, currency (new destinations only), lines, rate
            // recalculation, totals, destination save, then this albarán's save so the lines' new
            // sale links are stored. Example result: letter A and number 15 give a space, A, a
            // hyphen, 15 and eight trailing spaces.
            string lcDocumento = "";
            // Raised so that a transferred header does not turn this albarán read-only when it is
            // saved below.
            _SoloLecturaTraspasado = true;

            // For destination id 2, an entry in _Asi marks the sale albarán as invoiced, and the
            // transfer stops before anything is copied.
            if (tnDocumentoDestino == 2 && !string.IsNullOrWhiteSpace(toDocumento._Asi))
            {
                _MessageBox("El albarán al que desea traspasar el albarán de compra está facturado." + Environment.NewLine
                    + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                toDocumento = null;
                _SoloLecturaTraspasado = false;
                return "";
            }

            // A failed header or line step abandons the destination and returns empty, without
            // saving either document.
            if (!To_Documento_Cabecera_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlEsNuevo, tcCliente, tcVendedor, tcOperario, tcObra, tlActCoste, tcAlmacen, tcFormaPago))
            {
                toDocumento._Abandonar_Documento(false, false);
                return "";
            }

            if (tlEsNuevo)
            {
                // Only a new destination takes the currency and rate passed in; an existing one
                // keeps its own.
                toDocumento._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
            }

            if (!To_Documento_Lineas_Destino(tnTipoDoc, tdFecha, tnDocumentoDestino, toDocumento, tlActCoste))
            {
                toDocumento._Abandonar_Documento(false, false);
                return "";
            }

            if (recalcularCambio)
            {
                // For an existing destination, the negated tlEsNuevo tells the rate recalculation
                // that the document was not new.
                toDocumento._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);
            }

            toDocumento._Totalizar();
            if (toDocumento._Save())
            {
                if (!_Save())
                {
                    _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    lcDocumento = toDocumento._Letra.ToString().PadLeft(2, ' ') + "-" + toDocumento._Numero.ToString().PadRight(10, ' ');
                }
            }

            // The destination is destroyed whether or not its save succeeded. When it fails, this
            // albarán is not saved and its line links stay only in memory.
            toDocumento._Destroy();
            _Solo_Lectura_disabled = false;
            return lcDocumento;
        }

        /// <summary>
        /// Método que realiza el traspaso de la cabecera del albarán de compra al de venta pasado como argumento.
        /// </summary>
        /// <param name="tnTipoDoc">Tipo de documento ALBARAN/TICKET.</param>
        /// <param name="tdFecha">Fecha del documento destino.</param>
        /// <param name="tnDocumentoDestino">Id del tipo de documento de destino.</param>
        /// <param name="toDocumento">Documento de destino</param>
        /// <param name="tlEsNuevo">Indica si el documento destino es nuevo</param>
        /// <param name="tcCliente">Cuenta a la que se quiere traspasar el documento</param>
        /// <param name="tcVendedor">Vendedor al que se quiere traspasar el documento</param>
        /// <param name="tcOperario">Operario al que se le quiere traspasar el documento</param>
        /// <param name="tcObra">Obra a la que se le quiere traspasar el documento</param>
        /// <param name="tlActCoste">Indica si se quieren actualizar los costes a la hora de traspasar las líneas</param>
        /// <param name="tcAlmacen">Almacen al que se quiere traspasar el documento</param>
        /// <param name="tcFormaPago">Forma de pago a la que se quiere traspasar el documento</param>
        /// <returns>Devuelve true si se ha traspasado la cabecera y false en caso contrario</returns>
        private bool To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, obveVanTPV toDocumento, bool tlEsNuevo, string tcCliente = "", string tcVendedor = "", string tcOperario = "", string tcObra = "", bool tlActCoste = true, string tcAlmacen = "", string tcFormaPago = "")
        {
            // The date is cut to midnight, and a closed month stops the transfer. For tickets, a
            // non-cash client is swapped for wc_CliVarios, and cash clients get their stored cash
            // details copied. An existing destination only has blank fields filled; a new one has
            // its fields overwritten and fails if the client ends up blank.
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            /* Miramos la fecha por si llega vacía */
            if (DBNull.Value.Equals(tdFecha))
            {
                tdFecha = DateTime.Today;
            }

            /* fecha sin horas */
            if (tdFecha.TimeOfDay.TotalSeconds > 0)
            {
                tdFecha = tdFecha.Date;
            }

            /* Si el mes está cerrado no podemos guardar nada */
            if (functions.FUNCTIONS._Comprovar_Mes_Cerrado(tdFecha))
            {
                functions.FUNCTIONS._MessageBox("El mes en el que desea realizar el albarán está cerrado." + Environment.NewLine
                + "No se puede traspasar a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                toDocumento = null;
                _Solo_Lectura_disabled = false;
                return false;
            }

            /* Miramos que el cliente no sea actual del albarán de venta es contado y la opción de menú no sea la del tpv */
            Cliente loClienteActual = new Cliente("");
            
            /* Cargamos los datos del cliente*/
            Cliente loCliente = new Cliente(tcCliente);

            //si el cliente que se quiere traspasar a ticket no es al contado, se cambiará automáticamente por el cliente al contado
            if (tnTipoDoc == 1 && !loCliente._Es_Contado())
            {
                functions.FUNCTIONS._MessageBox("Se está traspasando a ticket un cliente que no es al contado." + Environment.NewLine + "Se cambiará el cliente automáticamente por el cliente al contado.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                tcCliente = EW_GLOBAL._GetVariable("wc_CliVarios").ToString();
                loCliente._Codigo = tcCliente;
            }

            if (loCliente._Es_Contado()) 
            {
                // The cash data is loaded as kind 2 and, if it exists, cloned as kind 1 onto the
                // destination and saved.
                ewDatosContado loContado = new ewDatosContado(toDocumento, 2);
                loContado._Load();
                if (loContado._Existe) { loContado._Clonar(toDocumento, 1)._Save(); }
            }

            loCliente = null;

            // Only blank fields of an existing destination are filled, so values already there are
            // kept. Obra is filled only with wl_obra, and operario only when operarios are
            // enabled.
            if (!tlEsNuevo)
            {
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente) && !string.IsNullOrWhiteSpace(tcCliente))
                {
                    toDocumento._Cabecera._Cliente = tcCliente;
                }

                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Almacen) && !string.IsNullOrWhiteSpace(tcAlmacen))
                {
                    toDocumento._Cabecera._Almacen = tcAlmacen;
                }
                if (llObra && string.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra))
                {
                    toDocumento._Cabecera._Obra = tcObra;
                }
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago))
                {
                    toDocumento._Cabecera._FormaPago = tcFormaPago;
                }

                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor) && !string.IsNullOrWhiteSpace(tcVendedor))
                {
                    toDocumento._Cabecera._Vendedor = tcVendedor;
                }

                if (_llOperario && string.IsNullOrWhiteSpace(toDocumento._Cabecera._Operario) && !string.IsNullOrWhiteSpace(tcOperario))
                {
                    toDocumento._Cabecera._Operario = tcOperario;
                }
            }
            else
            {
                toDocumento._Cabecera._Fecha = tdFecha;
                // The error is cleared before the client is assigned, so any text afterwards comes
                // from that assignment and is shown.
                toDocumento._Mensaje_Error = "";

                toDocumento._Cabecera._Cliente = tcCliente;

                if (!string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                {
                    functions.FUNCTIONS._MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                }

                // If the client field is still blank after the assignment, the transfer stops
                // here.
                if (string.IsNullOrWhiteSpace(toDocumento._Cabecera._Cliente))
                {
                    toDocumento = null;
                    _Solo_Lectura_disabled = false;
                    return false;
                }

                if (llObra && string.IsNullOrWhiteSpace(toDocumento._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra))
                {
                    toDocumento._Cabecera._Obra = tcObra;
                }

                toDocumento._Cabecera._FormaPago = tcFormaPago;
                toDocumento._Cabecera._Almacen = tcAlmacen;
                toDocumento._Cabecera._Vendedor = tcVendedor;
                // The operario is also copied when wc_cajatpv is set, even with operarios
                // disabled.
                if (_llOperario || !string.IsNullOrWhiteSpace((Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))).Trim()))
                {
                    toDocumento._Cabecera._Operario = tcOperario;
                }
            }

            if (tlEsNuevo)
            {
                // Observations are copied only into a new destination.
                toDocumento._Cabecera._Observacio = this._Cabecera._Observacio;
            }

            return true;

        }

        /// <summary>
        /// Método para realizar el traspaso de una única línea del albarán de compra al de venta.
        /// </summary>
        /// <param name="tnTipoDoc">Tipo de documento ALBARAN/TICKET.</param>
        /// <param name="tdFecha">Fecha del documento destino.</param>
        /// <param name="tnDocumentoDestino">Id del tipo de documento de destino.</param>
        /// <param name="toDocumento">Documento de destino</param>
        /// <param name="tlActCoste">Indica si se quieren actualizar los costes a la hora de traspasar las líneas</param>
        /// <returns>Devuelve true si se traspasa la línea o false en caso contrario</returns>
        private bool To_Documento_Lineas_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, obveVanTPV toDocumento, bool tlActCoste = true)
        {
            obveVanLinTPV loLineaVen = null;
            // Walks every line and reports progress to the observers. Only lines not yet linked to
            // a sale albarán and flagged _TraspasarLinea are copied, and the method returns true
            // in every case. tdtAsiEscandal is shared by all lines, so components of one
            // escandallo get the same new id.
            Dictionary<string, string> tdtAsiEscandal = new Dictionary<string, string>(); //We note asi in other table for escandallo links

            //Vamos a buscar todas la líneas para traspasar a albarán.
            int lnProgres = 0;
            int lnCorrelativo = 0;
            // Per-line step in whole percent, using integer division: 3 lines give 33, so progress
            // reads 33, 66, 99. No lines give 0.
            decimal lnTotaldocs = (decimal)(this._Lineas.Count > 0 ? (100) / this._Lineas.Count : 0);

            this._lisObservadores.ForEach(loEle => { loEle.OnStart(); }); //Inicializamos el observador
            for (int lnLinea = 0; lnLinea < (this._Lineas.Count); ++lnLinea)
            {
                lnCorrelativo = lnCorrelativo + 1;
                lnProgres = Convert.ToInt32((lnCorrelativo * lnTotaldocs));
                this._lisObservadores.ForEach(loEle => { loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")); });

                if (string.IsNullOrWhiteSpace(this._Lineas[lnLinea]._AlbaranVenta) && this._Lineas[lnLinea]._TraspasarLinea)
                {
                    loLineaVen = LineaConvertirEnVenta(this._Lineas[lnLinea], toDocumento, ref tdtAsiEscandal);
                    // The origin link on the sale line is doc 4 with this albarán's number and
                    // line, the values that Cambio_Proveedor_Referpro and
                    // _Buscar_Documentos_Venta_Lineas match on.
                    loLineaVen._Doc = 4;
                    loLineaVen._Doc_Num = this._Lineas[lnLinea]._Numero;
                    loLineaVen._Doc_Lin = this._Lineas[lnLinea]._Linea;
                    loLineaVen._Proveedor = this._Lineas[lnLinea]._Proveedor;

                    //Se utiliza el "provisional" traspaso extendido para cuando en el documento main se haga una única implementación y funcione
                    IDocVentaLin loLin = loLineaVen;
                    this._Lineas[lnLinea].__Traspaso_Extendido_Compras(loLin, this._Lineas[lnLinea]._Traspasar_Extensiones);

                    if (tlActCoste && !string.IsNullOrWhiteSpace(loLineaVen._Articulo))
                    {
                        loLineaVen._Recalcular_Coste();
                    }
                    // Marking the source line with the destination letter and number and clearing
                    // _TraspasarLinea stops a second run from copying it again. These changes are
                    // stored only when To_Documento saves this albarán.
                    _Lineas[lnLinea]._AlbaranVenta = loLineaVen._Letra + loLineaVen._Numero;
                    _Lineas[lnLinea]._Cliente = loLineaVen._Cliente;
                    _Lineas[lnLinea]._TraspasarLinea = false;
                }
            }
            loLineaVen = null;
            this._lisObservadores.ForEach(loEle => { loEle.OnCompleted(); });
            return true;
        }

        /// <summary>
        /// Método que realiza el traspaso de una línea del albarán de compras al de ventas.
        /// </summary>
        /// <param name="toLineaOrigen">Línea del albarán de compra</param>
        /// <param name="toDocumento">Documento de ventas destino</param>
        /// <param name="tdtAsiEscandal">Diccionario que asocia el AsiEscandal de la línea del documento de compra con el del documento de venta</param>
        /// <returns>Devuelve la línea del albarán de venta</returns>
        private obveVanLinTPV LineaConvertirEnVenta(ewDocCompraLinALBARAN toLineaOrigen, obveVanTPV toDocumento, ref Dictionary<string, string> tdtAsiEscandal)
        {
            // Two paths: an article line is added through _AddLinea with a clone of the article
            // whose IVA relation points at the client, and a free-text line gets an empty line
            // filled in by hand. Both pass through TratamientoLineasEscandallo before the line is
            // returned.
            obveVanLinTPV loLineaVenta = null;

            if (!string.IsNullOrWhiteSpace(toLineaOrigen._Articulo))
            {
                //Fijamos la talla y el color en el objeto artículo de la línea origen
                if (!string.IsNullOrWhiteSpace(toLineaOrigen._Talla) || !string.IsNullOrWhiteSpace(toLineaOrigen._Color))
                {
                    (toLineaOrigen._oArticulo as Articulo)._Talla = toLineaOrigen._Talla;
                    (toLineaOrigen._oArticulo as Articulo)._Color = toLineaOrigen._Color;
                }

                obveVanLinTPV loLinRegalo = null;
                // If the origin line belongs to an escandallo and the last destination line has
                // REG in its escandal, that line is remembered so it can be moved after the new
                // one.
                if (toDocumento._Lineas.Count > 0
                    && (!string.IsNullOrWhiteSpace(toLineaOrigen._Escandal)
                        && toDocumento._Lineas[toDocumento._Lineas.Count - 1]._Escandal.Contains("REG")
                       ))
                {
                    loLinRegalo = toDocumento._Lineas[toDocumento._Lineas.Count - 1];
                }

                Articulo loArticulo = toLineaOrigen._oArticulo._Clonar();
                loArticulo._TipoIVACuentaRel = toDocumento._Cabecera._oCliente;
                // With boxes, the line is added with 0 units, and boxes, units and weight are then
                // set inside _Traspasando before a full recalculation. Without boxes, the units go
                // straight into _AddLinea.
                loLineaVenta = toDocumento._AddLinea(loArticulo, -1, toLineaOrigen._Cajas != 0 ? 0 : toLineaOrigen._Unidades, 0, toLineaOrigen._Peso, "", 0, 4);
                if (toLineaOrigen._Cajas != 0)
                {//Cajas
                    loLineaVenta._Traspasando = true;
                    loLineaVenta._Cajas = toLineaOrigen._Cajas;
                    loLineaVenta._Unidades = toLineaOrigen._Unidades;
                    loLineaVenta._Peso = toLineaOrigen._Peso;
                    loLineaVenta._Traspasando = false;
                    loLineaVenta._Recalcular_Lineas(true);
                }
                loLineaVenta._Definicion = toLineaOrigen._Definicion;
                // An escandallo component without an IVA type is copied with no IVA and a price of
                // 0.
                if (!string.IsNullOrWhiteSpace(toLineaOrigen._Escandal) && string.IsNullOrWhiteSpace(toLineaOrigen._TipoIva))
                {
                    loLineaVenta._TipoIva = string.Empty;
                    loLineaVenta._Precio = 0.0m;
                }

                TratamientoLineasEscandallo(toDocumento, toLineaOrigen, loLineaVenta, ref tdtAsiEscandal);
                // The remembered line is moved only if its escandal equals the new line's once the
                // LIN, REG, AMP and TYC markers are removed. Its linia then becomes the current
                // last line plus one.
                if (loLinRegalo != null
                    && loLinRegalo._Escandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim() ==
                       loLineaVenta._Escandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim())
                {
                    //Reordeamos el "linia" para que quede detrás del último que se ha añadido                    
                    loLinRegalo._Linea = toDocumento._Lineas[toDocumento._Lineas.Count - 1]._Linea + 1;
                }
            }
            else
            {
                loLineaVenta = toDocumento._AddLinea(-1);
                // _Traspasando wraps the direct assignments, and _Recalcular_Lineas recomputes the
                // line once the escandallo link is set.
                loLineaVenta._Traspasando = true;
                loLineaVenta._Definicion = toLineaOrigen._Definicion;
                loLineaVenta._Unidades = toLineaOrigen._Unidades;
                loLineaVenta._Coste = toLineaOrigen._Coste;
                loLineaVenta._TipoIva = toLineaOrigen._TipoIva;
                loLineaVenta._Traspasando = false;
                TratamientoLineasEscandallo(toDocumento, toLineaOrigen, loLineaVenta, ref tdtAsiEscandal);
                loLineaVenta._Recalcular_Lineas(true);
            }
            return loLineaVenta;
        }

        /// <summary>
        /// Método que trata las líneas de tipo escandallo del traspaso de albarán de compras a ventas.
        /// </summary>
        /// <param name="toDocumento">Documento de venta destino</param>
        /// <param name="toLineaOrigen">Línea del albarán de compra que estamos tratando</param>
        /// <param name="toLinDestino">Línea del albarán de venta que se está generando</param>
        /// <param name="tdtAsiEscandal">Diccionario que asocia el AsiEscandal de la línea del documento de compra con el del documento de venta</param>
        private void TratamientoLineasEscandallo(obveVanTPV toDocumento, ewDocCompraLinALBARAN toLineaOrigen, obveVanLinTPV toLinDestino, ref Dictionary<string, string> tdtAsiEscandal)
        {
            //Si el escandallo viene de un línia qeu ya existe lo metemos igualmente con un nuevo "asiescandal." Lo eliminamos de la lidta de lines que ya existen.
            string lcEscandalDestino = string.Empty;
            // Acts only for origin lines in an escandallo. If _AddLinea already gave the
            // destination line an escandal code, the other destination lines sharing that base
            // code are deleted, except REG lines (and AMP lines when wl_amdefcom or wl_ampven is
            // on and _llAmDefCom is off). The collected lines are then given the new id.
            string lcEscandalOrigen = string.Empty;

            if (!string.IsNullOrWhiteSpace(toLineaOrigen._Escandal))
            {
                List<IDocVentaLin> loLineasEscandallo = new List<IDocVentaLin>();
                if (!string.IsNullOrWhiteSpace(toLinDestino._Escandal))
                {
                    // The base code is the escandal with LIN, REG, AMP and TYC removed and
                    // trimmed. Destination lines whose escandal contains it are treated as the
                    // same group.
                    lcEscandalDestino = toLinDestino._Escandal.Replace("LIN", "").Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim();
                    loLineasEscandallo = toDocumento._Lineas.Where(lnLin => !string.IsNullOrWhiteSpace( lnLin._Escandal) && lnLin._Escandal.Contains(lcEscandalDestino) && lnLin._Linea != toLinDestino._Linea).ToList().ConvertAll(lnLin => (IDocVentaLin)lnLin);

                    if ((Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_amdefcom")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"))) && !_llAmDefCom)
                    {
                        loLineasEscandallo.Where(lin => lin._Linea != toLinDestino._Linea && !lin._Escandal.Contains(lcEscandalDestino + "REG") && !lin._Escandal.Contains(lcEscandalDestino + "AMP"))
                                      .ToList()
                                      .ForEach(lin => lin._Delete(false, false, false));
                    }
                    else
                    {
                        loLineasEscandallo.Where(lin => lin._Linea != toLinDestino._Linea && !lin._Escandal.Contains(lcEscandalDestino + "REG"))
                                      .ToList()
                                      .ForEach(lin => lin._Delete(false, false, false));
                    }
                    
                }
                // The origin base removes LIN, AMP and TYC but not REG. It is the key used in
                // tdtAsiEscandal.
                lcEscandalOrigen = toLineaOrigen._Escandal.Replace("LIN", "").Replace("AMP", "").Replace("TYC", "").Trim();
                string lcAsiEscandal = string.Empty;
                //Si el escandallo es nuevo. Se borra el asiescandal que viene del origen y se pone el correspondiente
                //Si no es nuevo y ya existe el el DocDestino la línea se convierte en igual que el documento destino y no debería hacer nada. Pdte siguiente look up.
                if (string.IsNullOrWhiteSpace(toLinDestino._Escandal))
                {
                    //Look up en si existe la linea en el diccionario
                    if (!tdtAsiEscandal.ContainsKey(lcEscandalOrigen))
                    {
                        lcAsiEscandal = string.Empty;
                    }
                    else { lcAsiEscandal = tdtAsiEscandal[lcEscandalOrigen]; }
                }
                else
                {
                    // For a destination line with a code, the first line of an origin base creates
                    // and maps a new 14-character id, and later lines of that base reuse it.
                    // Example: base K is first seen, so K maps to N; a later line with base K also
                    // gets N.
                    string lcAsiNuevo = functions.FUNCTIONS._Random_Asi(14, '0');
                    //Look If the escandallo of the origin exists as known.
                    if (!tdtAsiEscandal.ContainsKey(lcEscandalOrigen))
                    {
                        tdtAsiEscandal.Add(lcEscandalOrigen, lcAsiNuevo);
                    }
                    lcAsiEscandal = tdtAsiEscandal[lcEscandalOrigen];
                }

                //Escandallo origen det_asi_escandall -> origen
                toLinDestino._Escandal = (string.IsNullOrWhiteSpace(lcAsiEscandal)) ? lcAsiEscandal : toLineaOrigen._Escandal.Replace(lcEscandalOrigen, lcAsiEscandal);

                //Si se modifica alguna en an y bn o re se actualiza la relación.
                if (!string.IsNullOrWhiteSpace(lcEscandalDestino) && loLineasEscandallo.Count > 0)
                {
                    loLineasEscandallo.ForEach(lin => lin._Escandal = lin._Escandal.Replace(lcEscandalDestino, lcAsiEscandal));
                }

            }
        }
        #endregion
    }
}
