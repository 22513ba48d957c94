/*
 * Adds one notification for each result whose Resultado is Error, using the error icon, the
 * category's enum name, the test's name and its description. Warnings, correct and indeterminate
 * results add nothing, and neither does an empty run.
 */
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;

namespace brinoria.DiagnosticoAutomatico
{
    public class NotificadorDiagnosticoDetalladoSoloErrores : INotificadorDiagnostico
    {
        public void Notificar(IEnumerable<IResultadoPruebaDiagnostica> Resultados)
        {
            if (Resultados.Any())
            {
                IEnumerable<IResultadoPruebaDiagnostica> _errores = Resultados.Where(resultado => resultado.Resultado == TipoResultadoPruebaDiagnostica.Error);
                // ToList materializes the filtered results, because ForEach is a List method and
                // is not available on IEnumerable.
                _errores.ToList().ForEach(resultado => NotificaResultadoError(resultado));
            }
        }

        private void NotificaResultadoError(IResultadoPruebaDiagnostica resultado)
        {
            Notificacion loNotificacion = new Notificacion{
                _Categoria = resultado.Categoria.ToString()
                ,_Nombre = resultado.Nombre
                ,_Descrip = resultado.Descripcion
                ,_Icono = NotificaIconos.error.ToString()
                ,_Permanente = false
                ,_Visto = false
                ,_Usuario = ""
            };

            Notifica._This._Add(loNotificacion);
        }
    }
}
