namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Numeric return code with a descriptive message; Code starts at 0 and MsgError empty.
    /// </summary>
    public class ResultPost
    {
        private int nCode = 0;
        /// <summary>
        /// Indica el valor de retorno devuelto.
        /// </summary>
        public int Code
        {
            get { return nCode; }
            set { nCode = value; }
        }

        private string cMsgError = "";
        /// <summary>
        /// Cadena de texto descriptiva del resultado obtenido
        /// </summary>
        public string MsgError
        {
            get { return cMsgError; }
            set { cMsgError = value; }
        }

    }
}
