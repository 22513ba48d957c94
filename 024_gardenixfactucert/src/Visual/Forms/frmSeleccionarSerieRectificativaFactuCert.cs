/*
 * Makes the credit-note series picker follow FactuCert rules, so that the series chosen for the
 * credit note is in the same certification group as the document being credited. _Init casts the
 * wrapped form, pre-fills the series text box with a default from
 * buscarSerieRectificativaFactuCert and hooks two checks: one on each code change and one on the
 * accept button. Both checks go through controlSerieSeleccionada. The default search tries, in
 * order, the customer, the TPV till, the company and the rows of the text box's data table,
 * depending on whether the document's series is non-certified, certified or expired.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.botones;
using brinoria.cliente;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv;
using brinoria.txtbox.UserControls;
using gardenix.factucert.Negocio.Mantes;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>Clase formulario global de FactuCert ES</summary>
    public class frmSeleccionarSerieRectificativaFactuCert : frmBaseFactuCert
    {
        #region "Variables de clase"
        /// <summary>
        /// Typed view of _oForm, assigned at the start of _Init; every other method dereferences
        /// it, so _Init must run before them.
        /// </summary>
        private brinoria.formul.Forms.frmSeleccionarSerieRectificativa _oFormMiClase;

        /// <summary>
        /// Series text box, looked up by name in the wrapped form; its _DataTable rows supply the
        /// candidate series, read from column 0.
        /// </summary>
        private txtSerieRectificativa txtSerieRecti;
        private btDocAceptar _btDocAceptar;
        #endregion

        #region "Constructor"
        /// <summary>Constructor de la clase, establece inicializacion grafica basica</summary>
        /// <param name="_toFormBase">Formulario base que llama a frm</param>
        public frmSeleccionarSerieRectificativaFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {

        }
        #endregion

        #region "_Init"
        /// <summary>Funcion _Init que se ejecuta la iniciar el formulario, añade funcionalidad al formulario</summary>
        public override void _Init()
        {
            // Throws InvalidCastException if the wrapped form is of another type.
            this._oFormMiClase = (brinoria.formul.Forms.frmSeleccionarSerieRectificativa)this._oForm;
            // With FactuCert inactive nothing is looked up or hooked, and the form keeps its base
            // behaviour.
            if (FACTUCERT._FactuCertConfig._Activar)
            {
                this.txtSerieRecti = (txtSerieRectificativa)this._oFormMiClase._FindControl("txtSerieRectificativa1");
                if (this.txtSerieRecti != null)
                {
                    // The default is assigned before the change handler is attached, so this
                    // assignment is not checked by TxtSerieRecti__Codigo_Cambiado_Before_Extended.
                    this.txtSerieRecti._Codigo = this.buscarSerieRectificativaFactuCert();
                    this.txtSerieRecti._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.TxtSerieRecti__Codigo_Cambiado_Before_Extended);
                }

                this._btDocAceptar = this._FindControl("btDocAceptar1") as btDocAceptar;
                if (this._btDocAceptar != null)
                {
                    // Setting tlCancel to true in the handler stops the accept.
                    this._btDocAceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(this._btDocAceptar_OnClickInvalidate);
                }
            }
        }

        /// <summary>Valida la serie rectificativa candidata antes de aceptar el cambio</summary>
        private void TxtSerieRecti__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // tlOk is only ever set to false here, so a rejection made before this handler runs is
            // kept.
            if (!this.controlSerieSeleccionada(tcValorCandidato))
            {
                tlOk = false;
            }
        }

        private void _btDocAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The message names the required group from the document letter alone: "no
            // certificable" when SerieNoCertificada holds for it, "certificable" otherwise.
            if (string.IsNullOrWhiteSpace(this.txtSerieRecti._Codigo))
            {
                FUNCTIONS._MessageBox("La serie de la factura abono seleccionada no es válida, tiene que ser una serie " + (FACTUCERT.SerieNoCertificada(((dynamic)this._oFormMiClase._Documento)._Letra) ? "no certificable." : "certificable."), "Abono factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                tlCancel = true;

                // Ends the check with the accept already cancelled.
                return;
            }

            // Utilizar la serie seleccionada por el usuario y controlar que sea correcta
            if (!this.controlSerieSeleccionada(this.txtSerieRecti._Codigo))
            {
                // Checked again on accept because the default set in _Init never went through the
                // change check.
                tlCancel = true;
            }
        }

        /// <summary>
        /// Returns true when there is no document or the candidate is blank. Otherwise each series
        /// is classed as "non-certified or third-party certified" versus the rest, and the classes
        /// must match. Example: document letter non-certified (true) and candidate certified
        /// (false) gives a mismatch, shows "no certificable" and returns false.
        /// </summary>
        private bool controlSerieSeleccionada(string tcSerieSeleccionada)
        {
            if (this._oFormMiClase._Documento != null)
            {
                // Si la serie del documento es no certificada la serie rectificativa tiene que ser no certificada.
                string lcLetraDoc = ((dynamic)this._oFormMiClase._Documento)._Letra;
                if (!string.IsNullOrWhiteSpace(tcSerieSeleccionada) && (FACTUCERT.SerieNoCertificada(lcLetraDoc) || FACTUCERT.SerieCertificadaTerceros(lcLetraDoc)) != (FACTUCERT.SerieNoCertificada(tcSerieSeleccionada) || FACTUCERT.SerieCertificadaTerceros(tcSerieSeleccionada)))
                {
                    // The message states the document's group, which is the one the candidate must
                    // join.
                    if (!(FACTUCERT.SerieNoCertificada(lcLetraDoc) || FACTUCERT.SerieCertificadaTerceros(lcLetraDoc)))
                    {
                        FUNCTIONS._MessageBox("La serie de la factura abono seleccionada no es válida, tiene que ser una serie certificable.", "Abono factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La serie de la factura abono seleccionada no es válida, tiene que ser una serie no certificable.", "Abono factura", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns "" when there is no document.
        /// </summary>
        private string buscarSerieRectificativaFactuCert()
        {
            // Kept as the last fallback, used only in the certifiable branch.
            string lcSerieRectiDefecto = this.txtSerieRecti._Codigo;
            string lcReturn = "";

            if (this._oFormMiClase._Documento != null)
            {
                Cliente loCli = ((dynamic)this._oFormMiClase._Documento)._Cabecera._oCliente;

                // Seleccionar serie rectificativa por defecto de las configuraciones de los modulos de ventas
                string lcLetraDoc = ((dynamic)this._oFormMiClase._Documento)._Letra;
                if (FACTUCERT.SerieNoCertificada(lcLetraDoc))
                {
                    // Customer's default for non-certified credit notes, read from this add-on's
                    // data on the customer.
                    lcReturn = ((ManteExtClientes)loCli._Addons[FACTUCERT._NombreAddOn])._SerieDefRenc;
                    if (string.IsNullOrWhiteSpace(lcReturn))
                    {
                        // First table row, in table order, whose first column is a non-certified
                        // series.
                        DataRow lrNoCert = this.txtSerieRecti._DataTable.AsEnumerable()
                            .Where(s => FACTUCERT.SerieNoCertificada(Convert.ToString(s[0])))
                            .FirstOrDefault();
                        if (lrNoCert != null)
                        {
                            lcReturn = Convert.ToString(lrNoCert[0]);
                        }
                    }
                    if (string.IsNullOrWhiteSpace(lcReturn))
                    {
                        string lcMsg = $"Para abonar {(this._oFormMiClase._Documento is obveVanTPV ? "un ticket" : "una factura")} no certificable es necesario " +
                            "usar una serie rectificativa no certificable, podrá crear la serie rectificativa no certificable en " +
                            "el mantenimiento de series de documentos.";
                        this._oFormMiClase._MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        // The returned value stays empty and the form's DialogResult is set to No.
                        this._oFormMiClase.DialogResult = DialogResult.No;
                    }
                }
                else // CASO SERIE CERTIFICABLE
                {
                    // For an expired certified series, only a non-certified series from the table
                    // is taken; the customer, till, company and prior text box defaults are
                    // skipped, and the result may be "".
                    if (FACTUCERT._SerieCertificadaConBajaCaducada(lcLetraDoc, "")) // caso serie caducada
                    {
                        DataRow lrNoCert = this.txtSerieRecti._DataTable.AsEnumerable()
                            .Where(s => FACTUCERT.SerieNoCertificada(Convert.ToString(s[0])))
                            .FirstOrDefault();
                        if (lrNoCert != null)
                        {
                            lcReturn = Convert.ToString(lrNoCert[0]);
                        }
                        return lcReturn;
                    }

                    // For certified documents the customer's default comes first.
                    lcReturn = loCli._SerieRectificativaDefecto;

                    // For a TPV ticket, the till's rectifying letter replaces the customer's value
                    // when the till has one.
                    if (this._oFormMiClase._Documento is obveVanTPV) // caso ticket de TPV
                    {
                        var lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                        // The till is read only when the TPV module is active and the global till
                        // code is not blank.
                        if (EW_GLOBAL._ModuloActivo("TPV") && !string.IsNullOrWhiteSpace(lcCajaTPV))
                        {
                            var loCaja = new CajaVenta(lcCajaTPV);
                            if (!string.IsNullOrWhiteSpace(loCaja._LetraRect))
                            {
                                lcReturn = loCaja._LetraRect;
                            }

                            // Disposed once its letter has been read.
                            FUNCTIONS._DisposeControl(loCaja);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(lcReturn))
                    {
                        // The company letter is used only when neither the customer nor the till
                        // gave one.
                        lcReturn = EW_GLOBAL._Empresa._LetraRect;
                    }

                    if (string.IsNullOrWhiteSpace(lcReturn)) // si no hay serie rectificativa por defecto en el cliente el TPV ni la empresa, cogemos la primera
                    {
                        // First series that is certified and in neither third-party list. The list
                        // check uses the trimmed code, so trailing spaces in the table do not hide
                        // a match.
                        DataRow lrCert = this.txtSerieRecti._DataTable.AsEnumerable()
                            .Where(s => !FACTUCERT.SerieNoCertificada(Convert.ToString(s[0]))
                                        && !FACTUCERT._SeriesCertificadasTercerosEnviada.Contains(Convert.ToString(s[0]).Trim())
                                        && !FACTUCERT._SeriesCertificadasTercerosNoEnviada.Contains(Convert.ToString(s[0]).Trim()))
                            .FirstOrDefault();
                        if (lrCert != null)
                        {
                            lcReturn = Convert.ToString(lrCert[0]);
                        }
                    }

                    if (string.IsNullOrWhiteSpace(lcReturn))
                    {
                        // The text box's value from before _Init is the final fallback.
                        lcReturn = lcSerieRectiDefecto;
                    }
                }
            }
            // The non-certified branch has no fallback to the prior value, so it can return "".
            return lcReturn;
        }

        #endregion "_Init"
    }
}
