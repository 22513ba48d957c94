/*
 * Writes edited values from the property editors back onto a profile's control-definition row and
 * the on-screen control, and converts visual-type names between their display and stored forms.
 * Each update method reads and writes only the first row of the DataRow array it receives. The tab
 * method changes the row's Tabulacion flag and TabIndex, adds the control to or removes it from
 * the tab list, and then reorders that list for the control's parent. The two visual-type methods
 * map display names such as Lista, Cuadrícula and Híbrido to and from stored names such as Combo,
 * Grid and Hibrido before parsing them into an enum.
 */
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Only a _Tabulacion of exactly "Si" counts as on. Work is done only when that differs
        /// from the stored flag, so reapplying the same value leaves TabIndex and the tab list
        /// untouched.
        /// </summary>
        private void Ver_Propiedades_Actualizar_Tabulacion(string tcTipo, dynamic tCtrlBase_Propiedades, bool tlTabulable, DataRow[] tdrObjeto_Actual)
        {
            bool llValor_Nuevo = false;
            string lcNombre_Objeto = string.Empty;
            string lcClase = string.Empty;
            string lcPadre = string.Empty;
            // Actualizamos el valor de tabulación.
            llValor_Nuevo = Convert.ToString(tCtrlBase_Propiedades._Tabulacion) == "Si";
            if (Convert.ToBoolean(tdrObjeto_Actual[0]["Tabulacion"]) != llValor_Nuevo)
            {
                tdrObjeto_Actual[0]["Tabulacion"] = llValor_Nuevo;
                lcNombre_Objeto = Convert.ToString(tdrObjeto_Actual[0]["Nombre_Objeto"]);
                lcClase = Convert.ToString(tdrObjeto_Actual[0]["Clase"]);
                lcPadre = Convert.ToString(tdrObjeto_Actual[0]["Padre"]);
                if (llValor_Nuevo)
                {
                    // A newly tabbable control gets TabIndex 1000 before the ordering call below.
                    // A control taken out of tabbing gets 0.
                    tdrObjeto_Actual[0]["TabIndex"] = 1000;
                    Incluir_Elemento_Lista_Tabulacion("Nuevo_Control", lcNombre_Objeto, lcClase, "", false);
                }
                else
                {
                    tdrObjeto_Actual[0]["TabIndex"] = 0;
                    Eliminar_Elemento_Lista_Tabulacion("Borrar_Control", lcNombre_Objeto);
                    // After the removal, the listBoxOrden data source is reassigned.
                    Reasignar_DataSource_listBoxOrden("listBoxOrden", false);
                }
                // Ordenamos la tabulación.
                Actualizar_Ordenacion_Tabulacion("Ordenar_Lista", lcPadre, true, "Tabulacion");
                // When tabbing was turned off, a second ordering pass runs with the filter
                // "Tabulacion = false and Tabulable".
                if (!llValor_Nuevo)
                {
                    // Ordenamos la tabulación.
                    Actualizar_Ordenacion_Tabulacion("Ordenar_Lista", lcPadre, true, "Tabulacion = false and Tabulable");
                }
            }
        }

        /// <summary>
        /// PosicionUnidades goes both to the live control and, as text, to the row.
        /// </summary>
        private void Ver_Propiedades_Actualiza_ctBusCodBarras(string tcTipo, dynamic tCtrlctBusCodBarras_Propiedades, dynamic tctBusCodBarras, DataRow[] tdrObjeto_Actual)
        {
            tctBusCodBarras._PosicionUnidades = tCtrlctBusCodBarras_Propiedades._PosicionUnidades;
            tdrObjeto_Actual[0]["PosicionUnidades"] = tCtrlctBusCodBarras_Propiedades._PosicionUnidades.ToString();
            string lcTeclaRapida = Convert.ToString(tCtrlctBusCodBarras_Propiedades._TeclaRapida);
            // The comparison ignores case, so "Ninguna" or "NINGUNA" is stored as an empty
            // TeclaRapida.
            if (lcTeclaRapida.ToLower() == "ninguna")
            {
                lcTeclaRapida = string.Empty;
            }
            tdrObjeto_Actual[0]["TeclaRapida"] = lcTeclaRapida;
        }

        private void Ver_Propiedades_Actualizar_ctStocks(string tcTipo, EWPropiedades_Perfil_ctStocks tCtrlctStocks_Propiedades, DataRow[] tdrObjeto_Actual)
        {
            // Casts the form's current property object to ctStocks. The cast throws if that object
            // is another control type.
            ctStocks lctStocks = (ctStocks)_ctrObjeto_Propiedades;
            lctStocks._ColorFondoTitulo = tCtrlctStocks_Propiedades._ColorFondoTitulo;
            lctStocks._ColorFuenteTitulo = tCtrlctStocks_Propiedades._ColorFuenteTitulo;
            // Colors are stored through Color_To_Html in the Backcolor and Forecolor columns.
            tdrObjeto_Actual[0]["Backcolor"] = Color_To_Html(tCtrlctStocks_Propiedades._ColorFondoTitulo);
            tdrObjeto_Actual[0]["Forecolor"] = Color_To_Html(tCtrlctStocks_Propiedades._ColorFuenteTitulo);
        }

        private dynamic Devolver_Tipo_Visual_txtCodLabel_Propiedades(string tcTipo, dynamic totxtCodLabel, string tcTipo_Visual)
        {
            string lcTipo_Visual = tcTipo_Visual;
            string lcNombre_Clase = string.Empty;
            lcNombre_Clase = Devolver_Nombre_Clase(totxtCodLabel);
            // For txtSelTipoDoc and txtTipoFactura in the "Ver_Propiedades_Preparar_txtCodLabel"
            // case, _ClsPerfiles._Estilo_Cuadricula picks Cuadrícula or Lista from the separate
            // _Tipos_Visuales_txtSelTipoDoc enum, and the name mapping is skipped.
            if (Es_Clase_txtCodlabel_Cuadricula_Lista(lcNombre_Clase))
            {
                if (tcTipo == "Ver_Propiedades_Preparar_txtCodLabel")
                {
                    if (_ClsPerfiles._Estilo_Cuadricula(lcTipo_Visual))
                    {
                        return _Tipos_Visuales_txtSelTipoDoc.Cuadrícula;
                    }
                    else
                    {
                        return _Tipos_Visuales_txtSelTipoDoc.Lista;
                    }
                }
            }
            // The three checks are independent. For example "Grid" becomes "Cuadrícula", while a
            // name already in display form passes through unchanged.
            if (lcTipo_Visual == "Combo")
            {
                lcTipo_Visual = "Lista";
            }
            if (lcTipo_Visual == "Grid")
            {
                lcTipo_Visual = "Cuadrícula";
            }
            if (lcTipo_Visual == "Hibrido")
            {
                lcTipo_Visual = "Híbrido";
            }
            // Enum.Parse is case-sensitive and throws on any name that is not an enum member.
            _Tipos_Visuales lcValor = (_Tipos_Visuales)Enum.Parse(typeof(_Tipos_Visuales), lcTipo_Visual);
            return lcValor;
        }

        private bool Es_Clase_txtCodlabel_Cuadricula_Lista(string tcNombre_Clase)
        {
            // These are the two class names that get the special grid-or-list handling.
            return tcNombre_Clase == "txtSelTipoDoc" || tcNombre_Clase == "txtTipoFactura";
        }

        /// <summary>
        /// Does the reverse of the method above, for example "Cuadrícula" to "Grid".
        /// </summary>
        private dynamic Devolver_Tipo_Visual_txtCodLabel(string tcTipo, dynamic totxtCodLabel, string tcTipo_Visual, string tcNombre_Clase = "")
        {
            string lcTipo_Visual = tcTipo_Visual;
            string lcNombre_Clase = string.Empty;
            // The class name passed in, when it is not blank, takes the place of the one read from
            // the control.
            if (string.IsNullOrWhiteSpace(tcNombre_Clase))
            {
                lcNombre_Clase = Devolver_Nombre_Clase(totxtCodLabel);
            }
            else
            {
                // Hay casos en que los componentes no están en Perfil, por lo tanto no se puede obtener el nombre de la clase y
                // hay que pasar el dato por parámetro.
                lcNombre_Clase = tcNombre_Clase;
            }
            // A name that matches no case is passed on unchanged, so Enum.Parse throws unless it
            // already names an ewtxtcodlabel._Tipos_Visuales member.
            switch (lcTipo_Visual)
            {
                case "Cuadrícula":
                    lcTipo_Visual = "Grid";
                    break;
                case "Lista":
                    lcTipo_Visual = "Combo";
                    break;
                case "Híbrido":
                    lcTipo_Visual = "Hibrido";
                    break;
                case "Estandar":
                    lcTipo_Visual = "Estandar";
                    break;
            }
            // Cuando es una modificación y ha sido cargado desde base de datos el componente en pantalla como tipo lista, la clase es txtSelTipoDoc y no se puede formar
            // un recurso válido para txtSelTipoDoc, por lo tanto hay que poner un filtro específico de tal forma que se usen los valores válidos de dicha clase.
            if (Es_Clase_txtCodlabel_Cuadricula_Lista(lcNombre_Clase))
            {
                if (tcTipo == "Ver_Propiedades_Preparar_txtCodLabel")
                {
                    // For the special classes only the mapped "Grid" gives Cuadrícula. Every other
                    // value, including "Hibrido" and "Estandar", gives Lista.
                    if (lcTipo_Visual == "Grid")
                    {
                        return _Tipos_Visuales_txtSelTipoDoc.Cuadrícula;
                    }
                    else
                    {
                        return _Tipos_Visuales_txtSelTipoDoc.Lista;
                    }
                }
            }
            brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales lcValor = (brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)Enum.Parse(typeof(brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales), lcTipo_Visual);
            return lcValor;
        }
    }
}
