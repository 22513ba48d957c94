/*
 * Carries an outcome back to a caller: an error flag that starts false, plus a message and a log
 * file path that start empty, each set on its own with no check that they agree.
 */
namespace CallaBex.S50.NuevoEjercicio
{
    public class _Resul
    {
        private bool _lExisteError= false;
        public bool _Existe_Error
        {
            get { return _lExisteError; }
            set { _lExisteError = value; }
        }

        private string _cErrorMessage = "";
        public string _Error_Message
        {
            get { return _cErrorMessage; }
            set { _cErrorMessage = value; }
        }

        private string _cLogFile = "";
        public string _LogFile
        {
            get { return _cLogFile; }
            set { _cLogFile = value; }
        }
    }
}
