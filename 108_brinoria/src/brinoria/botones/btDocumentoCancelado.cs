/*
 * A menu button that toggles the cancelled stamp on a document held as a dynamic object. Setting
 * _Documento picks a noun from the document type, and _TituloMenu and the click handler use that
 * noun to build "Cancelar" or "No cancelar" captions. Cancelling runs the document's transfer
 * pre-validations and also blocks an accepted sales quote. Un-cancelling skips those checks. The
 * stamp change and form refresh run with _Solo_Lectura_disabled set to true, and it is set back to
 * false afterwards.
 */
namespace brinoria.botones
{
    using Microsoft.CSharp.RuntimeBinder;
    using brinoria.docsven;
    using brinoria.global;
    using brinoria.interficies;
    using brinoria.objetos;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class btDocumentoCancelado : ewbutton, IBotonMenuDoc, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Members are resolved at runtime, so a document lacking any member used here fails only
        /// when that line runs.
        /// </summary>
        private dynamic loDocumento;
        /// <summary>
        /// Stays empty until _Documento is set to one of the four handled types, leaving captions
        /// as a bare "Cancelar ".
        /// </summary>
        private string lcNombre = string.Empty;
        private string lcMensaje = string.Empty;
        private IContainer components;

        public btDocumentoCancelado()
        {
            this.InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        public void _Refresh()
        {
            this.Text = this._TituloMenu;
        }

        private void btDocumentoCancelado_Click(object sender, EventArgs e)
        {
            // Checks apply only when moving from not cancelled to cancelled.
            if (!this._Documento._Cabecera._Cancelado)
            {
                bool aplicarCancelar = false;
                string mensajeError = "";
                
                // The dictionary must hold the keys "ok" and "mensajeerror", or the indexer throws
                // KeyNotFoundException.
                Dictionary<string, object> resultado = this._Documento._Traspaso_DocDestino_Validaciones_Previas();

                aplicarCancelar = Convert.ToBoolean(resultado ["ok"]);
                mensajeError = Convert.ToString(resultado ["mensajeerror"]);

                // An accepted sales quote is refused even when the previous validations pass.
                if (aplicarCancelar && this._Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta && this._Documento._Cabecera._Aceptado)
                {
                    aplicarCancelar = false;
                    mensajeError = "El presupuesto de venta está marcado como aceptado.";
                }

                
                if (!aplicarCancelar)

                {
                    // A refusal with a blank message returns without showing anything.
                    if (!string.IsNullOrWhiteSpace(mensajeError))
                    {
                        this._Documento._MessageBox(mensajeError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }

                   return;
                }
                
            }
            this._Documento._Solo_Lectura_disabled = true;
            // The new state: true means the document is now cancelled, so the caption offers the
            // reverse, e.g. "No cancelar presupuesto".
            bool flag = !this._Documento._Cabecera._Cancelado;

            this._Documento._Cabecera._Activar_Sello(_TipoSello.Cancelado, flag);

            if (flag)
            {
                this.Text = "No cancelar " + this.lcNombre;
            }
            else
            {
                this.Text = "Cancelar " + this.lcNombre;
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

        /// <summary>
        /// The default caption "Cancelar pedido" shows until _Refresh or a click replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Cancelar pedido";
            this.Click += new EventHandler(this.btDocumentoCancelado_Click);
            this.ResumeLayout(false);
        }

        public dynamic _Documento
        {
            get => 
                this.loDocumento;
            set
            {
                this.loDocumento = value;
                if (this.loDocumento != null)
                {
                    // Types outside these cases keep whatever noun an earlier document set.
                    switch ((eTipoDocumento) this._Documento._TipoDocumento)
                    {
                        case eTipoDocumento.PedidoVenta:
                        case eTipoDocumento.PedidoCompra:
                            this.lcNombre = "pedido";
                            this.lcMensaje = "El pedido ";
                            break;

                        case eTipoDocumento.PresupuestoVenta:
                            this.lcNombre = "presupuesto";
                            this.lcMensaje = "El presupuesto ";
                            break;

                        case eTipoDocumento.PropuestaCompra:
                            this.lcNombre = "propuesta";
                            this.lcMensaje = "La propuesta ";
                            break;
                    }
                }
            }
        }

        public string _TituloMenu
        {
            get
            {
                string str = "Cancelar " + this.lcNombre;
                // The null check lets the caption be read before any document is assigned, giving
                // "Cancelar " alone.
                if (this._Documento != null && this._Documento._Cabecera._Cancelado)
                {
                    str = "No cancelar " + this.lcNombre;
                }
                return str;
            }
        }

        public string _TooltipMenu =>
            "";
    }
}
