using brinoria.formul;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.portalcli.Negocio.Clases
{
    public static class FunctionsPortalCli
    {
        /// <summary>
        /// Añade a la ventana del control de referencia los sellos que deben mostrarse
        /// y oculta los que no.
        /// 
        /// Si se ejecuta esta función se deben ir añadiendo los controles sumando 15 px a la izquierda
        /// en cada llamada para que no se sitúen todos encima de otro.
        /// </summary>
        /// <param name="toControlReferencia">
        /// Control de referencia a la hora de posicionar el sello.
        /// Si está en nulo no se hace nada y se devuelve true.
        /// </param>
        /// <param name="toSellos">Lista con los sellos que se comprobarán.</param>
        /// 
        /// <param name="toSelloRef">Sello de referencia para ajustar la posición de todos los que se vayan añadiendo. En caso de ser nulo se pondrá centrado sobre el control de referencia.</param>
        /// <param name="tnIncLeft">Valor para hacer correccion a left en caso de existir mas de un sello en la misma ventana</param>
        public static bool _RevisarSello(Control toControlReferencia, List<Negocio.Interficies.IStamp> toSellos, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            // A missing reference control counts as success and changes nothing.
            if (toControlReferencia == null)
            {
                return true;
            }

            Form mainForm = toControlReferencia.FindForm();
            // The cast requires the host form to be a FormBase; any other form throws an
            // InvalidCastException.
            FormBase Forms50 = (FormBase)mainForm;
            List<Negocio.Interficies.IStamp> lstSelloMostrar = toSellos.Where(f => f._Mostrar == true && !string.IsNullOrEmpty(f._Control?.Name)).ToList();
            // Stamps not marked for display are hidden and disabled.
            toSellos.Where(f => f._Mostrar == false).ToList().ForEach(f => { f._Visible = false; });
            foreach (var item in lstSelloMostrar)
            {
                Control existingControl = Forms50._FindControl(item._Control.Name);
                // A different control with the same name is replaced, so each name appears only
                // once on the form.
                if (existingControl != null && existingControl != item._Control)
                {
                    mainForm.Controls.Remove(existingControl);
                    existingControl = null;
                }
                // Only newly added stamps are positioned, so stamps already on the form keep their
                // place.
                if (existingControl == null)
                {
                    mainForm.Controls.Add(item._Control);
                    _PosicionarSelloDocumento(mainForm, toControlReferencia, item._Control, toSelloRef, tnIncLeft);
                }
                item._Visible = true;
                item._Control.BringToFront();
            }

            // Every _Mostrar flag is reset, so callers must set it again before the next check.
            toSellos.ForEach(f => { f._Mostrar = false; });
            return true;
        }

        /// <summary>
        /// Posiciona el sello de documento basandose en la ubicación del control pasado como '<paramref name="toControlReferencia"/>'
        /// </summary>
        /// <param name="toForm">Formulario de sage al que se añadirá el control</param>
        /// <param name="toControlReferencia">Control de referencia para que se sepa donde tiene que posicionarse el sello</param>
        /// <param name="toSello">Sello que se posiciona.</param>
        /// <param name="tnIncLeft">Valor para hacer correccion a left en caso de existir mas de un sello en la misma ventana</param>
        /// <returns>True si se ha encontrado el control de referencia en el formulario</returns>
        public static bool _PosicionarSelloDocumento(System.Windows.Forms.Form toForm, Control toControlReferencia, ewSello toSello, ewSello toSelloRef = null, int tnIncLeft = 0)
        {
            if (toControlReferencia == null || string.IsNullOrWhiteSpace(toControlReferencia.Name))
            {
                return false;
            }

            bool lbResultado = false;
            int lnPoseLeft;
            int lnPoseTop;

            // The search is recursive through nested containers; only the first match is used.
            Control[] Controles = (toForm.Controls.Find(toControlReferencia.Name, true));
            if (Controles.Length > 0)
            {
                if (toSelloRef == null)
                {
                    Point loPosRef = toForm.PointToClient(Controles[0].Parent.PointToScreen(Controles[0].Location));
                    // Integer division has already truncated here; e.g. Left 100, Width 51 gives a
                    // center of 125.
                    lnPoseLeft = loPosRef.X + Convert.ToInt32(decimal.Truncate(Controles[0].Width / 2));
                    lnPoseTop = loPosRef.Y + Convert.ToInt32(decimal.Truncate(Controles[0].Height / 2));

                    int lnWidthSello = Convert.ToInt32(decimal.Truncate(toSello.Width / 2));
                    // Centering is skipped on an axis when half the stamp would push it past the
                    // form's origin; the stamp then starts at the control's midpoint.
                    if (lnWidthSello < lnPoseLeft)
                    {
                        lnPoseLeft = lnPoseLeft - lnWidthSello;
                    }

                    int lnHeightSello = Convert.ToInt32(decimal.Truncate(toSello.Height / 2));
                    if (lnHeightSello < lnPoseTop)
                    {
                        lnPoseTop = lnPoseTop - lnHeightSello;
                    }
                }
                else
                {
                    lnPoseTop = toSelloRef.Top;
                    // Placed 15 px to the right of the reference stamp and on the same row.
                    lnPoseLeft = toSelloRef.Left + toSelloRef.Width + 15;
                }
                lbResultado = true;
            }
            else
            {
                // Without the reference control, the stamp goes near the top-left corner and the
                // method returns false.
                lnPoseLeft = 15;
                lnPoseTop = 15;
                lbResultado = false;
            }

            toSello.Left = lnPoseLeft + tnIncLeft;
            toSello.Top = lnPoseTop;

            return lbResultado;
        }


        /// <summary>
        /// Separador extendido con la opción de añadir un color distinto a la línea
        /// </summary>
        /// <param name="toToolStripMenuItem"></param>
        public static void _AddSepatatorDropDownItem(ref ToolStripMenuItem toToolStripMenuItem)
        {
            Color customRgbSeparator = Color.FromArgb(203, 203, 201);
            ToolStripItem tsSeparator = new brinoria.objetos.Menu50.ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), customRgbSeparator);
            tsSeparator.Text = "-";

            toToolStripMenuItem.DropDownItems.Add(tsSeparator);
        }
    }
}
