/*
 * A menu button that toggles the "accepted" stamp on the header of the document it is bound to.
 * Assigning _Documento picks the noun, "presupuesto" or "documento", that the captions use.
 * _TituloMenu and _Refresh build the caption from the header's current accepted state. A click
 * first runs validation and a permission check, except when un-accepting a document that has not
 * been transferred. It then flips the stamp, updates the caption and refreshes the document's
 * form.
 */
namespace brinoria.botones
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using brinoria.objetos;
    using brinoria.interficies;
    using brinoria.docsven;
    using brinoria.usuario;
    using brinoria.@global;

    public class btDocumentoAceptado : ewbutton, IBotonMenuDoc, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Held as dynamic, so every member used on it is resolved at run time. It is assigned only
        /// through _Documento.
        /// </summary>
        private dynamic loDocumento;
        /// <summary>
        /// Noun appended to "Aceptar "/"No aceptar ". It stays empty until a non-null document is
        /// assigned.
        /// </summary>
        private string lcNombre = string.Empty;
        private string lcMensaje = string.Empty;
        private IContainer components;

        public btDocumentoAceptado()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public void _Refresh()
        {
            base.Text = _TituloMenu;
        }

        private void btDocumentoAceptado_Click(object sender, EventArgs e)
        {
            // Checks run when the document is about to be accepted, or when it is accepted and
            // also transferred. An accepted but untransferred document skips them and is
            // un-accepted directly.
            if (!this._Documento._Cabecera._Aceptado || (this._Documento._Cabecera._Aceptado && this._Documento._Cabecera._Traspasado))
            {
                bool flag = false;
                string mensajeerror = "";
                // The indexer throws KeyNotFoundException if the result lacks "ok" or
                // "mensajeerror".
                Dictionary<string, object> dictionary1 = this._Documento._Traspaso_DocDestino_Validaciones_Previas();
                flag = Convert.ToBoolean(dictionary1["ok"]);
                mensajeerror = Convert.ToString(dictionary1["mensajeerror"]);
                if (flag)
                {
                    Usuario usuario = Usuario._This;
                    // Superusers always pass. Other users are refused when _Opcesp("0123") returns
                    // true.
                    if (!usuario._IsSuperUser && usuario._Opcesp("0123"))
                    {
                        flag = false;
                        mensajeerror = "El usuario no tiene permiso para aceptar presupuestos";
                    }
                }
                if (!flag)
                {
                    // A blank message aborts the click without showing any dialog.
                    if (!string.IsNullOrWhiteSpace(mensajeerror))
                    {
                        this._Documento._MessageBox(mensajeerror, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                    return;
                }
            }
            this._Documento._Solo_Lectura_disabled = true;
            // The new state is the opposite of the current one. For example, accepted true gives
            // false: the stamp is removed and the caption becomes "Aceptar presupuesto".
            bool aceptado = !this._Documento._Cabecera._Aceptado;
            this._Documento._Cabecera._Activar_Sello(_TipoSello.Aceptado, aceptado);
            if (aceptado)
            {
                base.Text = "No aceptar " + this.lcNombre;
            }
            else
            {
                base.Text = "Aceptar " + this.lcNombre;
            }
            this._Documento._Refrescar_Form();
            this._Documento._Solo_Lectura_disabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.Text = "Aceptar presupuesto";
            base.Click += new EventHandler(this.btDocumentoAceptado_Click);
            base.ResumeLayout(false);
        }

        public dynamic _Documento
        {
            get
            {
                return this.loDocumento;
            }
            set
            {
                this.loDocumento = value;
                if (this.loDocumento != null)
                {
                    // Only PresupuestoVenta gets "presupuesto". Every other document type gets
                    // "documento".
                    if (this._Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta)
                    {
                        this.lcNombre = "presupuesto";
                        this.lcMensaje = "El presupuesto ";
                        return;
                    }
                    this.lcNombre = "documento";
                    this.lcMensaje = "El documento ";
                }
            }
        }

        public string _TituloMenu
        {
            get
            {
                string text = "Aceptar " + this.lcNombre;
                // With no document assigned, the caption is always the "Aceptar" form.
                if (this._Documento != null && this._Documento._Cabecera._Aceptado)
                {
                    text = "No aceptar " + this.lcNombre;
                }
                return text;
            }
        }

        public string _TooltipMenu
        {
            get
            {
                return "";
            }
        }
    }
}
