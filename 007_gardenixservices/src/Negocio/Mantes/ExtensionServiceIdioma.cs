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
        private object _oEmpresaRT;
        private object _oCodigoRT;

        /// <summary>
        /// Built on first use from the language's company and code as they stand then; later calls
        /// reuse the same instance while the company and code stay the same.
        /// </summary>
        private ReportTemplatesServicios _ReportTemplatesServicios
        {
            get
            {
                if (_oReportTemplatesServicios == null || !object.Equals(_oEmpresaRT, _oMante._Empresa) || !object.Equals(_oCodigoRT, _oMante._Codigo))
                {
                    _oEmpresaRT = _oMante._Empresa;
                    _oCodigoRT = _oMante._Codigo;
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
                // Starts a new background run only when none is pending, otherwise queues behind it,
                // so repeated saves never run template creation twice at once.
                ReportTemplatesServicios oRT = _ReportTemplatesServicios;
                var oEmpresa = _oMante._Empresa;
                var oCodigo = _oMante._Codigo;
                if (_oTask == null || _oTask.IsCompleted)
                {
                    _oTask = new(() =>
                    {
                        oRT._CreateRelTemplate(oEmpresa, oCodigo);
                    });

                    _oTask.Start();
                }
                else
                {
                    _oTask = _oTask.ContinueWith(t => { oRT._CreateRelTemplate(oEmpresa, oCodigo); });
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
                ReportTemplatesServicios oRT = _ReportTemplatesServicios;
                var oEmpresa = _oMante._Empresa;
                var oCodigo = _oMante._Codigo;
                Task oThreadAux = new(() =>
                {
                    oRT._Delete();
                    oRT._RemoveRelTemplate(oEmpresa, oCodigo);
                });

                oThreadAux.Start();
            }

            // Always returns true, so this hook never blocks a language delete.
            return true;
        }
    }
}
