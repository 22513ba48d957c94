/*
 * Turns a button's border on or off to match the outline flag in a values object. This only
 * happens when tlAplicarEstilos is false; when it is true the control is left untouched.
 */
using brinoria.db;
using brinoria.reports;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        #region Metodos

        #region Propiedades

        #region Propiedades_Visibilidad_Botones        

        /// <summary>
        /// toControl and toValores are dynamic, so a control without FlatAppearance or FlatStyle,
        /// or values without _Contorno, fail at run time rather than at compile time.
        /// </summary>
        private void Actualizar_Propiedades_Boton(string tcTipo, dynamic toControl, dynamic toValores,
            bool tlAplicarEstilos)
        {
            if (!tlAplicarEstilos)
            {
                if (toValores._Contorno == _Tipos_Si_No.Si)
                {
                    // Because the width is checked first, a button that already has a border keeps
                    // its current width and style.
                    if (toControl.FlatAppearance.BorderSize == 0)
                    {
                        toControl.FlatStyle = FlatStyle.Standard;
                        toControl.FlatAppearance.BorderSize = 1;
                    }
                }
                else
                {
                    // Any positive width, for example 2, is reset to 0 together with flat style.
                    if (toControl.FlatAppearance.BorderSize > 0)
                    {
                        toControl.FlatStyle = FlatStyle.Flat;
                        toControl.FlatAppearance.BorderSize = 0;
                    }
                }

            }

        }

        #endregion

        #endregion

        #endregion
    }
}
