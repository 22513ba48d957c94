/*
 * A text box bound to the _Refercli field on the header of the document in _Documento. _Refresh
 * rebinds it, limits it to 25 characters and takes its read-only state from the form. It must run
 * after _Documento is set.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.docsven
{
    public class txtReferCli : ewtextbox, IObjetoDocumento, IObjetoRefresh
    {
        #region Campos
        private bool _bReadOnly;
        private object _oDocVentaPED;
        #endregion

        #region Propiedades
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                if (this._bReadOnly != value)
                {
                    this._bReadOnly = value;
                    base.ReadOnly = this._bReadOnly;
                }
            }
        }
        public object _Documento
        {
            get
            {
                return _oDocVentaPED;
            }
            set
            {
                _oDocVentaPED = value;
            }
        }
        #endregion
        #region Metodos

        public void _Refresh()
        {
            // Clearing first lets _Refresh run again without a duplicate Text binding.
            DataBindings.Clear();
            DataBindings.Add("Text", ((dynamic)this._oDocVentaPED)._Cabecera, "_Refercli", true);
            // The length limit is applied on each refresh rather than at construction.
            this.MaxLength = 25;
            // Without an enclosing form the read-only state keeps its previous value.
            dynamic lodpForm = this.FindForm();
            if (lodpForm != null)
            {
                bool lbSoloLectura = lodpForm._Controles_En_Formulario_De_Solo_Lectura(lodpForm);
                this._ReadOnly = lbSoloLectura;
            }
        }
        #endregion

        #region Constructores
        #endregion

        #region Eventos
        #endregion
    }
}
