/*
 * Switches the form's active profile from a toolbar button, with hooks before and after the
 * switch. A click first raises _Click_Before, which can cancel it. It then checks the security
 * terminal and any open document, picks an existing profile or asks for a new one, and calls
 * _Cambiar_Perfil_Click on the hosting frmGestionPerfil. _Id_Perfil and _Tipodoc_Perfil are set by
 * the caller and may be overwritten during a click.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.db;
using brinoria.images.Properties;
using brinoria.perfiles.Forms;
using Microsoft.VisualBasic;
using Sage.FileDialog;
using Microsoft.Win32;
using System.Drawing;
using brinoria.botones;
using brinoria.@global;


namespace brinoria.botones
{
    public class btCambiar_Perfil : ewbutton, IObjetoDocumento
    {

        private dynamic _oDocumento;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        /// <summary>
        /// Target profile. The click handler writes these fields, so a reset to 0 or a changed type
        /// carries over to later clicks.
        /// </summary>
        public int _Id_Perfil;
        public int _Tipodoc_Perfil;
        public string _Nombre;

        public event _Click_Before_Handler _Click_Before;
        /// <summary>
        /// Handlers can cancel the click by setting tlOk to false.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler();

        public btCambiar_Perfil()
        {
            Text = "Cambio de perfil";
            Image = Resources.design_change;
            Click += btCambiar_Perfil_Click;
        }

        public void btCambiar_Perfil_Click(object sender, EventArgs e)
        {

            bool lbOk = true;

            bool lbCrear_Perfil = false;
            bool lbPasar_Foco_Numero = false;
            bool lbMantiene_Documento_Cambio_Perfil = false;

            string ldcMensaje = string.Empty;

            if (!(_Click_Before is null))
            {
                _Click_Before(ref lbOk);
            }

            if (lbOk)
            {

                Form loForm = FindForm();
                if (!(loForm is null))
                {

                    // A direct cast, so it throws InvalidCastException if the button sits on any
                    // other form type.
                    frmGestionPerfil loFormPerfiles = (frmGestionPerfil)loForm;

                    // This return also skips _Click_After.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TerminalSeguridad")) && _Tipodoc_Perfil == 2)
                    {

                        _Documento._MessageBox("Opción no disponible en un terminal de seguridad.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        return;

                    }

                    // The open document only matters when the target profile type matches the
                    // form's own type.
                    lbMantiene_Documento_Cambio_Perfil = (_Tipodoc_Perfil == loFormPerfiles._Tipodoc);

                    if (string.IsNullOrWhiteSpace(_Documento._Numero) == false && lbMantiene_Documento_Cambio_Perfil)
                    {
                        if (_Documento._Documento_Vacio() == false)
                        {
                            ldcMensaje = "Para cambiar de perfil es necesario no tener un documento en pantalla.";
                        }
                    }

                    if (string.IsNullOrWhiteSpace(ldcMensaje))
                    {

                        if (_Id_Perfil != 0)
                        {

                            // Profile codes below 1000 are treated as unusable. For example, a
                            // lookup giving 5 resets the id to 0 and leads to profile creation,
                            // while 1200 keeps the profile.
                            if (Convert.ToInt32(DB.SQLValor("perfiles", "tipodoc = " + _Tipodoc_Perfil.ToString() + " And codigo",
                                    _Id_Perfil.ToString(), "codigo", "COMUNES")) < 1000)
                            {
                                _Id_Perfil = 0;
                            }

                        }

                        if (_Id_Perfil == 0)
                        {
                            // With no usable profile, the new one takes the form's document type.
                            _Tipodoc_Perfil = loFormPerfiles._Tipodoc;
                            lbCrear_Perfil = true;
                        }

                    }

                    if (!string.IsNullOrWhiteSpace(ldcMensaje))
                    {
                        _Documento._MessageBox(ldcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        if (lbPasar_Foco_Numero)
                        {
                            loFormPerfiles._Pasar_Foco_Numero();
                        }
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(_Documento._Numero) == false && lbMantiene_Documento_Cambio_Perfil)
                        {
                            // The numbered document is dropped before the switch; earlier checks
                            // ensure it is empty at this point.
                            _Documento._Abandonar_Documento();
                        }
                        loFormPerfiles._Cambiar_Perfil_Click(_Id_Perfil, _Tipodoc_Perfil, lbCrear_Perfil);
                    }

                }

                // This runs after a blocking message or when no form was found.
                if (!(_Click_After is null))
                {
                    _Click_After();
                }

            }

        }

    }

}
