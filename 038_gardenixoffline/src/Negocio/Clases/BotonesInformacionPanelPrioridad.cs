/*
 * Produces the title and HTML-bearing paragraphs that explain what a synchronization panel button
 * transfers. The wording covers four cases: central sends, branch sends, central receives and
 * branch receives. TextoBotonPanel splits on direction, then on central versus branch, then
 * switches on the button label to one of nine content builders. Each builder gets the two flags
 * its route already fixed and uses them again to pick its wording, so route and text always agree.
 * No fields are declared, so calls share no state and can run in any order, and a label the chosen
 * route does not list returns null.
 */
namespace gardenix.offline.Negocio.Clases
{
    using brinoria.ewbase.Clases;
    using System.Collections.Generic;

    /// <summary>
    /// Extends BotonesInformacion with the panel lookup only. The label strings in the four switch
    /// tables are what ties a button to its text. If a caller's label changes and every matching
    /// case does not change with it, that button silently falls to a default branch and gets null.
    /// Only TextoBotonPanel is visible outside the class; every other method is private and
    /// reachable only through it.
    /// </summary>
    internal class BotonesInformacionPanelPrioridad : BotonesInformacion
    {
        /// <summary>
        /// Entry point. tlEnvio is tested here and tbEsCentral one level down, and tlCargaInicial
        /// travels only down the sending route. Example: ("Stocks", true, true, true) runs
        /// BotonPanelEnvio, BotonPanelEnvioCentral and BotonPanelStocks(true, true, true). That
        /// gives the title "Datos a enviar de opción Stocks" and a single paragraph about initial
        /// stock and stocks. With tlEnvio false the same label reaches BotonPanelRecepcionCentral
        /// and the load flag is dropped. A null label is not an error: a switch on a null string
        /// takes its default case, so the result is null.
        /// </summary>
        internal TextoInformacion TextoBotonPanel(string tcNombre, bool tbEsCentral, bool tlEnvio, bool tlCargaInicial)
        {
            // Only the two calls below assign this. Every content builder returns a new object, so
            // the value ends as null only when the selected table does not list tcNombre.
            TextoInformacion textoInformacion = null;

            // Direction is decided first because the two routes accept different things. Sending
            // carries the initial-load flag and, from the central, offers three labels that no
            // receive table lists.
            if (tlEnvio)
            {
                // The load flag continues here under the name tbCargaInicial, but only
                // BotonPanelStocks and BotonPanelTPV ever read it, and only on the central send
                // route.
                textoInformacion = BotonPanelEnvio(tcNombre, tbEsCentral, tlCargaInicial);
            }
            else
            {
                // Receiving has no initial-load parameter, so for a receive panel the same label
                // and side always yield the same text whatever tlCargaInicial holds.
                textoInformacion = BotonPanelRecepcion(tcNombre, tbEsCentral);
            }

            // Callers get either a fully built object or null. Every builder reached through this
            // chain gets a flag pair it fills completely.
            return textoInformacion;
        }

        /// <summary>
        /// Second level of the send route. The central table receives the load flag. The branch
        /// table has no parameter for it and passes the literal false to the two builders that take
        /// one, so an initial load never changes a branch's send text.
        /// </summary>
        private TextoInformacion BotonPanelEnvio(string tcNombre, bool tbEsCentral, bool tbCargaInicial)
        {
            TextoInformacion textoInformacion = null;

            // tbEsCentral picks between a nine-label table and a six-label table; the three extra
            // labels exist only on the central side.
            if (tbEsCentral)
            {
                // Configuraciones, for example, reaches BotonPanelConfiguraciones(true, true) only
                // through this call; the same label sent from a branch returns null.
                textoInformacion = BotonPanelEnvioCentral(tcNombre, tbCargaInicial);
            }
            else
            {
                // For a branch, the labels Configuraciones, Add-on Trazabilidad and Add-on Fact.
                // Certificada are absent from the table, so those buttons get null.
                textoInformacion = BotonPanelEnvioSucursal(tcNombre);
            }

            return textoInformacion;
        }

        /// <summary>
        /// Central-to-branch send table. Every case passes tbCentral = true and tbEnvio = true, the
        /// same values the route chose. The builders use that pair to pick the first of their four
        /// wordings, written as data going to the branches. Passing a different pair here would
        /// show the text for another direction under this label.
        /// </summary>
        private TextoInformacion BotonPanelEnvioCentral(string tcNombre, bool tbCargaInicial)
        {
            TextoInformacion textoInformacion = null;

            // The comparison is exact and case-sensitive, with accents and spacing included:
            // "Fabricación" matches but "Fabricacion" or "stocks" do not. Each case breaks right
            // after its call, so at most one builder runs per call.
            switch (tcNombre)
            {
                case "Mantenimientos":
                    // The maintenance text takes no load flag, so its list of maintenance tables
                    // is the same for an initial load and a regular send.
                    textoInformacion = BotonPanelMantenimientos(true, true);
                    break;
                case "Stocks":
                    // This is one of only two places where the load flag is passed through
                    // unchanged; the other is the TPV case below. Every other call site in the
                    // class passes false, so BotonPanelStocks can reach its initial-load text only
                    // from here.
                    textoInformacion = BotonPanelStocks(true, true, tbCargaInicial);
                    break;
                case "Ventas":
                    // Sales and purchases have no initial-load variant; their text depends only on
                    // the two route flags.
                    textoInformacion = BotonPanelVentas(true, true);
                    break;
                case "Compras":
                    textoInformacion = BotonPanelCompras(true, true);
                    break;
                case "Add-on Sage TPV Extra":
                    // With tbCargaInicial true, the TPV builder replaces its archived and
                    // unarchived document lists with add-on configuration and sales-profile text.
                    // With false, it lists documents and movements grouped by whether they are in
                    // a till count.
                    textoInformacion = BotonPanelTPV(true, true, tbCargaInicial);
                    break;
                case "Add-on Fabricación":
                    textoInformacion = BotonPanelFabricacion(true, true);
                    break;
                case "Configuraciones":
                    // This switch holds the only calls to BotonPanelConfiguraciones,
                    // BotonPanelTrazabilidad and BotonPanelFactuCert, each with (true, true).
                    // Those builders set a title and paragraph only for that pair, so these
                    // buttons show text only while the pair stays as it is.
                    textoInformacion = BotonPanelConfiguraciones(true, true);
                    break;
                case "Add-on Trazabilidad":
                    textoInformacion = BotonPanelTrazabilidad(true, true);
                    break;
                case "Add-on Fact. Certificada":
                    // The case label is abbreviated, while the builder's title spells out the full
                    // add-on name. The two are separate literals, so changing one does not change
                    // the other.
                    textoInformacion = BotonPanelFactuCert(true, true);
                    break;
                // An unlisted label leaves textoInformacion null; there is no fallback text.
                default:
                    break;
            }

            return textoInformacion;
        }

        /// <summary>
        /// Branch-to-central send table. It lists the six labels shared by every route other than
        /// central sending, and calls each builder with tbCentral = false and tbEnvio = true to
        /// select the second wording. Example: "Compras" calls BotonPanelCompras(false, true),
        /// which returns the title "Datos a enviar de opción Compras" and a paragraph about
        /// documents sent to the central.
        /// </summary>
        private TextoInformacion BotonPanelEnvioSucursal(string tcNombre)
        {
            TextoInformacion textoInformacion = null;

            switch (tcNombre)
            {
                case "Mantenimientos":
                    textoInformacion = BotonPanelMantenimientos(false, true);
                    break;
                case "Stocks":
                    // The literal false means branches never get the initial-load stock text.
                    // BotonPanelStocks reads its third argument only when both other flags are
                    // true, so here it is not read at all.
                    textoInformacion = BotonPanelStocks(false, true, false);
                    break;
                case "Ventas":
                    textoInformacion = BotonPanelVentas(false, true);
                    break;
                case "Compras":
                    textoInformacion = BotonPanelCompras(false, true);
                    break;
                case "Add-on Sage TPV Extra":
                    // As with Stocks, the load flag is false. With tbCentral false, BotonPanelTPV
                    // never reaches its load check.
                    textoInformacion = BotonPanelTPV(false, true, false);
                    break;
                case "Add-on Fabricación":
                    textoInformacion = BotonPanelFabricacion(false, true);
                    break;
                // Configuraciones and the two central-only add-on labels land here and return
                // null, as does any unknown label.
                default:
                    break;
            }

            return textoInformacion;
        }

        /// <summary>
        /// Receive counterpart of BotonPanelEnvio. With no load flag the only decision left is
        /// which side is receiving, and both receive tables list the same six labels.
        /// </summary>
        private TextoInformacion BotonPanelRecepcion(string tcNombre, bool tbEsCentral)
        {
            TextoInformacion textoInformacion = null;

            // Here tbEsCentral means the receiving side is the central. The chosen table turns
            // that into the literal tbCentral value it passes to each builder.
            if (tbEsCentral)
            {
                textoInformacion = BotonPanelRecepcionCentral(tcNombre);
            }
            else
            {
                textoInformacion = BotonPanelRecepcionSucursal(tcNombre);
            }

            return textoInformacion;
        }

        /// <summary>
        /// Central receiving from the branches. Every builder gets (true, false), the third
        /// wording, which describes data arriving from all branches, each limited to that branch's
        /// configured warehouses or series. Example: "Ventas" gives the title "Datos a recibir de
        /// opción Ventas" and the paragraph beginning with what the branches will send.
        /// </summary>
        private TextoInformacion BotonPanelRecepcionCentral(string tcNombre)
        {
            TextoInformacion textoInformacion = null;

            switch (tcNombre)
            {
                case "Mantenimientos":
                    textoInformacion = BotonPanelMantenimientos(true, false);
                    break;
                case "Stocks":
                    // Receiving has no initial-load variant, so the third argument is fixed to
                    // false. With tbEnvio false, BotonPanelStocks does not look at it anyway.
                    textoInformacion = BotonPanelStocks(true, false, false);
                    break;
                case "Ventas":
                    textoInformacion = BotonPanelVentas(true, false);
                    break;
                case "Compras":
                    textoInformacion = BotonPanelCompras(true, false);
                    break;
                case "Add-on Sage TPV Extra":
                    // The same holds for the TPV add-on: its load flag is examined only when both
                    // route flags are true.
                    textoInformacion = BotonPanelTPV(true, false, false);
                    break;
                case "Add-on Fabricación":
                    textoInformacion = BotonPanelFabricacion(true, false);
                    break;
                // Central-only labels and unknown labels return null on this route.
                default:
                    break;
            }

            return textoInformacion;
        }

        /// <summary>
        /// Branch receiving from the central. Builders get (false, false) and take their final else
        /// branch, the wording for data that comes from the central. This is the only table in the
        /// class where both flags are false.
        /// </summary>
        private TextoInformacion BotonPanelRecepcionSucursal(string tcNombre)
        {
            TextoInformacion textoInformacion = null;

            switch (tcNombre)
            {
                case "Mantenimientos":
                    textoInformacion = BotonPanelMantenimientos(false, false);
                    break;
                case "Stocks":
                    // All three Stocks arguments are false, so the result is the single combined
                    // paragraph covering all six stock sections.
                    textoInformacion = BotonPanelStocks(false, false, false);
                    break;
                case "Ventas":
                    textoInformacion = BotonPanelVentas(false, false);
                    break;
                case "Compras":
                    textoInformacion = BotonPanelCompras(false, false);
                    break;
                case "Add-on Sage TPV Extra":
                    textoInformacion = BotonPanelTPV(false, false, false);
                    break;
                case "Add-on Fabricación":
                    textoInformacion = BotonPanelFabricacion(false, false);
                    break;
                // Null for any label not listed above, including the three central-only labels.
                default:
                    break;
            }

            return textoInformacion;
        }

        /// <summary>
        /// Maintenance-table text. The title comes from tbEnvio and one introductory sentence from
        /// the four flag combinations. Then come four fixed HTML blocks (articles, customers,
        /// suppliers, general) that are the same in every case, so the list always ends with five
        /// entries. Example: (true, false) gives "Datos a recibir de opción Maintenimientos" with
        /// an intro saying the branch sends, and the central receives, tables chosen by the
        /// selected options.
        /// </summary>
        private TextoInformacion BotonPanelMantenimientos(bool tbCentral, bool tbEnvio) 
        {
            // Every call creates a new object, and nothing is reused between calls, so one panel's
            // result cannot be affected by another's.
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            // The title depends only on tbEnvio; tbCentral only changes the introductory sentence
            // below.
            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Mantenimientos";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Mantenimientos";
            }

            // Entries are added in a fixed order, intro first and then the four blocks, so index 0
            // is always the case-specific sentence.
            List<string> lcLista = new List<string>();
            // On two bools, & evaluates both sides and gives the same result as &&. The operands
            // are parameters with no side effects, so mixing & and && in this chain does not
            // change which branch runs. The four branches cover all combinations, and the final
            // else means tbCentral and tbEnvio are both false.
            if (tbCentral & tbEnvio)
            {
                // Each intro is built by joining two literals with +, and each variant ends with a
                // colon that leads into the blocks added after the chain.
                lcLista.Add("Se enviarán mantenimientos diferentes a las sucursales según el dato seleccionado y Add-ons activos." +
                    " A continuación, se detalla que mantenimientos se envían con cada opción:");
            }
            else if (!tbCentral & tbEnvio)
            {
                lcLista.Add("Se enviarán mantenimientos diferentes a la central según el dato seleccionado y Add-ons activos." +
                    " A continuación, se detalla que mantenimientos se envían con cada opción:");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: the sentence names the branch as sender and the central as
                // the place where tables are received.
                lcLista.Add("Según opciones marcadas la sucursal enviará a la central mantenimientos diferentes teniendo en cuenta" +
                    " los Add-ons activos. A continuación, se detallan que mantenimientos se reciben en la central con cada opción:");
            }
            else
            {
                // Reached only when both flags are false, that is, a branch receiving; the
                // sentence names the central as sender.
                lcLista.Add("Según opciones marcadas la central enviará a la sucursal mantenimientos diferentes teniendo en cuenta" +
                    " los Add-ons activos. A continuación, se detallan que mantenimientos se reciben en la sucursal con cada opción:");
            }
            // Articles block. Items tagged with an add-on name in parentheses are listed whatever
            // add-ons are active, because this method has no add-on input. Only the intro sentence
            // tells the reader that active add-ons affect what is actually transferred.
            lcLista.Add(@"<strong>Artículos:</strong><br/>
                                <ul>
	                            <li>Mantenimiento de artículos</li>
                                <li>Mantenimiento de familias</li>
                                <li>Mantenimiento de subfamilias</li>
                                <li>Mantenimiento de marcas</li>
                                <li>Mantenimiento de características</li>
                                <li>Mantenimiento de tarifas</li>
                                <li>Mantenimiento de configuraciones de tarifas automáticas</li>
                                <li>Mantenimiento de colores (Add-on Tallas y colores)</li>
                                <li>Mantenimiento de tallas (Add-on Tallas y colores)</li>
                                <li>Mantenimiento de grupos de tallas (Add-on Tallas y colores)</li>
                                <li>Mantenimiento de grupos de colores (Add-on Tallas y colores)</li>
                                <li>Mantenimiento de campos adicionales de lotes (Add-on Trazabilidad)</li>
                                <li>Mantenimiento de clasificaciones (Add-on Sage TPV Extra)</li>
                                </ul>");
            // Customer block. Like the others it is a verbatim (@) literal, so its line breaks and
            // indentation become part of the string; an HTML view collapses that whitespace to
            // spaces.
            lcLista.Add(@"<strong>Clientes:</strong><br/>
                                <ul>
                                <li>Mantenimiento de clientes</li>
                                <li>Mantenimiento de cuentas contables</li>
                                <li>Mantenimiento de líneas de descuento</li>
                                <li>Mantenimiento de conceptos de cuotas</li>
                                <li>Mantenimiento de agencias de transporte</li>
                                <li>Mantenimiento de tipos de facturación</li>
                                <li>Mantenimiento de canales</li>
                                <li>Mantenimiento de conceptos de mandatos</li>
                                <li>Mantenimiento de compañías de crédito</li>
                                <li>Mantenimiento de tipos de crédito</li>
                                <li>Mantenimiento de plantillas de factura electrónica</li>
                                </ul>");
            // Supplier block, fixed in all four cases; it repeats the accounting-accounts item
            // that also appears under customers and general maintenance.
            lcLista.Add(@"<strong>Proveedores:</strong><br/>
                                <ul>
                                <li>Mantenimiento de proveedores</li>
                                <li>Mantenimiento de cuentas contables</li>
                                </ul>");
            // General maintenance block, the longest of the four. It is independent of both flags
            // and of active add-ons.
            lcLista.Add(@"<strong>Mantenimientos generales:</strong><br/>
                                <ul>
                                <li>Mantenimiento de divisas</li>
                                <li>Mantenimiento de tipos de IVA</li>
                                <li>Mantenimiento de empleados</li>
                                <li>Mantenimiento de series de documento</li>
                                <li>Mantenimiento de almacenes</li>
                                <li>Mantenimiento de cuentas bancarias</li>
                                <li>Mantenimiento de entidades bancarias</li>
                                <li>Mantenimiento de idiomas</li>
                                <li>Mantenimiento de obras</li>
                                <li>Mantenimiento de operarios</li>
                                <li>Mantenimiento de campos adicionales</li>
                                <li>Mantenimiento de actividades</li>
                                <li>Mantenimiento de formas de pago</li>
                                <li>Mantenimiento de rutas</li>
                                <li>Mantenimiento de vendedores</li>
                                <li>Mantenimiento de códigos postales</li>
                                <li>Mantenimiento de grupos de contribuyente</li>
                                <li>Mantenimiento de referencias catastrales</li>
                                <li>Mantenimiento de tipos de retención</li>
                                <li>Mantenimiento de cuentas contables</li>
                                <li>Mantenimiento de nivel 1 de cuenta</li>
                                <li>Mantenimiento de nivel 2 de cuenta</li>
                                <li>Mantenimiento de nivel 3 de cuenta</li>
                                <li>Mantenimiento de nivel 4 de cuenta</li>
                                <li>Mantenimiento de planes analíticos</li>
                                <li>Mantenimiento de niveles analíticos</li>
                                <li>Mantenimiento de conceptos de suplidos</li>
                                <li>Mantenimiento de conceptos de gasto/ingreso</li>
                                <li>Mantenimiento de conceptos para libros IVA/IRPF</li>
                                <li>Mantenimiento de formas de cobro (Add-on Sage TPV Extra)</li>
                                <li>Mantenimiento de cajas TPV (Add-on Sage TPV Extra)</li>
                                <li>Mantenimiento de definición de vales (Add-on Sage TPV Extra)</li>
                                <li>Mantenimiento de plantillas de documentos de venta");
            // _TextoParrafos is set once, after the list is complete, and the same object is then
            // returned.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Stock text with the same four-way choice, plus a split of the central-sending case on
        /// tbCargaInicial. Central sending without initial load gives three entries: an intro,
        /// initial stock with stocks, and then delivery notes, inventories and material requests.
        /// With initial load, the same case gives one entry covering only initial stock and stocks.
        /// The other three cases each give one combined entry with all six sections.
        /// </summary>
        private TextoInformacion BotonPanelStocks(bool tbCentral, bool tbEnvio,bool tbCargaInicial)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            // The title comes from tbEnvio alone, as in every other builder.
            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Stocks";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Stocks";
            }

            // The entry count varies with the case: three for central sending without initial
            // load, and one otherwise.
            List<string> lcLista = new List<string>();
            // tbCargaInicial is read only inside this branch; in the other three cases its value
            // changes nothing.
            if (tbCentral & tbEnvio)
            {
                // Example: (true, true, false) enters here and adds three entries, while (true,
                // true, true) takes the else and adds one.
                if (!tbCargaInicial)
                {
                    // Unlike every other case, the intro is a plain sentence in its own entry, and
                    // the HTML sections are split over the next two entries.
                    lcLista.Add("Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación," +
                        " se detalla que datos se envían con cada opción: ");
                    // Second entry: initial stock and stocks, each followed by its Series and
                    // Trazabilidad add-on notes.
                    lcLista.Add(@"<strong>Stock inicial</strong><br/><br/>
                              Se enviará a cada sucursal el stock inicial creado o modificado en la central de los almacenes configurados en la sucursal.<br/>
                              Con Add-on Series activo se enviarán datos de series incluidas en el stock inicial.<br/>
                              Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en el stock inicial.<br/><br/>
                                <strong>Stocks</strong><br/><br/>
                                Se enviará a cada sucursal el stock que tenemos en la central de los artículos que se envíen a cada sucursal de los almacenes configurados en la sucursal.<br/>
                                Con Add-on Series activo se enviarán datos stock de series.<br/>
                                Con Add-on Trazabilidad activo se enviarán datos stock de lotes.");
                    // Third entry: transfer and regularisation delivery notes, regularisation
                    // inventories and material requests. These are the sections the initial-load
                    // variant leaves out.
                    lcLista.Add(@"<strong>Albaranes de traspaso</strong><br/><br/>
                                   Se enviarán a cada sucursal los albaranes de traspaso creados o modificados en la central en los que el almacén origen o destino sea un almacén configurado en la sucursal.<br/>
                                   Con Add-on Series activo se enviarán datos de series incluidas en los albaranes de traspaso.<br/>
                                   Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes de traspaso.<br/><br/>
                                   <strong>Albaranes de regularización</strong><br/><br/>
                                   Se enviarán a cada sucursal los albaranes de regularización creados o modificados en central de los almacenes configurados en la sucursal.<br/>
                                   Con Add-on Series activo se enviarán datos de series incluidas en los albaranes de regularización.<br/>
                                   Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes de regularización.<br/>
                                   También se enviarán datos del Mantenimiento de tipos de regularización.<br/><br/>
                                   <strong>Inventarios de regularización</strong><br/><br/>
                                   Se enviarán a cada sucursal los inventarios de regularización creados o modificados en central de los almacenes configurados en la sucursal.<br/>
                                   Con Add-on Series activo se enviarán datos de series incluidas en los inventarios de regularización.<br/>
                                   Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los inventarios de regularización.<br/><br/>
                                   <strong>Solicitudes de material</strong><br/><br/>
                                   Se enviarán a cada sucursal las solicitudes de material creadas o modificadas en central cuyo almacén al cual se solicita material o almacén donde se recibirá el material es un almacén configurado en la sucursal.<br/>
                                   Con Add-on Series activo se enviarán datos de series incluidas en las solicitudes de material.<br/>
                                   Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las solicitudes de material.");
                }
                else
                {
                    // Initial-load variant: one entry holding the intro, initial stock and stocks
                    // only, with no document sections.
                    lcLista.Add(@"Se enviarán datos diferentes según el dato seleccionado y Add-ons activos. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                        <strong>Stock inicial</strong><br/><br/>
                                        Se enviará a cada sucursal el stock inicial creado o modificado en la central de los almacenes configurados en la sucursal.<br/><br/>
                                        Con Add-on Series activo se enviarán datos de series incluidas en el stock inicial<br/>
                                        Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en el stock inicial.<br/><br/>
                                        <strong>Stocks</strong><br/><br/>
                                        Se enviará a cada sucursal el stock que tenemos en la central de los artículos que se envíen a cada sucursal de los almacenes configurados en la sucursal.<br/>
                                        Con Add-on Series activo se enviarán datos stock de series.<br/>
                                        Con Add-on Trazabilidad activo se enviarán datos stock de lotes.");
                }
            }
            else if (!tbCentral & tbEnvio)
            {
                // Branch sending: one entry with all six sections, worded as data created in the
                // branch and going to the central.
                lcLista.Add(@"Se enviarán a la central datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                  <strong>Stock inicial</strong><br/><br/>
                                  Se enviará a la central el stock inicial creado o modificado en la sucursal de los almacenes configurados en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos de series incluidas en el stock inicial.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en el stock inicial.<br/><br/>
                                  <strong>Stocks</strong><br/><br/>
                                  Se enviará a la central el stock que tenemos en la sucursal en los almacenes configurados en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos stock de series.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos stock de lotes.<br/><br/>
                                  <strong>Albaranes de traspaso</strong><br/><br/>
                                  Se enviarán a la central los albaranes de traspaso creados o modificados en la sucursal en los que el almacén origen o destino sea un almacén configurado en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos de series incluidas en los albaranes de traspaso.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes de traspaso.<br/><br/>
                                  <strong>Albaranes de regularización</strong><br/><br/>
                                  Se enviarán a la central los albaranes de regularización creados o modificados en la sucursal de los almacenes configurados en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos de series incluidas en los albaranes de regularización.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes de regularización.<br/>
                                  También se enviarán datos del Mantenimiento de tipos de regularización.<br/><br/>
                                  <strong>Inventarios de regularización</strong><br/><br/>
                                  Se enviarán a la central los inventarios de regularización creados o modificados en la sucursal de los almacenes configurados en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos de series incluidas en los inventarios de regularización.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los inventarios de regularización.<br/><br/>
                                  <strong>Solicitudes de material</strong><br/><br/>
                                  Se enviarán a la central las solicitudes de material creadas o modificadas en la sucursal cuyo almacén al cual se solicita material o almacén donde se recibirá el material es un almacén configurado en la sucursal.<br/>
                                  Con Add-on Series activo se enviarán datos de series incluidas en las solicitudes de material.<br/>
                                  Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las solicitudes de material.");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: one entry with all six sections, worded as data arriving from
                // every branch, each limited to its own configured warehouses.
                lcLista.Add(@"Según opciones marcadas las sucursales enviarán a la central datos diferentes. A continuación, se detallan que datos se reciben en la central con cada opción:<br/><br/>
                                    <strong>Stock inicial</strong><br/><br/>
                                    Se recibirá en la central el stock inicial creado o modificado en las sucursales según almacenes configurados en cada sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en el stock inicial.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en el stock inicial.<br/><br/>
                                    <strong>Stocks</strong><br/><br/>
                                    Se recibirá en la central stock de la sucursal de los almacenes configurados en las sucursales.<br/>
                                    Con Add-on Series activo se recibirán datos stock de series.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos stock de lotes.<br/><br/>
                                    <strong>Albaranes de traspaso</strong><br/><br/>
                                    Se recibirá en la central los albaranes de traspaso creados o modificados en cada sucursal en los que el almacén origen o destino sea un almacén configurado en las sucursales.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes de traspaso.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes de traspaso.<br/><br/>
                                    <strong>Albaranes de regularización</strong><br/><br/>
                                    Se recibirán en la central los albaranes de regularización creados o modificados en cada sucursal de los almacenes configurados en las sucursales.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes de regularización.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes de regularización.<br/>
                                    También se recibirán datos del Mantenimiento de tipos de regularización.<br/><br/>
                                    <strong>Inventarios de regularización</strong><br/><br/>
                                    Se recibirán en la central los inventarios de regularización creados o modificados en cada sucursal de los almacenes configurados en las sucursales.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los inventarios de regularización.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los inventarios de regularización.<br/><br/>
                                    <strong>Solicitudes de material</strong><br/><br/>
                                    Se recibirán en la central las solicitudes de material creadas o modificadas en cada sucursal cuyo almacén al cual se solicita material o almacén donde se recibirá el material es un almacén configurado en las sucursales.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en las solicitudes de material.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en las solicitudes de material.");
            }
            else
            {
                // Branch receiving: one entry with all six sections, worded as data created in the
                // central and arriving at the branch.
                lcLista.Add(@"Según opciones marcadas la central enviará a las sucursales datos diferentes. A continuación, se detallan que datos se reciben en la sucursal con cada opción:<br/><br/>
                                    <strong>Stock inicial</strong><br/><br/>
                                    Se recibirá en la sucursal stock inicial creado o modificado en la central de almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en el stock inicial.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en el stock inicial.<br/><br/>
                                    <strong>Stocks</strong><br/><br/>
                                    Se recibirá en la sucursal stock en la central de los almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos stock de series.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos stock de lotes.<br/><br/>
                                    <strong>Albaranes de traspaso</strong><br/><br/>
                                    Se recibirá en la sucursal los albaranes de traspaso creados o modificados en la central en los que el almacén origen o destino sea un almacén configurado en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes de traspaso.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes de traspaso.<br/><br/>
                                    <strong>Albaranes de regularización</strong><br/><br/>
                                    Se recibirán en la sucursal los albaranes de regularización creados o modificados en la central de los almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes de regularización.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes de regularización.<br/>
                                    También se recibirán datos del Mantenimiento de tipos de regularización.<br/><br/>
                                    <strong>Inventarios de regularización</strong><br/><br/>
                                    Se recibirán en la sucursal los inventarios de regularización creados o modificados en la central de los almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los inventarios de regularización.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los inventarios de regularización.<br/><br/>
                                    <strong>Solicitudes de material</strong><br/><br/>
                                    Se recibirán en la sucursal las solicitudes de material creadas o modificadas en la central cuyo almacén al cual se solicita material o almacén donde se recibirá el material es un almacén configurado en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en las solicitudes de material.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en las solicitudes de material.");
            }
            // Every case adds at least one entry before this point, so the list is never empty
            // even though its size differs by case.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Sales text: a title from tbEnvio and one entry per case covering quotes, orders,
        /// deposits, delivery notes and invoices. The delivery-note and invoice sections exclude
        /// documents created with an active TPV till. Those documents are listed by the TPV add-on
        /// builder instead, under its till-count groups.
        /// </summary>
        private TextoInformacion BotonPanelVentas(bool tbCentral, bool tbEnvio) 
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Ventas";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Ventas";
            }

            List<string> lcLista = new List<string>();
            // Central sending: every section refers to series and warehouses configured in each
            // branch.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Presupuestos de venta</strong><br/><br/>
                                    Se enviarán a cada sucursal presupuestos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Pedidos de venta</strong><br/><br/>
                                    Se enviarán a cada sucursal pedidos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de venta</strong><br/><br/>
                                    Se enviarán a cada sucursal depósitos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de venta</strong><br/><br/>
                                    Se enviarán a cada sucursal albaranes de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes.<br/>
                                    Solo se enviarán aquellos albaranes de venta que no se hayan creado teniendo una caja de TPV activa.<br/><br/>
                                    <strong>Facturas de venta</strong><br/><br/>
                                    Se enviarán a cada sucursal facturas de venta creadas o modificadas en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/>
                                    Solo se enviarán aquellas facturas de venta que no se hayan creado teniendo una caja de TPV activa.");
            }
            else if (!tbCentral & tbEnvio)
            {
                // Branch sending: the same five sections, worded as documents created in the
                // branch and sent to the central.
                lcLista.Add(@"Se enviarán a la central datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Presupuestos de venta</strong><br/><br/>
                                    Se enviarán a la central presupuestos de venta creados o modificados en la sucursal de las series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Pedidos de venta</strong><br/><br/>
                                    Se enviarán a la central pedidos de venta creados o modificados en la sucursal de las series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de venta</strong><br/><br/>
                                    Se enviarán a la central depósitos de venta creados o modificados en la sucursal de las series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de venta</strong><br/><br/>
                                    Se enviarán a la central albaranes de venta creados o modificados en la sucursal de las series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes.<br/>
                                    Solo se enviarán aquellos albaranes de venta que no se hayan creado teniendo una caja de TPV activa.<br/><br/>
                                    <strong>Facturas de venta</strong><br/><br/>
                                    Se enviarán a la central facturas de venta creadas o modificadas en la sucursal de las series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/>
                                    Solo se enviarán aquellas facturas de venta que no se hayan creado teniendo una caja de TPV activa.");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: the same five sections, worded as documents arriving from all
                // branches, each filtered by that branch's series and warehouses.
                lcLista.Add(@"Según opciones marcadas las sucursales enviarán datos diferentes. A continuación, se detalla que datos se recibirán en la central con cada opción:<br/><br/>
                                    <strong>Presupuestos de venta</strong><br/><br/>
                                    Se recibirán en la central presupuestos de venta creados o modificados en las sucursales de las series y almacenes configurados en cada sucursal.<br/><br/>
                                    <strong>Pedidos de venta</strong><br/><br/>
                                    Se recibirán en la central pedidos de venta creados o modificados en las sucursales de las series y almacenes configurados en cada sucursal.<br/><br/>
                                    <strong>Depósitos de venta</strong><br/><br/>
                                    Se recibirán en la central depósitos de venta creados o modificados en las sucursales de las series y almacenes configurados en cada sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de venta</strong><br/><br/>
                                    Se recibirán en la central albaranes de venta creados o modificados en las sucursales de las series y almacenes configurados en cada sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes.<br/>
                                    Solo se recibirán aquellos albaranes de venta que no se hayan creado teniendo una caja de TPV activa.<br/><br/>
                                    <strong>Facturas de venta</strong><br/><br/>
                                    Se recibirán en la central facturas de venta creadas o modificadas en las sucursales de las series y almacenes configurados en cada sucursal.<br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/>
                                    Solo se recibirán aquellas facturas de venta que no se hayan creado teniendo una caja de TPV activa.");
            }
            else
            {
                // Branch receiving: the same five sections, worded as documents created in the
                // central and arriving at this branch.
                lcLista.Add(@"Según opciones marcadas la central enviara datos diferentes. A continuación, se detalla que datos se recibirán en la sucursal con cada opción:<br/><br/>
                                    <strong>Presupuestos de venta</strong><br/><br/>
                                    Se recibirán en la sucursal presupuestos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Pedidos de venta</strong><br/><br/>
                                    Se recibirán en la sucursal pedidos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de venta</strong><br/><br/>
                                    Se recibirán en la sucursal depósitos de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de venta</strong><br/><br/>
                                    Se recibirán en la sucursal albaranes de venta creados o modificados en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes.<br/>
                                    Solo se recibirán aquellos albaranes de venta que no se hayan creado teniendo una caja de TPV activa.<br/><br/>
                                    <strong>Facturas de venta</strong><br/><br/>
                                    Se recibirán en la sucursal facturas de venta creadas o modificadas en la central de series y almacenes configurados en la sucursal.<br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en las facturas.<br/>
                                    Solo se recibirán aquellas facturas de venta que no se hayan creado teniendo una caja de TPV activa");
            }
            // Always one entry, whichever of the four branches ran.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Purchase text with one entry per case, covering orders, deposits, delivery notes,
        /// invoices and DUA forwarding entries. Unlike the sales text, the sections mention
        /// configured warehouses but not series, and only deposits, delivery notes and invoices
        /// carry Series and Trazabilidad add-on notes.
        /// </summary>
        private TextoInformacion BotonPanelCompras(bool tbCentral,bool tbEnvio)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Compras";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Compras";
            }

            List<string> lcLista = new List<string>();
            // Central sending: DUA entries are described as those created in the central, without
            // the warehouse condition the other sections use.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Pedidos de compra</strong><br/><br/>
                                    Se enviarán a cada sucursal pedidos de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de compra</strong><br/><br/>
                                    Se enviarán a cada sucursal depósitos de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de compra</strong><br/><br/>
                                    Se enviarán a cada sucursal albaranes de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes.<br/><br/>
                                    <strong>Facturas de compra</strong><br/><br/>
                                    Se enviarán a cada sucursal facturas de compra creadas o modificadas en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/><br/>
                                    <strong>Transitario – DUA</strong><br/><br/>
                                    Se enviarán a cada sucursal los transitarios DUA creados en la central.");
            }
            else if (!tbCentral & tbEnvio)
            {
                // Branch sending: the same sections, worded as documents created in the branch and
                // sent to the central.
                lcLista.Add(@"Se enviarán a la central datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Pedidos de compra</strong><br/><br/>
                                    Se enviarán a la central pedidos de compra creados o modificados en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de compra</strong><br/><br/>
                                    Se enviarán a la central depósitos de compra creados o modificados en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de compra</strong><br/><br/>
                                    Se enviarán a la central albaranes de compra creados o modificados en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en los albaranes.<br/><br/>
                                    <strong>Facturas de compra</strong><br/><br/>
                                    Se enviarán a la central facturas de compra creadas o modificadas en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/><br/>
                                    <strong>Transitario – DUA</strong><br/><br/>
                                    Se enviarán a la central los transitarios DUA creados o modificados en la sucursal.");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: the same sections, worded as documents arriving from all
                // branches.
                lcLista.Add(@"Las sucursales enviarán datos diferentes según el dato seleccionado. A continuación, se detalla que datos se recibirán en la central con cada opción:<br/><br/>
                                    <strong>Pedidos de compra</strong><br/><br/>
                                    Se recibirán en la central pedidos de compra creados o modificados en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                    <strong>Depósitos de compra</strong><br/><br/>
                                    Se recibirán en la central depósitos de compra creados o modificados en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los depósitos.<br/><br/>
                                    <strong>Albaranes de compra</strong><br/><br/>
                                    Se recibirán en la central albaranes de compra creados o modificados en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes.<br/><br/>
                                    <strong>Facturas de compra</strong><br/><br/>
                                    Se recibirán en la central facturas de compra creadas o modificadas en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                    Con Add-on Series activo se enviarán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se enviarán datos de lotes incluidos en las facturas.<br/><br/>
                                    <strong>Transitario – DUA</strong><br/><br/>
                                    Se recibirán en la central los transitarios DUA creados o modificados en cada sucursal.");
            }
            else
            {
                // Branch receiving: the same sections, worded as documents created in the central
                // and received by the branch.
                lcLista.Add(@"La central enviará datos diferentes según el dato seleccionado. A continuación, se detalla que datos se recibirán en la sucursal con cada opción:<br/><br/>
                                    <strong>Pedidos de compra</strong><br/><br/>
                                    Se recibirá en la sucursal pedidos de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    <strong>Depósitos de compra</strong><br/><br/>
                                    Se recibirá en la sucursal depósitos de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los depósitos.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los depósito<br/><br/>
                                    <strong>Albaranes de compra</strong><br/><br/>
                                    Se recibirá en la sucursal albaranes de compra creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en los albaranes.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en los albaranes.<br/><br/>
                                    <strong>Facturas de compra</strong><br/><br/>
                                    Se recibirá en la sucursal facturas de compra creadas o modificadas en la central de almacenes configurados en la sucursal.<br/><br/>
                                    Con Add-on Series activo se recibirán datos de series incluidas en las facturas.<br/>
                                    Con Add-on Trazabilidad activo se recibirán datos de lotes incluidos en las facturas.<br/><br/>
                                    <strong>Transitario – DUA</strong><br/><br/>
                                    Se recibirán a la sucursal los transitarios DUA creados o modificados en la central.");
            }
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Text for the TPV add-on. Outside the initial-load case, every wording lists two groups:
        /// documents and movements already included in a till count, and those not yet included.
        /// Both groups share nine items, and only the first also lists the counts themselves
        /// (Arqueos). With central sending and tbCargaInicial true, the text instead lists add-on
        /// configuration and user-created sales profiles.
        /// </summary>
        private TextoInformacion BotonPanelTPV(bool tbCentral, bool tbEnvio, bool tbCargaInicial)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Add-on Sage TPV Extra";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Add-on Sage TPV Extra";
            }

            List<string> lcLista = new List<string>();
            // As in BotonPanelStocks, tbCargaInicial matters only inside this branch.
            if (tbCentral & tbEnvio)
            {
                // Example: (true, true, false) gives the two document groups, while (true, true,
                // true) takes the else and gives the configuration text.
                if (!tbCargaInicial)
                {
                    lcLista.Add(@"Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                        <strong>Documentos y movimientos arqueados</strong><br/><br/>
                                        Se enviarán a las sucursales documentos y movimientos creados teniendo una caja activa de TPV que además ya se hayan incluido en un arqueo de caja, los documentos y movimientos que se enviarán son:<br/><br/>
                                        <ul>
                                        <li>Albaranes de venta: Se enviarán a cada sucursal albaranes de venta creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se enviarán a cada sucursal tickets creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se enviarán a cada sucursal facturas de venta creadas o modificadas en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li>
                                        <li>Arqueos</li>
                                        </ul><br/>
                                        <strong>Documentos y movimientos no arqueados</strong><br/><br/>
                                        Se enviarán a las sucursales documentos y movimientos creados teniendo una caja activa de TPV que no se hayan incluido en un arqueo de caja, los documentos y movimientos que se enviarán son:<br/><br/>
                                        <ul><li>Albaranes de venta: Se enviarán a cada sucursal albaranes de venta creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se enviarán a cada sucursal tickets creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se enviarán a cada sucursal facturas de venta creadas o modificadas en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li></ul>");
                }
                else
                {
                    // Initial-load variant: add-on configuration, voucher configuration, smart
                    // drawer configurations and user-created sales profiles, with no documents or
                    // movements.
                    lcLista.Add(@"Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                        <strong>Conf. Add-on TPV</strong><br/>
                                        <ul>
                                        <li>Configuración del Add-on Sage TPV Extra</li>
                                        <li>Configuración de vales</li>
                                        <li>Configuraciones de cajones inteligentes</li></ul>
                                        <strong>Gestión de perfiles</strong><br/>
                                        <ul><li>Perfiles de venta creados por el usuario</li></ul>");
                }
            }
            else if (!tbCentral & tbEnvio)
            {
                // Branch sending: both groups worded as documents created in the branch and sent
                // to the central.
                lcLista.Add(@"Se enviarán a la central datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Documentos y movimientos arqueados</strong><br/><br/>
                                    Se enviarán a la central documentos y movimientos creados teniendo una caja activa de TPV que además ya se hayan incluido en un arqueo de caja, los documentos y movimientos que se enviarán son:<br/><br/>
                                    <ul>
                                        <li>Albaranes de venta: Se enviarán a cada sucursal albaranes de venta creados o modificados en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se enviarán a la central los tickets creados o modificados en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se enviarán a la central las facturas creadas o modificadas en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li>
                                        <li>Arqueos</li></ul><br/>
                                        <strong>Documentos y movimientos no arqueados</strong><br/><br/>
                                        Se enviarán a la central documentos y movimientos creados teniendo una caja activa de TPV que no se hayan incluido en un arqueo de caja, los documentos y movimientos que se enviarán son:<br/><br/>
                                        <ul><li>Albaranes de venta: Se enviarán a la central los albaranes creados o modificados en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se enviarán a la central los tickets creados o modificados en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se enviarán a la central las facturas creadas o modificadas en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li></ul>");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: both groups worded as documents arriving from the branches,
                // each filtered by that branch's series and warehouses.
                lcLista.Add(@"Las sucursales enviarán datos diferentes según el dato seleccionado. A continuación, se detalla que datos se reciben en la central con cada opción:<br/><br/>
                                    <strong>Documentos y movimientos arqueados</strong><br/><br/>
                                    Se recibirán en la central documentos y movimientos creados en las sucursales teniendo una caja activa de TPV que además ya se hayan incluido en un arqueo de caja, los documentos y movimientos que se recibirán son:<br/>
                                    <ul>
                                    <li>Albaranes de venta: Se enviarán a cada sucursal albaranes de venta creados o modificados en la sucursal de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se recibirán en la central tickets creados o modificados en las sucursales de series y almacenes configurados en cada sucursal.</li>
                                        <li>Facturas de venta: Se recibirán en la central facturas creadas o modificadas en las sucursales de series y almacenes configurados en cada sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li>
                                        <li>Arqueos</li></ul><br/>
                                        <strong>Documentos y movimientos no arqueados</strong><br/>
                                        Se recibirán en la central documentos y movimientos creados en las sucursales teniendo una caja activa de TPV que no se hayan incluido en un arqueo de caja, los documentos y movimientos que se recibirán son:<br/>
                                        <ul><li>Albaranes de venta: Se recibirán en la central albaranes creados o modificados en las sucursales de series y almacenes configurados en cada sucursal.</li>
                                        <li>Tickets: Se recibirán en la central tickets creados o modificados en las sucursales de series y almacenes configurados en cada sucursal.</li>
                                        <li>Facturas de venta: Se recibirán en la central facturas creadas o modificadas en las sucursales de series y almacenes configurados en cada sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li></ul>");
            }
            else
            {
                // Branch receiving: both groups worded as documents created in the central and
                // received by the branch.
                lcLista.Add(@"La central enviará datos diferentes según el dato seleccionado. A continuación, se detalla que datos se recibirán en la sucursal con cada opción:<br/><br/>
                                    <strong>Documentos y movimientos arqueados</strong><br/><br/>
                                    Se recibirán en la sucursal documentos y movimientos creados teniendo una caja activa de TPV que además ya se hayan incluido en un arqueo de caja, los documentos y movimientos que se recibirán son:<br/><br/>
                                    <ul>
                                    <li>Albaranes de venta: Se recibirán en la sucursal los albaranes creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se recibirán en la sucursal los tickets creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se recibirán en la sucursal los facturas creadas o modificadas en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li>
                                        <li>Arqueos</li></ul><br/>
                                        <strong>Documentos y movimientos no arqueados</strong><br/><br/>
                                        Se recibirán en la sucursal documentos y movimientos creados teniendo una caja activa de TPV que no se hayan incluido en un arqueo de caja, los documentos y movimientos que se recibirán son:<br/><br/>
                                        <ul><li>Albaranes de venta: Se recibirán en la sucursal los albaranes creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Tickets: Se recibirán en la sucursal los tickets creados o modificados en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Facturas de venta: Se recibirán en la sucursal los facturas creadas o modificadas en la central de series y almacenes configurados en la sucursal.</li>
                                        <li>Vales</li>
                                        <li>Reposiciones de caja</li>
                                        <li>Retiros de caja</li>
                                        <li>Cobros de documentos</li>
                                        <li>Cobros varios</li>
                                        <li>Pagos varios</li></ul>");
            }
            // Always one entry, whichever case or load variant ran.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Production add-on text with one entry per case. Each covers production delivery notes
        /// with their assigned cost sheets, transformation delivery notes and unassigned cost
        /// sheets. The four cost-sheet maintenance tables are listed under both cost-sheet
        /// sections.
        /// </summary>
        private TextoInformacion BotonPanelFabricacion(bool tbCentral, bool tbEnvio)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Add-on Fabricación";
            }
            else
            {
                lcTextoInformacion._Titulo = "Datos a recibir de opción Add-on Fabricación";
            }

            List<string> lcLista = new List<string>();
            // Central sending: data created in the central for warehouses configured in each
            // branch.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviarán a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                        <strong>Albaranes de producción</strong><br/><br/>
                                        Se enviará a cada sucursal albaranes de producción y partes de coste asignados a los albaranes creados o modificados en la central de almacenes configurados en la sucursal<br/><br/>
                                        También se enviarán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li>
                                        </ul>
                                        <strong>Albaranes de transformación</strong><br/><br/>
                                        Se enviará a cada sucursal albaranes de transformación creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                        <strong>Partes de coste no asignados</strong><br/><br/>
                                        Se enviará a las sucursales partes de coste que no estén asignados a los albaranes de producción creados o modificados en la central.<br/><br/>                                        
                                        También se enviarán mantenimientos asociados a los partes de coste:<br/>
                                        <ul>
                                        <li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li></ul>");
            }
            else if (!tbCentral & tbEnvio)
            {
                // Branch sending: the same three sections, worded as data created in the branch
                // and sent to the central.
                lcLista.Add(@"Se enviarán a la central datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                        <strong>Albaranes de producción</strong><br/><br/>
                                        Se enviarán a la central albaranes de producción y partes de coste asignados a los albaranes creados o modificados en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                        También se enviarán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li>
                                        </ul>
                                        <strong>Albaranes de transformación</strong><br/><br/>
                                        Se enviará a la central albaranes de transformación creados o modificados en la sucursal de almacenes configurados en la sucursal.<br/><br/>
                                        <strong>Partes de coste no asignados</strong><br/><br/>
                                        Se enviarán a la central partes de coste que no estén asignados a los albaranes de producción creados o modificados en la sucursal.<br/><br/>
                                        También se enviarán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li></ul>");
            }
            else if (tbCentral && !tbEnvio)
            {
                // Central receiving: the same three sections, worded as data arriving from all
                // branches.
                lcLista.Add(@"Las sucursales enviarán datos diferentes según el dato seleccionado. A continuación, se detalla que datos recibirá la central con cada opción:<br/><br/>
                                        <strong>Albaranes de producción</strong><br/><br/>
                                        Se recibirá en la central albaranes de producción y partes de coste asignados a los albaranes creados o modificados en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                        También se recibirán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li>
                                        </ul>
                                        <strong>Albaranes de transformación</strong><br/><br/>
                                        Se recibirán en la central albaranes de transformación creados o modificados en las sucursales de almacenes configurados en cada sucursal.<br/><br/>
                                        <strong>Partes de coste no asignados</strong><br/><br/>
                                        Se recibirán en la central partes de coste que no estén asignados a los albaranes de producción creados o modificados en las sucursales.<br/><br/>
                                        También se recibirán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li></ul>");
            }
            else
            {
                // Branch receiving: the same three sections, worded as data coming from the
                // central.
                lcLista.Add(@"La central enviará datos diferentes según el dato seleccionado. A continuación, se detalla que datos se recibirán en la sucursal con cada opción:<br/><br/>
                                        <strong>Albaranes de producción</strong><br/><br/>
                                        Se recibirán en la sucursal albaranes de producción y partes de coste asignados a los albaranes creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                        También se recibirán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li>
                                        </ul>
                                        <strong>Albaranes de transformación</strong><br/><br/>
                                        Se recibirán en la sucursal albaranes de transformación creados o modificados en la central de almacenes configurados en la sucursal.<br/><br/>
                                        <strong>Partes de coste no asignados</strong><br/><br/>
                                        Se recibirán en la sucursal partes de coste que no estén asignados a los albaranes de producción creados o modificados en la sucursal.<br/><br/>
                                        También se recibirán mantenimientos asociados a los partes de coste:<br/>
                                        <ul><li>Mantenimiento de secciones</li>
                                        <li>Mantenimientos de tipos de coste</li>
                                        <li>Mantenimiento de tipos de operación</li>
                                        <li>Mantenimiento de operaciones</li></ul>");
            }
            // Always one entry for this builder.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }



        /// <summary>
        /// Sets a title and paragraph only when both flags are true. For any other pair it returns
        /// an object whose _Titulo is never assigned and whose list is empty. Its only caller, the
        /// central send table, passes (true, true), so the filled case is the one reached.
        /// </summary>
        private TextoInformacion BotonPanelConfiguraciones(bool tbCentral, bool tbEnvio)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            // There is no else, so no receive title is assigned here.
            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Configuraciones";
            }           

            // The list is created unconditionally, so an unhandled flag pair yields an empty list
            // rather than null.
            List<string> lcLista = new List<string>();
            // The text covers company data, general configuration, document counters and user
            // management.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviará a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Datos de empresa</strong><br/><br/>
                                    <ul><li>Datos generales de empresa</li>
                                    <li>Configuración de modelos fiscales</li></ul>
                                    <strong>Configuración general</strong><br/><br/>
                                    <ul><li>Configuración de contabilidad</li>
                                    <li>Configuración de gestión</li>
                                    <li>Opciones de configuración</li>
                                    <li>Configuración de facturación</li>
                                    <li>Configuración de descuentos escalados</li></ul>
                                    <strong>Contadores</strong><br/><br/>
                                    Se enviará a las sucursales los contadores de los diferentes tipos de documentos tanto de compra como de venta.<br/><br/>
                                    <strong>Gestión de usuarios</strong><br/><br/>
                                    Se enviará a las sucursales los usuarios y accesos de usuarios definidos en la central.");
            }            
            // The list has one entry for (true, true) and none otherwise.
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Follows the same pattern as BotonPanelConfiguraciones. Only (true, true) fills the title
        /// and one entry naming the add-on configuration, and its sole call passes that pair.
        /// </summary>
        private TextoInformacion BotonPanelTrazabilidad(bool tbCentral, bool tbEnvio)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Add-on Trazabilidad";
            }

            List<string> lcLista = new List<string>();
            // The single entry lists only the add-on configuration.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviará a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                    <strong>Conf. Add-on Trazabilidad</strong><br/><br/>
                                    <ul><li>Configuración del Add-on</li></ul>");
            }
            // The list is empty for any pair other than (true, true).
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }

        /// <summary>
        /// Follows the same pattern as BotonPanelConfiguraciones. Only (true, true), the pair its
        /// sole call passes, sets a title and one entry.
        /// </summary>
        private TextoInformacion BotonPanelFactuCert(bool tbCentral, bool tbEnvio)
        {
            TextoInformacion lcTextoInformacion = new TextoInformacion();

            if (tbEnvio)
            {
                lcTextoInformacion._Titulo = "Datos a enviar de opción Add-on Facturación certificada";
            }

            List<string> lcLista = new List<string>();
            // The entry lists add-on configuration, draft document counters, billing and IT
            // agreement configuration, and change histories.
            if (tbCentral & tbEnvio)
            {
                lcLista.Add(@"Se enviará a las sucursales datos diferentes según el dato seleccionado. A continuación, se detalla que datos se envían con cada opción:<br/><br/>
                                <strong>Conf. Add-on Facturación certificada</strong><br/>
                                <ul><li>Configuración del Add-on</li>
                                <li>Contadores de documentos tipo borrador</li>
                                <li>Configuración de acuerdos de facturación e informáticos</li>
                                <li>Históricos de cambios</li></ul>");
            }
            // The list is empty for any pair other than (true, true).
            lcTextoInformacion._TextoParrafos = lcLista;
            return lcTextoInformacion;
        }
    }
}
