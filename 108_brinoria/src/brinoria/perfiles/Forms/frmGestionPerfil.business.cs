/*
 * Attaches cursor and event handlers to a dynamically created control, choosing them by the
 * _lGestion flag and the control's class name. When _lGestion is set, controls get mouse handlers
 * and a SizeAll cursor. Otherwise only "ewBotonOpciones" controls are wired, for Click and
 * MouseClick.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using brinoria.formul;
using System.Resources;
using System.Runtime.Remoting.Contexts;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using CallaBex.Controls;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Members are bound at runtime through dynamic, so a control lacking a used event or
        /// property fails only when that line runs.
        /// </summary>
        private void Crear_Objeto_Panelado_Enlazar_Eventos(object toControl_Dinamico, string tcClase)
        {
            if (_lGestion)
            {
                ((dynamic)toControl_Dinamico).Cursor = Cursors.SizeAll;
            }
            // With _lGestion set, a tab control gets only Selected and MouseDown, not the move,
            // click or up handlers.
            if (_lGestion && tcClase == "ewtabcontrol")
            {
                ((dynamic)toControl_Dinamico).Selected += new TabControlEventHandler(tabcontrol_Selected);
                ((dynamic)toControl_Dinamico).MouseDown += new MouseEventHandler(Control_MouseDown);
            }
            else if (_lGestion || tcClase == "ewBotonOpciones")
            {
                if (tcClase == "ewBotonOpciones" && !_lGestion)
                {
                    ((dynamic)toControl_Dinamico).Click += new EventHandler(Control_Click_ewBotonOpciones);
                }
                if (_lGestion)
                {
                    ((dynamic)toControl_Dinamico).MouseDown += new MouseEventHandler(Control_MouseDown);
                    ((dynamic)toControl_Dinamico).MouseMove += new MouseEventHandler(Control_MouseMove);
                    ((dynamic)toControl_Dinamico).MouseDoubleClick += new MouseEventHandler(Control_MouseDoubleClick);
                }
                ((dynamic)toControl_Dinamico).MouseClick += new MouseEventHandler(Control_MouseClick);
                // Inside this branch the test holds only when _lGestion is set, because a
                // non-gestion control reaching here must be "ewBotonOpciones".
                if (_lGestion || !(tcClase == "ewBotonOpciones"))
                {
                    ((dynamic)toControl_Dinamico).MouseUp += new MouseEventHandler(Control_MouseUp);
                }
            }
        }
    }
}
