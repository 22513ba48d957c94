/*
 * Handles purchase proposals on top of the generic purchase-document base.
 * Inicializar_Constructor_ewDocCompra points it at the C_PRECOM/D_PRECOM tables. The header and
 * line saves write proposal-only columns to those tables through _cCondicionConsulta, which must
 * already be set. _To_Pedido and _To_Albaran read a ConfiguracionTraspasoCompra from a parameter
 * dictionary, create or check the destination document, and hand everything to To_Documento. The
 * delete checks, the transfer checks and _Es_Valido decide when a proposal may be removed,
 * transferred or accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPROPUESTA : DocsCompra.ewDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA>, IDocumentoMarcas
    {
        protected override void _Consulta_Load()
        {
            // The base call must run first because it builds _cSql; the appended text starts with
            // a comma and only makes sense after the base select list. The columns set to constant
            // '' or 0 have fixed values for every row, and c.operario is read as encargado while
            // c.codoper is read as operario.
            base._Consulta_Load();
            _cSql += ", '' as factura, 0 as stock_coef,'' as keycopy, c.cancelado, c.nota, c.totalprop as importecab, c.operario as encargado, c.codoper as operario," +
                "d.traspaso, d.servidas, d.cajaserv, '' as fpag, 0 as doc, 0 as doc_lin, '' as doc_num, 0 as doc_unid, 0 as doc_caja " ;
        }

        /// <summary>
        /// The key is the trimmed _lcAny, then the company, then the number trimmed and left-padded
        /// to 10. For example, number "123" becomes seven spaces plus "123". It has to be built the
        /// same way as in _Bloquear_Documento so that both refer to the same PRECOM lock.
        /// </summary>
        protected override void _Comprovar_KeyCopy(string tcEmpresa, string tcNumero, string tcProveedor = "  ")
        {
            _loEnUso._Clave = _lcAny.Trim() + tcEmpresa + tcNumero.Trim().PadLeft(10);
            _loEnUso._Tipo = EnUso.TiposEnUso.PRECOM.ToString();
            _cKeyCopy = _loEnUso._GetKeyCopy();
        }

        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // Nothing is locked or unlocked unless the document is linked to a form and both
            // company and number are non-blank.
            if (_LinkForm && !string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Numero))
            {
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero.Trim().PadLeft(10);
                _loEnUso._Tipo = EnUso.TiposEnUso.PRECOM.ToString();

                // The copy key stored in _lcKeyCopy goes with the lock change so the lock can be
                // matched to this copy of the document.
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }

        protected override void Inicializar_Constructor_ewDocCompra()
        {
            // The table and field names set here are the ones that _Save_Capsalera, _Save_Linea
            // and the lock key work against.
            _cTablaCab = "C_PRECOM";
            _cTablaDatos = "D_PRECOM";
            _cCampoNumero = "PRECOM";
            // Proposals never move stock, so stock updating is switched off.
            _lActualizaStock = false;
            _cReportBase = "PRECOM";
            _cFormImp = "IMP_PROPC";
            _cReportTitlePreview = "Propuesta de compra";
            // The base initialisation runs after these assignments, so anything it does with these
            // fields sees the proposal values.
            base.Inicializar_Constructor_ewDocCompra();
        }

        protected internal override bool _Save_Capsalera(bool tlForzar = false)
        {
            // When the document is read-only and that restriction has not been lifted, the method
            // returns true without writing, so callers treat the save as successful. _Delete lifts
            // it for cancelled proposals.
            if (!_Solo_Lectura_disabled && _Solo_Lectura)
                return true;

            // The base header save must succeed before the proposal-only columns are written, and
            // a failure there stops the whole save.
            if (!base._Save_Capsalera(tlForzar))
                return false;

            // Without a where condition the extra update is skipped, and the method still reports
            // success.
            if (!string.IsNullOrWhiteSpace(_cCondicionConsulta))
            {
                if (_eInsertUpdateCabecera == eTipoActualizacionDocumento.Insert || _eInsertUpdateCabecera == eTipoActualizacionDocumento.Update)
                {
                    // The column mapping mirrors the aliases in _Consulta_Load: TOTALPROP holds
                    // _Importe, OPERARIO holds _Encargado and CODOPER holds _Operario. MODIFIED is
                    // stamped with the current time.
                    if (!DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaCab) + " Set " +
                        "NOTA = " + DB.SQLString(_Cabecera._Nota) + ", " +
                        "TOTALPROP = " + DB.SQLString(_Cabecera._Importe) + ", " +
                        "OPERARIO = " + DB.SQLString(_Cabecera._Encargado) + ", " +
                        "CODOPER = " + DB.SQLString(_Cabecera._Operario) + ", " +
                        "CANCELADO = " + DB.SQLString(_Cabecera._Cancelado) + ", " +
                        "TRASPEJER = " + DB.SQLString(_Cabecera._TraspasadoEjercicio) + ", " +
                        "MODIFIED = " + DB.SQLString(DateTime.Now) + "  Where " + _cCondicionConsulta))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the transfer and served-quantity fields of one proposal line, found by its _Linea
        /// value inside the current document. It returns false, without touching the database, when
        /// no document condition is set.
        /// </summary>
        protected internal bool _Save_Linea(ewDocCompraLinPROPUESTA toLineaPed)
        {
            if (string.IsNullOrWhiteSpace(_cCondicionConsulta))
                return false;

            return DB.SQLExec("Update " + DB.SQLDatabase("GESTION", _cTablaDatos) + " Set " +
                "traspaso = " + DB.SQLString(toLineaPed._Traspaso) + ", " +
                "servidas = " + DB.SQLString(toLineaPed._Servidas) + ", " +
                "cajaserv = " + DB.SQLString(toLineaPed._CajaServ) + ", " +
                "MODIFIED = " + DB.SQLString(DateTime.Now) + "  Where " + _cCondicionConsulta + "and linia = " + DB.SQLString(toLineaPed._Linea));
        }

        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            // The checks run in order, and the first one that fails blocks the delete.
            bool lReturn = true;

            // Being transferred to another fiscal year blocks deletion; the message, if any, comes
            // from that helper.
            if (_Comprobaciones_Antes_Delete_Documento_Traspasado_Ejercicio() == true)
                lReturn = false;
            else if (_Cabecera._Traspasado)
            {
                _MessageBox("El documento está traspasado. " + Environment.NewLine + "No se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                lReturn = false;
            }
            else
            {
                // liItem is the 1-based position of the line, passed along with its line number.
                // The loop stops at the first line for which _Buscar_Documento_Linea returns true.
                int liItem = 1;
                foreach (ewDocCompraLinPROPUESTA loLin in _Lineas)
                {
                    if (loLin._Buscar_Documento_Linea(loLin._Linea, liItem))
                    {
                        lReturn = false;
                        break;
                    }
                    liItem++;
                }
            }

            // Because of the short-circuit &&, the base checks, including any delete confirmation
            // they show, run only when every proposal-specific check passed.
            lReturn = lReturn && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
            return lReturn;
        }

        /// <summary>
        /// Transfers the proposal into a purchase order and returns whatever To_Documento returns,
        /// or "" when the destination cannot be created or is read-only. The order reference is the
        /// proposal note and the sales operator is the proposal's _Encargado.
        /// </summary>
        public string _To_Pedido(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            string lcProveedor = "", lcOperario = "", lcObra = "", lcFormaPago = "", lcAlmacen = "", lcReferencia = "", lcOperarioVenta = "", lcNumero = "";

            ConfiguracionTraspasoCompra loConfig = new ConfiguracionTraspasoCompra(toParam);

            ldFecha = loConfig._Fecha;
            lcAlmacen = loConfig._Almacen;
            lcProveedor = loConfig._Proveedor;
            lcOperario = loConfig._Operario;
            lcObra = loConfig._Obra;
            lcFormaPago = loConfig._FormaPago;
            lcNumero = loConfig._Numero;
            ewDocCompraPEDIDO loDocPed = (ewDocCompraPEDIDO)loConfig._DocumentoDestino;
            lcOperarioVenta = _Cabecera._Encargado;
            lcReferencia = _Cabecera._Nota;

            // When no warehouse is configured, the global wc_almacen value is used.
            if (string.IsNullOrWhiteSpace(lcAlmacen))
                lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));

            // When no payment method is given, it comes from the supplier's fpag field.
            if (string.IsNullOrWhiteSpace(lcFormaPago))
                lcFormaPago = Convert.ToString(new Proveedor() { _Codigo = lcProveedor }._Campo("fpag"));

            bool llDocNuevo = false;
            bool llReturn = true;

            // When no destination was passed, a new order is created with an empty supplier, and
            // the outcome of _New decides whether to continue. An existing destination is only
            // accepted if it is not read-only.
            if (loDocPed == null)
            {
                loDocPed = new ewDocCompraPEDIDO();
                llReturn = loDocPed._New(this._Empresa, lcNumero, "");
                llDocNuevo = true;
            }
            else
                llReturn = !loDocPed._Solo_Lectura;

            if (!llReturn)
            {
                _MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar pedidos de compra.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return "";
            }

            // Passes 1 as the first argument, together with the proposal note as the reference.
            return this.To_Documento(1, ldFecha, loDocPed, llDocNuevo, lcProveedor, lcOperario, lcObra, lcAlmacen, lcFormaPago, lcOperarioVenta, lcReferencia, loConfig._ActualizarCambio, loConfig._Divisa, loConfig._Cambio);
        }

        /// <summary>
        /// Does the same as _To_Pedido but targets a delivery note. Here there is no warehouse or
        /// payment-method fallback, a new document is created with the supplier code, and the
        /// reference is left empty.
        /// </summary>
        public string _To_Albaran(Dictionary<string, object> toParam)
        {
            DateTime ldFecha;
            string lcProveedor = "", lcOperario = "", lcObra = "", lcFormaPago = "", lcAlmacen = "", lcOperarioVenta = "", lcNumero = "";

            ConfiguracionTraspasoCompra loConfig = new ConfiguracionTraspasoCompra(toParam);

            ldFecha = loConfig._Fecha;
            lcAlmacen = loConfig._Almacen;
            lcProveedor = loConfig._Proveedor;
            lcOperario = loConfig._Operario;
            lcObra = loConfig._Obra;
            lcFormaPago = loConfig._FormaPago;
            lcNumero = loConfig._Numero;
            ewDocCompraALBARAN loDocAlb = (ewDocCompraALBARAN)loConfig._DocumentoDestino;
            lcOperarioVenta = _Cabecera._Encargado;

            bool llDocNuevo = false;
            bool llReturn = true;

            if (loDocAlb == null)
            {
                loDocAlb = new ewDocCompraALBARAN();
                llReturn = loDocAlb._New(this._Empresa, lcNumero, lcProveedor);
                llDocNuevo = true;
            }
            else
                llReturn = !loDocAlb._Solo_Lectura;

            if (!llReturn)
            {
                _MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura." + Environment.NewLine + "No se permite crear/modificar albaranes de compra.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return "";
            }

            // Passes 2 as the first argument and an empty reference.
            return To_Documento(2, ldFecha, loDocAlb, llDocNuevo, lcProveedor, lcOperario, lcObra, lcAlmacen, lcFormaPago, lcOperarioVenta, "", loConfig._ActualizarCambio, loConfig._Divisa, loConfig._Cambio);
        }

        public override Dictionary<string, object> _Traspaso_DocDestino_Validaciones_Previas()
        {
            Dictionary<string, object> loReturn = new Dictionary<string, object>();
            loReturn.Add("ok", true);
            loReturn.Add("mensajeerror", "");

            // The dictionary built above is replaced by the base result. That result must contain
            // an "ok" key, otherwise the indexer throws KeyNotFoundException.
            loReturn = base._Traspaso_DocDestino_Validaciones_Previas();
            if (!Convert.ToBoolean(loReturn["ok"]))
                return loReturn;

            // The read-only check comes before the cancelled check, so only the first reason that
            // fails is reported.
            if (this._Solo_Lectura)
            {
                loReturn["ok"] = false;
                loReturn["mensajeerror"] = "El usuario activo tiene el acceso a esta pantalla restringido a solo lectura.";
                return loReturn;
            }
            else if (this._Cabecera._Cancelado)
            {
                loReturn["ok"] = false;
                loReturn["mensajeerror"] = "La propuesta de compra está marcada como cancelada.";
                return loReturn;
            }

            return loReturn;
        }

        public override ConfiguradorTraspasoAlbaran _Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso teDestinoTraspaso = ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran)
        {
            // wl_TraspCom sets the default for both "transfer all units" and "transfer all
            // comments".
            bool llControlObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            bool llValorTraspasarTodosComentariosUnds = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TraspCom"));

            ConfiguradorTraspasoAlbaran loReturn = new ConfiguradorTraspasoAlbaran();

            loReturn._Control_Vendedor = false;
            loReturn._Control_Obra = llControlObra;
            loReturn._Control_Operario = this._llOperario;
            loReturn._Control_TraspasarTodasUnidades = true;
            loReturn._Valor_Control_TraspasarTodasUnidades = llValorTraspasarTodosComentariosUnds;
            loReturn._Control_TraspasarTodosComentarios = true;
            loReturn._Valor_Control_TraspasarTodosComentarios = llValorTraspasarTodosComentariosUnds;
            loReturn._Control_InsertarComentarioDocumento = false;
            loReturn._Texto_InsertarComentarioDocumento = "";
            loReturn._Control_InsertarReferencia = false;
            loReturn._Texto_InsertarReferencia = "";
            loReturn._Control_ActCoste = false;
            loReturn._Control_Aplicar_Caja_Activa = false;
            loReturn._Control_Letra_Documento_Origen = false;
            // Both a delivery note and a purchase order are offered as destinations.
            loReturn._Documentos_Destino = new List<ConfiguradorTraspasoAlbaran._DestinosTraspaso>() { ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran, ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido };
            loReturn._Control_TraspSoloUnidStock = false;
            loReturn._Valor_Control_TraspSoloUnidStock = false;

            loReturn._NombreCuenta = "Proveedor";
            loReturn._NombreDocOrigen = "Propuesta";

            // A delivery note requires warehouse and payment method and allows conversion to a
            // sale. An order requires no fields and has no payment-method control. Any other
            // destination value leaves these settings at their defaults.
            switch (teDestinoTraspaso)
            {
                case ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran:
                    loReturn._Control_FormaPago = true;
                    loReturn._Control_Almacen = true;
                    loReturn._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() { ConfiguradorTraspasoAlbaran._CamposObligDocDestino.almacen, ConfiguradorTraspasoAlbaran._CamposObligDocDestino.formapago };
                    loReturn._Control_Convertir_En_Venta = true;
                    break;
                case ConfiguradorTraspasoAlbaran._DestinosTraspaso.pedido:
                    loReturn._Control_FormaPago = false;
                    loReturn._Control_Almacen = true;
                    loReturn._CamposOblig_DocDestino = new List<ConfiguradorTraspasoAlbaran._CamposObligDocDestino>() { };
                    loReturn._Control_Convertir_En_Venta = false;
                    break;
            }

            return loReturn;
        }

        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            // The base validation always receives false, whatever tlAbandonaDocumento holds. The
            // operator check only runs when the base validation passed and operator control
            // (_llOperario) is on.
            bool llReturn = base._Es_Valido(false);

            if (llReturn && this._llOperario && string.IsNullOrWhiteSpace(this._Cabecera._Operario))
            {
                _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return llReturn;
        }

        public override bool _Delete()
        {
            // For cancelled proposals the read-only restriction is lifted only while the base
            // delete runs, and restored as soon as it returns.
            if (_Cabecera._Cancelado)
                _Solo_Lectura_disabled = true;

            bool llReturn = base._Delete();

            if (_Cabecera._Cancelado)
                _Solo_Lectura_disabled = false;

            return llReturn;
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                // The print helper is created lazily on first access, with this document passed to
                // its constructor. The getter casts to DocPrintCompraPropuesta, so assigning any
                // other IDocPrint type makes the next get throw InvalidCastException.
                if (_oDocPrint == null)
                    _oDocPrint = (DocPrintCompraPropuesta)Activator.CreateInstance(typeof(DocPrintCompraPropuesta), this);
                return (DocPrintCompraPropuesta)_oDocPrint;
            }
            set { _oDocPrint = value; }
        }
    }
}
