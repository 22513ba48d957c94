/*
 * User control for a configuration wizard step. Callers set a detail title and push progress
 * messages, which are timestamped and appended to a read-only log box that is shown on the first
 * message. Both setters route the UI changes through Invoke, so they can be called from a worker
 * thread.
 */
using System;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.objetos;


namespace gardenix.portalcli.Visual.UserControls
{
    public partial class AsistenteConfigProceso : UserControl
    {
        private string _Titulo = "";
        private string _Texto = "";

        public AsistenteConfigProceso()
        {
            InitializeComponent();
        }

        public string _TituloDetalle
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && value != _Titulo)
                {
                    _Titulo = value;
                    lblTituloDetalle.Invoke(new System.Windows.Forms.MethodInvoker(() => { lblTituloDetalle.Text = _Titulo; }));
                }
            }
        }
        public string _TextoDetalle
        {
            set
            {
                // The comparison is against the stored timestamped line, so sending the same raw
                // message again still appends it.
                if (!string.IsNullOrEmpty(value) && value != _Texto)
                {
                    _Texto = value;
                    // Each line reads as the time in dd/MM/yyyy HH:mm:ss, three spaces, the
                    // message and a newline.
                    _Texto = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "   " + _Texto + Environment.NewLine;

                    if (!txtDetalle.Visible)
                    {
                        txtDetalle.Invoke(new System.Windows.Forms.MethodInvoker(() => { txtDetalle.Visible = true; }));
                    }

                    txtDetalle.Invoke(new System.Windows.Forms.MethodInvoker(() => { txtDetalle.Text += _Texto; }));
                    txtDetalle.Invoke(new System.Windows.Forms.MethodInvoker(() => { txtDetalle.SelectionStart = txtDetalle.Text.Length; }));
                    txtDetalle.Invoke(new System.Windows.Forms.MethodInvoker(() => { txtDetalle.ScrollToCaret(); }));
                }
            }
        }
    }
}
