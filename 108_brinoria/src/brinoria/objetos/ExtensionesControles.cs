/*
 * Extension helpers for WinForms controls and enums: finding a screen identifier for a control,
 * searching or listing a control tree depth-first, and reading an enum value's Description text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public static class ExtensionesControles
    {
        /// <summary>
        /// Uses the form's _Pantalla when the form type declares such a member and its value is not
        /// blank. Otherwise it uses the form name lowercased and trimmed, so a form named "
        /// FrmVentas" with a blank _Pantalla gives "frmventas".
        /// </summary>
        public static string __ObtenerPantalla(this Control loControl)
        {
            string lcPantalla = string.Empty;
            Form loForm = loControl.FindForm();

            if (loForm != null)
            {
                if (loForm.GetType().GetMember("_Pantalla").Length != 0)
                {
                    lcPantalla = ((brinoria.formul.FormBase)(object)loControl.FindForm())._Pantalla;
                    if (string.IsNullOrWhiteSpace(lcPantalla))
                    {
                        lcPantalla = loForm.Name.ToLower().Trim();
                    }
                }
                else
                {
                    lcPantalla = loForm.Name.ToLower().Trim();
                }
            }
            else
            {
                // With no containing form, the parent's name is used, so such a control must have
                // a Parent.
                lcPantalla = loControl.Parent.Name.ToLower().Trim();
            }

            return lcPantalla;
        }

        /// <summary>
        /// Pre-order depth-first search that checks the root itself first and returns the first
        /// control whose Name matches exactly, with case counting. A null root or no match gives
        /// null.
        /// </summary>
        public static Control __FindControlRecursive(this Control tRoot, string tControlName)
        {
            if (tRoot == null)
            {
                return null;
            }

            if (tRoot.Name == tControlName)
            {
                return tRoot;
            }

            foreach (Control loHijo in tRoot.Controls)
            {
                Control loEncontrado = __FindControlRecursive(loHijo, tControlName);
                if (loEncontrado != null)
                {
                    return loEncontrado;
                }
            }

            return null;
        }

        /// <summary>
        /// Lazily yields every descendant, each parent before its children, and leaves out the
        /// starting control itself.
        /// </summary>
        public static IEnumerable<Control> __GetSubControls(this Control @this)
        {
            foreach (Control child in @this.Controls)
            {
                yield return child;
                foreach (Control c in __GetSubControls(child))
                {
                    yield return c;
                }
            }
        }

        /// <summary>
        /// Returns the DescriptionAttribute text when the value has one, otherwise the value's name
        /// from ToString.
        /// </summary>
        public static string __GetDescription(this Enum toEnum)
        {
            DescriptionAttribute loAtributo = brinoria.enumerations.EnumExtensions.__GetAttribute<DescriptionAttribute>(toEnum);
            if (loAtributo == null)
            {
                return toEnum.ToString();
            }
            return loAtributo.Description;
        }
    }
}
