/*
 * Reformats the text with FUNCTIONS._FormatoStringModelos during validation, but only when
 * TextChanged has fired since the last formatting.
 */
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewtextboxModelos : ewtextbox
    {
        bool _lModificado;

        public ewtextboxModelos()
        {
            //Subscrivim els events si el control no es troba en DesignMode
            if (!DesignMode)
            {
                SubscripcionEventos();
            }
        }


        private void SubscripcionEventos()
        {
            TextChanged += EwtextboxModelos_TextChanged;
            Validating += ewtextboxModelos_Validating;
        }

        private void EwtextboxModelos_TextChanged(object sender, EventArgs e)
        {
            _lModificado = true;
        }

        private void ewtextboxModelos_Validating(object sender, CancelEventArgs e)
        {
            if (_lModificado)
            {
                _lModificado = false;
                // When the formatted text differs, this assignment raises TextChanged, which sets
                // the flag again.
                Text = FUNCTIONS._FormatoStringModelos(Text);
            }
        }
    }
}
