// Written from its callers (frmGestionPerfil, EWPropiedades_Perfil_Formulario_Base): the screen
// resolutions a profile can be designed for, written "width x height" ("1280x1024") as the profile
// stores them, in rows of Ancho, Alto and Resolucion, the largest first (SetMaxResolution,
// Nuevo_Perfil and Preparar_Resolucion take row 0 as the largest).
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewResoluciones
    {
        private static readonly int[,] _aResoluciones = new int[,]
        {
            { 800, 600 }, { 1024, 768 }, { 1280, 720 }, { 1280, 768 }, { 1280, 800 }, { 1280, 1024 },
            { 1366, 768 }, { 1440, 900 }, { 1600, 900 }, { 1680, 1050 }, { 1920, 1080 }
        };

        /// <summary>Fills the table with the usual resolutions and those of the screens present that the largest screen can show, the largest first.</summary>
        public void _Devolver_Resoluciones(ref DataTable tdtResoluciones)
        {
            for (int i = 0; i < _aResoluciones.GetLength(0); i++)
                _Add_Resolucion(_aResoluciones[i, 0], _aResoluciones[i, 1], ref tdtResoluciones);
            foreach (Screen loPantalla in Screen.AllScreens)
                _Add_Resolucion(loPantalla.Bounds.Width, loPantalla.Bounds.Height, ref tdtResoluciones);
            tdtResoluciones.DefaultView.Sort = "Ancho DESC, Alto DESC";
            tdtResoluciones = tdtResoluciones.DefaultView.ToTable();
        }

        /// <summary>Adds a resolution to the table unless it is there already or the largest screen present can't show it.</summary>
        public void _Add_Resolucion(int tnAncho, int tnAlto, ref DataTable tdtResoluciones)
        {
            Rectangle loMayor = Screen.AllScreens.Select(s => s.Bounds).OrderByDescending(b => b.Width * b.Height).First();
            string lcResolucion = tnAncho + "x" + tnAlto;
            if (tnAncho > loMayor.Width || tnAlto > loMayor.Height || tdtResoluciones.Select("Resolucion = '" + lcResolucion + "'").Length > 0)
                return;
            DataRow loRow = tdtResoluciones.NewRow();
            loRow["Ancho"] = tnAncho;
            loRow["Alto"] = tnAlto;
            loRow["Resolucion"] = lcResolucion;
            tdtResoluciones.Rows.Add(loRow);
        }

        /// <summary>Width and height of a resolution text; false when it is not "width x height".</summary>
        public bool _Devolver_Resolucion(string tcResolucion, ref int tnAncho, ref int tnAlto)
        {
            string[] laPartes = Convert.ToString(tcResolucion).ToLower().Replace(" ", "").Split('x');
            int lnAncho, lnAlto;
            if (laPartes.Length != 2 || !int.TryParse(laPartes[0], out lnAncho) || !int.TryParse(laPartes[1], out lnAlto) || lnAncho <= 0 || lnAlto <= 0)
                return false;
            tnAncho = lnAncho;
            tnAlto = lnAlto;
            return true;
        }

        /// <summary>
        /// A resolution typed by the user: tlOk is set when it reads as "width x height", and then
        /// its text is written in the stored form and its size returned; true only when tlOk is set
        /// and it is not one of the listed resolutions (a custom size).
        /// </summary>
        public bool _Resolucion_Personalizada(ref string tcResolucion, ref int tnAncho, ref int tnAlto, ref bool tlOk)
        {
            tlOk = _Devolver_Resolucion(tcResolucion, ref tnAncho, ref tnAlto);
            if (tlOk)
                tcResolucion = tnAncho + "x" + tnAlto;
            DataTable ldtResoluciones = new DataTable();
            ldtResoluciones.Columns.Add("Ancho", typeof(int));
            ldtResoluciones.Columns.Add("Alto", typeof(int));
            ldtResoluciones.Columns.Add("Resolucion", typeof(string));
            _Devolver_Resoluciones(ref ldtResoluciones);
            return tlOk && ldtResoluciones.Select("Resolucion = '" + tcResolucion + "'").Length == 0;
        }
    }
}
