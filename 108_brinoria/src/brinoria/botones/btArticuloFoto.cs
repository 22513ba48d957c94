/*
 * A button opens a photo form for the article held in _Articulo, once a document is attached and,
 * when _Valida is true, that document's buttons validate it. Handlers of _Click_Before can cancel
 * the click by setting its ref flag to false.
 */
using System;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.@global;
using brinoria.formul.Clases;

namespace brinoria.botones
{
    public class btArticuloFoto : ewbutton, IObjetoDocumento, IObjetoArticulo
    {
        #region Propiedades Del Objeto
        private object _oDocumento = null;
        public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }
       
        private string _cArticulo = String.Empty;
        public bool _Valida = true;
        #endregion


        #region Eventos
        public delegate void _Click_Before_Handler(ref Boolean tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;
        #endregion

        public btArticuloFoto()
        {
            Image = brinoria.images.Properties.Resources.picture;            
            Text = "";
            this.Click += new EventHandler(btArticuloFoto_Click);
            
        }
        public void btArticuloFoto_Click(object sender, EventArgs e)
        {
            Boolean lOk = true;
            // Clicking does nothing until a document is assigned through _Documento.
            if (_Documento == null) return;

            if (_Valida && !_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento)) return;

            // When any handler sets lOk to false, both the form and _Click_After are skipped.
            if (_Click_Before != null) _Click_Before(ref lOk);
            if (lOk)
            {
                frmArtFoto loForm = new frmArtFoto();
                loForm._Articulo = _Articulo;
                // The dialog shows only if CargaDatos returns true, but _Click_After still fires
                // when it returns false.
                if (loForm.CargaDatos()) loForm._ShowDialog();
                if (_Click_After != null) _Click_After();
            }
        }

        /// <summary>
        /// The property is dynamic, so the calls on _Botones above are resolved at run time against
        /// whatever object is assigned.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
    }
}
