/*
 * Shows the running step of the prevision grouping wizard. Assigning _DatosAgrupa subscribes to
 * the data object's _Mostrar_Progreso_Async event, whose messages accumulate into a scrolling log,
 * while callers drive the label and progress bar through the write-only _TextProgreso and
 * _BarraProgreso properties. The log, label and bar start hidden and each appears on its first
 * update.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class AsistenteAgrupaPrevisionesProceso : DatosAsiententeAgrupaPrevisiones, IDatosAgrupaPrevisiones
    {
        #region Variables privadas

        /// <summary>
        /// Full log text; each message is appended here and the whole string is written back to the
        /// text box.
        /// </summary>
        string _Resumen = "";
        #endregion

        #region Metodos privados

        private void AsistenteAgrupaPrevisionesProceso_Enter(object sender, EventArgs e)
        {

        }
        private void _DatosAgrupa__Mostrar_Progreso_Async(string tcMessage)
        {
            try
            {
                _Resumen = _Resumen + tcMessage + Environment.NewLine;

                // Invoke runs each step on the thread that owns the text box, in this order: set
                // the text, move the caret to the end, scroll to it, then show the box.
                txtBoxProgreso.Invoke(new MethodInvoker(() => { txtBoxProgreso.Text = _Resumen; }));
                txtBoxProgreso.Invoke(new MethodInvoker(() => { txtBoxProgreso.SelectionStart = txtBoxProgreso.Text.Length; }));
                txtBoxProgreso.Invoke(new MethodInvoker(() => { txtBoxProgreso.ScrollToCaret(); }));
                txtBoxProgreso.Invoke(new MethodInvoker(() => { txtBoxProgreso.Visible = true; }));
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
        }
        #endregion

        #region Propiedades públicas
        public override DatosAgrupaPrevisiones _DatosAgrupa
        {
            get
            {
                return _oDatosAgrupa;
            }
            set
            {
                _oDatosAgrupa = value;
                _oDatosAgrupa._Mostrar_Progreso_Async += new DatosAgrupaPrevisiones._Mostrar_Progreso(_DatosAgrupa__Mostrar_Progreso_Async);
            }
        }
        public string _TextProgreso { 
            set {
                // Null or empty values are ignored, so the label keeps its previous text.
                if (!System.String.IsNullOrEmpty(value))
                {
                    lblProgreso.Text = value;

                    if(!lblProgreso.Visible)
                    {
                        lblProgreso.Visible = true;
                    }
                }
            } 
        }

        public int _BarraProgreso
        {
            set
            {
                // Negative values are ignored; the bar's Maximum is not set in the designer, so it
                // stays at the WinForms default of 100, and for example 50 fills half the bar.
                if (value >= 0)
                {
                    ewProgressBar.Value = value;

                    if (!ewProgressBar.Visible)
                    {
                        ewProgressBar.Visible = true;
                    }
                }
            }
        }

        #endregion

        #region Constructor
        public AsistenteAgrupaPrevisionesProceso()
        {
            InitializeComponent();
        }
        #endregion
    }
}
