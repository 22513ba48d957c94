/*
 * Opens the modal dialogs of the cash-collection flow for this CobrosCaja: the
 * multiple-collections form, the single-collection form and the refund-choice form. The first two
 * return true only when their form closes with OK. The refund-choice form returns false only on
 * Cancel. The single-collection form first runs ValidarSerieCertiticable, which may show a message
 * and return false instead. The refund form reads bBloquearOpcionVale, and the field is cleared
 * after each display.
 */
using brinoria.formul;
using brinoria.images;
using brinoria.tpv.Forms;
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;                         
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.tpv.Clases
{
    public partial class CobrosCaja : MovCaja, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider
    {
        protected virtual bool _Show_CobrosCajaMultiples()
        {
            bool _Show_CobrosCajaMultiples = false;
            using (brinoria.tpv.Forms.frmCobrosCajaMultiples _Formulario = new brinoria.tpv.Forms.frmCobrosCajaMultiples(this, false, 0))
            {
                _Formulario._CobrosCaja = this;
                _Formulario._ShowDialog();
                // The result is read inside the using block, before the form is disposed; any
                // close result other than OK gives false.
                _Show_CobrosCajaMultiples = _Formulario.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
            return _Show_CobrosCajaMultiples;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected virtual bool _Show_CobrosCaja()
        {
            bool _Show_CobrosCaja = false;

            // When validation fails, no form is created and the method returns false.
            if (ValidarSerieCertiticable())
			{  
                using (brinoria.tpv.Forms.frmCobrosCaja _Formulario = new brinoria.tpv.Forms.frmCobrosCaja(this))
            {
                _Formulario._CobrosCaja = this;
                _Formulario._ShowDialog();
                _Show_CobrosCaja = _Formulario.DialogResult == System.Windows.Forms.DialogResult.OK;
            }
			}

            return _Show_CobrosCaja;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool ValidarSerieCertiticable()
        {
            bool bResult = true;

            //	si no son entregas a cuenta -> return true		
            if (_Tipo != MovCaja.TipoCobro.EntregasPedidos && _Tipo != MovCaja.TipoCobro.EntregasAlbaranes)
            {
                return true;
            }

            // When this global check is off, advance payments are allowed without any message.
            if (!brinoria.functions.FUNCTIONS._FactucertActivo())
            {
                return true;
            }

            try
            {
                // A null _Documento leaves bResult true, so the form opens with no message.
                if (_Documento != null)
                {                       
                    brinoria.docventatpv.obveVanTPV Documento = null;
                    if (_Documento as brinoria.docventatpv.obveVanTPV != null)
                    {
                        Documento = ((brinoria.docventatpv.obveVanTPV)(_Documento));
                        
                            // Tickets are the one document type let through; documents that are
                            // not obveVanTPV fall through to the blocking message.
                            if (Documento._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                            {
                                return true;
                            }                        
                    }

                    // This global setting only picks the message wording: use the existing client
                    // section, or enable the company option first. A value that Convert.ToBoolean
                    // cannot read throws and ends in the catch.
                    bool bEntregasCuentaDesdeLaFichaCliente = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_fac_ent_cli"));

                    brinoria.functions.FUNCTIONS._MessageBox("Opción no operativa, si desea realizar una entrega a cuenta deberá" + (bEntregasCuentaDesdeLaFichaCliente == true 
                                                                                                                                       ? " usar el" 
                                                                                                                                       : " activar en la configuración de empresa la opción ‘ENTREGAS A CUENTA DESDE LA FICHA DE CLIENTE’ que activará un") + 
                                                            " nuevo apartado en el mantenimiento de clientes para poder realizar entregas a cuenta. " 
                                                            + "Dicha entrega a cuenta se podrá descontar al crear una factura para el cliente."
                                                            , "Entregas a cuenta",
                                                            MessageBoxButtons.OK,MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                    // Reached for every non-ticket document once the message has been shown.
                    bResult= false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is swallowed and yields false, so the collection form stays
                // closed.
                string mess = ex.Message;
                bResult = false;
            }

            return bResult;
        }

        protected virtual bool _Show_ElegirDevolucion()
        {
            bool bContinue = true;

            frmElegirDevolucion _Formulario = new frmElegirDevolucion();
            _Formulario._BloquearOpcionVale = bBloquearOpcionVale;
            _Formulario._Documento = this._Documento;
            _Formulario._ShowDialog();
            // Only Cancel stops the flow; any other close result lets the caller continue.
            if (_Formulario.DialogResult == DialogResult.Cancel)
            {
                bContinue = false;
            }
            // The lock applies to this display only; later calls offer the voucher option again
            // unless the flag is set anew.
            bBloquearOpcionVale = false;
            return bContinue;
        }
    }
}
