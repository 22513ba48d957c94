/*
 * Lets a forecast-grouping form be left, navigated and printed safely.
 * comprobacionesAbandonarDocumento decides from the grouping state whether the user may leave,
 * deleting empty documents. ajustesVisualesFormulario sets icons, shortcuts and the grid, and
 * calls virtual hooks for derived forms. Navigation runs _NavegacionClickBefore, then saves and
 * abandons the document while the form is blocked. _lNavegando is set in the before hook and
 * cleared in the after hook.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.images;
using brinoria.images.Properties;
using Microsoft.VisualBasic;
using brinoria.interficies;

namespace brinoria.contabilidad.Form
{
    public partial class frmAgrupacionPrevisiones : FormBaseDocumento
    {

        /// <summary>
        /// Realiza las comprobaciones antes de salir del documento.
        /// </summary>
        /// <returns>Devuelve True si está correcto y el que el documento puede abanadonar. False -> no puede abandonar porque la agrupación está pendiente de cierre.</returns>
        protected virtual bool comprobacionesAbandonarDocumento()
        {
            // A document flagged as in use may be left at once, whatever state the grouping is in.
            if (_oDocumento._EnUso)
                return true;
            else
            {
                // This check runs before the empty test, so a grouping being edited is never
                // deleted as empty; it simply blocks leaving.
                if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro )
                {
                    FUNCTIONS._MessageBox(
                                       "Tiene una agrupación en pantalla pendiente de cierre."
                                      + Environment.NewLine
                                      + Environment.NewLine
                                      + "Para abandonar la agrupación, antes debe cerrarla.",
                                      "Agrupación de previsiones",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error);
                    // Returning false keeps the user on the current grouping until it is closed.
                    return false;
                }
                else if (_Documento._Documento_Vacio())
                {
                    // An empty document is deleted, and leaving is allowed. This test runs before
                    // the EntrandoNuevo one, so an empty new grouping is dropped silently rather
                    // than blocking the exit.
                    _Documento._Delete();
                    return true;
                }
                else if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
                {
                    // A new grouping that has content must be closed first, with the same message
                    // as in edit mode.
                    FUNCTIONS._MessageBox(
                                       "Tiene una agrupación en pantalla pendiente de cierre."
                                      + Environment.NewLine
                                      + Environment.NewLine
                                      + "Para abandonar la agrupación, antes debe cerrarla.",
                                      "Agrupación de previsiones",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Error);
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Realiza los ajustes necesarios de los controles del formulario para su uso.
        /// </summary>
        protected virtual void ajustesVisualesFormulario()
        {
            btBuscar.Image = Resources.zoom;
            btCerrarEditar.Image = Resources._24_blocked;
            btOpciones.Image = Resources.settings;
            
            // Each shortcut is paired with a tooltip that names the same key combination, so
            // changing one means changing the other.
            btBuscar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_U;
            btBuscar._Tooltip = "Buscar agrupación (Ctrl+U)";

            btCerrarEditar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
            btCerrarEditar._Tooltip = "Cerrar agrupación (Ctrl+C)";

            btOpciones._TeclaRapida = brinoria.formul.TeclasRapidas.Control_O;
            btOpciones._Tooltip = "Opciones agrupación (Ctrl+O)";

            // The lines grid keeps a fixed layout: users cannot reorder columns or resize columns
            // and rows.
            mantegridLinies._Grid.AllowUserToOrderColumns = false;
            mantegridLinies._Grid.AllowUserToResizeColumns = false;
            mantegridLinies._Grid.AllowUserToResizeRows = false;

            preparaComboEmisionOperacion();

            ajustarTamanyoFormulario();

            // Both calls are virtual hooks that do nothing here. Derived forms fill in the print
            // menu and the tab order.
            prepararMenuImpresion(this._oMenuImpresion);
            ajustarOrdenTabulacion();
        }

        /// <summary>
        /// Realiza los ajustes necesarios del meú de impresión.
        /// </summary>
        /// <param name="menuImpRecibos">Menu de impresión a ajustar.</param>
        protected virtual void prepararMenuImpresion(ewcontextmenustrip menuImpRecibos)
        {   

        }

        /// <summary>
        /// Realizar en cada formato hijo el orden de tabulación de los controles afecta.
        /// </summary>
        protected virtual void ajustarOrdenTabulacion()
        {

        }

        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            // The flag is raised before any checks, so code run during navigation can tell it is
            // in progress.
            _lNavegando = true;
            _NavegacionClickBefore(teAccion, ref tlOk);

            if ( tlOk )
            {
                // The form stays blocked while saving and abandoning, then is unblocked whatever
                // the result.
                FUNCTIONS._BloquearFormulario(this, true);
                _oDocumento._Save();
                
                // tlOk takes the abandon result, so a refused abandon cancels the navigation.
                tlOk = _oDocumento._Abandonar_Documento();

                FUNCTIONS._BloquearFormulario(this, false);
            }
        }

        protected override void _BtNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClaves)
        {
            // The base navigation finishes before the flag is cleared.
            base._BtNavegacion__Click_After(teAccion, toClaves);
            _lNavegando = false;
        }

        protected override void _Imprimir()
        {
            // Printing does nothing unless a document is loaded.
            if (_EstadoDocumento == EstadosDocumento.HayDocumento)
                base._Imprimir();
        }
    }
}
