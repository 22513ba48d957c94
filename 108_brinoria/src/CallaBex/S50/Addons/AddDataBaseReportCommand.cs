/*
 * Registers a module's database in the IConfig passed as the first parameter, under the module's
 * _Nombre2 and connection name. A module is skipped when it has no connection name, or when the
 * data-access object reports no TABLAS table on that connection.
 */
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
    public class AddDataBaseReportCommand : Command
    {
        private IAddDataBaseReportCommandDA _da;

        public AddDataBaseReportCommand(IAddonsManager addons, IAddDataBaseReportCommandDA da) : base(addons)
        {
            Name = "AddDataBaseReport";
            _da = da;
        }

        protected override void CommandModulo(IModulo modulo, params object[] parameters)
        {
            var config = parameters[0] as IConfig;
            if (!string.IsNullOrEmpty(modulo._NombreConexion))
            {
                if (_da.ExisteTabla("TABLAS", modulo._NombreConexion))
                {
                    config._AddDataBase(modulo._Nombre2, modulo._NombreConexion);
                }
            }
        }

        protected override ExpectedParameters GetExpectedParameters()
        {
            return new ExpectedParameters(typeof(IConfig));
        }
    }
}
