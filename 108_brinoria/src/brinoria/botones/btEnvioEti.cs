/*
 * Opens shipping-label maintenance for the current sales document. A click first checks the
 * terminal permission and lets _Click_Before cancel the action. Then __Abrir_Mantenimiento_En
 * picks which form to open: the VFP form receives the document's number plus letter, while the
 * .NET EtiquetasEnvio is shown against the document, or, when there is no document, after a
 * context menu choice between albaranes and depósitos. _Click_After fires after whichever branch
 * ran, but only when lo_Ok stayed true.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.cliente;
using brinoria.netvfp;

namespace brinoria.botones
{
    public class btEnvioEti : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Dynamic backing field, so the members used on it are resolved at run time; null means
        /// there is no document, which sends the .NET path to the menu branch.
        /// </summary>
        dynamic _oDocumento = null;
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        /// <summary>
        /// Subscribers receive lo_Ok by reference, so any of them can set it to false and cancel
        /// the click; later handlers see earlier changes.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        public btEnvioEti()
        {
            this.Text = "Etiquetas de envío";

            this.Click += new EventHandler(this.btEnvioEti_Click);

            this._ControlTerminalSeguridad = true;
        }
        public void btEnvioEti_Click(object sender, EventArgs e)
        {
            if (this._PermitirEnTerminalIndependiente(_Documento))
            {
                EtiquetasEnvio loEtiqueta;
                bool lo_Ok = true;
                if (this._Click_Before != null)
                    this._Click_Before(ref lo_Ok);
                if (lo_Ok == true)
                {
                    int lnOpcion = 0;
                    // The btMante is only used to ask which maintenance to open and is disposed
                    // right after.
                    using (btMante ogbtMante = new btMante())
                    {
                        ogbtMante._NombreManteNet = "ENVIOETI";
                        lnOpcion = ExtensionesFUNCTIONS.__Abrir_Mantenimiento_En(ogbtMante);
                    }
                    // Options 0 and 1 both open the VFP form and option 2 opens the .NET one; any
                    // other value opens nothing, but _Click_After still fires.
                    if (lnOpcion == 0 || lnOpcion == 1)
                    {
                        // For number "123" and letter "A" the first parameter is "123A"; with no
                        // document it is an empty string.
                        object[] laParametros = new object[] { _Documento == null ? "" : _Documento._Numero + _Documento._Letra, "" };
                        NETVFP._Abrir_Formulario_VFP("ENVIOETI", laParametros, this.FindForm());
                    }
                    else if (lnOpcion == 2)
                    {
                        loEtiqueta = new EtiquetasEnvio();
                        // The handler's Yes/No answer is returned to EtiquetasEnvio as true or
                        // false.
                        loEtiqueta._EventoSobreescribirEtiqueta += this.EtiquetasEnvio__EventoSobreescribirEtiqueta;
                        if (_Documento != null)
                        {
                            //El documento que se esta usando para crear la etiqueta puede ser un Deposito o un Albaran
                            bool lEsUnDeposito = _Documento._TipoDocumento == eTipoDocumento.DepositoVenta;
                            loEtiqueta._EsUnDeposito = lEsUnDeposito;

                            string lsCodigoActual = "";
                            string lsEmpresa = _Documento._Empresa;
                            string lsNumero = _Documento._Numero;
                            string lsLetra = _Documento._Letra;

                            // An empty document has no label to find, so the form is told not to
                            // load its first record.
                            if (_Documento._Documento_Vacio())
                                loEtiqueta._AutoLoadFirst = false;
                            else
                            {
                                // Saving first means the lookup below runs after the document's
                                // pending changes are stored.
                                _Documento._Save();

                                // When a label exists for this empresa, número and letra, its code
                                // is loaded; otherwise auto-loading is turned off.
                                if (loEtiqueta._Localizar_EtiquetaEnvio(lsEmpresa, lsNumero, lsLetra, ref lsCodigoActual, lEsUnDeposito))
                                    loEtiqueta._Codigo = lsCodigoActual;
                                else loEtiqueta._AutoLoadFirst = false;
                            }

                            Form oForm = this.FindForm();
                            loEtiqueta._ForzarShowDialog = true;
                            loEtiqueta._Show(oForm);
                        }
                        else
                        {
                            // With no document the user chooses the document type from a menu at
                            // the cursor.
                            ewcontextmenustrip cmsVisibilidad = new ewcontextmenustrip();
                            // The global wl_sage50 flag only changes the menu font.
                            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")))
                                cmsVisibilidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
                            cmsVisibilidad.Items.Clear();

                            cmsVisibilidad.Items.Add("Albaranes");
                            // Items are named so the Click wiring can look them up by name.
                            cmsVisibilidad.Items[0].Name = "Albaranes";
                            cmsVisibilidad.Items["Albaranes"].Click += (a, b) => {
                                this.ElegirModo(false, ref loEtiqueta);
                            };
                            cmsVisibilidad.Items.Add("Depósitos");
                            cmsVisibilidad.Items[1].Name = "Depósitos";
                            cmsVisibilidad.Items["Depósitos"].Click += (a,b) => {
                                this.ElegirModo(true, ref loEtiqueta);
                            };

                            // ContextMenuStrip.Show does not block, so _Click_After runs before
                            // the user picks an item.
                            cmsVisibilidad.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                        }
                    }
                    if (this._Click_After != null)
                        this._Click_After(lo_Ok);
                }
            }
        }

        /// <summary>
        /// Returns true only when the user answers Yes to replacing the existing label.
        /// </summary>
        private bool EtiquetasEnvio__EventoSobreescribirEtiqueta()
        {
            if (brinoria.functions.FUNCTIONS._MessageBox("Se ha detectado una etiqueta de envío con datos para este albarán. ¿Desea eliminar la etiqueta de envío completa y generar una nueva a partir de los datos de este albarán?",
                                                        "Etiqueta de envío existente",
                                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            { return true; }
            else { return false; }
        }

        /// <summary>
        /// Unlike the document path, this shows the form without forcing a modal dialog.
        /// </summary>
        private void ElegirModo(bool tlDeposito, ref EtiquetasEnvio toEtiqueta)
        {
            toEtiqueta._EsUnDeposito = tlDeposito;
            Form oForm = this.FindForm();
            toEtiqueta._Show(oForm);
        }
    }
}
