/*
 * Gives the partial PreciosZallavia class, which is declared as an IPrecios, two flags that start
 * false and an error message, each read and written straight through a private field.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;

namespace brinoria.docsven
{
    partial class PreciosZallavia : brinoria.interficies.IPrecios
    {
        public bool _SinAvisoArticulosBaja { 
            get { return _lSinAvisoArticulosBaja; } 
            set { _lSinAvisoArticulosBaja = value; } 
        }

        private bool _lSinAvisoArticulosBaja = false;

        public bool _MostrarMensajes { 
            get { return _lMostrarMensajes; } 
            set { _lMostrarMensajes = value; } 
        }

        private bool _lMostrarMensajes = false;

        /// <summary>
        /// Reads and writes _cMensajeError as given, with no checks; nothing in this file sets or
        /// clears it.
        /// </summary>
        public string _MensajeError { 
            get { return _cMensajeError; } 
            set { _cMensajeError = value; } 
        }
    }
}
