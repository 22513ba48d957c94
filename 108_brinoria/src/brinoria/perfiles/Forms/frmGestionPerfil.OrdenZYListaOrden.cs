/*
 * Keeps the stacking order of the profile designer's controls in step with the profile's
 * DataTable. Controlar_Posicion_Z runs when a control is placed or removed. It raises the profile
 * panel and lowers the grid when they overlap the control, then walks the top-level image and
 * rectangle/line rows of _dtPerfil, tallest first. In management mode it finishes by applying each
 * row's OrdenZ through Controlar_OrdenZ and sending the grid to the back. _dtPerfil must be loaded
 * before either method runs, and clicks on the order list clear the current selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;


using System.Data.SqlClient;
using System.Data;

using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        
        /// <summary>
        /// When true, Controlar_Posicion_Z also handles the profile panel, detects drawing classes
        /// and applies OrdenZ; when false, only the grid handling and the per-pass reordering run.
        /// </summary>
        public bool _lGestion = false;

        #region --- Diseño del Informe
        private Panel ewPanelPerfil;
        #endregion

        #region Gestion Teclas
        /// <summary>
        /// Shrinks the height by one pixel and grows it back, so the size ends where it started but
        /// two size changes are raised on the control.
        /// </summary>
        private void Redimensionar_gridArtDoc(Control toControlGridArtDoc)
        {
            toControlGridArtDoc.Height-=1;
            toControlGridArtDoc.Size = new Size(toControlGridArtDoc.Size.Width, toControlGridArtDoc.Size.Height + 1);
        }
        #endregion

        /// <summary>
        /// Currently selected designer controls; the list handlers pass only its first entry to the
        /// deselect routine and do nothing when it is empty.
        /// </summary>
        public List<Control> _Lista_Controles_Seleccionados = new List<Control>();
        private void listBoxOrden_Click(object sender, EventArgs e)
        {
            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Deseleccionar_Controles_Seleccionados(_Lista_Controles_Seleccionados[0]);
            }
        }

        private void listBoxOrden_DoubleClick(object sender, EventArgs e)
        {
            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Deseleccionar_Controles_Seleccionados(_Lista_Controles_Seleccionados[0]);
            }
        }

        /// <summary>
        /// Rows of the profile's objects; Select is called on it without a null check, so it must
        /// be set before any z-order method runs.
        /// </summary>
        private DataTable _dtPerfil = null;

        // Written from its callers in 067 (gestdoc.ModuloYProveedorRgpd.cs): the objects of the profile being designed
        // (Nombre_Objeto, X, Y, Ancho, Alto).
        public DataTable _ObjetosPerfil() { return _dtPerfil; }

        private void Controlar_Posicion_Z(string tcTipo, Control toControl = null)
        {
            string lcSql = string.Empty;
            string tcWhere = string.Empty;
            string lcClase = string.Empty;

            bool llEliminado = false;
            bool llEsLinea = false;
            int liF = 1;
            DataRow[] _RectsRef = null;


            // A null control means one was removed, which makes the overlap tests below pass
            // unconditionally.
            llEliminado = (toControl == null);

            if (_lGestion)
            {
                if (llEliminado || toControl.Bounds.IntersectsWith(this.ewPanelPerfil.Bounds))
                    this.ewPanelPerfil.BringToFront();

                if (!llEliminado)
                {
                    lcClase = Devolver_Nombre_Clase(toControl);
                    llEsLinea = Es_Clase_Dibujo(lcClase);
                }
            }


            dynamic gridArtDoc = Devolver_Control_GridArtDoc();

            // With a removal there are no bounds to test, so the grid is lowered every time.
            if (gridArtDoc != null && (llEliminado || toControl.Bounds.IntersectsWith(gridArtDoc.Bounds)))
            {
                gridArtDoc.SendToBack();
                if (_lGestion)
                {
                    // When the grid sits inside a container rather than directly on the form, the
                    // panel wrapping that container is lowered too.
                    if (gridArtDoc.Parent.Name.ToString() != "frmGestionPerfil")
                    {
                        ewPanel _panelSelRef = _Devolver_Panel_Del_Control(gridArtDoc.Parent);
                        if (_panelSelRef != null)
                        {
                            _panelSelRef.SendToBack();
                        }
                    }

                    ewPanel panelSelRef = _Devolver_Panel_Del_Control(gridArtDoc);
                    if (panelSelRef != null && panelSelRef._PanelSelRef != null)                        
                    {
                        panelSelRef._PanelSelRef.SendToBack();
                        gridArtDoc.Refresh();
                        
                    }
                }

            }

            // Drawing classes skip the image pass and start at pass 2; removals and other controls
            // run both passes.
            if (!llEliminado && llEsLinea)
                liF = 2;
            // Starts at the topmost index, e.g. 9 with ten controls, and is passed by reference so
            // any change the first pass makes carries into the second.
            int liP = this.Controls.Count - 1;

            for (int liF_loopVar = liF; liF_loopVar <= 2; liF_loopVar++)
            {
                liF = liF_loopVar;

                switch (liF)
                {
                    case 1://--- PARTE -------
                        lcSql = "Clase = 'ewImagen' and Padre = ''";
                        break;

                    case 2://--- RECTANGULO -
                        lcSql = "(Clase = 'ewRectangulo' OR clase = 'ewLinea' OR clase = 'ewLinea_Vertical') and Padre=''";
                        break;
                }

                // Only top-level rows (empty Padre) are taken, tallest first.
                _RectsRef = _dtPerfil.Select(lcSql, "Alto DESC");
                if (_RectsRef.Count() > 0)
                    Controlar_Posicion_Z_Enviar_Fondo(tcTipo, llEliminado, toControl, gridArtDoc, _RectsRef, ref liP);
                _RectsRef = null;
            }
            // Loading a profile skips the OrdenZ and grid steps.
            if (_lGestion && tcTipo != "Cargar_Perfil")
            {
                this.Controlar_OrdenZ();
                Enviar_Rejilla_Al_Fondo("Controlar_Posicion_Z");
            }
        }

        private void Controlar_OrdenZ()
        {
            // Example: OrdenZ values 2, -3, 1 are applied as 1, 2, -3; OrderBy is stable, so for
            // -2 and 2 the ascending order from Select holds and -2 goes first.
            DataRow[] laRow = _dtPerfil.Select("OrdenZ <> 0", "OrdenZ ASC").OrderBy(r => Math.Abs(Convert.ToInt32(r["OrdenZ"]))).ToArray();
            string lcNombreObjeto = string.Empty;
            string lcIdi = string.Empty;
            Control loControlAux = null;

            if (laRow != null && laRow.Count() > 0)
            {
                foreach (DataRow drRow in laRow)
                {
                    lcNombreObjeto = Convert.ToString(drRow["Nombre_Objeto"]);
                    loControlAux = null;
                    loControlAux = Devolver_Control_Del_Perfil(lcNombreObjeto);
                    // A selected control has its selection frame drawn off before the move and
                    // drawn back on after it.
                    bool llSel = _lGestion && Control_Seleccionado(loControlAux);
                    if (llSel)
                    {
                        _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControlAux);
                    }

                    // A negative OrdenZ sends the control to the back and a positive one brings it
                    // to the front. Rows are applied in ascending order of magnitude, so a higher value ends up
                    // further forward within its group.
                    if (Convert.ToInt16(drRow["OrdenZ"]) < 0)
                    {
                        loControlAux.SendToBack();
                    }
                    else
                    {
                        loControlAux.BringToFront();
                    }

                    if (llSel)
                    {
                        _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(loControlAux);
                    }
                }
            }
        }


    }
}
