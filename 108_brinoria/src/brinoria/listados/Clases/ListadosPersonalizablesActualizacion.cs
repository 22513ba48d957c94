/*
 * Holds the settings used to fetch an updated report: a URL, user, password, folder and file name.
 * Each one is shown in a PropertyGrid under the category "Propiedades actualización". Assigning
 * the URL runs it through CheckUrl, and a rejected value shows an error box while the stored URL
 * stays unchanged. The folder and file name are trimmed when assigned, while the user and password
 * are stored as given. The password carries PasswordPropertyText, so the grid masks it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos.Widgets;

namespace brinoria.listados.Clases
{
    public class ListadosPersonalizablesActualizacion
    {
        private string _cUrl = "";
        [Category("Propiedades actualización")]
        [DisplayName("URL")]
        [Description("Url donde se encuentra la actualización del report")]
        [Browsable(true)]
        [DefaultValue("")]
        public string _Url
        {
            get
            {
                return _cUrl;
            }

            set
            {
                // A rejected URL returns before the assignment, so the previous value (initially
                // empty) is kept, and the message box is the only feedback.
                if (!CheckUrl(value))
                {
                    FUNCTIONS._MessageBox("La URL introducida no es válida.", "Informes personalizables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }

                _cUrl = value;
            }
        }

        private string _cUsuario = "";
        [Category("Propiedades actualización")]
        [DisplayName("Usuario")]
        [Description("Usuario para acceder a la Url")]
        [Browsable(true)]
        [DefaultValue("")]
        public string _Usuario
        {
            get
            {
                return _cUsuario;
            }

            set
            {
                _cUsuario = value;
            }
        }

        private string _cPassword = "";
        [Category("Propiedades actualización")]
        [DisplayName("Password")]
        [Description("Password para acceder a la Url")]
        [Browsable(true)]
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        public string _Password
        {
            get
            {
                return _cPassword;
            }

            set
            {
                _cPassword = value;
            }
        }

        private string _cCarpeta = "";
        [Category("Propiedades actualización")]
        [DisplayName("Carpeta")]
        [Description("Carpeta donde se encuentra el report actualizado")]
        [Browsable(true)]
        [DefaultValue("")]
        public string _Carpeta
        {
            get
            {
                return _cCarpeta;
            }

            set
            {
                _cCarpeta = value.Trim();
            }
        }

        private string _cFichero = "";
        [Category("Propiedades actualización")]
        [DisplayName("Nombre fichero")]
        [Description("Nombre del fichero")]
        [Browsable(true)]
        [DefaultValue("")]
        public string _Fichero
        {
            get
            {
                return _cFichero;
            }

            set
            {
                _cFichero = value.Trim();
            }
        }

        private bool CheckUrl(string tcUrl)
        {
            // Trimming and lowercasing apply only to this check; the _Url setter stores the value
            // exactly as entered.
            tcUrl = tcUrl.Trim().ToLower();
            if (string.IsNullOrWhiteSpace(tcUrl))
            {
                return true;
            }

            if (tcUrl.StartsWith("ftp") || tcUrl.StartsWith("http") || tcUrl.StartsWith("https"))
            {
                return true;
            }

            return false;
        }
    }
}
