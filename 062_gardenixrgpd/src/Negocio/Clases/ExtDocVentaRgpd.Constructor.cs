/*
 * Part of a class extending _ExtensionDocVentaDocumento; adds two private fields, initialized to
 * an empty string and true, plus an empty constructor.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.docsven;



namespace gardenix.rgpd.Negocio.Clases
{
    public partial class ExtDocVentaRgpd :
        _ExtensionDocVentaDocumento
    {

        string _cClienteDocumento = String.Empty;
        bool _llVacio = true;


        public ExtDocVentaRgpd()
        {
            
        }

    }
}
