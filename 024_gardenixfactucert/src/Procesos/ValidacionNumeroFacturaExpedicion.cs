/*
 * Before the invoice is issued, makes sure the filled expedition number is not already used in
 * ESTVERICER. The check runs only when `facturaex` is on, and the lookup uses the `wc_empresa` and
 * `wc_any` global variables. Any record found fails the validation, and the message names which
 * field of that record matched. Nothing is recorded when the borrador value is blank; otherwise
 * the outcome goes to `_NewResult` as a `Warning`.
 */
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using brinoria.enumerations;
using System.Data;

namespace gardenix.factucert.Procesos
{
    public class ValidacionNumeroFacturaExpedicion : ValidacionFacturaCertificada
    {
        private DataTable _dtDatosFactura;

        public override string _Descripcion { get { return "Validación de que el no exista ningún registro en ESTVERICER con el mismo valor que el campo: Nº fra. expedición informado, como Número de factura o como Nº factura expedición o como Nº DER. "; } }

        // Lo realizamos antes de certificar porque sino no emitirá la factura
        public override bool _ValidarAntesFacturar { get { return true; } }

        string _cBorrador = string.Empty;
        /// <summary>
        /// Being private, it forces callers through the constructor that supplies the borrador
        /// value and the data.
        /// </summary>
        private ValidacionNumeroFacturaExpedicion()
        {
        }

        /// <summary>Constructor de la clase ValidacionNumeroFacturaExpedicion</summary>   
        public ValidacionNumeroFacturaExpedicion(string borrador, DataTable datosFactura)
        {
            _cBorrador = borrador;
            _dtDatosFactura = datosFactura;
        }

        public override bool _Execute()
        {
            var result = true;
            if (!string.IsNullOrWhiteSpace(_cBorrador))
            {
                var mensaje = string.Empty;
                TipoMensaje tipoMsg = TipoMensaje.Warning;

                if (_dtDatosFactura != null && _dtDatosFactura.Rows.Count > 0)
                {
                    var row = _dtDatosFactura.Rows[0];

                    var siiframod = System.Convert.ToString(row["siiframod"]).Trim();
                    var facturaex = System.Convert.ToBoolean(row["facturaex"]);

                    if (!string.IsNullOrWhiteSpace(siiframod) & facturaex)
                    {
                        var empresa = brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
                        var ef = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

                        var facturaca = new CertificationDA();                        
                        // Any non-null record counts as a clash. The empty third argument is
                        // passed as it stands.
                        EstvericerDTO register = facturaca.ObtenerRegistroEstvericert(empresa, siiframod, "", ef);

                        if (register != null)
                        {
                            // This is the default label when neither `Siiframod` nor `Siinumder`
                            // of the record equals the value. The comparisons are exact and
                            // case-sensitive, and `Siiframod` is checked first, so a record
                            // matching both is reported as the expedition number.
                            var campo = "Número de factura";

                            if (register.Siiframod == siiframod)
                            {
                                campo = "Nº fra. expedición";
                            }
                            else if (register.Siinumder == siiframod)
                            {
                                campo = "Número DER";
                            }

                            // Only the record's trailing spaces are removed from `Numero` before
                            // it is shown.
                            mensaje = "El Nº factura expedición introducido: " + siiframod + " ya ha sido utilizado en la factura: " + register.Numero.TrimEnd() + ", como " + campo + ".";
                        }
                    }

                    // An empty or null table records true with an empty message, because no lookup
                    // is made.
                    result = string.IsNullOrWhiteSpace(mensaje);
                }
                _NewResult(result, mensaje, tipoMsg);
            }
            return result;
        }
    }
}
