/*
 * Decides whether a line's units and boxes may change. When exactly one argument is positive it
 * allows the change at once. When any quantity is already served it refuses, with a message.
 * Otherwise deposit handling runs first, and the other-documents check gives the answer.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, ILineaTraspasable
    {
        private bool Devolucion_Unidades_Cajas(decimal tnUnidades = 0, decimal tnCajas = 0)
        {
            if (tnUnidades > 0 && tnCajas == 0 || tnUnidades == 0 && tnCajas > 0)
                return true;

            // Math.Abs makes negative served quantities block the change as well.
            if (Math.Abs(_Servidas) > 0)
            {
                if (_Unidades != tnUnidades && tnCajas == 0)
                {
                    var lcCaption = "";
                    // For example, 10 units with 4 served shows the line as partly transferred.
                    if (_Unidades != _Servidas) lcCaption = "parcialmente";

                    _oDocVentaRef._MessageBox("Esta línea ha sido traspasada " + lcCaption + " generando movimiento de stock." + Environment.NewLine + "No se permite su modificación.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                if (_Cajas != tnCajas && tnCajas != 0)
                {
                    var lcCaption = "";
                    if (_Cajas != _CajaServ) lcCaption = "parcialmente";

                    _oDocVentaRef._MessageBox("Esta línea ha sido traspasada " + lcCaption + " generando movimiento de stock." + Environment.NewLine + "No se permite su modificación.",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // Refuses even when neither message appeared, such as when the values are
                // unchanged.
                return false;
            }


            // Any result of this call is discarded.
            Devolucion_Unidades_Cajas_Depositos(tnUnidades, tnCajas);

            return Devolucion_Unidades_Cajas_Otros_Documentos(tnUnidades, tnCajas);
        }
    }
}
