/*
 * Builds the O365 pieces behind IO365Factory: file dialogs and file consumers, account, login and
 * calendar controls, calendar entries and the user list, so callers do not reference these
 * classes.
 */
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.o365.Clases;
using brinoria.o365.UserControls;
using brinoria.enumerations;
using System.Web.Script.Serialization;
using brinoria.functions;

namespace brinoria.o365.Clases
{
    public class O365Factory : IO365Factory
    {
        public O365Factory()
        {
        }

        public IFileDialog365 _NewFileDialog()
        {
            // Always uses a OneDrive connection with the Exportacion kind; _NewFileDialog365 lets
            // the caller choose both.
            return new FileDialog365(TipoConexion.OneDrive, TipoOneDrive.Exportacion);
        }

        public UserControl _NewRecorderSharedCalendar()
        {
            return new RecorderSharedCalendar();
        }

        public UserControl _NewCuentaOffice365()
        {
            return new CuentaOffice365();
        }

        public IFileConsumer _NewFileConsumer(TipoConexion conexion, TipoOneDrive tipoOneDrive)
        {
            return new FileConsumer(conexion, tipoOneDrive);
        }

        public IFileDialog365 _NewFileDialog365(TipoConexion conexion, TipoOneDrive tipoOneDrive)
        {
            return new FileDialog365(conexion, tipoOneDrive);
        }

        public UserControl _NewO365Login()
        {
            return new O365Login();
        }

        public void _Resetear_Credenciales(object toUsuario)
        {
            // Any object that is not a brinoria.usuario.Usuario, null included, is ignored.
            if (toUsuario is brinoria.usuario.Usuario)
            {
                o365consumer._Resetear_Credenciales(toUsuario as brinoria.usuario.Usuario);
            }
        }

        public WebBrowser _GetCalendarBrowser()
        {
            AppLauncher oApp = new AppLauncher();
            // Runs before the browser is requested from the launcher.
            O365CalendarEntry.CgfBrowserEmulation();

            return oApp._GetCalendarBorwser();
        }

        public IO365CalendarEntry _NewCalendarEntry(brinoria.formul.FormBase toForm)
        {
            return new O365CalendarEntry(toForm);
        }

        public string _ShowUsers()
        {
            return new Meeting()._ShowUsers();
        }
    }
}
