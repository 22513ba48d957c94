using gardenix.services.Negocio.Clases;
using brinoria.cliente;
using brinoria.db;
using System.Threading.Tasks;

namespace gardenix.services.Negocio.Mantes
{
    /// <summary>
    /// Extension hooked into the language maintenance that keeps the services report templates in
    /// step when a language is saved or deleted.
    /// </summary>
    public class ExtensionServiceIdioma : brinoria.ewbase._ExtensionMante
    {
        private Task _oTask;

        private Idiomas _oMante;
        private ReportTemplatesServicios _oReportTemplatesServicios;

        /// <summary>
        /// Built on first use from the language's company and code as they stand then; later calls
        /// reuse the same instance.
        /// </summary>
        private ReportTemplatesServicios _ReportTemplatesServicios
        {
            get
            {
                if (_oReportTemplatesServicios == null)
                {
                    _oReportTemplatesServicios = new(_oMante._Empresa, _oMante._Codigo, true);
                }

                return _oReportTemplatesServicios;
            }
        }

        public ExtensionServiceIdioma(brinoria.interficies.IMante toMante)
        {
            _oMante = (Idiomas)toMante;
        }

        public override bool _Save()
        {
            // Only after the language is stored, so the template relation is built for a record
            // that already exists.
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // Starts a new background run only when none is pending, so repeated saves never
                // run template creation twice at once.
                if (_oTask == null || _oTask.IsCompleted)
                {
                    _oTask = new(() =>
                    {
                        _ReportTemplatesServicios._CreateRelTemplate(_oMante._Empresa, _oMante._Codigo);
                    });

                    _oTask.Start();
                }
            }

            return base._Save();
        }

        public override bool _Delete()
        {
            if (_eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                // Runs in the background without waiting, so the delete returns before the
                // templates are removed.
                Task oThreadAux = new(() =>
                {
                    _ReportTemplatesServicios._Delete();
                    _ReportTemplatesServicios._RemoveRelTemplate(_oMante._Empresa, _oMante._Codigo);
                });

                oThreadAux.Start();
            }

            // Always returns true, so this hook never blocks a language delete.
            return true;
        }
    }
}
