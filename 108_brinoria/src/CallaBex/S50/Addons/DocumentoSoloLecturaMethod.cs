/*
 * Declares a TipoExecute, string and int signature and returns its ret field, which starts false.
 * CommandModulo does not change ret, so MethodManager.DocumentoSoloLectura receives false.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    internal class DocumentoSoloLecturaMethod : Command
    {
        private bool ret = false;

        public DocumentoSoloLecturaMethod(IAddonsManager addons) : base(addons)
        {
            this.Name = "DocumentoSoloLectura";
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(TipoExecute), typeof(string), typeof(int));
        }

        protected override object Return(params object[] parameters)
        {
            return this.ret;
        }
    }
}
