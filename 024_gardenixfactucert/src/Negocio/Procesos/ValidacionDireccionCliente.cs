/*
 * Certified-invoice validation step that warns when a document's address or postal code is empty,
 * looking only at the first row of the table given to the constructor. The check runs only when
 * FACTUCERT._FactuCertConfig._Sistema is 1, and then a result is always recorded through
 * _NewResult as a warning that counts as passed when no message was built. _Execute returns true
 * in every case, so these findings never stop the process.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Procesos;
using brinoria.enumerations;
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.contabilidad;

namespace gardenix.factucert.Negocio.Procesos
{
    public class ValidacionDireccionCliente : ValidacionFacturaCertificada
    {

        private DataTable _oDt;

        public override string _Descripcion
        {
            get { return "Validación de la dirección y código postal del cliente"; }
        }

        public override bool _Execute()
        {
            string _sMsg = "";

            if (FACTUCERT._FactuCertConfig._Sistema == 1)
            {
                if (_oDt != null && _oDt.Rows.Count > 0)
                {
                    bool _esRectificativa = Convert.ToBoolean(_oDt.Rows[0]["fact_rect"]);
                    bool _esRectificativaImporte = Enum.TryParse(Convert.ToString(_oDt.Rows[0]["operacion"]), out eOperacionesAsientos _eOperacionesAsientos);

                    // Skipped are documents with fact_rect set and siiorimot equal to R5 after
                    // trimming and upper-casing, and documents without fact_rect whose operacion
                    // parses as Rectificativas. For example fact_rect true with siiorimot " r5" is
                    // skipped.
                    if ((!_esRectificativa && !(_esRectificativaImporte && _eOperacionesAsientos == eOperacionesAsientos.Rectificativas)) || (_esRectificativa && Convert.ToString(_oDt.Rows[0]["siiorimot"]).Trim().ToUpper() != "R5"))
                    {
                        if (string.IsNullOrEmpty(Convert.ToString(_oDt.Rows[0]["direccion"]).Trim()))
                        {
                            _sMsg = "La dirección del documento y del cliente está vacía, si continua con la certificación se informará la dirección en el XML con el valor: NO DIRECCIÓN.";
                        }

                        if (string.IsNullOrEmpty(Convert.ToString(_oDt.Rows[0]["codpost"]).Trim()))
                        {
                            if (!string.IsNullOrEmpty(_sMsg)) _sMsg += Environment.NewLine;
                            _sMsg += "El código postal de la dirección del documento y del cliente está vacía, si continua con la certificación se informará el código postal en el XML con el valor: 00000.";
                        }
                    }
                }

                // With no rows the message stays empty and a passing result is still recorded.
                _NewResult(string.IsNullOrEmpty(_sMsg), _sMsg, TipoMensaje.Warning);
            }

            return true;
        }

        public ValidacionDireccionCliente(DataTable toDt)
        {
            _oDt = toDt;
        }
    }
}
