/*
 * Builds and applies the ordering of menu options in a profile editor.
 * Ver_Propiedades_Preparar_Opciones hands off to Ver_Propiedades_Preparar_Ordenacion, which copies
 * the menu's profile rows into a four-column table and passes it to the options control under the
 * key "Ordenacion". Ver_Propiedades_Actualizar_Opciones later writes the edited ordering from
 * PROFILES.dtOrdenacion back into _dtPerfil, adds separators for unmatched rows and deletes rows
 * whose objects left the ordering. Asignar_Alineaciones_Boton maps alignment words onto a button's
 * image and text alignment.
 */
using brinoria.db;
using System;
using System.Data;
using System.Drawing;
using System.Linq;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        private void Ver_Propiedades_Preparar_Ordenacion(string tcTipo, dynamic tCtrlOpciones, DataTable tdtOpciones_Menu, DataRow[] tdrOpciones_Menu)
        {
            string lcTexto = String.Empty;
            // These four columns are added to the caller's table, so it must arrive without them;
            // reusing an already prepared table would throw on the duplicate column names.
            tdtOpciones_Menu.Columns.Add(new System.Data.DataColumn("Clase", System.Type.GetType("System.String")));
            tdtOpciones_Menu.Columns.Add(new System.Data.DataColumn("Nombre_Objeto", System.Type.GetType("System.String")));
            tdtOpciones_Menu.Columns.Add(new System.Data.DataColumn("Orden", System.Type.GetType("System.String")));
            tdtOpciones_Menu.Columns.Add(new System.Data.DataColumn("Nombre", System.Type.GetType("System.String")));

            if ((tdrOpciones_Menu.Count() > 0))
            {
                foreach (DataRow odrMenu_Objeto in tdrOpciones_Menu)
                {
                    DataRow odrOpcion_Menu = tdtOpciones_Menu.NewRow();

                    string lcClase = Convert.ToString(odrMenu_Objeto["Clase"]);
                    odrOpcion_Menu["Clase"] = lcClase;
                    odrOpcion_Menu["Nombre_Objeto"] = Convert.ToString(odrMenu_Objeto["Nombre_Objeto"]);
                    // Orden is a string column, so the integer read from Orden_Menu is stored as
                    // text, e.g. 3 becomes "3"; a value that cannot convert to an integer throws
                    // here.
                    odrOpcion_Menu["Orden"] = Convert.ToInt32(odrMenu_Objeto["Orden_Menu"]);

                    // Separators get an empty display name; other items show their own Texto,
                    // falling back to the class description when Texto is blank or only
                    // whitespace.
                    if (this.Es_Clase_Separador(lcClase))
                    {
                        odrOpcion_Menu["Nombre"] = "";
                    }
                    else
                    {
                        tdtOpciones_Menu.Columns.Contains("Texto");
                        lcTexto = Convert.ToString(odrMenu_Objeto["Texto"]);

                        if (String.IsNullOrWhiteSpace(lcTexto))
                            odrOpcion_Menu["Nombre"] = this.Devolver_Descripcion_Clase(lcClase);
                        else
                            odrOpcion_Menu["Nombre"] = lcTexto;
                    }

                    tdtOpciones_Menu.Rows.Add(odrOpcion_Menu);
                }
            }

            // The control is dynamic, so this Pasar_Datos call is bound at runtime.
            tCtrlOpciones.Pasar_Datos("Ordenacion", tdtOpciones_Menu);
        }

        private void Asignar_Alineaciones_Boton(string tcTipo, dynamic toBoton, string tcImageAlign, string tcTextAlign)
        {
            ContentAlignment lcAlignmentImage = ContentAlignment.MiddleCenter;

            // "Derecha" aligns right and "Izquierda" left; any other value, null included, centres
            // the image, at the middle when the button has no text and at the top when it has text
            // so the text can sit beneath it.
            switch (tcImageAlign)
            {
                case "Derecha":
                    lcAlignmentImage = ContentAlignment.MiddleRight;
                    break;

                case "Izquierda":
                    lcAlignmentImage = ContentAlignment.MiddleLeft;
                    break;

                default:
                    if ((string.IsNullOrWhiteSpace(toBoton.Text)))
                        lcAlignmentImage = ContentAlignment.MiddleCenter;
                    else
                        lcAlignmentImage = ContentAlignment.TopCenter;
                    break;
            }

            // Alignment is only assigned when it differs from the current value.
            if ((toBoton.ImageAlign != lcAlignmentImage))
                toBoton.ImageAlign = lcAlignmentImage;


            ContentAlignment lcAlignmentText = ContentAlignment.MiddleCenter;

            switch (tcTextAlign)
            {
                case "Derecha":
                    lcAlignmentText = ContentAlignment.MiddleRight;
                    break;

                case "Izquierda":
                    lcAlignmentText = ContentAlignment.MiddleLeft;
                    break;

                default:
                    // The default text alignment depends on whether an image is set: bottom-centre
                    // with an image, so it stacks under a top-centred image, and middle-centre
                    // without one.
                    if ((toBoton.Image == null))
                        lcAlignmentText = ContentAlignment.MiddleCenter;
                    else
                        lcAlignmentText = ContentAlignment.BottomCenter;
                    break;
            }

            if ((toBoton.TextAlign != lcAlignmentText))
                toBoton.TextAlign = lcAlignmentText;
        }

        private void Ver_Propiedades_Preparar_Opciones(string tcTipo, EWPropiedades_Perfil_Opciones tCtrlOpciones, DataTable tdtOpciones_Menu, DataRow[] tdrOpciones_Menu)
        {
            Ver_Propiedades_Preparar_Ordenacion(tcTipo, tCtrlOpciones, tdtOpciones_Menu, tdrOpciones_Menu);
        }

        private void Ver_Propiedades_Actualizar_Opciones(string tcTipo, string tcClase_Menu, EWPropiedades_Perfil_Opciones tCtrlBoton, DataRow[] tdrOpciones_Menu, string tcNombre_Objeto_Menu = "")
        {
            // Each ordering row is matched to the profile row of the same object within this menu;
            // a match takes the new position and display name, e.g. Orden "2" gives Orden_Menu 2.
            // A row with no match is handed to Nuevo_Elemento_Separador along with this method's
            // name.
            foreach (DataRow odrOrden in PROFILES.dtOrdenacion.Rows)
            {
                string lcOrden_Objeto = Convert.ToString(odrOrden["Nombre_Objeto"]);

                DataRow[] drMenu_Objeto = _dtPerfil.Select($"Nombre_Objeto = '{lcOrden_Objeto}' AND Menu = '{tcNombre_Objeto_Menu}'", "");

                if (drMenu_Objeto.Count() > 0)
                {
                    // Only the first matching profile row is updated.
                    drMenu_Objeto[0]["Orden_Menu"] = Convert.ToInt32(odrOrden["Orden"]);
                    drMenu_Objeto[0]["Texto"] = Convert.ToString(odrOrden["Nombre"]);
                }
                else
                {
                    Nuevo_Elemento_Separador("Ver_Propiedades_Actualizar_Opciones", odrOrden, tcNombre_Objeto_Menu);
                }
            }

            // Objects that were in the menu before editing but are absent from the ordering lose
            // their profile row, which is marked deleted, and their control on the form; only the
            // first matching row is deleted.
            if ((tdrOpciones_Menu.Count() > 0))
            {
                foreach (DataRow odrMenu_Objeto in tdrOpciones_Menu)
                {
                    string lcMenu_Objeto = Convert.ToString(odrMenu_Objeto["Nombre_Objeto"]);
                    if (PROFILES.dtOrdenacion.Select($"Nombre_Objeto = '{lcMenu_Objeto}' ", "").Count() == 0) // Si el objeto el usuario no lo tiene definido en su perfil
                    {
                        DataRow[] ldrPPerfil = _dtPerfil.Select($"Nombre_Objeto = '{lcMenu_Objeto}' AND Menu = '{tcNombre_Objeto_Menu}'", "");

                        if ((ldrPPerfil.Count() > 0))
                        {
                            ldrPPerfil[0].Delete();
                            this.Eliminar_Control_Formulario(lcMenu_Objeto);
                        }
                    }
                }
            }
        }
    }
}
