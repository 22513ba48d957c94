/*
 * Before the invoice is issued, checks the first row of the invoice data for agreement between the
 * `siiframod` and `siinumder` fields and the series flags `facturaex` and `numder`. Checks run in
 * a fixed order, and each later one runs only while no message has been set, so the first failure
 * is the one reported. The order is: field filled but flag off, flag on but field empty, a length
 * limit under `_Sistema` 1, and finally allowed characters. The outcome always goes to
 * `_NewResult` as a `Warning`, and it passes only when no message was produced.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.enumerations;
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace gardenix.factucert.Procesos
{
    public class ValidacionConfiguracionLetraFacturaNumeroDER : ValidacionFacturaCertificada
    {
        private DataTable _dtDatosFactura;

        public override string _Descripcion { get { return "Validación de la la información de los campos Nº factura expedición y número DER"; } }

        // Lo realizamos antes de certificar porque sino certificabamos y no detectabamos el fallo.
        public override bool _ValidarAntesFacturar { get { return true; } }

        /// <summary>
        /// Empty or whitespace disables the whole check: `_Execute` then records nothing and
        /// returns true.
        /// </summary>
        string _cBorrador = string.Empty;

        public ValidacionConfiguracionLetraFacturaNumeroDER(string tcBorrador, DataTable tdtDatosFactura)
        {
            _cBorrador = tcBorrador;
            _dtDatosFactura = tdtDatosFactura;
        }

        public override bool _Execute()
        {
            var result = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                string msg;
                var mensaje = string.Empty;
                TipoMensaje tipoMsg = TipoMensaje.Warning;

                int operacion = 0;

                if (_dtDatosFactura != null && _dtDatosFactura.Rows.Count > 0)
                {
                    var row = _dtDatosFactura.Rows[0];

                    // Only the value 12 matters below, because both DER checks apply only to
                    // `operacion` 12.
                    operacion = System.Convert.ToInt16(row["operacion"]);

                    var siiframod = System.Convert.ToString(row["siiframod"]).Trim();
                    var siinumder = System.Convert.ToString(row["siinumder"]).Trim();

                    var facturaex = System.Convert.ToBoolean(row["facturaex"]);
                    var numder = System.Convert.ToBoolean(row["numder"]);

                    // A filled expedition number on a series whose `facturaex` flag is off is
                    // rejected.
                    if (!string.IsNullOrWhiteSpace(siiframod) && !facturaex)
                    {
                        mensaje = "La configuración de la serie de la factura no permite el uso del campo nº factura expedición por lo que no se podrá certificar el documento si está dicho campo informado.";
                    }

                    // Example: `siiframod` "A1" with `facturaex` false has already set the first
                    // message, so this and every later check are skipped.
                    if ((string.IsNullOrWhiteSpace(mensaje)) && (!string.IsNullOrWhiteSpace(siinumder) && operacion == 12 && !numder))
                    {
                        mensaje = "La configuración de la serie de la factura no permite el uso del campo número DER por lo que no se podrá certificar el documento si está dicho campo informado.";
                    }

                    // This is the reverse case: the series requires the expedition number but the
                    // field is empty.
                    if ((string.IsNullOrWhiteSpace(mensaje) && string.IsNullOrWhiteSpace(siiframod)) & facturaex)
                    {
                        mensaje = "No se puede certificar el documento porque no ha informado la casilla nº factura expedición que se usará como número de factura. Debe informar la casilla en Datos contabilización para poder certificar el documento.";
                    }

                    // The same requirement for the DER number, again limited to `operacion` 12.
                    if ((string.IsNullOrWhiteSpace(mensaje) && string.IsNullOrWhiteSpace(siinumder) && operacion == 12) & numder)
                    {
                        mensaje = "No se puede certificar el documento porque no ha informado la casilla Número DER que se usará como número de factura.Debe informar la casilla en Datos contabilización para poder certificar el documento.";
                    }

                    // The 20-character limit applies only when `_Sistema` is 1. If both fields are
                    // too long, the second assignment wins. Example: a DER of 21 characters and an
                    // expedition number of 25 give "número de factura de expedición".
                    if (FACTUCERT._FactuCertConfig._Sistema == 1 && string.IsNullOrWhiteSpace(mensaje))
                    {
                        msg = string.Empty;

                        if (siinumder.Length > 20)
                        {
                            msg = "número DER";
                        }

                        if (siiframod.Length > 20)
                        {
                            msg = "número de factura de expedición";
                        }

                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            mensaje = "No se puede certificar el documento si el " + msg + " tiene una longitud superior a 20 dígitos por lo que deberá crear una factura no certificable para registrar dicha operación.";
                        }
                    }

                    // The character check runs last, only when every earlier rule passed.
                    if (string.IsNullOrWhiteSpace(mensaje))
                    {
                        mensaje = _ValidaCaracteresNumeros(siiframod, siinumder);
                    }

                    // A passing run still reaches `_NewResult`, with an empty message. An empty or
                    // null table skips the block and records true with an empty message.
                    result = string.IsNullOrWhiteSpace(mensaje);
                }
                _NewResult(result, mensaje, tipoMsg);
            }

            return result;
        }

        /// <summary>
        /// Builds one message naming whichever of the two values fails `_ValidaCaracteres`. It uses
        /// the combined wording when both fail, and returns an empty string when both pass,
        /// including when both are empty.
        /// </summary>
        private string _ValidaCaracteresNumeros(string tcNumeroFacturaExpedicion, string tcNumeroDER)
        {
            var mensajeError = string.Empty;

            string campoFacturaEx = string.Empty;
            string campoDER = string.Empty;

            if (!_ValidaCaracteres(tcNumeroFacturaExpedicion))
            {
                campoFacturaEx = "Nº factura expedición";
            }

            if (!_ValidaCaracteres(tcNumeroDER))
            {
                campoDER = "DER";
            }

            if (!string.IsNullOrEmpty(campoFacturaEx) && !string.IsNullOrEmpty(campoDER))
            {
                mensajeError = "El campo " + campoFacturaEx + " y el campo " + campoDER + " contienen símbolos distintos a letras o números, tendrá que corregir dichos campos.";
            }
            else if (!string.IsNullOrEmpty(campoFacturaEx))
            {
                mensajeError = "El campo " + campoFacturaEx + " contiene símbolos distintos a letras o números, tendrá que corregir dicho campo.";
            }
            else if (!string.IsNullOrEmpty(campoDER))
            {
                mensajeError = "El campo " + campoDER + " contiene símbolos distintos a letras o números, tendrá que corregir dicho campo.";
            }

            return mensajeError;
        }

        /// <summary>Comprobar si una cadena solo contiene caracteres alfanuméricos</summary>
        /// <param name="tcCadena">Cadena a validar</param>
        private bool _ValidaCaracteres(string tcCadena)
        {
            // An empty value counts as valid because `_Execute` already decides whether the field
            // must be filled.
            if (string.IsNullOrEmpty(tcCadena))
            {
                return true;
            }

            // Accepts one or more ASCII letters or digits and nothing else. "F001" passes, while
            // "F-001", "F 001" or a value containing ñ or accents fails.
            Regex regex = new Regex(@"^[0-9a-zA-Z]+$");

            return regex.IsMatch(tcCadena);
        }
    }
}
