/*
 * Button whose click raises an optional pre-click event that can clear a shared ok flag, then
 * opens the ALBRES_TPV form through NETVFP._Abrir_Formulario_VFP, then raises the post-click event
 * only if the flag is still true.
 */
using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btListAlbaranesReservados : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region Attributtes

        /// <summary>
        /// Backing store for _Documento; nothing in this class reads it.
        /// </summary>
        private System.Object _oDocumento;
        public System.Object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        #endregion Attributtes

        #region Events

        /// <summary>
        /// Subscribers get the flag by reference, so setting it false suppresses _Click_After.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        #endregion Events

        #region Constructor

        public btListAlbaranesReservados()
        {
            this.Text = "Listado de albaranes reservados";
            this.Click += new System.EventHandler(btListAlbaranesReservados_Click);
        }

        #endregion Constructor

        #region Functions

        public void btListAlbaranesReservados_Click(System.Object sender, System.EventArgs e)
        {
            bool _vbOk = true;

            if (_Click_Before != null)
            {
                _Click_Before(ref _vbOk);
            }

            object[] _args = null;
            // FindForm gives the containing form, or null when the button sits on none.
            brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("ALBRES_TPV", _args, this.FindForm());

            if (_vbOk == true && _Click_After != null)
            {
                _Click_After(_vbOk);
            }
        }

        #endregion Functions
    }
}
