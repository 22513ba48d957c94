/*
 * Checks the invoice-modification form before it is saved, and writes back the sales-document
 * record afterwards. validaciones runs its checks in a fixed order: issuer NIF, issuer name,
 * client name, the exemption breakdown grid, the non-subject cause (when that tab is shown) and
 * terminal certification incidents. It stops at the first failure, shows a warning and returns
 * false. ObtenerTipoCliente supplies the client type that the grid check needs.
 * actualizarRegistroFcFactuven asks the business layer to update the FCFACTUVEN record for the
 * current document and shows a warning if that fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.formul;
using brinoria.cliente;
using gardenix.factucert.Negocio.Interficies;
using CallaBex.Verifactu;
using System.Linq;
using brinoria.contabilidad.UserControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.formul.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmModifDocuCertifVerifactu : FormDialog
    {
        #region Métodos privados

        /// <summary>
        /// Returns true only when every check passes. Each failure shows its warning and returns at
        /// once, so later checks never run and only the first problem is reported.
        /// </summary>
        private bool validaciones()
        {
            
            if (string.IsNullOrWhiteSpace(_Negocio._ModifDocuCertifVerifactu.NIF_Empresa))
            {
                FUNCTIONS._MessageBox("Es necesario declarar el CIF de la empresa emisora.", "Modificación de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            bool lDatosIncompletos = false;
            
            // A natural-person NIF needs both Razon_Social_Empresa and Nombre_Empresa filled,
            // while any other NIF needs only Razon_Social_Empresa. Both cases lead to the same
            // message.
            if (FUNCTIONS._NIFPersonaFisica(_Negocio._ModifDocuCertifVerifactu.NIF_Empresa))
            {
                lDatosIncompletos = string.IsNullOrWhiteSpace(_Negocio._ModifDocuCertifVerifactu.Razon_Social_Empresa) || string.IsNullOrWhiteSpace(_Negocio._ModifDocuCertifVerifactu.Nombre_Empresa);
            }
            else
            {
                lDatosIncompletos = string.IsNullOrWhiteSpace(_Negocio._ModifDocuCertifVerifactu.Razon_Social_Empresa);
            }

            if (lDatosIncompletos)
            {
                FUNCTIONS._MessageBox("Es necesario declarar el nombre de la empresa emisora.", "Modificación de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (string.IsNullOrWhiteSpace(_Negocio._ModifDocuCertifVerifactu.Nombre_Cliente))
            {
                FUNCTIONS._MessageBox("Es necesario declarar el nombre del cliente.", "Modificación de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            bool lNifN = false;

            // The grid validation receives the operation type, the SII emitted-operation type, the
            // client type, the IGIC flag and the result of _FacturaConIVA303 called with the
            // literal "NSECDD". If it fails, the grid's own _Mensaje_Error is shown.
            eOperacionesAsientos eOpera = OperacionAsiento();
            eTipoOperacionEmitidasSII lTipoOpera = _Negocio._TipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
            Cliente.TipoCliente eTipoCliente = ObtenerTipoCliente(ref lNifN);
            bool lFacturaConIVA303 = _Negocio._TipoOperacionEmitidasSII._FacturaConIVA303("NSECDD");
            if (!mtgDesgloseExenciones._Valid(eOpera, lTipoOpera, eTipoCliente, _lIGIC, lFacturaConIVA303))
            {
                FUNCTIONS._MessageBox(mtgDesgloseExenciones._Mensaje_Error, "Modificación de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            
            // The cause is only checked while tabCausaOpNoSujeta is among the tab pages. A value
            // of "0" counts as no cause chosen.
            if (ewtabModifDocuCertifVerifactu.TabPages.Contains(tabCausaOpNoSujeta))
            {
                if (_Negocio._ModifDocuCertifVerifactu.Causa_Operacion_No_Sujeta == "0")
                {
                    FUNCTIONS._MessageBox("Es necesario declarar la causa operación no sujeta.", "Modificación de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            // _MessageboxIncidenciasErrores shows the terminal incidents, and its result is stored
            // back into lDatosIncompletos. Here true means validation may continue and false
            // cancels it, the opposite of the variable's earlier meaning.
            List<IValidacionFacturaCertificada> lIncidenciasErrores = FunctionsFactuCert._ValidarTerminalCertifModifFacturaVerifactu();
            string lcRes = string.Empty;
            lDatosIncompletos = FunctionsFactuCert._MessageboxIncidenciasErrores(lIncidenciasErrores, ref lcRes);
            if (!lDatosIncompletos)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// With no document, returns Nacional and leaves tlNifN false. Otherwise it reads the
        /// client type and NIF from the document header through dynamic binding, so a missing
        /// member fails only at run time.
        /// </summary>
        private Cliente.TipoCliente ObtenerTipoCliente(ref bool tlNifN)
        {
            Cliente.TipoCliente eTipoCliente = Cliente.TipoCliente.Nacional;
            tlNifN = false;

            if (_Negocio._Documento != null)
            {

                eTipoCliente = ((dynamic)_Negocio._Documento)._Cabecera._oCliente._TipoCliente;

                string lcNif = ((dynamic)_Negocio._Documento)._Cabecera._oCliente._NIF;
                //En el NIF de los clientes extranjeros puede aparece tanto 'W' como 'N' en función de si está en España o no
                if (lcNif.StartsWith("N") || lcNif.StartsWith("W"))
                { tlNifN = true; }

            }

            return eTipoCliente;
        }

        /// <summary>
        /// Casts the document to obveVanFRA and passes year, company and a key made by joining
        /// letter and number, for example "A" and "00125" give "A00125". The outcome is returned so
        /// the caller can decide whether to go on.
        /// </summary>
        private bool actualizarRegistroFcFactuven()
        {
            obveVanFRA oDocVenta = (obveVanFRA)_Negocio._Documento;
            string lcMsg = string.Empty;
            bool lbExito = true;
            try
            {
                lbExito = _Negocio._ActualizarRegistroFcFactuven(_cAny, _cEmpresa, oDocVenta._Letra + oDocVenta._Numero, out lcMsg);
            }
            catch (Exception ex)
            {
                lcMsg = ex.Message;
                lbExito = false;
                DB.Registrar_Error(ex);
            }
            if (!lbExito)
            {
                // The error text is appended after a blank line only when it is not empty or
                // whitespace.
                FUNCTIONS._MessageBox("No se ha podido actualizar correctamente el registro en FACTUCERT!FCFACTUVEN." + (string.IsNullOrWhiteSpace(lcMsg) ? "" : Environment.NewLine + Environment.NewLine + "Mensaje de error: " + lcMsg), "Modificación de documento certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            return lbExito;
        }

        #endregion
    }
}
