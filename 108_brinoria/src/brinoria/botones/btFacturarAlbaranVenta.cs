using System;
using System.Windows.Forms;

using brinoria.interficies;

namespace brinoria.botones {
    /// <summary>
    /// The document is held as dynamic, so every member used below is resolved at run time; a
    /// document lacking one fails only when that step is reached.
    /// </summary>
    public class btFacturarAlbaranVenta : objetos.ewbutton, IObjetoDocumento {
        private dynamic _oDocumento;
        public dynamic _Documento {
            get {
                return _oDocumento;
            }
            set {
                this._oDocumento = value;
            }
        }
        public btFacturarAlbaranVenta() {
            Image = images.Properties.Resources.invoices;
            Click += btFacturarAlbaranVenta_Click;
        }
        public bool _FacturarAlbaranVenta() {
            bool p_Correcto = true;

            //  Comprobamos que haya datos en el documento
            if (this._oDocumento._Documento_Vacio()) {
                // The first three refusals return true, the later ones false, so callers cannot
                // read the result alone as "invoice printed".
                functions.FUNCTIONS._MessageBox(
                    "El documento está vacío. Imposible facturar.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return true;
            }
            //  Comprobamos que el documento es de tipo albarán o factura
            if (this._oDocumento._TipoDocumento != docsven.eTipoDocumento.AlbaranVenta && this._oDocumento._TipoDocumento != docsven.eTipoDocumento.Factura) {
                functions.FUNCTIONS._MessageBox(
                    "Sólo está permitido facturar documentos de tipo albarán de venta o factura.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return true;
            }
            //  Comprobamos que el documento no esté en uso
            if (this._oDocumento._loEnUso != null && this._oDocumento._loEnUso._EnUso && !this._oDocumento._loEnUso._Editando) {
                functions.FUNCTIONS._MessageBox(
                    "El documento está en uso."
                        + Environment.NewLine + "No se puede facturar el albarán de venta.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return true;
            }
            //  Comprobamos que el documento no esté en modo sólo lectura
            bool v_EsSoloLectura = false;
            // FindForm returns null when the button is not on a form; in that case read-only mode
            // is taken as false and the profile check below is skipped.
            var v_form = (formul.FormBase)this.FindForm();
            if (v_form != null) {
                v_EsSoloLectura = v_form._ReadOnly;
            }
            if (v_EsSoloLectura) {
                functions.FUNCTIONS._MessageBox(
                    "El usuario tiene acceso de sólo lectura en esta pantalla. Imposible facturar.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return false;
            }
            //  Comprobamos que el documento tiene la opción de facturable
            if (!this._oDocumento._Cabecera._Facturable) {
                functions.FUNCTIONS._MessageBox(
                    "No se puede facturar un albarán de venta marcado como no facturable.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return false;
            }
            //  Comprobamos que el usuario tenga el acceso especial de impresión de facturas desde albaranes
            if (usuario.Usuario._This._Opcesp("0017")) {
                functions.FUNCTIONS._MessageBox(
                    "El usuario tiene el acceso especial 'No imprimir facturas desde albaranes'. No es posible facturar.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return false;
            }
            //  Comprobamos que se puedan realizar facturas en la caja
            bool v_EsPrivolia = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_privolia"));
            string v_wc_cajaTPV = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_cajatpv"));
            bool v_Permitir_Generar_DocVenta = false;

            // Outside the add-on a non-blank point-of-sale till is enough; inside it the "TPV"
            // module must also be active. With a blank till this check is skipped and invoicing
            // goes on.
            if (!v_EsPrivolia) {
                v_Permitir_Generar_DocVenta = !string.IsNullOrWhiteSpace(v_wc_cajaTPV);
            } else {
                v_Permitir_Generar_DocVenta = global.EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(v_wc_cajaTPV);
            }
            // When the till may generate documents, the CREDITO flag of the company's CONFTPV row
            // must be true; otherwise invoicing is refused.
            if (v_Permitir_Generar_DocVenta && !Convert.ToBoolean(db.DB.SQLValor("CONFTPV", "EMPRESA", global.EW_GLOBAL._GetVariable("wc_empresa").ToString(), "CREDITO", "TPV"))) {
                functions.FUNCTIONS._MessageBox(
                    "Para poder facturar debe tener activada la opción de ’Permitir generar albaranes y facturas’ de la configuración " + (v_EsPrivolia ? "del Add-On " : "") + "de TPV.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true
                );
                // Valor devuelto Lo tratamos aquí
                return false;
            }
            //  Comprobamos que en el perfil actual de la caja se puedan realizar facturas
            if (v_form != null) {
                // The profile check applies only when the form holds a txtSelTipoDoc control;
                // screens without one skip it.
                var v_controles = v_form.Controls.Find("txtSelTipoDoc", true);
                if (v_controles.Length != 0 && !((tpv.txtSelTipoDoc)v_controles[0])._Documento_Factura) {
                    functions.FUNCTIONS._MessageBox(
                        "En el perfil actual no está configurado permitir realizar facturas.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1,
                        DialogResult.OK,
                        true
                    );
                    // Valor devuelto Lo tratamos aquí
                    return false;
                }
            }

            //  Guardamos el documento
            bool v_Documento_Guardado = this._oDocumento._Save();
            // After a successful save with no invoice number in memory, the header table is read
            // back by company, number and letter; if it already holds an invoice there, the
            // document is unloaded and reloaded so printing works on the stored state rather than
            // the stale copy.
            if (v_Documento_Guardado && string.IsNullOrWhiteSpace(this._oDocumento._Cabecera._Factura)) {
                string v_Empre = this._oDocumento._Empresa;
                string v_Num = this._oDocumento._Numero;
                string v_Let = this._oDocumento._Letra;
                string[] v_Tablas = new string[] { "empresa", "numero", "letra" };
                dynamic[] v_Valores = new dynamic[] { v_Empre, v_Num, v_Let };

                var v_Igual_Prefactura = db.DB.SQLValor("C_ALBVEN", v_Tablas, v_Valores, "factura", "GESTION");
                if (!string.IsNullOrWhiteSpace(Convert.ToString(v_Igual_Prefactura))) {
                    this._oDocumento._DescargarDatos();
                    this._oDocumento._Load(v_Empre, v_Num, v_Let);
                }
            }
            //  Si el documento no se ha guardado, no se deberá proseguir con el proceso de facturación
            if (!this._oDocumento._Es_Valido()) {
                return false;
            }

            // Computed before the form is locked, so the print opens where this button's context
            // indicates.
            int v_Abrir_En = functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
            //  Establecemos el tipo de documento que tendrá la factura.
            int v_Tipo_Factura = this._oDocumento._DocPrint._Tipo_Report;
            // The report type is swapped to 3 only for this print and restored afterwards, so the
            // document's own print setting is left as it was; if _Show_Print throws, the restore
            // and the form unlock below do not run.
            this._oDocumento._DocPrint._Tipo_Report = 3;
            //  Realizamos la facturación del albarán de venta
            functions.FUNCTIONS._BloquearFormulario(v_form, true);
            p_Correcto = this._oDocumento._Show_Print(v_Abrir_En);
            functions.FUNCTIONS._BloquearFormulario(v_form, false);
            //  Volvemos a establecer en el documento de salida el tipo de impresión
            //  que tenía cuando se ha accedido a esta función
            this._oDocumento._DocPrint._Tipo_Report = v_Tipo_Factura;

            return p_Correcto;
        }
        public void btFacturarAlbaranVenta_Click(object sender, System.EventArgs e) {
            this._FacturarAlbaranVenta();
        }
    }
}
