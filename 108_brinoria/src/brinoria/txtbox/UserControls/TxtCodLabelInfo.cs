/*
 * Holds an object reference and a string, both settable only through the two-argument constructor;
 * the parameterless constructor leaves both null.
 */
namespace brinoria.txtbox.UserControls
{
    public class TxtCodLabelInfo
    {
        public object _Sender
        {
            get;
            private set;
        }

        public string _Valor
        {
            get;
            private set;
        }

        public TxtCodLabelInfo()
        {

        }

        public TxtCodLabelInfo(object toSender, string tcValor)
        {
            this._Sender = toSender;
            this._Valor = tcValor;
        }


    }
}
