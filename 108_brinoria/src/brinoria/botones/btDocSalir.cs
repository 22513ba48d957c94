using System;
using System.Windows.Forms;

namespace brinoria.botones
{
    public class btDocSalir : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private object _oDocumento;
        public dynamic _Documento {
            get {
                return _oDocumento;
            }

            set {
                _oDocumento = value;
            }
        }

        public btDocSalir()
        {
            this.Image = global::brinoria.images.Properties.Resources.exit;
            this.Text = "";
            // Cancel lets a modal dialog end without any extra code when the button is clicked.
            DialogResult = DialogResult.Cancel;
            this.Click += new EventHandler(btDocSalir_Click);
        }

        /// <summary> 
        /// Evento que se lanza al hacer click en el botón de salir 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        public void btDocSalir_Click(object sender, EventArgs e)
        {
            Form oForm;
            bool AbandonarCompleto = true;

            oForm = FindForm();

            // In profile-editing mode the abandon step is skipped entirely and the form always
            // proceeds to close.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._EdicionPerfiles))
            {
                if (_Documento == null)
                {
                    return;
                }

                if (!String.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    if (oForm is brinoria.perfiles.Forms.frmGestionPerfil)
                    {
                        (oForm as brinoria.perfiles.Forms.frmGestionPerfil).ActualizarUltimoCodigoCargado();
                    }                    
                    // A document with no number skips the abandon call, so AbandonarCompleto stays
                    // true and the form closes.
                    AbandonarCompleto = _Documento._Abandonar_Documento(false, true);
                }

                if (!AbandonarCompleto)
                {
                    // Setting the form's DialogResult to None keeps the form open. The button's
                    // own DialogResult is Cancel and would otherwise close a modal form even
                    // though abandoning was refused.
                    oForm.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The point-of-sale screen only hands closing to the host when a host handle exists
            // and the form is not flagged to keep running. Otherwise it closes like any other
            // form.
            if (oForm.Name.ToLower().Trim() == "frmdocventatpv" && brinoria.global.EW_GLOBAL._nHandleVfp > 0 && !((brinoria.perfiles.Forms.frmDocVentaTpv)(oForm))._Mantener_Ejecucion)
            {
                // En caso de no tener perfil predeterminado, cerrar formulario sin ejecutar nada desde el VFP 
                if (!((brinoria.perfiles.Forms.frmDocVentaTpv)(oForm))._Tengo_Perfil_Predeterminado())
                {
                    oForm.Close();
                }
                else
                {
                    // En caso de tener perfil predeterminado, destruir VentaTPV y mostrar la bszonetpv 
                    object[] m_arr;
                    object[] m_arr2 = new String[]{"cerrar"};
                    m_arr = m_arr2;
                    // In this branch the form is not closed here; the host receives "cerrar" and
                    // is asked to close it.
                    brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("frm_net", m_arr, false);
                }
            }
            else
            {
                oForm.Close();
            }

            // Cuando se pulsa el botón de salir, vaciamos la variable global de numero seleccionado para borrado.
            brinoria.global.EW_GLOBAL._SetVariable("wc_NumeroBorrando", String.Empty);
        }
    }
}
