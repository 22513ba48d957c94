/*
 * Sets captions, tooltips and event subscriptions for controls placed on the profile-management
 * form. Asignar_Nombre_txtcodlabel builds a Spanish caption such as "Nombre del cliente" from a
 * control's class name and writes it into that control's nested "ewlabel" label, but only for the
 * Estandar or Híbrido visual types. Asignar_ToolTip_Controles_DebugMode builds tooltip text from a
 * description and an optional shortcut. When a debugger is attached it also adds library and class
 * names, and it applies the text to the control and, when _lGestion is set, to its direct
 * children. CrearObjetoPaneladoSuscripcionEventos attaches click and row-change handlers chosen by
 * class name.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.botones;
using brinoria.docsven.Forms;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        private void Asignar_Nombre_txtcodlabel(object toewtxtcodlabel, string tcClase)
        {
            string lcPesado = string.Empty;
            string lcPesado_nombre = string.Empty;
            string lcTipo_Operativa = string.Empty;
            // The control is reached through dynamic, so a control without a _Tipo_Visual member,
            // or with a null one, fails at run time with a RuntimeBinderException instead of at
            // compile time.
            lcTipo_Operativa = ((dynamic)toewtxtcodlabel)._Tipo_Visual.ToString();
            // Both accented and unaccented spellings are accepted. Any other visual type leaves
            // the label untouched.
            if ((lcTipo_Operativa == "Estandar" ||
                 lcTipo_Operativa == "Hibrido" ||
                 lcTipo_Operativa == "Estandard" ||
                 lcTipo_Operativa == "Híbrido"))
            {
                lcPesado_nombre = "Nombre";
                // Only these classes take the masculine article. Every other class, including
                // those handled by the switch below or by its default, gets "de la". For example,
                // "txtTarifa" gives "Nombre de la tarifa" and "txtAlmacen" gives "Nombre del
                // almacén".
                if ((tcClase == "txtCliente" ||
                     tcClase == "txtClienteDocVen" ||
                     tcClase == "txtProveedor" ||
                     tcClase == "txtProveedorDocCompra" ||
                     tcClase == "txtOperario" ||
                     tcClase == "txtVendedor" ||
                     tcClase == "txtAlmacen" ||
                     tcClase == "txtArticulo" ||
                     tcClase == "txtCanal"))
                {
                    lcPesado_nombre += " del ";
                }
                else
                {
                    lcPesado_nombre += " de la ";
                }
                switch (tcClase)
                {
                    case "txtProveedor":
                    case "txtProveedorDocCompra":
                        lcPesado = "proveedor";
                        break;
                    case "txtCliente":
                    case "txtClienteDocVen":
                        lcPesado = "cliente";
                        break;
                    case "txtOperario":
                        lcPesado = "operario";
                        break;
                    case "txtVendedor":
                        lcPesado = "vendedor";
                        break;
                    case "txtAlmacen":
                        lcPesado = "almacén";
                        break;
                    case "txtArticulo":
                        lcPesado = "artículo";
                        break;
                    case "txtObra":
                    case "txtObraVentas":
                    case "txtObraCompras":
                        lcPesado = "obra";
                        break;
                    case "txtFormaPago":
                    case "txtFormaPagoVentas":
                    case "txtFormaPagoCompras":
                        lcPesado = "forma de pago";
                        break;
                    case "txtTarifa":
                        lcPesado = "tarifa";
                        break;
                    case "txtFamilia":
                        lcPesado = "familia";
                        break;
                    case "txtSubFamilia":
                        lcPesado = "subfamilia";
                        break;
                    case "txtMarca":
                        lcPesado = "marca";
                        break;
                    case "txtCanal":
                        lcPesado = "canal";
                        break;
                    default:
                        // Unlisted classes drop their first three characters and are lowercased,
                        // so "txtZona" becomes "zona" and the caption "Nombre de la zona". A class
                        // name shorter than three characters throws ArgumentOutOfRangeException.
                        lcPesado = tcClase.Substring(3).ToLower();
                        break;
                }
                lcPesado = lcPesado_nombre + lcPesado;
                // The search is recursive through nested controls and takes the first match. A
                // match that is not a Label throws InvalidCastException at the cast below.
                System.Windows.Forms.Control[] loLabel = ((dynamic)toewtxtcodlabel).Controls.Find("ewlabel", true);
                if ((loLabel.Count() > 0))
                {
                    System.Windows.Forms.Label loLabel2 = (System.Windows.Forms.Label)loLabel[0];
                    loLabel2.Visible = true;
                    loLabel2.Text = lcPesado;
                    loLabel2.Text = lcPesado;
                }
            }
        }

        private void Asignar_ToolTip_Controles_DebugMode(string tcTipo, string tcTooltip, System.Windows.Forms.Control toControl, string tcClase = "", string tcTeclaRapida = "")
        {
            var lDebugMode = Debugger.IsAttached;
            var lnI = 0;
            var lcLibreria = string.Empty;
            var lcClase_tooltip = string.Empty;
            var lcTeclaRapida = string.Empty;

            lcClase_tooltip = tcTooltip;

            // A blank shortcut, or "ninguna" in any case and with surrounding spaces, adds
            // nothing. Otherwise "Control_F5" with tooltip "Buscar" becomes "Buscar (Ctrl+F5)",
            // and with an empty tooltip just "Ctrl+F5".
            if ((!(string.IsNullOrWhiteSpace(tcTeclaRapida)) && tcTeclaRapida.ToLower().Trim() != "ninguna"))
            {
                // Añadir tecla rápida
                lcTeclaRapida = tcTeclaRapida.Replace("Control_", "Ctrl+");
                if (string.IsNullOrWhiteSpace(lcClase_tooltip))
                {
                    lcClase_tooltip = lcTeclaRapida;
                }
                else
                {
                    lcClase_tooltip = lcClase_tooltip + " (" + lcTeclaRapida + ")";
                }
            }

            // Library and class details appear only while a debugger is attached, so the same
            // control shows different tooltips in debug and normal runs.
            if ((lDebugMode))
            {
                // Añadir librería y clase
                if (!string.IsNullOrWhiteSpace(lcClase_tooltip))
                {
                    lcClase_tooltip += System.Environment.NewLine;
                }

                lcLibreria = this.Devolver_Libreria_Clase(tcClase);

                // If no library is found for the class, the class line is skipped too. A newline
                // appended above for a non-empty tooltip then remains at the end of the text.
                if (!(string.IsNullOrWhiteSpace(lcLibreria)))
                {
                    lcClase_tooltip = lcClase_tooltip + "Librería: " + lcLibreria + System.Environment.NewLine +
                                                        "Clase: " + tcClase;
                }
            }

            ToolTip_Controles.SetToolTip(toControl, lcClase_tooltip);
            // Only direct children are covered, not deeper descendants. The child named
            // "ewImagen_Opcaviso" keeps whatever tooltip it already has.
            if ((_lGestion))
            {
                for (lnI = (toControl.Controls.Count - 1); lnI >= 0; lnI += -1)
                {
                    var loControl = toControl.Controls[lnI];

                    if (!(loControl.Name == "ewImagen_Opcaviso"))
                    {
                        ToolTip_Controles.SetToolTip(loControl, lcClase_tooltip);
                    }

                }
            }
        }

        /// <summary>
        /// Each case casts the control to the type matching its class name, so a mismatched control
        /// throws InvalidCastException. Unknown class names are ignored. Because these are +=
        /// subscriptions, calling this twice for the same control attaches the handlers twice and
        /// each event then runs them twice.
        /// </summary>
        private void CrearObjetoPaneladoSuscripcionEventos(System.Windows.Forms.Control toControl,
                                                string tcClase)
        {
            switch (tcClase)
            {
                case "btBrowArticulo":
                    var btBrowArticulo = (brinoria.botones.btBrowArticulo)toControl;

                    btBrowArticulo._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(BrowArticulo__Click_Before);
                    btBrowArticulo._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(Articulos_Click_btBrowArticulo);
                    break;

                case "btManteArticulos":
                    var btManteArticulos = (brinoria.botones.btManteArticulos)toControl;

                    btManteArticulos._Click_Before += new brinoria.botones.btMante._Click_Before_Handler(ManteArticulos__Click_Before);
                    btManteArticulos._Click_After += new brinoria.botones.btMante._Click_After_Handler(ManteArticulos__Click_After);
                    break;

                case "btUltimosPrecios":
                    var btUltimosPrecios = (brinoria.botones.btUltimosPrecios)toControl;

                    // Only the before-click event is hooked for this button. No after-click
                    // handler is attached here.
                    btUltimosPrecios._Click_Before += new brinoria.botones.btUltimosPrecios._Click_Before_Handler(UltimosPrecios_Click_Before);
                    break;

                case "gridArtDocVenta":

                    var gridArtDocVenta = (brinoria.docsven.UserControls.gridArtDocVenta) toControl;

                    // Row changes in the sales-document article grid call the handler that
                    // refreshes controls for the newly selected line.
                    gridArtDocVenta._RowChange += new brinoria.objetos.UserControls.Mantegrid._RowChange_Handler(_Refrescar_Controles_Cambio_Linea_GridArtDocVenta);
                    break;
            }
        }
    }
}
