/*
 * Creates a currency record in Sage50 by loading its base library at runtime and driving a
 * late-bound object through dynamic calls, then sets the day's exchange rate on it. The ISO code
 * fills each name and code property that is set. The record is saved only when no error message is
 * pending, and failures surface as a VerbExecutionException. The caller gets back the same ISO
 * code it passed in.
 */
using System;
using System.IO;
using System.Reflection;
using Sage.Data.Exchange.Model;

namespace Sage.Data.Exchange.TordeTix
{
    public abstract partial class VerbBase
    {
        #region Metodos para funcionamiento automagico
        protected string CrearNewDivisaS50(string S50AppPath, string codigoIsoDivisa, decimal cambio, DateTime fechaDoc)
        {
            TordeTixDebugWritter.WriteDebugLine("Entrando en CrearNewDivisaS50");

            TordeTixDebugWritter.WriteDebugLine("Cargando librerias divisas S50");
            Assembly Asm = TordeTixBizRuleConnector.CargarLibreriaS50(Path.Combine(S50AppPath, fileNameLibreriaEwBase));
            // The type is resolved by name from the loaded assembly, so the member calls below
            // bind only at runtime and a wrong member name fails when executed, not at compile
            // time.
            dynamic objDivisa = Activator.CreateInstance(Asm.GetType("brinoria.ewbase.Divisa"));

            if (objDivisa == null)
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo instanciar la clase Divisas en Sage50", ""));
            }

            objDivisa._New(codigoIsoDivisa);
            objDivisa._Codigo = codigoIsoDivisa;
            objDivisa._NombreMoneda = codigoIsoDivisa;
            objDivisa._Nombre = codigoIsoDivisa;
            objDivisa._Moneda = codigoIsoDivisa;
            objDivisa._ISO = codigoIsoDivisa;
            objDivisa._Abrev = codigoIsoDivisa ;

            bool resSave = false;
            // A non-empty _Error_Message after the assignments prevents the save and is reported
            // instead.
            if (string.IsNullOrWhiteSpace(objDivisa._Error_Message))
            {
                TordeTixDebugWritter.WriteDebugLine("Salvando en S50 divisa" );
                resSave = objDivisa._Save();
                TordeTixDebugWritter.WriteDebugLine("Resultado _Save de Sage50 " + resSave.ToString());
            }
            else
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo salvar la divisa " + codigoIsoDivisa + " en Sage50 debido al siguiente error: " + objDivisa._Error_Message));
            }

            // A false result from _Save is also fatal; the message then carries whatever
            // _Error_Message holds.
            if (!resSave)
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo salvar la divisa " + codigoIsoDivisa + " en Sage50 debido al siguiente error: " + objDivisa._Error_Message));
            }

            try
            {
                // The rate is set only after a successful save, so an exception here leaves the
                // saved currency in place.
                objDivisa._TRelCotizaciones._EstablecerCotizacionDelDia(cambio, fechaDoc);
            }
            catch (Exception ex)
            {
                throw new VerbExecutionException(new NotificationMessage("No se pudo asignar el cambio " + cambio.ToString() + " a la divisa recien creada " + codigoIsoDivisa + ". Mensaje: " + ex.Message, ""));
            }

            // Returns the input code unchanged.
            return codigoIsoDivisa;
        }
        #endregion
    }
}
