/*
 * A base class for offline wizard pages. It holds a shared business rule object and offers a
 * data-binding helper.
 */
using System;
using System.Windows.Forms;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineBasePage : UserControl
    {
        internal AsistenteOfflineBizRule _negocioOffline;
        public virtual void _Binding() { }
        protected void BindearControlPropiedad(Control toControl, Object toDataSource, String tcNombrePropiedadControl, String tcNombrePropiedadNegocio)
        {
            // On later calls an existing binding is re-read instead of being added a second time.
            if (toControl.DataBindings[tcNombrePropiedadControl] != null)
                toControl.DataBindings[tcNombrePropiedadControl].ReadValue();
            else
                toControl.DataBindings.Add(tcNombrePropiedadControl, toDataSource, tcNombrePropiedadNegocio);
        }
    }
}
