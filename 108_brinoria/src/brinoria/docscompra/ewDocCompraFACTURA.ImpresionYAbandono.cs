/*
 * Loads a saved purchase invoice by number and supplier, leaves it, marks it printed or unprinted,
 * and builds the values passed to report filters. _Load checks its inputs, runs addon hooks before
 * and after, reads the linked delivery notes through _Albaranes_Factura, and either fills the
 * header and lines or offers to create a new document. _Abandonar_Documento validates the document
 * and warns when changes have no accounting entry before calling the base class. The print flags
 * are saved through SavePropiedadesAdicionales, and the report method adds date and due-date
 * fields to the base dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    public partial class ewDocCompraFACTURA : DocsCompra.ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, brinoria.interficies.IDocumentoMarcas, brinoria.interficies.IGridPlanesAnaliticos
    {
        /// <summary>
        /// Returns true when an existing invoice was loaded or the user chose to create a new one,
        /// and false on a blank number or supplier, a veto from the Before addon hook, or a missing
        /// invoice that is not created.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor, string tcEjercicio = "GESTION")
        {
            if (string.IsNullOrWhiteSpace(tcNumero))
            {
                _MessageBox("El número de la factura está vacío.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            if (string.IsNullOrWhiteSpace(tcProveedor))
            {
                _MessageBox("El proveedor está vacío.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            var llDocumentoCargado = false;
            var llNuevoDocumento = false;
            var oDt = new DataTable();
            // Pads the number on the left with spaces up to _LongFactCompra. With a length of 10,
            // "15" becomes eight spaces then "15". This padded value is the one used for _Numero,
            // the carriage data and the addon hooks.
            var lcNumero = tcNumero.Trim().PadLeft(_LongFactCompra);
            _llEvaluacionBloqueada = _Es_Version_Evaluacion();
            if (!_Addons_Load(brinoria.interficies.TipoExecute.Before, tcEmpresa, lcNumero, tcProveedor))
                return false;
            // _CarregantDocGuardat and _llOptimizaLoad stay set from here until the end of the
            // method, and there is no early return in between.
            _CarregantDocGuardat = true;
            var lcEjercicioActual = tcEjercicio;
            // A blank exercise, or one equal to _lcAny, is treated as "GESTION". Any other value
            // marks the document as belonging to a previous exercise and selects that exercise's
            // database.
            if (string.IsNullOrWhiteSpace(lcEjercicioActual) || lcEjercicioActual.Trim() == _lcAny.Trim())
                lcEjercicioActual = "GESTION";
            _llDocumentoEjercicioAnterior = lcEjercicioActual.Trim() != "GESTION";
            if (_llDocumentoEjercicioAnterior)
                _cEjercicioDB = lcEjercicioActual;
            _Empresa = string.IsNullOrWhiteSpace(tcEmpresa) ? EW_GLOBAL._GetVariable("wc_empresa").ToString() : tcEmpresa;
            _Numero = lcNumero;
            // Giving both the new and the old value the same supplier means the field starts with
            // no difference between its current and previous value.
            _Cabecera._ewCampoProveedor._NewVal = _Cabecera._ewCampoProveedor._OldVal = tcProveedor;
            _Pie._Portes._Empresa = _Empresa;
            _Pie._Portes._Numero = lcNumero;
            _Pie._Portes._Proveedor = tcProveedor;
            oDt = _Albaranes_Factura(tcEjercicio);
            var lnRows = oDt.Rows.Count;
            _llOptimizaLoad = true;
            // The first row supplies the invoice GUID and the header, and every row is passed to
            // AddLinesFactura as a line.
            if (lnRows != 0)
            {
                _GuidFactura = oDt.Rows[0]["invoiceid"].ToString().Trim();
                _Cabecera._Load(oDt.Rows[0]);
                AddLinesFactura(oDt, tlReload: false, tlFacturaExistente: true, tcEjercicio: tcEjercicio);
                // The document is locked only when it is not already marked as in use.
                if (!_EnUso)
                    _Bloquear_Documento(true);
                llDocumentoCargado = true;
            }
            else
            {
                _Cabecera._FechaFac = DateTime.Now;
                llDocumentoCargado = false;
                // In this mode, creating a document is not offered. Checking IVASOPOR for the
                // company, account and invoice number tells a non-existent invoice apart from one
                // that has no delivery notes. Number and supplier are then cleared.
                if (_llAvisarFactura)
                {
                    string mensaje;
                    var keys = new[] { "empresa", "cuenta", "numfra" };
                    var vals = new object[] { _Empresa, tcProveedor, _Numero };
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("IVASOPOR", keys, vals, "NUMFRA", tcEjercicio))))
                        mensaje = $"La factura {_Numero.Trim()} del proveedor {tcProveedor} no existe.";
                    else
                        mensaje = $"No existen albaranes pertenecientes a la factura {_Numero.Trim()} del proveedor {tcProveedor}.";
                    _MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Numero = "";
                    _Cabecera._Proveedor = "";
                }
                else
                {
                    // The default button is No. _MessageBoxAutomatico, keyed by the screen name
                    // and a fixed identifier, may supply the answer without user input.
                    var oldNumero = _Numero;
                    string nombrePantalla = _FormDocumento?._Pantalla;
                    DialogResult answer = _MessageBox("Documento no encontrado." + Environment.NewLine + "¿Desea crear el documento?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No
                            , FUNCTIONS._MessageBoxAutomatico(nombrePantalla, "E40D7B09-A15D-4A06-808E-428F0066DC10"));
                    // Clears any error message left before _New runs.
                    _Mensaje_Error = "";
                    if (answer == DialogResult.Yes)
                    {
                        llNuevoDocumento = true;
                        _New(_Empresa, oldNumero, _Cabecera._Proveedor);
                        CambioProveedorCamposAdicionales(_Cabecera._Proveedor, true);
                    }
                    else
                        _Numero = "";
                }
            }
            // Navigation is configured only when a navigation key exists, and it receives the
            // original unpadded number.
            if (!string.IsNullOrWhiteSpace(_oNavegacion._Clave))
                _Navegacion_Configuracion_Load(tcNumero);
            _Addons_Load(brinoria.interficies.TipoExecute.After, _Empresa, _Numero, _Cabecera._Proveedor);
            // The IVA fields and the starting property snapshot in _dicGetPropiedadesInicio are
            // set up only for an existing invoice that was actually loaded, not for a new one.
            if (llDocumentoCargado)
                LoadCamposIVA();
            _Refrescar_Form();
            _CarregantDocGuardat = false;
            _llOptimizaLoad = false;
            if (llDocumentoCargado)
                _dicGetPropiedadesInicio = _GetPropiedades();
            return llDocumentoCargado || llNuevoDocumento;
        }
        /// <summary>
        /// A false result keeps the current document open.
        /// </summary>
        public override bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            // Validation is skipped for read-only or empty documents, or when the caller asks for
            // it to be skipped.
            if (!_Solo_Lectura && !_Documento_Vacio() && !tbNoValidarDocumento)
            {
                if (!_Es_Valido(tlSalirDocumento))
                    return false;
            }

            // If the user confirms leaving an invoice that has no accounting entry, the pending
            // delivery-note update list is emptied before the base class runs.
            if (!_Solo_Lectura && DocumentoPendienteContabilizar())
            {
                if (_MessageBox("Los cambios realizados en la factura de compra no han sido contabilizados." + Environment.NewLine + Environment.NewLine + "¿Desea abandonar la factura de compra actual?", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.No)
                    return false;
                lstAlbaranesActualiza.Clear();
            }
            var retorno = base._Abandonar_Documento(tbNoValidarDocumento, tlSalirDocumento);
            // Data is unloaded only after the base class succeeds and a supplier is set.
            if (retorno && !string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
                _DescargarDatos();
            return retorno;
        }
        /// <summary>
        /// Pending means the document has a number and content but _Asi is blank.
        /// </summary>
        private bool DocumentoPendienteContabilizar()
        {
            return !string.IsNullOrWhiteSpace(this._Numero) && !_Documento_Vacio() && string.IsNullOrWhiteSpace(_Asi);
        }
        public override bool _Show_Print(int tnAbrirEn = 1)
        {
            if (!_ValidImpresion())
                return false;
            return base._Show_Print(tnAbrirEn);
        }
        public override bool _Printed()
        {
            // The flag is stored through SavePropiedadesAdicionales, and that call's result is
            // returned.
            _Cabecera._Impreso = true;
            return SavePropiedadesAdicionales();
        }
        public override bool _UnPrinted()
        {
            _Cabecera._Impreso = false;
            return SavePropiedadesAdicionales();
        }
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
        {
            var ldicRet = new Dictionary<string, object>();
            ewMascara oMascara = new ewMascara(KeyDiccionarioMascara.wc_total);
            ldicRet = base._Obtener_Filtros_SageReports(tdicParametros);
            // When the base dictionary holds both keys, the purchase-invoice comment replaces the
            // general comment.
            if (ldicRet.ContainsKey("wc_Comentario") && ldicRet.ContainsKey("wc_ComentarioFacturaCompra"))
                ldicRet["wc_Comentario"] = Convert.ToString(ldicRet["wc_ComentarioFacturaCompra"]);

            // The key is removed first because Dictionary.Add throws on an existing key.
            if (ldicRet.ContainsKey("wc_FechaFac"))
                ldicRet.Remove("wc_FechaFac");
            ldicRet.Add("wc_FechaFac", string.Format("{0:dd/MM/yy}", _Cabecera._FechaFac));
            BindingList<PrevisionPago> oPnlVenList = this._Vencimientos;
            // Always adds eight date and amount pairs, wc_GiroFecha_1 to _8 and wc_GiroImporte_1
            // to _8. With three due dates, pairs 4 to 8 are empty strings. Amounts are formatted
            // with the totals mask.
            for (int i = 0; i < 8; i++)
            {
                string lcNdupFechaVen = "", lcNdupImporteVen = "";
                if (oPnlVenList != null && oPnlVenList.Count > i)
                {
                    PrevisionPago oVenList = oPnlVenList[i];
                    lcNdupFechaVen = string.Format("{0:dd/MM/yy}", oVenList._Fecha_Vencim);
                    lcNdupImporteVen = oMascara.StringFormatNet(oVenList._ImporteDiv);
                }
                ldicRet.Add(string.Format("wc_GiroFecha_{0}", i + 1), lcNdupFechaVen);
                ldicRet.Add(string.Format("wc_GiroImporte_{0}", i + 1), lcNdupImporteVen);
            }
            ldicRet.Add("wl_ImpCompraRec", this._Cabecera._Recc.ToString());
            return ldicRet;
        }
    }
}
