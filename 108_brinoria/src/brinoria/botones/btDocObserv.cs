using System;

namespace brinoria.botones
{
    public partial class btDocObserv : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        public bool _SoloLecturaIncondicional = false;

        // Botón para Cabeceras de Facturas y Pedidos para poder avisar ante Observaciones,
        // para indicar Pedido y Factura (Búsquedas del botón de Observaciones)
        //
        // Herencia de brinoria.interficies.IObjetoDocumento
        //
        private dynamic _oDocumento;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;

        //
        // Herencia de brinoria.interficies.IObjetoDocumento
        //		
        public string _Text = "";
        private System.Windows.Forms.RichTextBox _loRTF = new System.Windows.Forms.RichTextBox();
        /// <summary>
        /// The edition flag is read once when the button is created and is not read again on
        /// refresh.
        /// </summary>
        private bool _lSage50 = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_sage50"));

        public btDocObserv()
        {
            // Habilitar Botón de Búsqueda Observaciones
            this.Image = brinoria.images.Properties.Resources.doc_observa_1;
            this.Text = "";
            this.Click += btObserv_Click;
        }

        // Métodos Adicionales

        //
        // Herencia de brinoria.interficies.IObjetoRefresh
        //
        public void _Refresh()
        {
            // With no document assigned, the refresh does nothing and the current icon stays.
            if (_Documento != null)
            {
                // Activar Botón de Observaciones si hay, y si no no
                bool lObserv = false;

                // Notes containing "\rtf" are treated as rich text and count only if they still
                // have characters once the markup is stripped, so an RTF body with no visible text
                // leaves the default icon.
                if (_Documento._Cabecera._Observacio.Contains("\\rtf"))
                {
                    // A single hidden RichTextBox is reused on every refresh to parse the RTF,
                    // instead of a new control being built each time.
                    _loRTF.Rtf = _Documento._Cabecera._Observacio;
                    if (_loRTF.TextLength > 0)
                        lObserv = true;
                }
                else if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Observacio))
                {
                    lObserv = true;
                }


                // The Sage 50 edition always sets the icon from the note state, whatever image was
                // shown before.
                if (_lSage50)
                {
                    // Observaciones en Documento: Boton Observaciones en azul.
                    this.Image = lObserv
                    ? brinoria.images.Properties.Resources.doc_observa_2
                    : brinoria.images.Properties.Resources.doc_observa_1;
                }
                else
                {
                    // Asignar Icono (No cambiar el yellow_small, porque es manual para Pedidos de Farmacia)
                    if (this.Image != null)
                    {
                        // Observaciones en Documento: Boton Observaciones en Dos Tonos (Verde Cabecera, y Gris Pie).
                        try
                        {
                            // Outside the Sage 50 edition the icon changes only between the two
                            // note icons, so a custom image set on the button from outside is
                            // kept.
                            if ((lObserv) &&
                                (brinoria.functions.FUNCTIONS._CompareImages((System.Drawing.Bitmap)this.Image, brinoria.images.Properties.Resources.doc_observa_1))
                                )
                            {
                                this.Image = brinoria.images.Properties.Resources.doc_observa_2;
                            }
                            else if ((!lObserv) && (brinoria.functions.FUNCTIONS._CompareImages((System.Drawing.Bitmap)this.Image, brinoria.images.Properties.Resources.doc_observa_2)))
                            {
                                this.Image = brinoria.images.Properties.Resources.doc_observa_1;
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed image comparison or cast is logged and the current icon is
                            // left unchanged, so a refresh never throws to the caller.
                            brinoria.db.DB.Registrar_Error(e);
                        }
                    }
                }
            }
        }
    }
}
