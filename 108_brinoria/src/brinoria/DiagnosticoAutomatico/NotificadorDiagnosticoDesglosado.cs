/*
 * Reports each result as its own notification, built from the category's enum name, the test's
 * name and description, and an error, warning or info icon. No table or action data is attached.
 */
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;

namespace brinoria.DiagnosticoAutomatico
{
    public class NotificadorDiagnosticoDesglosado : INotificadorDiagnostico
    {
        public void Notificar(IEnumerable<IResultadoPruebaDiagnostica> Resultados)
        {
            // Unlike the grouped notifier, an empty run adds no notification at all.
            if (Resultados.Any())
            {
                foreach (IResultadoPruebaDiagnostica item in Resultados)
                {
                    Notificacion notificacion = new Notificacion{
                        _Categoria = item.Categoria.ToString()
                        ,_Nombre = item.Nombre
                        ,_Descrip = item.Descripcion
                        ,_Icono = DeterminarIconoResultado(item).ToString()
                        ,_Permanente = false
                        ,_Visto = false
                        ,_Usuario = ""
                    };
                    
                    Notifica._This._Add(notificacion);
                }
            }
        }

        /// <summary>
        /// Error maps to error and Warning maps to warning; Correcto and Indeterminado both map to
        /// info.
        /// </summary>
        private NotificaIconos DeterminarIconoResultado(IResultadoPruebaDiagnostica toResultado)
        {

            if (toResultado.Resultado == TipoResultadoPruebaDiagnostica.Error)
                return NotificaIconos.error;
            else
            {
                if (toResultado.Resultado == TipoResultadoPruebaDiagnostica.Warning)
                    return NotificaIconos.warning;
                else
                    return NotificaIconos.info;
            }
        }
    }
}
