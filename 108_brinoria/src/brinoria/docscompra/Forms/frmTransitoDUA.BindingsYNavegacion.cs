/*
 * Binds the transit/DUA form's controls to the current Documento and decides whether that document
 * may be left. _Binding adds each control's binding on the first call; on later calls it re-reads
 * the existing binding so the control shows the current document's value. It then passes the
 * document's _Asi_Trans and _Asi_DUA values to the two navigation buttons. Before a new document
 * is created or the user navigates away, Comprobaciones_Abandonar_Documento runs its checks, which
 * may delete an empty document or ask before leaving one without an _Asi.
 */
using brinoria.@global;
using System;
using System.Windows.Forms;
using EW = brinoria.@global.EW_GLOBAL;
using brinoria.txtbox.UserControls;
using brinoria.images;
using System.Security.Principal;
using brinoria.formul;

namespace brinoria.docscompra.Forms
{
    public partial class frmTransitoDUA : FormBaseDocumento
    {
        #region BINDINGS

        protected override void _Binding()
        {
            // Binding only happens at run time; in the designer the controls are left unbound.
            if (this.DesignMode == false)
            {
                base._Binding();
                // Adding a second binding to the same property would make WinForms throw. The else
                // branch refreshes the existing binding instead, assuming it sits at index 0.
                if (this.ewtextboxNumero.DataBindings["Text"] == null)
                    this.ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);
                else
                    this.ewtextboxNumero.DataBindings[0].ReadValue();

                // Unlike the other controls, the supplier binding is always cleared and rebuilt,
                // so it always points at the current Documento.
                this.txtProveedor.DataBindings.Clear();
                this.txtProveedor.DataBindings.Add("_Codigo", Documento, "_Proveedor", true);

                if (this.txtCuenta.DataBindings["_Codigo"] == null)
                    this.txtCuenta.DataBindings.Add("_Codigo", Documento, "_CuentaTran", true);
                else
                    this.txtCuenta.DataBindings[0].ReadValue();

                if (this.txtContrapartida.DataBindings["_Codigo"] == null)
                    this.txtContrapartida.DataBindings.Add("_Codigo", Documento, "_ContraTran", true);
                else
                    this.txtContrapartida.DataBindings[0].ReadValue();

                if (this.ewtextboxNumFacTransitario.DataBindings["Text"] == null)
                    this.ewtextboxNumFacTransitario.DataBindings.Add("Text", Documento, "_NumFacTran", true);
                else
                    this.ewtextboxNumFacTransitario.DataBindings[0].ReadValue();

                if (this.ewtextboxNumeroDUA.DataBindings["Text"] == null)
                    this.ewtextboxNumeroDUA.DataBindings.Add("Text", Documento, "_NumeroDUA", true);
                else
                    this.ewtextboxNumeroDUA.DataBindings[0].ReadValue();

                if (this.ewcheckboxExenta.DataBindings["Checked"] == null)
                    this.ewcheckboxExenta.DataBindings.Add("Checked", Documento, "_Exento", true);
                else
                    this.ewcheckboxExenta.DataBindings[0].ReadValue();

                if (this.ewchProrrataAplicar.DataBindings["Checked"] == null)
                    this.ewchProrrataAplicar.DataBindings.Add("Checked", Documento, "_ProrrataRegEspAplicar", true);
                else
                    this.ewchProrrataAplicar.DataBindings[0].ReadValue();

                if (this.ewchProrrataOperNoDeduc.DataBindings["Checked"] == null)
                    this.ewchProrrataOperNoDeduc.DataBindings.Add("Checked", Documento, "_ProrrataRegEspOperNoDeducible", true);
                else
                    this.ewchProrrataOperNoDeduc.DataBindings[0].ReadValue();

                // Runs after the bindings so the buttons match the document that was just bound.
                Refrescar_ASIs();
            }
        }

        private void Refrescar_ASIs()
        {
            this.btNavegarAsientoTrnasitario._Asi = ((TransitoDUA)Documento)._Asi_Trans;
            this.btNavegarAsientoDUA._Asi = ((TransitoDUA)Documento)._Asi_DUA; 
        }

        #endregion

        #region METODOS SOBREESCRITOS BASE

        protected override void _Nuevo_Documento()
        {
            // Short-circuit order matters. Save runs only if the leaving checks pass, and the base
            // creates a new document only when Save also succeeds.
            if (Comprobaciones_Abandonar_Documento() && Save())
                base._Nuevo_Documento();
        }

        protected override void _NavegacionClickBefore(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            // Holding Shift skips the checks, so tlOk keeps the value it came in with.
            if (ModifierKeys != Keys.Shift)
                tlOk = Comprobaciones_Abandonar_Documento();

            base._NavegacionClickBefore(teAccion, ref tlOk);
        }

        #endregion

        #region PRIVATE METODOS
        /// <summary>
        /// Returns false only when a numbered document with an empty _Asi exists and the user
        /// answers No. Every other path returns true.
        /// </summary>
        private bool Comprobaciones_Abandonar_Documento()
        {
            bool _Abandonar = true;
            // Without a supplier code or a number there is nothing to keep, so the document can be
            // left at once.
            if (string.IsNullOrWhiteSpace(txtProveedor._Codigo) || string.IsNullOrWhiteSpace(ewtextboxNumero.Text)) {
                return true;
            }
            else if (_oDocumento._EnUso)
            {
                // A document flagged _EnUso is let go without any questions.
                return true;
            }
            else if (((TransitoDUA)_Documento)._Documento_Vacio(false))
            {
                // Either answer allows leaving. Yes deletes the empty document first, and No keeps
                // it as it is.
                if (_MessageBox("El documento está vacío."+Environment.NewLine+ "¿Desea borrar el documento?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.Yes)
                {
                    ((TransitoDUA)_Documento)._Delete();
                    _Abandonar = true;
                }
            }
            else
            {
                // The question is only asked when the document has a _Numero but an empty _Asi.
                // Answering No keeps the user on the document.
                if (!string.IsNullOrWhiteSpace(((TransitoDUA)_Documento)._Numero))
                    if (string.IsNullOrWhiteSpace(((TransitoDUA)_Documento)._Asi) && _MessageBox("El documento no está contabilizado."+Environment.NewLine+"¿Desea abandonar el documento?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
                        _Abandonar = false;
            }

            return _Abandonar;
        }
        #endregion
    }
}
