/*
 * Copies values from a dynamic property holder onto the designer control in _ctrObjeto_Propiedades
 * and mirrors them into the first row of tdrObjeto_Actual, which must have at least one row. Font,
 * title, scroll bar and company-data values are applied only when tlFuente is true. Position and
 * size follow, with selection drawing called around the move. Tab order then goes to
 * Ver_Propiedades_Actualizar_Tabulacion. Drawing classes finish with a color check and one
 * Refresh.
 */
using System;
using System.Data;
using System.Drawing;
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Tabulacion - Actualizar_Propiedades_Base

        /// <summary>
        /// tCtrlBase_Propiedades is dynamic, so every member read from it is bound at run time, and
        /// a missing member fails only when that line runs.
        /// </summary>
        private void Ver_Propiedades_Actualizar_Base(
            string tcTipo,
            dynamic tCtrlBase_Propiedades,
            bool tlTabulable,
            DataRow[] tdrObjeto_Actual,
            bool tlFuente = false)
        {
            // Set only when a drawing-class color actually changes, so Refresh at the end runs at
            // most once.
            bool llDibujado_Remarcar = false;
            bool llSeleccionado = false;

            // Fuentes y colores generales
            if (tlFuente)
            {
                // These two types do not receive the standard Font assignment.
                if (tcTipo != "ewtxtcodlabel" && tcTipo != "btNavegacionOrden")
                    _ctrObjeto_Propiedades.Font = tCtrlBase_Propiedades._Fuente;

                if (Es_Clase_Font_Color(tcTipo))
                    _ctrObjeto_Propiedades._Font = tCtrlBase_Propiedades._Fuente;

                // For txtDatosEmpresa this value is overwritten below with a pipe-joined list of
                // seven fonts.
                tdrObjeto_Actual[0]["Fuente"] = Fuente_To_Str(tCtrlBase_Propiedades._Fuente);

                if (tcTipo == "ewtxtcodlabel")
                {
                    // The title is copied only when it differs and the control's class name is not
                    // txtSelTipoDoc, keeping the row's "Texto" column in step with the control.
                    if (_ctrObjeto_Propiedades._Browser_Titulo != tCtrlBase_Propiedades._Titulo && Devolver_Nombre_Clase(_ctrObjeto_Propiedades) != "txtSelTipoDoc")
                    {
                        _ctrObjeto_Propiedades._Browser_Titulo = tCtrlBase_Propiedades._Titulo;
                        tdrObjeto_Actual[0]["Texto"] = tCtrlBase_Propiedades._Titulo;
                    }

                    // Both sides are compared as strings, so the stored row value and the new
                    // value compare alike; the control is updated only on a change.
                    string lcTipoScrollBars = Convert.ToString(tCtrlBase_Propiedades._TipoScrollBars);
                    if (Convert.ToString(tdrObjeto_Actual[0]["TipoScrollBars"]) != lcTipoScrollBars)
                    {
                        tdrObjeto_Actual[0]["TipoScrollBars"] = lcTipoScrollBars;
                        _ctrObjeto_Propiedades._ewGridScrollBars = tCtrlBase_Propiedades._TipoScrollBars;
                    }
                }

                if (tcTipo == "txtDatosEmpresa")
                {
                    _ctrObjeto_Propiedades._FuenteNombre = tCtrlBase_Propiedades._FuenteNombre;
                    _ctrObjeto_Propiedades._FuenteNombre2 = tCtrlBase_Propiedades._FuenteNombre2;
                    _ctrObjeto_Propiedades._FuenteDireccion = tCtrlBase_Propiedades._FuenteDireccion;
                    _ctrObjeto_Propiedades._FuenteCodigoPostal = tCtrlBase_Propiedades._FuenteCodigoPostal;
                    _ctrObjeto_Propiedades._FuentePoblacion = tCtrlBase_Propiedades._FuentePoblacion;
                    _ctrObjeto_Propiedades._FuenteProvincia = tCtrlBase_Propiedades._FuenteProvincia;
                    _ctrObjeto_Propiedades._FuenteTelefono = tCtrlBase_Propiedades._FuenteTelefono;

                    // Seven fonts are joined with "|" in a fixed order (Nombre, Nombre2,
                    // Direccion, CodigoPostal, Poblacion, Provincia, Telefono), so anything
                    // splitting this column must use the same order.
                    tdrObjeto_Actual[0]["Fuente"] =
                        Fuente_To_Str(tCtrlBase_Propiedades._FuenteNombre) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuenteNombre2) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuenteDireccion) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuenteCodigoPostal) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuentePoblacion) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuenteProvincia) + "|"
                        + Fuente_To_Str(tCtrlBase_Propiedades._FuenteTelefono);

                    _ctrObjeto_Propiedades._BackColor = tCtrlBase_Propiedades._BackColor;
                    tdrObjeto_Actual[0]["BackColor"] = Color_To_Html(tCtrlBase_Propiedades._BackColor);

                    _ctrObjeto_Propiedades._ColorFuenteEtiquetas = tCtrlBase_Propiedades._ColorFuenteEtiquetas;
                    _ctrObjeto_Propiedades._ColorFuenteTitulo = tCtrlBase_Propiedades._ColorFuenteTitulo;

                    // Label color comes first and title color second, separated by "|".
                    tdrObjeto_Actual[0]["ForeColor"] = Color_To_Html(tCtrlBase_Propiedades._ColorFuenteEtiquetas) + "|"
                        + Color_To_Html(tCtrlBase_Propiedades._ColorFuenteTitulo);

                    _ctrObjeto_Propiedades._VerImagen = tCtrlBase_Propiedades._VerImagen;
                    // Stores the image value and the show-image value joined by "|".
                    tdrObjeto_Actual[0]["Imagen"] = tCtrlBase_Propiedades._Imagen + "|" + tCtrlBase_Propiedades._VerImagen;
                }
            }

            // The form itself is never tested for selection, so llSeleccionado stays false for it.
            if (_ctrObjeto_Propiedades.Name != "frmGestionPerfil")
                llSeleccionado = this.Control_Seleccionado(_ctrObjeto_Propiedades);

            // Runs while the control still has its old bounds, before Location and Size change.
            if (llSeleccionado == true)
                this._Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(_ctrObjeto_Propiedades);

            _ctrObjeto_Propiedades.Location = new Point(tCtrlBase_Propiedades._X, tCtrlBase_Propiedades._Y);
            _ctrObjeto_Propiedades.Size = new Size(tCtrlBase_Propiedades._Ancho, tCtrlBase_Propiedades._Alto);

            // Panel dimensions are updated first, then the control is checked against the screen
            // limits, both after the new bounds are set.
            Actualizar_Dimensiones_Panel(_ctrObjeto_Propiedades);
            Control_Limites_Pantalla(_ctrObjeto_Propiedades);

            if (_ctrObjeto_Propiedades.Name != "frmGestionPerfil")
            {
                // "SI" is passed only for controls that were selected before the move.
                if (llSeleccionado == true)
                    this.Control_Seleccionado(_ctrObjeto_Propiedades, "SI");
            }

            // Runs for every control, selected or not, including the form.
            this._Dibujar_ControlSeleccionado_Con_MarcoSeleccion(_ctrObjeto_Propiedades);

            if (tlTabulable)
                this.Ver_Propiedades_Actualizar_Tabulacion(tcTipo, tCtrlBase_Propiedades, tlTabulable, tdrObjeto_Actual);

            if (Es_Clase_Dibujo(tcTipo))
            {
                // Assigning only on a difference means llDibujado_Remarcar is set only for a real
                // change.
                if (_ctrObjeto_Propiedades.BackColor != tCtrlBase_Propiedades._BackColor)
                {
                    _ctrObjeto_Propiedades.BackColor = tCtrlBase_Propiedades._BackColor;
                    tdrObjeto_Actual[0]["BackColor"] = Color_To_Html(tCtrlBase_Propiedades._BackColor);
                    llDibujado_Remarcar = true;
                }

                // Only ewRectangulo also syncs ForeColor; other drawing classes update BackColor
                // alone.
                if (tcTipo == "ewRectangulo")
                {
                    if (_ctrObjeto_Propiedades.ForeColor != tCtrlBase_Propiedades._ForeColor)
                    {
                        _ctrObjeto_Propiedades.ForeColor = tCtrlBase_Propiedades._ForeColor;
                        tdrObjeto_Actual[0]["ForeColor"] = Color_To_Html(tCtrlBase_Propiedades._ForeColor);
                        llDibujado_Remarcar = true;
                    }
                }

                if (llDibujado_Remarcar == true)
                    _ctrObjeto_Propiedades.Refresh();
            }
        }
        #endregion
    }
}
