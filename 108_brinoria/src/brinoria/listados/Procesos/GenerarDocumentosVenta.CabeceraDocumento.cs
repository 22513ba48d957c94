using System;
using System.Diagnostics.CodeAnalysis;
using brinoria.cliente;
using brinoria.docsven;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Procesos de generacion de documento de venta
    /// </summary>
    public partial class GenerarDocumentosVenta : Clases.Procesos
    {
      [ExcludeFromCodeCoverage]
      private bool cabeceraDocumento(dynamic toDocumento, PltPlanifCliGenerar toPltPlanifCli)
      {
        // The gender of "nueva"/"nuevo" follows the document type, with invoices taking the
        // feminine form. Templates with no planned date say "sin planificación" instead of showing
        // a date.
        string warningMessagePrefix = "No se ha podido crear " + ((_TipoDocumento == eTipoDocumento.FacturaVenta) ? "nueva" : "nuevo") + " " + tipoDocumento() + " para la plantilla '" + toPltPlanifCli._Codigo + "', " + ((toPltPlanifCli._FechaPlanif != null) ? "planificacion de fecha " + Convert.ToDateTime(toPltPlanifCli._FechaPlanif).Date.ToShortDateString() : "sin planificación") + "";
        string lFormaPago = String.Empty;
        string lClienteMoneda = String.Empty;

        // con estos trys - cactch controlamos los errores que puedan surgir de la recogida de campos cabecera (tipo servicios de 365 falla la divisa con argentina, etc)
        try
        {
          if (String.IsNullOrWhiteSpace(toPltPlanifCli._Cliente))
          {
            // Incidents pile up on the template with a blank line between them. The first one gets
            // no leading separator.
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ". Mensaje de error: no hay declarado cliente en la plantilla.";
            toPltPlanifCli._DocumentoOk = false;
            return false;
          }
          if (toPltPlanifCli._oCliente == null)
          {
            // The customer is loaded only when it was not already attached to the template, so an
            // existing instance is reused.
            toPltPlanifCli._oCliente = new Cliente(toPltPlanifCli._Cliente);
          }

          if (!String.IsNullOrWhiteSpace(toPltPlanifCli._Obra)) { toPltPlanifCli._oObra = new Obra(toPltPlanifCli._Obra); }

          //primero comprobaremos que siempre sea distinta de vacia (se exige obligatoriedad en el momento de detallar una nueva plantilla)
          //sino, en caso de que no se haya declarado forma de pago, en la propia creacion del documento se puede generar un bloqueo en pantalla por consultar una forma
          //de pago a traves de una tabla de la divisa, que no se ha especificado
          lFormaPago = formaPagoAsignar(toPltPlanifCli);
          // An empty payment method only stops orders and invoices. Other document types go on and
          // receive the empty value in the header.
          if (String.IsNullOrWhiteSpace(lFormaPago)) //tenemos un error
          {
            //control del tipo de documento
            if (_TipoDocumento == eTipoDocumento.PedidoVenta || _TipoDocumento == eTipoDocumento.FacturaVenta)
            {
              toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ". Mensaje de error: no hay declarada forma de pago la cual es obligatoria para este tipo de documento.";
              toPltPlanifCli._DocumentoOk = false;
              return false;
            }
          }
          //seguimos con la cabecera de documento
          //comprobemos que el cliente no este de baja y además comprobemos que tenga las ventas bloqueadas
          if (toPltPlanifCli._oCliente._Es_Baja())
          {
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ". Mensaje de error: el cliente '" + toPltPlanifCli._Cliente + "' está dado de baja.";
            toPltPlanifCli._DocumentoOk = false;
            return false;
          }
          if (toPltPlanifCli._BloqVentas)
          {
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ". Mensaje de error: el cliente '" + toPltPlanifCli._Cliente + "' tiene las ventas bloqueadas.";
            toPltPlanifCli._DocumentoOk = false;
            return false;
          }

          //cadena de documento de bloqueo por riesgo
          string lCadenaBloqCredito = cadenaDocumBloqCredito();

          //riesgo
          if (toPltPlanifCli._oCliente._Bloq_Credito("", lCadenaBloqCredito, false) && toPltPlanifCli._oCliente._Total_Riesgo() < 0)
          {
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ". Mensaje de error: el cliente '" + toPltPlanifCli._Cliente + "' supera el límite de crédito y tiene la generación bloqueada para documentos de este tipo.";
            toPltPlanifCli._DocumentoOk = false;
            return false;
          }

          //antes de declarar el resto de campos hemos de empezar con las fechas,
          //ya que la fecha del documento esta en la cabecera del documento
          toDocumento._Cabecera._Fecha = Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento);
          // Only invoices carry the separate invoice date. Other types keep just _Fecha as set
          // above.
          if (_TipoDocumento == eTipoDocumento.FacturaVenta)
          {
            if (_UtilizarFechaOperacion)
            {
              ((obveVanCabFRA)toDocumento._Cabecera)._FechaFac = Convert.ToDateTime(toPltPlanifCli._FechaOperacionDocumento);
              toDocumento._Cabecera._DiferenteFechaOperacion = true;
              ((obveVanCabFRA)toDocumento._Cabecera)._Fecha = Convert.ToDateTime(toPltPlanifCli._FechaOperacionDocumento);
              ((obveVanCabFRA)toDocumento._Cabecera)._FechaFac = Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento);
              toDocumento._Cabecera._DiferenteFechaOperacion = false;
            }
            else
            {
              ((obveVanCabFRA)toDocumento._Cabecera)._FechaFac = Convert.ToDateTime(toPltPlanifCli._FechaCreacionDocumento);
              ((obveVanCabFRA)toDocumento._Cabecera)._Fecha = Convert.ToDateTime(toPltPlanifCli._FechaOperacionDocumento);
            }
          }

          // The message is cleared so that any text found after assigning the customer comes from
          // that assignment alone.
          toDocumento._Mensaje_Error = string.Empty; // El mensaje de error se tiene que declarar aqui pq sino da problemas al declara
          // el resto de campos cabecera de documento para el presupuesto del pvc

          toDocumento._Cabecera._Cliente = toPltPlanifCli._Cliente;

          // A message raised while setting the customer is recorded as a warning only, and the
          // header is still filled.
          if (!String.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
          {
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + "Aviso: " + toDocumento._Mensaje_Error.Trim() + ".";
          }
          // Cleared again so the currency check below sees only messages produced by the currency
          // assignment.
          toDocumento._Mensaje_Error = string.Empty;

          // aplicamos los cambios, siempre decaro la divisa primero porque hay ccampso que usan datos del documento como la divisa
          // por ejemplo el campo de tarifa del documento lo declaro despues de la moneda del documento porque sino en documentos de serviciod e 365 que tienen divisa es por cliente al aligual que la taridfa da problemas 
          lClienteMoneda = this.divisaAsignar(toPltPlanifCli);
          // The currency is set before the exchange rate and the rate, and the later fields are
          // assigned in that order.
          toDocumento._Cabecera._Divisa = lClienteMoneda; //ahora con el binding es un texto, no obstante mirar comentario del codigo arriba. en el se indica que hay documentos
          //que declaran la moneda por cliente y por eso desde el principio no se toma esa moneda
          //y se coge la moneda del valor determinado por la gestion
          if (!String.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
          {
            // "Aviso: " is added only when the header kept the assigned currency. If the document
            // replaced it, the message is recorded without the warning prefix.
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + ((toDocumento._Cabecera._Divisa == lClienteMoneda) ? "Aviso: " : "") + toDocumento._Mensaje_Error.Trim() + ".";
          }

          toDocumento._Cabecera._Cambio = this.cambioAsignar(toPltPlanifCli);
          toDocumento._Cabecera._Env_cli = this.envCliAsignar(toPltPlanifCli);
          // Quotes get no warehouse.
          if (_TipoDocumento != eTipoDocumento.PresupuestoVenta)
            toDocumento._Cabecera._Almacen = this.almacenAsignar(toPltPlanifCli);
          toDocumento._Cabecera._FormaPago = lFormaPago;
          toDocumento._Cabecera._Vendedor = this.vendedorAsignar(toPltPlanifCli);
          // A missing seller is recorded as a warning only and does not stop generation.
          if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Vendedor))
          {
            toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + "Aviso: no se ha declarado vendedor.";
          }
          // The operator and the project are written only when the installation works with them.
          // Otherwise those header fields are left untouched.
          if (TrabajaConOperariosVentas)
            toDocumento._Cabecera._Operario = this.operarioAsignar(toPltPlanifCli);
          if (TrabajaConObras)
            toDocumento._Cabecera._Obra = toPltPlanifCli._Obra;
          toDocumento._Cabecera._Tarifa = this.tarifaAsignar(toPltPlanifCli);
          toDocumento._Cabecera._Observacio = toPltPlanifCli._Observacio;

          // A true result means a header error was found, so the header is rejected.
          if (this.controlErrorCamposCabecera(toDocumento._Cabecera, toPltPlanifCli))
          {
            toPltPlanifCli._DocumentoOk = false;
            return false;
          }
        }
        catch (Exception ex)
        {
          // Any exception raised while filling the header becomes an incident with the exception
          // message and is not rethrown. The rest of the templates can still be processed.
          toPltPlanifCli._Incidencias = toPltPlanifCli._Incidencias + ((!String.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias)) ? (Environment.NewLine + Environment.NewLine) : "") + warningMessagePrefix + ", y cliente '" + toPltPlanifCli._Cliente + "', hubo un problema al declarar los campos de cabecera del documento. Mensaje de error: " + ex.Message;
          toPltPlanifCli._DocumentoOk = false;
          return false;
        }
        return true;
      }
    }
}
