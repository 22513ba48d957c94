/*
 * Holds a company code together with its name. Assigning a new code to Empresa immediately looks
 * up that code's name through a unit of work taken from the dependency injector and stores it in
 * Nombre.
 */
using brinoria.global.DependencyInjection;

namespace gardenix.offline.DataAccess.Dto
{
    public class EmpexcluDto
    {
        public string Nombre { get; set; }
        public string Empresa {
            get => _Empresa;
            set
            {
                // The lookup only runs when the code actually changes, so assigning the same code
                // again opens no unit of work.
                if (_Empresa != value)
                {
                    using (var unit = DependencyInjector.Instance.Retrieve<gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork>())
                    {
                        this.Nombre = unit.EmpexcluRepository.GetNombreEmpresa(value);
                    }
                }
                _Empresa = value;
            }
        }

        private string _Empresa = "";
    }
}
