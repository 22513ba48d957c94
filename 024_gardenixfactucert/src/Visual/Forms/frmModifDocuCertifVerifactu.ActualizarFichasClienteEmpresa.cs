/*
 * Asks whether edits made to a certified invoice's identification data should also be copied to
 * the customer record and to the company record, and applies them only if the user answers Yes.
 * For the customer, it loads the record by code, sets just the flagged fields, saves it and
 * reports any save error. For the company, it delegates the write to the business object and then
 * updates the global company values. Dispose releases the designer components.
 */
using System;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.reports;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using ew = brinoria.ewbase.ewMante;
namespace gardenix.factucert.Visual.Forms
{
    public partial class frmModifDocuCertifVerifactu : FormDialog
    {
        /// <summary>
        /// Each bool flag decides whether its paired value is written. Unlike the company method,
        /// this one asks the question even when every flag is false.
        /// </summary>
        private void preguntarActualizarDatosFichaCliente(string tcCodigoCliente
            , bool tlActualizarNombreCliente, string tcNombreCliente
            , bool tlActualizarTipoIdentFiscalCliente, int tnTipoIdentifFiscal
            , bool tlActualizarNifCliente, string tcNifCliente
            , bool tlActualizarPaisCliente, string tcPaisCliente)
        {
            if (FUNCTIONS._MessageBox("Se han modificado datos relativos a identificación del cliente."
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "¿Desea que se cambien también en el cliente?"
                    , "Certificación modificación factura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                using (Cliente myCliente = new Cliente(tcCodigoCliente))
                {
                    // If the code does not load a customer, nothing is changed and no message is
                    // shown.
                    if (myCliente._Estado == ew._EstadosMantenimiento.Load)
                    {
                        if (tlActualizarNombreCliente)
                        {
                            // The company setting decides which customer field holds the name.
                            // With commercial names in use, the value goes to _RazonComercial and
                            // _Nombre is left alone.
                            if (!EW_GLOBAL._Empresa._UtilizarRazonComercial)
                                myCliente._Nombre = tcNombreCliente;
                            else
                                myCliente._RazonComercial = tcNombreCliente;
                        }

                        if (tlActualizarTipoIdentFiscalCliente)
                            myCliente._TipoIdentificacionFiscal = (TipoIdentificacionFiscal)tnTipoIdentifFiscal;

                        if (tlActualizarNifCliente)
                            myCliente._NIF = tcNifCliente;

                        if (tlActualizarPaisCliente)
                            myCliente._Pais = tcPaisCliente;

                        // Clears both error fields so a failed save reports only errors from this
                        // save, not leftovers from the load.
                        myCliente._Error_Message = string.Empty;
                        myCliente._Error_Save = string.Empty;
                        if (!myCliente._Save())
                        {
                            // The save error wins over the general message. If both are blank, the
                            // dialog shows no error line.
                            string lcMensaje = !string.IsNullOrWhiteSpace(myCliente._Error_Save) ? myCliente._Error_Save : myCliente._Error_Message;
                            FUNCTIONS._MessageBox("No se han podido guardar los datos en la ficha del cliente " + tcCodigoCliente + "." + (!string.IsNullOrWhiteSpace(lcMensaje) ? (System.Environment.NewLine + System.Environment.NewLine + "Error: " + lcMensaje) : ""), "Certificación modificación factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
        }
        private void preguntarActualizarDatosFichaEmpresa(bool tlActualizarRazonSocialEmpresa, string tcRazonSocialEmpresa
            , bool tlActualizarNombreEmpresa, string tcNombreEmpresa
            , bool tlActualizarNifEmpresa, string tcNifEmpresa)
        {
            // Returns without asking when no company field was flagged.
            if (!tlActualizarRazonSocialEmpresa && !tlActualizarNombreEmpresa && !tlActualizarNifEmpresa)
                return;

            if (FUNCTIONS._MessageBox("Se han modificado datos relativos a identificación de la empresa."
                    + System.Environment.NewLine + System.Environment.NewLine
                    + "¿Desea que se cambien también en la empresa?"
                    , "Certificación modificación factura", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                _Negocio._ActualizarCambiosEmpresa(tlActualizarRazonSocialEmpresa, tcRazonSocialEmpresa
                    , tlActualizarNombreEmpresa, tcNombreEmpresa
                    , tlActualizarNifEmpresa, tcNifEmpresa);

                // All three global values are assigned from the parameters, whichever flags were
                // set, so later reads in this session use them.
                EW_GLOBAL._Empresa._ApellidosTC = tcRazonSocialEmpresa;
                EW_GLOBAL._Empresa._NombreTC = tcNombreEmpresa;
                EW_GLOBAL._Empresa._CifTC = tcNifEmpresa;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no components, so it is disposed only
            // when present and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
