/*
 * Builds the text that identifies the loaded sales document (type label, letter and number) and
 * asks the user whether its header data should go into the template. Each method returns an empty
 * string or No when no sales document is loaded.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace brinoria.docsven {
    public partial class PlantillasVenta : ewMante {
        #region Rellena plantillas desde documento de venta
        /// <summary>
        ///     Retorna la descripcion del documento de venta: tipo de documento, letra y número
        /// </summary>
        /// <returns>Retorna la descripcion del documento de venta</returns>
        private string DocumentoToPlantillaDescripcionDocumento() {
            if (!_lDocumentoVenta) { return string.Empty; }
            // The space is added only when the letter is not blank, so letter "A" and number "123"
            // give "A 123", and an empty letter gives "123".
            string lcDocumento = _oDocumentoVenta._Letra.Trim() + (string.IsNullOrWhiteSpace(_oDocumentoVenta._Letra) ? "" : " ") + _oDocumentoVenta._Numero.Trim();
            // An unrecognised document type leaves the result starting with a space.
            return DocumentoToPlantillaTipoDocumentoVenta() + " " + lcDocumento;
        }
        private string DocumentoToPlantillaTipoDocumentoVenta() {
            string lcRetorno = String.Empty;
            if (!_lDocumentoVenta) { return lcRetorno; }
            // The label is chosen by the runtime class name, and any class not listed here yields
            // an empty string.
            switch (_oDocumentoVenta.GetType().Name.ToString()) {
                case "obveVanFRA":
                    lcRetorno = "Factura";
                    break;
                case "obveVanPED":
                    lcRetorno = "Pedido";
                    break;
                case "obveVanDEPOSITO":
                    lcRetorno = "Depósito";
                    break;
                case "obveVanPRESUP":
                    lcRetorno = "Presupuesto";
                    break;
                case "obveVanTPV":
                    lcRetorno = "Albarán";
                    break;
            }
            return lcRetorno;
        }
        /// <summary>
        ///Pregunta de confirmación a usuario
        /// </summary>
        private DialogResult DocumentoToPlantillaValidConvertir(string tcPantalla) {
            if (!_lDocumentoVenta) { return DialogResult.No; }
            // The client is mentioned in the question only when the document's client is not a
            // future client.
            string cCliente = _lDocumentoVentaFuturoCliente ? "" : " y el cliente";
            return _oDocumentoVenta._MessageBox("¿Desea llevar a la plantilla los datos de la cabecera del documento" + cCliente + "?",MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(tcPantalla,"AF8F479A-EC9C-4805-A447-7350549424C2"));
        }
        #endregion
    }
}
