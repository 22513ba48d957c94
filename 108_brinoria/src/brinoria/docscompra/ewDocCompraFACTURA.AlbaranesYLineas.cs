/*
 * Handles the delivery notes included in a purchase invoice and the invoice lines they produce,
 * together with header loading, validation, locking and add-on hooks. `_AddCompra` queries a
 * delivery note and checks it against the invoice. It then loads the header from the first note,
 * adds its lines, and registers a read-only copy of the note in `_dicAlbaranes` under its trimmed
 * number. `_RemoveCompra` reverses this by deleting the note's lines and carriage, recalculating
 * totals, and deleting the invoice once no lines remain. `_lAddAlbaranes` freezes the read-only
 * state during batch additions. `EsFacturaEjercicioAnterior` must run before
 * `DesmarcarFacturaEjercicioAnterior`, because it sets the flag the second one reads.
 */
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.docscompra {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Dynamic;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.articulo;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.functions;
    using brinoria.interficies;
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, IDocumentoMarcas, IGridPlanesAnaliticos {
        #region Constructores

        #region Funciones necesarias para inicializar las propiedades unicas de cabecera y de pie de la factura y obligatorias para el buen funcionamiento de toda la clase
        /// <summary>
        /// Reads the printed flag from the stored invoice header matching company, number and
        /// supplier. `_Cabecera._Proveedor` must already be loaded; if the query fails or finds no
        /// row, `_Impreso` keeps its previous value.
        /// </summary>
        private void LoadPropiedadesAdicionales() {
            DataTable dt = new DataTable();
            if (DB.SQLExec("SELECT empresa, numero, impreso FROM " + DB.SQLDatabase("GESTION", "C_FACTUCOM") + "  WHERE empresa= " + DB.SQLString(_Empresa) + " AND numero    = " + DB.SQLString(_Numero) + " AND proveedor = " + DB.SQLString(_Cabecera._Proveedor) + " ", ref dt) && dt.Rows.Count > 0)
                _Cabecera._Impreso = Convert.ToBoolean(dt.Rows[0]["impreso"]);

        }

        /// <summary>
        /// Sets the header's IVA order and entry date from the accounting entry. With no entry, or
        /// entry number 0, the order is 0 and the date null. With an entry that has at least one
        /// supported-IVA line, both come from that line. Otherwise the order is 0 and the entry's
        /// own date is used.
        /// </summary>
        private void LoadCamposIVA() {
            if (_oAsiento != null && _oAsiento._Numero > 0) {
                bool lHayDatosIVA = false;
                if (_oAsiento._LineasIVA != null && _oAsiento._LineasIVA.Count > 0) {
                    // Only supported-IVA lines count here; the first match in collection order
                    // supplies both the order and the entry date.
                    IEnumerable<IAsientosDatosIva> ie = _oAsiento._LineasIVA.Where(l => (l._eTipoIVA == eTipoCuenta.IVASoportado));
                    if (ie != null && ie.Count() > 0) {
                        _Cabecera._Orden = ie.FirstOrDefault()._Orden;
                        _Cabecera._Fecha_Asi = ie.FirstOrDefault()._FechaAsi;
                        lHayDatosIVA = true;
                    }
                }

                if (!lHayDatosIVA) {
                    _Cabecera._Orden = 0;
                    _Cabecera._Fecha_Asi = _oAsiento._Fecha;
                }

            } else {
                _Cabecera._Orden = 0;
                _Cabecera._Fecha_Asi = null;
            }
        }

        /// <summary>
        /// Resets the flag first so a true value from an earlier call cannot carry over. The flag
        /// stays false on any early exit: no linked form, no previous-year database, blank table
        /// name, failed query or no matching row.
        /// </summary>
        private void EsFacturaEjercicioAnterior(ref string tcMensaje) {
            _lDesmarcarDocEjercicioAnterior = false;

            if (!_LinkForm)
                return;
            if (!DB._SqlDatabaseGestionExists("GESTION-1"))
                return;

            string lcTablaAjercicioAnterior = DB.SQLDatabase("GESTION-1", _cTablaCab);
            if (string.IsNullOrWhiteSpace(lcTablaAjercicioAnterior))
                return;
            DataTable ldt = new DataTable();
            // Looks in the previous year's header table for this company, invoice number and
            // supplier, but only among rows marked as transferred.
            if (!DB.SQLExec("select * from " + lcTablaAjercicioAnterior + " where " +
                                     "empresa = " + DB.SQLString(_Empresa) +
                                     " and factura = " + DB.SQLString(_Cabecera._Factura) +
                                     "  and proveedor = " + DB.SQLString(_Cabecera._Proveedor) +
                                     " and traspasado = " + DB.SQLTrue(), ref ldt))
                return;
            if (ldt == null || ldt.Rows.Count == 0)
                return;
            // The year in the message is one less than `wc_any`; for example, a value of 20
            // produces "19".
            string lcEjercicioAgueratrarEliminar = Convert.ToString((Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any")) - 1));
            string lcMensaje = "La factura que desea eliminar se traspasó desde un ejercicio anterior, si elimina la factura se desmarcará como traspasado de ejercicio en el ejercicio " + lcEjercicioAgueratrarEliminar + ".";
            // Appends to any text the caller already collected, adding a line break only when that
            // text is not blank.
            tcMensaje = tcMensaje + (string.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + lcMensaje;
            _lDesmarcarDocEjercicioAnterior = true;
        }

        /// <summary>
        /// Acts only after `EsFacturaEjercicioAnterior` has set the flag. It clears both transfer
        /// marks in the previous year's header and stamps `MODIFIED`, matching rows by company and
        /// invoice number. It returns true whatever the update does.
        /// </summary>
        private bool DesmarcarFacturaEjercicioAnterior() {
            if (!_lDesmarcarDocEjercicioAnterior)
                return true;

            DB.SQLExec("update " + DB.SQLDatabase("GESTION-1", _cTablaCab) +
                " set traspasado = " + DB.SQLFalse() +
                " , traspejer = " + DB.SQLFalse() +
                ", MODIFIED = " + DB.SQLString(DateTime.Now) +
                "  where empresa = " + DB.SQLString(_Empresa) +
                " and factura = " + DB.SQLString(_Cabecera._Factura));
            return true;
        }
        /// <summary>
        /// Defaults to today's date with no time part. When a form is linked, the form-aware helper
        /// chooses the date instead.
        /// </summary>
        private void FechaDocumentoNuevo() {
            DateTime dtFecha = DateTime.Now.Date;
            //Si es un documento nuevo
            if (_LinkForm)
                dtFecha = FUNCTIONS._ValidFechaDocumentoNuevo(_FormDocumento);

            _Cabecera._FechaFac = dtFecha;
        }
        #endregion

        #region Funciones específicas de factura.

        /// <summary>
        /// Runs the invoicing hook of every add-on of the invoice extension type, after setting the
        /// before/after stage. The first hook that returns false stops the loop and makes the
        /// result false. An exception is reported and the loop continues. With no add-ons the
        /// result is true.
        /// </summary>
        private Boolean _Addons_Facturar(TipoExecute teBeforeAfter, bool tlRepeticion = false) {
            bool llResult = true;
            if (_Addons.Count <= 0) {
                return true;
            }

            foreach (KeyValuePair<string, dynamic> kvp in _Addons) {
                try {
                    if (kvp.Value is _ExtensionDocCompraDocumentoFactura) {
                        _ExtensionDocCompraDocumentoFactura loExtensionDocCompraDocumento = (_ExtensionDocCompraDocumentoFactura)kvp.Value;
                        loExtensionDocCompraDocumento._eBeforeAfter = teBeforeAfter;
                        llResult = loExtensionDocCompraDocumento._Facturar(tlRepeticion);
                        if (!llResult) {
                            return llResult;
                        }
                    }
                } catch (System.Exception ex) {
                    _Addons_Messagebox(kvp.Key, "Facturar", ex.Message);
                }
            }

            return llResult;
        }

        /// <summary>
        /// Notifies the same add-ons that invoicing failed. Nothing is returned, and exceptions are
        /// reported under the same "Facturar" label.
        /// </summary>
        private void _Addons_FacturarError(TipoExecute teBeforeAfter) {
            if (_Addons.Count <= 0) {
                return;
            }

            foreach (KeyValuePair<string, dynamic> kvp in _Addons) {
                try {
                    if (kvp.Value is _ExtensionDocCompraDocumentoFactura) {
                        _ExtensionDocCompraDocumentoFactura loExtensionDocCompraDocumento = (_ExtensionDocCompraDocumentoFactura)kvp.Value;
                        loExtensionDocCompraDocumento._eBeforeAfter = teBeforeAfter;
                        loExtensionDocCompraDocumento._FacturarError();
                    }
                } catch (System.Exception ex) {
                    _Addons_Messagebox(kvp.Key, "Facturar", ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds one entry per delivery note, keyed by a label made from the trimmed number
        /// right-aligned to 10 characters. For example, "123" becomes "ALBARÁN" followed by eight
        /// spaces and "123". Notes with a blank number are skipped, and when two notes share a
        /// label the first observation is kept.
        /// </summary>
        public Dictionary<string, string> _DicObservaAlbaranesFactura() {
            Dictionary<string, string> ldicObservaAlbaranes = new Dictionary<string, string>();
            string lcObserva = string.Empty;
            string lcEtiquetaObserva = string.Empty;
            foreach (ewDocCompraALBARAN lalbaran in _dicAlbaranes.Values) {
                if (string.IsNullOrWhiteSpace(lalbaran._Numero))
                    continue;

                lcEtiquetaObserva = "ALBARÁN " + lalbaran._Numero.Trim().PadLeft(10);
                if (!ldicObservaAlbaranes.TryGetValue(lcEtiquetaObserva, out lcObserva))
                    ldicObservaAlbaranes.Add(lcEtiquetaObserva, lalbaran._Cabecera._Observacio);
            }

            return ldicObservaAlbaranes;
        }

        /// <summary>
        /// Returns every delivery note of the company that is invoiced under `tcFactura` in the
        /// given year. The left join keeps notes without carriage rows, filling zero, false or
        /// blank defaults. `tipo_porte` is always 1, `manual` is always false, and rows are ordered
        /// by company, supplier and note.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public DataTable _PortesFactura(string tcEjercicio, string tcEmpresa, string tcProveedor, string tcFactura) {
            var ldt_test = new DataTable();
            DB.SQLExec("select c.empresa, c.numero, c.proveedor, c.factura, COALESCE(p.importe,000000000000000.0000) AS importe, COALESCE(p.importediv,000000000000000.0000) AS importediv, p.tipo_iva, COALESCE(p.inc_fra," + DB.SQLFalse() + ") AS inc_fra, COALESCE(p.albaran," + DB.SQLString("") + ") As albaran, COALESCE(p.inc_pp," + DB.SQLFalse() + ") AS inc_pp, COALESCE(p.iva_inc," + DB.SQLFalse() + ") AS iva_inc, COALESCE(p.agencia,space(3)) as agencia, COALESCE(p.c_ent,SPACE(3)) AS c_ent, 1 AS tipo_porte , " + DB.SQLFalse() + " AS manual, COALESCE(p.gastosnf, 000000000000000.0000) as gastosnf, COALESCE(p.kmdestino, 000000000000000.0000) as kmdestino, COALESCE(p.kmfrontera, 000000000000000.0000) as kmfrontera, COALESCE(p.triangular," + DB.SQLFalse() + ") as triangular from " + DB.SQLDatabase(tcEjercicio, "c_albcom") + " c Left Join " + DB.SQLDatabase(tcEjercicio, "portesc") + " p On c.empresa = p.empresa and c.proveedor=p.proveedor and c.numero=p.albaran Where c.empresa=" + DB.SQLString(tcEmpresa) + " and c.factura=" + DB.SQLString(tcFactura) + " Order By c.empresa, c.proveedor, c.numero", ref ldt_test);
            return ldt_test;
        }
        #endregion
        /// <summary>
        /// Extra checks apply only when base validation passed and the document has a number, a
        /// supplier and content. A missing warehouse, or a missing operator when `_llOperario` is
        /// set, shows a warning and fails.
        /// </summary>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false) {
            bool result = base._Es_Valido(tlAbandonaDocumento);
            if (result && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor) && !_Documento_Vacio()) {
                if (string.IsNullOrWhiteSpace(_Cabecera._Almacen)) {
                    _MessageBox("No se ha entrado el almacén.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                else if (_llOperario && string.IsNullOrWhiteSpace(_Cabecera._Operario)) {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            return result;
        }
        /// <summary>
        /// Delegates the ISP check to the header.
        /// </summary>
        public bool _Es_Documento_ISP() {
            return _Cabecera._Es_Documento_ISP();
        }
        #endregion

        #region Funciones implementadas de las interficies IGrid, IGridCrud, IGridPagination

        public override bool _Solo_Lectura {
            get {
                // While `_lAddAlbaranes` is set, the cached value is returned unchanged, so a
                // batch of additions sees the read-only state computed before it. Otherwise the
                // document is read-only if the base says so, or its entry date falls in a closed
                // month, or user control "0042" fails, or paid forecasts exist (checked without a
                // dialog), or it is a self-invoice.
                if (!_lAddAlbaranes)
                    _lSoloLectura = base._Solo_Lectura || (!string.IsNullOrWhiteSpace(_Asi) && _Cabecera._Fecha_Asi != null && _Cabecera._Control_Mes_Cerrado(Convert.ToDateTime(_Cabecera._Fecha_Asi))) ||
                        !_Control_Usuario("0042") || _Documento_CobradoOPagado(false) || _FacturaCompraEsAutoFacturaFactura;
                return _lSoloLectura;
            }
        }

        /// <summary>
        /// Control para no poder modificar aquellos documentos de compra que ya han sido cobrados o pagados
        /// </summary>
        /// <returns></returns>
        public bool _Documento_CobradoOPagado(bool tlMensajes = false) {
            // Without an accounting entry the answer is false and nothing is checked. Otherwise
            // the supplier reports whether forecasts for this invoice number are paid. The message
            // is shown in a dialog or stored in `_Mensaje_Error`, depending on `tlMensajes`.
            bool llResult = false;
            if (string.IsNullOrWhiteSpace(_cAsi))
                return false;

            string lcNumeroFactura = _Cabecera._Factura;
            string lcMensaje;
            if (!string.IsNullOrWhiteSpace(lcNumeroFactura) && _Cabecera._oProveedor._Previsiones_Pagadas(lcNumeroFactura, 0)) {
                llResult = true;
                lcMensaje = "Existen previsiones pagadas de esta factura.";
                if (tlMensajes)
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                else
                    _Mensaje_Error = lcMensaje;
            }
            return llResult;
        }

        /// <summary>
        /// Comprueba si el documento actual esta traspasado en su totalidad.
        /// </summary>
        /// <returns></returns>
        public override bool _Documento_Traspasado_Totalmente() {
            // Only applies to invoices built from delivery notes whose active note is registered.
            // The result is false when that note has no lines, or when every line has zero units.
            // It is true when every line with non-zero units carries a sales delivery note. For
            // example, lines of 5 and 0 units where only the 5-unit line has one give true; a
            // 3-unit line without one gives false.
            bool llResult = false;
            if (!_Cabecera._FacturaDirecta && (!string.IsNullOrWhiteSpace(_NumeroAlb) && _dicAlbaranes.ContainsKey(_NumeroAlb.Trim()))) {
                ewDocCompraALBARAN lcAlbaranActivo = _dicAlbaranes[_NumeroAlb.Trim()];
                if (lcAlbaranActivo._Lineas.Count <= 0)
                    return false;

                if (lcAlbaranActivo._Lineas.ToList().Where((ewDocCompraLinALBARAN loLinea) => { return loLinea._Unidades != 0; }).Count() == 0)
                    return false;

                llResult = lcAlbaranActivo._Lineas.ToList().Where((ewDocCompraLinALBARAN loLinea) => { return string.IsNullOrWhiteSpace(loLinea._AlbaranVenta) && loLinea._Unidades != 0; }).Count() == 0;
            }
            return llResult;
        }
        /// <summary>
        /// Bloqueo del documento
        /// </summary>
        /// <param name="tlBloqueo"></param>
        public override void _Bloquear_Documento(bool tlBloqueo) {
            // No lock is taken or released until company, number, header, supplier and invoice
            // number are all present.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero) || _Cabecera == null || string.IsNullOrWhiteSpace(_Cabecera._Proveedor) || string.IsNullOrWhiteSpace(_Cabecera._Factura))
                return;

            if (_LinkForm) {
                // The lock key joins the trimmed year, the company, the invoice number
                // right-aligned to the configured length and the trimmed supplier. With length 10,
                // invoice "45" is padded to eight spaces and "45".
                int lnLenNumeroFactura = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Cabecera._Factura.Trim().PadLeft(lnLenNumeroFactura) + _Cabecera._Proveedor.Trim();
                _loEnUso._Tipo = EnUso.TiposEnUso.FACTUCOM.ToString();
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }
        #endregion

        #region Funciones específicas de la factura de compra

        /// <summary>
        /// Totals the invoice first, then each included delivery note totals its own copy.
        /// </summary>
        public override void _Totalizar() {
            base._Totalizar();
            foreach (string lcKey in _dicAlbaranes.Keys) {
                _dicAlbaranes[lcKey]._Totalizar();
            }
        }

        public override ewDocCompraLinFACTURA _InsertLinea(int tnInserLinea) {
            // In an invoice built from delivery notes, position 0 holds the line identifying the
            // first note, so nothing may be inserted before it. This refusal is lifted while the
            // direct-invoice flag is set.
            if (_Buscar_Indice_DocCompraLin(tnInserLinea) == 0 && !_Cabecera._FacturaDirecta) {
                _Mensaje_Error = "No es posible insertar un nuevo registro antes de la primera línea que identifica el primer albarán incluido en la factura.";
                return null;
            } else {
                // The new line gets its delivery note number and is saved at once; the null check
                // covers a base insert that returns nothing.
                ewDocCompraLinFACTURA loLinea = base._InsertLinea(tnInserLinea);
                AsignarNumeroAlbaran(loLinea);
                loLinea?._Save();
                return loLinea;
            }
        }

        /// <summary>
        /// Unlike `_InsertLinea`, this overload assigns the delivery note number but does not save
        /// the line.
        /// </summary>
        public override ewDocCompraLinFACTURA _AddLinea(ewDocCompraLinFACTURA toDocLinea, int tnInserLinea = -1) {
            ewDocCompraLinFACTURA loLinea = base._AddLinea(toDocLinea, tnInserLinea);
            AsignarNumeroAlbaran(loLinea, false);
            return loLinea;
        }

        public override ewDocCompraLinFACTURA _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0, decimal tnPrecio = 0, decimal tnPeso = 0) {
            // After adding the article line, redraws its serial numbers on the form at the line's
            // index when a form exists and the article uses series.
            ewDocCompraLinFACTURA loLinea = base._AddLinea(toArticulo, tnInsertLinea, tnUnidades, tnPrecio, tnPeso);
            AsignarNumeroAlbaran(loLinea, false);
            if (_oForm != null && loLinea._UsaSeries) {
                _oForm._Pintar_Series(null, _Lineas.IndexOf(loLinea));
            }
            return loLinea;
        }

        /// <summary>
        /// Elimina todas las compras incluidas en la factura
        /// </summary>
        public void _RemoveCompras() {
        }


        /// <summary>
        /// Elimina una compra incluida en la factura
        /// </summary>
        /// <param name="tcNumero">Número de la Compra</param>
        public bool _RemoveCompra(string tcNumero) {
            //si ya está la contabilidad generada no puedo actualizar
            if (!string.IsNullOrWhiteSpace(_cAsi)) {
                // Once the accounting entry exists, removal is refused outright.
                _MessageBox("No se puede borrar ningun albarán de esta factura." + Environment.NewLine +
                    "Para quitar un albarán de una factura antes debe borrar la factura.",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                return false;
            }

            // Only an explicit No cancels; any other dialog result continues.
            if (_MessageBox("¿Desea quitar el albarán " + tcNumero.Trim() + " de la factura de compra?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.No) {
                return false;
            }

            // Carriage, totals and the empty-invoice delete run only if the note's lines were
            // removed. The invoice is deleted once no lines remain.
            bool llResult = BorrarLineasAlbaran(tcNumero);
            if (llResult) {
                _RemoveCompraPortes(tcNumero);
                _Pie._Calcular_Total();

                if (_Lineas.Count == 0) {
                    _Delete(false);
                }
                _Refrescar_Form();
            }
            return llResult;
        }


        /// <summary>
        /// Añadir múltiples albaranes
        /// </summary>
        /// <param name="toListAlbaranes"></param>
        public void _AddAlbaranes(List<object> toListAlbaranes) {

            // Each element must be a dictionary holding a "documento" entry. The flag is set only
            // after the first addition, so the first call computes the read-only state normally
            // and later ones reuse it. A failed addition does not stop the loop.
            if (toListAlbaranes.Count > 0) {
                foreach (object o in toListAlbaranes) {
                    _AddCompra(((Dictionary<string, dynamic>)o)["documento"].ToString());
                    _lAddAlbaranes = true;
                }
                _lAddAlbaranes = false;
            }

        }


        /// <summary>
        /// Añade a la factura de compra un albarán de compra
        /// </summary>
        /// <param name="tcNumero">Número del albarán de compra</param>
        public bool _AddCompra(string tcNumero, bool tlReload = false, bool tlAlbaran = false) {
            // `tlReload` re-adds a note already in the invoice, and `tlAlbaran` marks a call made
            // during delivery note processing. Each relaxes some checks, and `tlAlbaran` defers
            // saving and refreshing to the caller.
            string lcAlbaran = string.Empty;
            bool llEmpty = false;

            //primero verificamos que no esté ya presente el albaran
            if (_dicAlbaranes.ContainsKey(tcNumero.Trim()) && !tlReload && !tlAlbaran) {
                _MessageBox("No se puede incluir el albarán " + tcNumero.Trim() + " debido que ya está incluido en la factura.",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Reads the note from the current year's data. Date validation is skipped when
            // reloading.
            DataTable ldtDatosAlbaran = ConsultaAlbaranesCompra(" and c.numero= " + DB.SQLString(tcNumero), "GESTION");
            //añadir albarán desde menú manual de factura de compra.
            if (!tlReload && !AddCompraValidarFechas(ldtDatosAlbaran))
                return false;

            if (ldtDatosAlbaran != null && ldtDatosAlbaran.Rows.Count > 0) {
                // `&&` binds tighter than `||`, so the invoice counts as empty when it has no
                // notes yet, or when reloading the active note, or when it is a direct invoice
                // with no content. An empty invoice takes its header from this note and skips the
                // cross-checks below.
                llEmpty = _dicAlbaranes.Count == 0 || tlReload && _NumeroAlb == tcNumero || (_Cabecera._FacturaDirecta && _Documento_Vacio());
                // A non-blank invoice number on the note means it already belongs to another
                // invoice. On reload this is expected, so the check is skipped.
                lcAlbaran = Convert.ToString(ldtDatosAlbaran.Rows[0]["factura"]).Trim();
                //Si el albaran esta asociado en otra factura no se cogera nuevamente en la gestion de docs de compra.
                if (!tlReload && !string.IsNullOrWhiteSpace(lcAlbaran)) {
                    _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido que ya está incluido en la factura " + lcAlbaran + ".",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // A non-blank `keycopy` means the note is locked elsewhere; `tlAlbaran` bypasses
                // this.
                if (!tlAlbaran && !string.IsNullOrWhiteSpace(Convert.ToString(ldtDatosAlbaran.Rows[0]["keycopy"]))) {
                    _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que se encuentra en uso desde otra ventana o otro terminal.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                if (!tlReload && !Convert.ToBoolean(ldtDatosAlbaran.Rows[0]["facturable"])) {
                    _MessageBox("No se puede añadir el albarán " + tcNumero.Trim() + " debido a que está marcado como albarán no facturable.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                // A direct invoice that already has content is saved before the note's lines join
                // it.
                if (!llEmpty && !_Documento_Vacio() && _Cabecera._FacturaDirecta) {
                    _Save();
                }
                // When other notes are already present, header, instalment, triangular and
                // carriage data must match them. Any failure aborts before a line is added.
                if (!llEmpty) {
                    if (!AddCompraValidCabecera(tcNumero, ldtDatosAlbaran))
                        return false;

                    if (!AddCompraValidGiros(tcNumero))
                        return false;

                    if (!AddCompraValidTriangular(tcNumero))
                        return false;

                    if (!AddCompraValidPortes(tcNumero))
                        return false;
                }

                // For a direct invoice with content, the user must confirm. Yes inserts a virtual
                // separator line at position 0, which `_InsertLinea` allows only because the
                // direct flag is still set. An empty direct invoice just clears the lines of the
                // active note.
                if (_Cabecera._FacturaDirecta) {
                    if (!_Documento_Vacio()) {
                        if (_MessageBox("Se está añadiendo un albarán de compra a una factura entrada manualmente." + Environment.NewLine +
                                    "¿Desea continuar?",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) ==
                                DialogResult.Yes) {
                            ewDocCompraLinFACTURA loLineaFacturaDirecta = _InsertLinea(_Lineas[0]._Linea);
                            if (loLineaFacturaDirecta != null) {
                                loLineaFacturaDirecta._cDefinicion = "ALBARÁN " + _Lineas[0]._Numero.Trim() + " FECHA " + _Lineas[0]._Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                                loLineaFacturaDirecta._LineaVirtual = true;
                                loLineaFacturaDirecta._nTipoLinea = 0;
                                loLineaFacturaDirecta._cNumeroReal = string.Empty;
                                loLineaFacturaDirecta._nLineaReal = 0;
                            }

                        } else
                            return false;
                    } else
                        BorrarLineasAlbaran(_NumeroAlb);

                }



                if (llEmpty) {
                    // The invoice date, or now, and the current exchange rate for `tlAlbaran`, are
                    // written into the note's row before the header loads from it. This keeps
                    // those values instead of the note's own.
                    ldtDatosAlbaran.Rows[0]["fecha_fac"] = _Cabecera._FechaFac ?? DateTime.Now;

                    if (tlAlbaran)
                        ldtDatosAlbaran.Rows[0]["cambio"] = _Cabecera._Cambio;

                    _Cabecera._Load(ldtDatosAlbaran.Rows[0]);
                }
                // Clears direct-invoice mode, so from here on `_InsertLinea` again refuses
                // position 0.
                _Cabecera._ActivarFacturaDirecta(false);
                AddLinesFactura(ldtDatosAlbaran, tlReload);
                // For the first note, the carriage check runs after the header and lines are
                // loaded, and its result is ignored.
                if (llEmpty)
                    AddCompraValidPortes(tcNumero);

                // Keeps a read-only copy of the note without add-ons or stock updates, sharing the
                // invoice's supplier object.
                ewDocCompraALBARAN loDocAlbaran = new ewDocCompraALBARAN();
                loDocAlbaran._Addons.Clear();
                loDocAlbaran._oProveedor = _Cabecera._oProveedor;
                loDocAlbaran._Load(_Empresa, tcNumero, _Cabecera._Proveedor);
                loDocAlbaran._lActualizaStock = false;
                loDocAlbaran._SoloLecturaTraspasado = true;
                loDocAlbaran._Solo_Lectura_disabled = true;

                // On reload the note is already registered, so the new copy is discarded and
                // marked not to release the lock when destroyed.
                if (!_dicAlbaranes.ContainsKey(tcNumero.Trim())) {
                    _dicAlbaranes.Add(tcNumero.Trim(), loDocAlbaran);
                } else {
                    loDocAlbaran._lDesbloquearAlDestruir = false;
                }

                loDocAlbaran = null;

                // During delivery note processing, saving and refreshing are left to the caller.
                if (!tlAlbaran) {
                    _Save();
                    _Refrescar_Form();
                }
            } else {
                // An empty query result means the note does not exist.
                _MessageBox("No existe el albarán " + tcNumero.Trim() + ".",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }
        #endregion
    }
}
