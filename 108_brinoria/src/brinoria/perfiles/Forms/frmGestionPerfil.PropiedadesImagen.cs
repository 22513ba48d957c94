/*
 * Moves image settings between the form's selected object (_ctrObjeto_Propiedades), an image
 * property editor and that object's data row. Preparing copies the image's file name into the
 * editor and keeps the editor's height and width. Updating resizes the selected object to the
 * editor's width and height. For a txtDatosEmpresa row it then stores only the image name; for any
 * other row it loads the image from its path and shows it stretched. Both paths leave just the
 * file name in the row's "Imagen" column.
 */
#region Using ..

using System;



using System.Data;

using System.Data.SqlClient;

using System.Drawing;



using System.Windows.Forms;

using brinoria.txtbox.UserControls;

using brinoria.objetos;


using brinoria.formul;

#endregion



#region Mis funciones comparten...











using System.IO;

using System.Reflection.Emit;


#endregion



namespace brinoria.perfiles.Forms

{
    public partial class frmGestionPerfil : FormBase

    {       

        /// <summary>

        /// FUNCIONES VISUALIZAR PROPIEDADES...

        /// </summary>

        #region VISUALIZAR PROPIEDADES ...

        void Boton_UseVisualStyleBackColor(Button toControl)

        {

            // Only buttons whose back colour is the named system colour "Control" switch to the
            // visual-style background; custom colours are kept.
            if (toControl.BackColor.Name == "Control")

            {

                toControl.UseVisualStyleBackColor = true;

            }



        }

        private void Ver_Propiedades_Preparar_Imagen(String tcTipo, EWPropiedades_Perfil_Imagen tCtrlImagen_Propiedades)

        {

            string lcRuta = String.Empty;



            // The cast requires the selected object to be an ewImagen; any other type throws
            // InvalidCastException.
            ewImagen Imagen = (ewImagen)_ctrObjeto_Propiedades;

            if (string.IsNullOrWhiteSpace(Imagen._Ruta_Imagen))

            {

                lcRuta = "";

            }

            else

            {

                lcRuta = Imagen._Ruta_Imagen;

            }



            int lnAlto = 0;

            int lnAncho = 0;



            // Height and width are saved before _Imagen is set and written back afterwards, so the
            // editor keeps its earlier dimensions.
            lnAlto = tCtrlImagen_Propiedades._Alto;

            lnAncho = tCtrlImagen_Propiedades._Ancho;



            // For example, "img\logo.png " becomes "logo.png", and an empty path gives an empty
            // name.
            tCtrlImagen_Propiedades._Imagen = Path.GetFileName(lcRuta.Trim());



            tCtrlImagen_Propiedades._Alto = lnAlto;

            tCtrlImagen_Propiedades._Ancho = lnAncho;





        }



        private void Ver_Propiedades_Actualizar_Imagen(String tcTipo, dynamic tCtrlImagen_Propiedades, DataRow[] tdrObjeto_Actual)

        {

            // Because this is dynamic, both branches can set members by name at runtime.
            dynamic _Ctrl_Str_Cambios = null;



            _ctrObjeto_Propiedades.Size = new Size(tCtrlImagen_Propiedades._Ancho, tCtrlImagen_Propiedades._Alto);

            if (tdrObjeto_Actual[0]["Clase"].ToString().Trim() == "txtDatosEmpresa")

            {

                _Ctrl_Str_Cambios = (txtDatosEmpresa)_ctrObjeto_Propiedades;

            }

            else

            {

                _Ctrl_Str_Cambios = (ewImagen)_ctrObjeto_Propiedades;

            }

            string lcRuta = tCtrlImagen_Propiedades._Imagen_Y_Ruta.ToString();



            // A blank image name clears the path, so no image is loaded and the row stores an
            // empty name.
            if (String.IsNullOrWhiteSpace(tCtrlImagen_Propiedades._Imagen))

            {

                lcRuta = String.Empty;

            }

            if (tdrObjeto_Actual[0]["Clase"].ToString().Trim() == "txtDatosEmpresa")

            {

                if (!String.IsNullOrWhiteSpace(tCtrlImagen_Propiedades._Imagen))

                {

                    _Ctrl_Str_Cambios._Imagen = tCtrlImagen_Propiedades._Imagen;

                }

                else

                {

                    _Ctrl_Str_Cambios._Imagen = String.Empty;

                }

            }

            else

            {

                Devolver_Imagen_Perfil Fun_Imagen_Presente = new Devolver_Imagen_Perfil();

                _Ctrl_Str_Cambios.SizeMode = PictureBoxSizeMode.StretchImage;

                // Devolver_Imagen takes the path by ref and may change it; the resulting path is
                // what ends up in _Ruta_Imagen and in the row.
                _Ctrl_Str_Cambios.Image = Fun_Imagen_Presente.Devolver_Imagen(ref lcRuta);

                _Ctrl_Str_Cambios._Ruta_Imagen = lcRuta;

            }



            // tdrObjeto_Actual must hold at least one row; only its first row is updated.
            lcRuta = Path.GetFileName(lcRuta.Trim());

            tdrObjeto_Actual[0]["Imagen"] = lcRuta;



        }

        #endregion

    }





}
