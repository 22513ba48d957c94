/*
 * Shows maintenance warning and information messages, titled with the maintenance title, only
 * while its form is visible and a record is being edited or entered. When navigation moves to
 * another key, it copies that key into the current code, reloads the maintenance and sets the
 * state to showing a record.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.interficies;
using brinoria.functions;
using brinoria.tools;


namespace brinoria.ewbase
{
    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
    {
        #region FUNCIONS MANTENIMIENTO

        public void ewMante__Error_Message_After(String tcMissatge)
        {
            if (_FormMante != null && _FormMante.Visible && (_Estado == _EstadosMantenimiento.EditandoRegistro || _Estado == _EstadosMantenimiento.EntrandoNuevo))
            {
                brinoria.functions.FUNCTIONS._MessageBox(tcMissatge, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
        }

        public void ewMante__Info_Message_After(object sender, MessageEventArgs e)
        {
            // Reads the state through the form's ewMante reference, not this instance's _Estado.
            if (_FormMante != null && _FormMante.Visible && (_FormMante._ewMante._Estado == _EstadosMantenimiento.EditandoRegistro || _FormMante._ewMante._Estado == _EstadosMantenimiento.EntrandoNuevo))
            {
                brinoria.functions.FUNCTIONS._MessageBox(e._Mensaje, _TituloMantenimiento, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
            }
        }

        protected override void Navegacion__ValorActual_Change_After(Dictionary<String, Object> teClave)
        {
            // Clears the code in place and gives _dicRegCodigo an empty dictionary before copying
            // each key entry, so no entry from the previous record remains.
            _cCodigo.Clear();
            _dicRegCodigo = new Dictionary<String, Object>();
            foreach (var oClau in teClave)
            {
                _cCodigo.Add(oClau.Key, oClau.Value);
            }

            // Carreguem el mantenimiento amb el nou codi
            _Load_Mante();

            // Fixem l'estat a mostrant registre
            _Estado = _EstadosMantenimiento.MostrandoRegistro;
        }

        #endregion
    }
}
