/*
 * Picks a default size for a panel control whose element has no height, writing it into the
 * element and then into the caller's size. Buttons with an image, or any button on a touch form,
 * get 120 by 60. Other matching controls get 100 by 45, or on a touch form 80 high and a multiple
 * of the control's current width.
 */
using brinoria.formul;
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Creación - Destrucción

        /// <summary>
        /// Calcula el tamaño por defecto del control panelado a partir de la clase del elemento
        /// </summary>
        /// <param name="toElementos">Elemento desde el que se crea el control</param>
        /// <param name="toControl_panelado">Control panelado</param>
        /// <param name="toSizeControl">Tamaño resultante del control</param>
        private void Crear_Objeto_Panelado_Size(clsElementos toElementos, Control toControl_panelado, ref Size toSizeControl)
        {
            // Stays false when no default is chosen, so toSizeControl keeps the value the caller
            // passed in.
            bool IndSizeToContent = false;
            if (toElementos._Alto == 0)
            {
                // && binds tighter than ||, so btNavegacion qualifies on any form type, while the
                // two article classes qualify only on a touch form.
                if (toControl_panelado is ewbutton || (_TipoFormulario == _TiposFormulario.Tactil && (toElementos._Clase == "btBrowArticulo" || toElementos._Clase == "btManteArticulos") || toElementos._Clase == "btNavegacion"))
                {
                    if (toControl_panelado is ewbutton)
                    {
                        bool GrandeConImagen = false;
                        GrandeConImagen = _TipoFormulario == _TiposFormulario.Tactil;
                        if (!GrandeConImagen) GrandeConImagen = ((Button)toControl_panelado).Image != null;
                        if (GrandeConImagen)
                        {
                            toElementos._Alto = 60;
                            toElementos._Ancho = 120;
                            IndSizeToContent = true;
                        }
                    }
                    // Height is checked again so that a button already given 60 above skips the 45
                    // and 80 defaults.
                    if (toElementos._Alto == 0)
                    {
                        toElementos._Alto = 45;
                        toElementos._Ancho = 100;
                        if (_TipoFormulario == _TiposFormulario.Tactil)
                        {
                            toElementos._Alto = 80;

                            // For example, a control 50 wide gets a width of 150 as btNavegacion
                            // and 100 otherwise.
                            if (toElementos._Clase == "btNavegacion")
                                toElementos._Ancho = toControl_panelado.Width * 3;
                            else
                                toElementos._Ancho = toControl_panelado.Width * 2;
                        }                        
                        IndSizeToContent = true;
                    }
                }
            }

            if (IndSizeToContent)
                toSizeControl = new Size(toElementos._Ancho, toElementos._Alto);
        }
        #endregion
    }
}
