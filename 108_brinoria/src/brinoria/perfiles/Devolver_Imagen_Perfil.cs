// Written from its callers (frmGestionPerfil, EW_Perfiles_Propiedades_Perfiles, txtDatosEmpresa):
// finds the image file a profile control names and loads it. The images of the profiles live in
// the server's UserGraf folder (wc_iniservidor + "UserGraf\"), where the property sheets copy them
// and the designer reads them.
using System;
using System.Drawing;
using System.IO;

namespace brinoria.perfiles
{
    public class Devolver_Imagen_Perfil
    {
        /// <summary>Full path where the image tcImagen is (a full path is kept as it is).</summary>
        public string Devolver_Fichero_Imagen(string tcImagen)
        {
            string lcImagen = (tcImagen ?? string.Empty).Trim();
            if (Path.IsPathRooted(lcImagen))
                return lcImagen;
            return Path.Combine(brinoria.objetos.Widgets.WidgetsFunctions._GetPathUserGraf(), Path.GetFileName(lcImagen));
        }

        /// <summary>
        /// The image tcImagen, or null when its file is not there; tcImagen becomes the full path
        /// of the file. The file is read into memory, so it is not kept locked.
        /// </summary>
        public Image Devolver_Imagen(ref string tcImagen)
        {
            if (string.IsNullOrWhiteSpace(tcImagen))
                return null;
            tcImagen = Devolver_Fichero_Imagen(tcImagen);
            if (!File.Exists(tcImagen))
                return null;
            return new Bitmap(new MemoryStream(File.ReadAllBytes(tcImagen)));
        }

        /// <summary>Height and width of the image tcImagen (left as they are when there is none).</summary>
        public void Devolver_Dimensiones_Imagen(ref string tcImagen, ref int tnAlto, ref int tnAncho)
        {
            using (Image loImagen = Devolver_Imagen(ref tcImagen))
            {
                if (loImagen == null)
                    return;
                tnAlto = loImagen.Height;
                tnAncho = loImagen.Width;
            }
        }
    }
}
