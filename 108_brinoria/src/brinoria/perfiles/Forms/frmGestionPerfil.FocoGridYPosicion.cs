/*
 * Moves input focus into the document's grid, keeps touch profiles on the first tab, fits a
 * profile panel's inner panel and tab-order image to its size, and moves the form off screen.
 * _PasarFocoGrid picks the document's first line or adds a blank one, then selects it in the grid
 * and focuses the grid. Actualizar_Dimensiones_Panel handles one panel per call and passes label
 * work to Actualizar_Etiqueta_Tabulacion.
 */
using Newtonsoft.Json;
using brinoria.articulo;
using brinoria.formul;
using brinoria.images;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        //Métodos
        public virtual void _PasarFocoGrid(string tcTipo = "")
        {
            // Does nothing while _lGestion is set.
            if (!_lGestion)
            {
                Control[] arrControles;
                dynamic ctrlControl = null;
                dynamic ctrlLinea = null;
                int lnLineaActiva = 0;
                // Searches nested controls as well, and only the first match is used.
                arrControles = this.Controls.Find(Devolver_Clase_Documento("grid"), true);
                if (arrControles.Length > 0)
                {
                    ctrlControl = arrControles[0];
                    //Obtiene la fila activa del grid.
                    if (ctrlControl._Documento._Lineas.Count > 0)
                    {
                        // The first line in the collection is treated as the active one, and its
                        // _Linea number is looked up again through _FindLinea.
                        lnLineaActiva = ctrlControl._Documento._Lineas[0]._Linea;
                        ctrlLinea = ctrlControl._Documento._FindLinea(lnLineaActiva);
                    }
                    else
                    {
                        // With no lines, a blank line built from a new Articulo is added, unless
                        // the document is read-only or the caller passes "_Pasar_Foco_Numero", in
                        // which case nothing is selected or focused.
                        if (!_Documento._Solo_Lectura && tcTipo != "_Pasar_Foco_Numero")
                        {
                            brinoria.articulo.Articulo oArticulo = new brinoria.articulo.Articulo();
                            ctrlLinea = _oDocumento._AddLinea(oArticulo);
                        }
                    }
                    if (ctrlLinea != null)
                    {
                        ctrlControl._Fila_Sel(ctrlLinea);
                        ctrlControl.Focus();
                    }
                }
            }
        }

        //Handlers
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the entry-order tab, so touch profiles are sent back to tab 0 and told
            // why.
            if (_TipoFormulario == _TiposFormulario.Tactil && tabControl.SelectedIndex == 1)
            {
                tabControl.SelectTab(0);
                _MessageBox("El orden de introducción de los controles no se puede especificar en un perfil táctil.",
                            "Gestión de perfiles",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1);
            }
        }

        private void Actualizar_Dimensiones_Panel(Control tCtrlPanel,
                                                  int tnTabulacion = 0,
                                                  string tcTipo = "",
                                                  clsElementos toClsElemento = null)
        {
            Control[] arrControles;
            // Falls back to the form's _clsElemento when no element is passed.
            clsElementos oClsElemento = toClsElemento == null ? _clsElemento : toClsElemento;
            if (tcTipo != "Presentar_Orden")
            {
                // For "Presentar_Orden" the inner panel_Perfil keeps its size; otherwise it is
                // made to fill the panel.
                arrControles = tCtrlPanel.Controls.Find("panel_Perfil", true);
                if (arrControles.Count() > 0 && tcTipo != "Presentar_Orden")
                {
                    arrControles[0].Height = tCtrlPanel.Height;
                    arrControles[0].Width = tCtrlPanel.Width;
                };
            }
            arrControles = tCtrlPanel.Controls.Find("ewImagen_Tabulacion", true);
            if (arrControles.Length > 0)
            {
                // Pins the image 21 px from the right edge at y 1, so a 300 px wide panel puts it
                // at X 279; it is moved only when X differs.
                if (arrControles[0].Location.X != tCtrlPanel.Size.Width - 21)
                {
                    arrControles[0].Location = new System.Drawing.Point(tCtrlPanel.Size.Width - 21, 1);
                };
                // The label is refreshed only for a positive tab stop or one of the two named call
                // types.
                if (tnTabulacion > 0 || tcTipo == "Presentar_Orden" || tcTipo == "Crear_Objeto_Panelado")
                {
                    Actualizar_Etiqueta_Tabulacion(tcTipo, arrControles[0], tCtrlPanel, oClsElemento);
                }
            }
        }//método:Actualizar_Dimensiones_Panel

        private void Posicionar_Pantalla(string tcTipo = "")
        {
            // tcTipo is ignored, and the form always goes to (-10000, -10000).
            this.Location = new Point(-10000, -10000);
        }//método:Posicionar_Pantalla
    }
}
