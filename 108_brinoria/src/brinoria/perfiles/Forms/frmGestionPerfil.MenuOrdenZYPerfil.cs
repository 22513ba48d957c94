using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.DataAnnotations;
using System.Runtime.ExceptionServices;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        private void Definir_Menu_Control_OrdenZ(ref int tnItem)
        {
            if (!_lSage50)
            {
                return;
            }
            // Tab controls never get z-order options.
            if (Devolver_Nombre_Clase(_ctrObjeto_Propiedades) == "ewtabcontrol")
            {
                return;
            }

            DataRow[] dr;

            dr = _dtPerfil.Select("Nombre_Objeto = '" + _ctrObjeto_Propiedades.Name + "'");

            // Only top-level controls, those with an empty Padre, get these options. The z-order
            // values are kept among siblings without a parent.
            if (String.IsNullOrWhiteSpace(Convert.ToString(dr[0]["Padre"])))
            {
                Menu_Controles.Items.Add(new System.Windows.Forms.ToolStripSeparator());
                // tnItem must always equal the index of the item just added, because Items[tnItem]
                // is used to set its Name before it can be found by that name.
                tnItem = tnItem + 1;
                Menu_Controles.Items.Add("Traer al frente");
                Menu_Controles.Items[tnItem].Name = "TraerAlFrente";
                Menu_Controles.Items[tnItem].Image = brinoria.images.Properties.Resources.bring_to_front_16;
                Menu_Controles.Items["TraerAlFrente"].Click += AsignarOrdenZ;
                tnItem = tnItem + 1;

                Menu_Controles.Items.Add("Restablecer");
                Menu_Controles.Items[tnItem].Name = "Restablecer";
                Menu_Controles.Items[tnItem].Image = brinoria.images.Properties.Resources.restore_16;
                Menu_Controles.Items["Restablecer"].Click += AsignarOrdenZ;
                // A control already at 0 has nothing to restore.
                if (DevolverOrdenZ(_ctrObjeto_Propiedades.Name) == 0)
                {
                    Menu_Controles.Items["Restablecer"].Enabled = false;
                }
                tnItem = tnItem + 1;

                Menu_Controles.Items.Add("Enviar al fondo");
                Menu_Controles.Items[tnItem].Name = "EnviarAlFondo";
                Menu_Controles.Items[tnItem].Image = brinoria.images.Properties.Resources.send_to_back_16;
                Menu_Controles.Items["EnviarAlFondo"].Click += AsignarOrdenZ;
                tnItem = tnItem + 1;
            }
        }

        private Int16 DevolverOrdenZ(string tcNombre_Objeto)
        {
            return Convert.ToInt16(_dtPerfil.Select("Nombre_Objeto = '" + tcNombre_Objeto + "'")[0]["OrdenZ"]);
        }

        private void AsignarOrdenZ(object sender, EventArgs e)
        {
            // For a ToolStripItem, ToString returns its Text, so the options are matched by the
            // visible menu captions rather than by item names.
            string lcOpcion = sender.ToString();
            string lcOrder_By = string.Empty;
            int i = 0;
            int lnOrdenZ_Actual = 0;
            int lnMover_Elemento = 0;

            DataRow[] dr;

            dr = _dtPerfil.Select("Nombre_Objeto = '" + _ctrObjeto_Propiedades.Name + "'");
            lnOrdenZ_Actual = Convert.ToInt16(dr[0]["OrdenZ"]);
            /*Cuando sube el elemento al frente (respecto de todos) pasa a tener un valor mayor que los controles declarados en el Designer
            * (que existen independientemente de gestión o ejecución). Cuando se restablece, si estaba a cero no se modifica nada y no habrá problema. 
            * Pero para el caso en que el valor no fuera cero hay que comprobar si existen otros controles con OrdenZ mayor (el problema estuvo en que los controles 
            * del Designer eran locales del maximizar_perfil (en vez de ser globales) y el select encontraba dos registros iguales (el del designer y el duplicado del perfil),
            * por lo que los recorría a todos, y entonces, todos los que no tenían valor de OrdenZ y que por defecto vale 0, se llevaban al frente). Además, existía el valor -1 y -2
            * para controles de nivel muy bajo (resulta actualmente innecesario porque cuando el OrdenZ de un control fondo se incrementa al frente, los controles del Designer quedan (en 
            * este caso respecto del actualizado) empujados hacia el fondo)). */
            if (lnOrdenZ_Actual != 0)
            {
                // Clearing the current value first keeps the moved control out of the "OrdenZ > 0"
                // or "OrdenZ < 0" selection below, so it is not counted against itself.
                // Restablecer stops here and leaves the value at 0.
                dr[0]["OrdenZ"] = 0;
            }

            if (lcOpcion != "Restablecer")
            {
                if (lcOpcion == "Traer al frente")
                {
                    lcOrder_By = "OrdenZ > 0";
                    lnMover_Elemento = 1;
                }
                else if (lcOpcion == "Enviar al fondo")
                {
                    lcOrder_By = "OrdenZ < 0";
                    lnMover_Elemento = -1;
                }
                DataRow[] drOrdenZ = _dtPerfil.Select(lcOrder_By, lnMover_Elemento < 0 ? "OrdenZ DESC" : "OrdenZ");

                // The moved control goes one step past every other control on the same side. For
                // example, if three rows hold 1, 2 and 3, "Traer al frente" gives it 4, and
                // "Enviar al fondo" over three negative rows gives it -4.
                i = drOrdenZ.Count() + 1;
                dr[0]["OrdenZ"] = i * lnMover_Elemento;
                // Only a control that already had a nonzero value can leave a gap. The remaining
                // rows on that side are then renumbered 1, 2, 3… (or -1, -2, -3…) in their sorted
                // order. For example, with 1, 2, 3 and 4, moving the control at 2 to the front
                // gives 4 to it and 1, 2, 3 to the others.
                if (lnOrdenZ_Actual != 0)
                {
                    i = 0;
                    foreach (DataRow dr_Buscar in drOrdenZ)
                    {
                        i += lnMover_Elemento;
                        if (Convert.ToInt16(dr_Buscar["OrdenZ"]) != i)
                        { 
                            dr_Buscar["OrdenZ"] = i;
                        }
                    }
                }
            }

            // The new OrdenZ values only take visible effect once the stacking is reapplied here.
            Controlar_OrdenZ();
        }

        private void Opcion_Menu_Copiar_Control(string tcTipo)
        {
            string lcNombre_Objeto = string.Empty;
            string lcOrder_By = string.Empty;
            string lcClase = string.Empty;
            string lcNombre = string.Empty;
            if (_lGestion)
            {
                if (_oControl_Copiar != null)
                {
                    lcNombre_Objeto = _oControl_Copiar.Name.ToString();
                    lcOrder_By = "Nombre_Objeto = '" + lcNombre_Objeto + "'";
                    foreach (DataRow dr in _dtPerfil.Select(lcOrder_By))
                    {
                        Actualizar_Datatable_Detalle("Opcion_Menu_Copiar_Control", dr);
                        // The whole table is copied so the matching row can be renamed and moved
                        // without altering the row of the original control.
                        DataTable dtCopiar = _dtPerfil.Copy();
                        DataRow[] drCopiar = dtCopiar.Select(lcOrder_By);
                        if (drCopiar.Count() > 0)
                        {
                            lcClase = Convert.ToString(drCopiar[0]["Clase"]);
                            lcNombre = Buscar_Nombre_Siguiente_Objeto("ewlabel", lcClase);
                            drCopiar[0]["Nombre_Objeto"] = lcNombre;
                            // The copy is placed at the point where the context menu was opened,
                            // slightly above it, and brought to the front so it is not hidden
                            // under the original.
                            drCopiar[0]["Y"] = Menu_Controles.Top - 20;
                            drCopiar[0]["X"] = Menu_Controles.Left;
                            dtCopiar.AcceptChanges();
                            lcOrder_By = "Nombre_Objeto = '" + lcNombre + "'";
                            Cargar_Perfil_Nuevo_Elemento(dtCopiar, lcOrder_By);
                            Control oControl = Devolver_Control_Del_Perfil(lcNombre);
                            if (oControl != null)
                            {
                                oControl.BringToFront();
                            }
                        }
                    }
                    // The pending copy is consumed once and must be set again before another
                    // paste.
                    _oControl_Copiar = null;
                }
            }
        }

        private void Definir_SubMenu_Control_Perfil(ref ToolStripMenuItemBase toToolStripSubmenuItem, ref int tnItem, string tcNombre, string tcNombre_Objeto, bool tlOpciones = false, string tcTooltip = "", string tcNameMenuItem = "")
        {
            ToolStripMenuItemBase submenuitem = _AddToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);
            if (!_lGestion)
            {
                // Outside management mode a submenu entry runs the related item. In management
                // mode it is only listed.
                submenuitem.Click += (a, b) => { Ejecutar_Click_ToolStripItem(tcNombre_Objeto, tcNameMenuItem); };
            }
                toToolStripSubmenuItem.DropDownItems.Add(submenuitem);
        }

        private void Definir_Menu_Control_Perfil(ref int tnItem, string tcNombre, string tcNombre_Objeto, bool tlOpciones = false, string tcTooltip = "")
        {
            if (!_lGestion)
            {
                // At run time, forms that are not of type "Normal" use a larger menu font.
                if (_TipoFormulario.ToString() != "Normal")
                    Menu_Controles.Font = new Font(Menu_Controles.Font.Name, 20);

            }
            ToolStripMenuItemBase menuitem = _AddToolStripMenuItemBase(tcNombre, tcNombre_Objeto, tcTooltip);

            Menu_Controles.Items.Add(menuitem);

            if (_lGestion)
            {
                if (tlOpciones)
                {
                    // Lookup by tcNombre_Objeto relies on _AddToolStripMenuItemBase giving the
                    // item that name.
                    Menu_Controles.Items[tcNombre_Objeto].Click += (a, b) => { Opcion_Menu_Avisar(tcNombre_Objeto, tcNombre); };
                    
                }
                else
                {
                    Menu_Controles.Items[tcNombre_Objeto].Click += (a, b) => { Opcion_Menu(tcNombre_Objeto, tcNombre); };
                }
            }
            else
            {
                Menu_Controles.Items[tcNombre_Objeto].Click += (a, b) => { Ejecutar_Click_Boton(tcNombre_Objeto); };
                // Line discounts cannot be run from the menu while the document is read-only.
                if (tcNombre_Objeto == "btDescuentosLineales" && _Documento._Solo_Lectura)
                    Menu_Controles.Items[tcNombre_Objeto].Enabled = false;
            }

            // The caller's index counter advances once per added item so later lookups by index
            // stay aligned.
            tnItem = tnItem + 1;

        }

    }
}
