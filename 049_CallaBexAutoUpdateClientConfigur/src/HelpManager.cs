using System.Resources;
using System.Windows.Forms;
using System.IO;


namespace CallaBex.AutoUpdateClient.Configuration
{
    /// <summary>
    /// Administra las rutas a los ficheros usados por la ayuda con extensión chm.
    /// </summary>
    class HelpManager
    {
        /// <summary>
        /// La opción usada para mostrar ayuda, por la tabla de contenidos o por la función de búsqueda del asistente de ayuda.
        /// </summary>
        public enum NavigationMode
        {
            CONTENT,
            SEARCH
        }

        /// <summary>
        /// Obtiene la ruta al archivo de ayuda.
        /// </summary>
        public static string GetHelpFileName()
        {
            // The help file is expected beside the executable, whatever the current directory.
            return Path.Combine(
                Path.GetDirectoryName(Application.ExecutablePath), "CallaBex.LiveUpdate.chm");
        }


        public static bool HelpFileExists()
        {
            return File.Exists(GetHelpFileName());
        }

        /// <summary>
        /// Ayuda con tabla de contenidos.
        /// </summary>
        public static void Content(Control parent)
        {
            // Errors opening help are swallowed, so a missing file shows nothing instead of
            // failing the caller.
            try
            {
                Help.ShowHelp(parent, Configuration.HelpManager.GetHelpFileName(),
                HelpNavigator.TableOfContents);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ayuda con buscador.
        /// </summary>
        public static void Find(Control parent)
        {
            try
            {
                Help.ShowHelp(parent, Configuration.HelpManager.GetHelpFileName(),
                HelpNavigator.Find, string.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Muestra un elemento relacionado con el nivel de ayuda actual.
        /// </summary>
        /// <param name="parent">Form para el que se muestra la ayuda.</param>
        /// <param name="topicName">Archivo de ayuda html que se mostrará.</param>
        public static void ShowHelp(Control parent, string topicName)
        {
            try
            {
                // Muestra el tema requerido en el archivo de ayuda especificado 
                Help.ShowHelp(parent, Configuration.HelpManager.GetHelpFileName(), topicName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Muestra la ayuda de esta aplicación usando la navegación especificada.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="navigationMode"></param>
        public static void ShowHelp(Control parent,
            NavigationMode navigationMode)
        {
            // Any other mode does nothing.
            switch (navigationMode)
            {
                case NavigationMode.CONTENT:
                    HelpManager.Content(parent);
                    break;
                case NavigationMode.SEARCH:
                    HelpManager.Find(parent);
                    break;
            }
        }

        public static string GetUrlVideoHelp(int index = 0)
        {
            string url =string.Empty;

            // Both branches currently return the same address, whatever the index.
            if (index == 0)
                url = "http://www.vendor.example/landing_es/live_update.aspx";
            else
                url = "http://www.vendor.example/landing_es/live_update.aspx";
            
            return url;
        }
    }    
}
