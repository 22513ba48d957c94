/*
 * Builds the help texts for the information buttons of the offline communication setup. Each
 * internal method creates a new TextoInformacion with a fixed Spanish _Titulo and a list of
 * paragraph strings in _TextoParrafos. Paragraphs are either plain sentences or HTML fragments
 * with strong headings, br breaks and ul/li lists, so one list can mix prose and markup. The class
 * has no fields, and every call builds a fresh list, so a caller can change the returned
 * paragraphs without affecting later calls. The methods do not depend on each other and may be
 * called in any order.
 */
using brinoria.ewbase.Clases;
using System;
using System.Collections.Generic;

namespace gardenix.offline.Negocio.Clases
{
    class BotonesInformacion
    {
        /// <summary>
        /// Help for deleting documents: one intro sentence, then a single HTML list of the document
        /// types whose deletions are recorded and sent when the option is on.
        /// </summary>
        internal TextoInformacion BotonInfoEnvEliminarDoc()
        {
            // A new list on each call; nothing is cached between calls.
            List<String> pParrafos = new List<string>();
            pParrafos.Add("Se registrarán y enviarán las eliminaciones de documentos si se activa la opción, según tipos de datos configurados para enviar, los documentos que se controlarán son los siguientes:");
            // Verbatim string: the line breaks and tab indentation inside the list become part of
            // the paragraph text.
            pParrafos.Add(@"<ul>
	                            <li>Asientos</li>
	                            <li>Presupuestos de venta</li>
	                            <li>Pedidos de venta</li>
	                            <li>Depósitos de venta</li>
	                            <li>Albaranes de venta</li>
	                            <li>Facturas de venta</li>
	                            <li>Pedidos de compra</li>
	                            <li>Depósitos de compra</li>
	                            <li>Albaranes de compra</li>
	                            <li>Facturas de compra</li>
	                            <li>Transitario – DUA</li>
	                            <li>Albaranes de regularización</li>
	                            <li>Albaranes de traspaso</li>
	                            <li>Albaranes de producción (Add-on Fabricación)</li>
	                            <li>Partes de coste (Add-on Fabricación)</li>
	                            <li>Retiros del día (Add-on Sage TPV Extra)</li>
	                            <li>Reposiciones del día (Add-on Sage TPV Extra)</li>
	                            <li>Consulta de arqueos (Add-on Sage TPV Extra)</li>
                            </ul>");

            // Only the title and the paragraphs are set on the returned object.
            return new TextoInformacion { _Titulo = "Enviar eliminación de documentos", _TextoParrafos = pParrafos };
        }

        /// <summary>
        /// Help for deleting maintenance data: one intro sentence, then one paragraph per send
        /// option, each a bold heading followed by its list. That makes seven paragraphs for six
        /// option groups.
        /// </summary>
        internal TextoInformacion BotonInfoEnvEliminarMant()
        {
            List<String> pParrafos = new List<string>();
            pParrafos.Add("Se registrarán y enviarán las eliminaciones de datos de mantenimientos si se activa la opción, según tipos de datos configurados para enviar, los mantenimientos que se controlarán según opción de envío seleccionada son los siguientes:");

            // Cuentas contables appears under Clientes, Proveedores and Mantenimientos generales.
            // The lists follow each option and are not deduplicated, so one maintenance can show
            // under several options.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Clientes:</strong>
                                <br/>
                                <ul>
                                <li>Mantenimiento de clientes</li>
                                <li>Mantenimiento de cuentas contables</li>                                
                                <li>Mantenimiento de líneas de descuento</li>                                                                
                                <li>Mantenimiento de conceptos de cuotas </li>
                                <li>Mantenimiento de agencias de transporte</li>
                                <li>Mantenimiento de tipos de facturación</li>
                                <li>Mantenimiento de canales</li>
                                <li>Mantenimiento de conceptos de mandatos</li>
                                <li>Mantenimiento de compañías de crédito</li>
                                <li>Mantenimiento de tipos de crédito</li>
                                <li>Mantenimiento de plantillas de factura electrónica</li>
                                <li>Mantenimiento de campos adicionales</li>
                                </ul>");

            // The supplier group has only two entries, and both also appear in other groups.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Proveedores:</strong>
                                <br/>
                                <ul>
	                            <li>Mantenimiento de proveedores</li>
	                            <li>Mantenimiento de cuentas contables</li>	
                                </ul>");

            // Entries tagged with an add-on name in parentheses are only text. Nothing here checks
            // whether that add-on is installed, so they are always shown.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Artículos:</strong>
                                <br/>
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

            // The longest group. The entries after the add-on ones are indented differently in the
            // source, but the markup is the same, so only the whitespace in the string differs.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Mantenimientos generales:</strong>
                                <br/>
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
                                    <li>Mantenimiento de operarios</li>
                                    <li>Mantenimiento de campos adicionales</li>
                                    <li>Mantenimiento de actividades</li>
                                    <li>Mantenimiento de formas de pago</li>
                                    <li>Mantenimiento de rutas</li>
                                    <li>Mantenimiento de vendedores</li>
                                    <li>Mantenimiento de códigos postales</li>
                                    <li>Mantenimiento de grupos de contribuyente</li>
                                    <li>Mantenimiento de referencias catastrales</li>
                                    <li>Mantenimiento de plantillas de documentos de venta</li>
                                </ul>");
            
            // A one-item group; it is still a full heading and list so that it matches the layout
            // of the other options.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Albaranes de regularización:</strong>
                                <br/>
                                <ul>
	                                <li>Mantenimiento de tipos de regularización</li>
                                </ul>");

            // Every entry in this last group carries the same add-on tag.
            pParrafos.Add(@"<strong>Mantenimientos relacionados con opción Albaranes de producción:</strong>
                                <br/>
                                <ul>
	                                <li>Mantenimiento de secciones (Add-on Fabricación)</li>
	                                <li>Mantenimiento de tipos de coste (Add-on Fabricación)</li>
	                                <li>Mantenimiento de tipos de operación (Add-on Fabricación)</li>
	                                <li>Mantenimiento de operaciones (Add-on Fabricación)</li>
                                </ul>");

            // The title uses literal accented characters, unlike the image help below.
            return new TextoInformacion { _Titulo = "Enviar eliminación de datos de mantenimientos", _TextoParrafos = pParrafos };
        }

        /// <summary>
        /// Help for sending maintenance images. Unlike the other methods, the paragraph text writes
        /// accented letters as HTML entities such as &amp;aacute; and &amp;ntilde;, so it reads
        /// correctly only where the text is treated as HTML.
        /// </summary>
        internal TextoInformacion BotonInfoEnvImgMant()
        {
            List<String> pParrafos = new List<string>();
            // Explains the checkbox: when it is ticked, the images linked to each maintenance are
            // sent.
            pParrafos.Add("Seleccione el check si quiere enviar a la sucursal im&aacute;genes de mantenimientos. Si marca dicha opci&oacute;n se enviar&aacute;n las im&aacute;genes asociadas a cada mantenimiento.");
            // Images are sent only for maintenances whose data is also being sent; this sentence
            // states that condition to the user.
            pParrafos.Add("Los mantenimientos en los cuales se pueden a&ntilde;adir im&aacute;genes y que por lo tanto se enviar&aacute;n al marcar el check siempre que dichos datos tambi&eacute;n se env&iacute;en son:");
            // The list holds nine entities that can carry images, from articles down to company
            // and users.
            pParrafos.Add(@"<ul>
	                                <li>Art&iacute;culos</li>
	                                <li>Familias</li>
	                                <li>Subfamilias</li>
	                                <li>Marcas</li>
	                                <li>Colores</li>
	                                <li>Clasificaciones</li>
	                                <li>Vendedores</li>
	                                <li>Empresa</li>
	                                <li>Usuarios</li>
                                </ul>");

            // The title keeps a literal "á" while the paragraphs above use entities; both forms
            // end up in one object.
            return new TextoInformacion { _Titulo = "Enviar imágenes de mantenimientos a la sucursal", _TextoParrafos = pParrafos };
        }
        /// <summary>
        /// Help for data control between central and branches: five prose paragraphs, then one
        /// heading-and-list paragraph for each of 23 data types, added in alphabetical order of
        /// their headings. List order is insertion order, so a new type must go in the right place
        /// to keep that order.
        /// </summary>
        internal TextoInformacion BotonControlDatosCentralSucursales()
        {
            List<String> pParrafos = new List<string>();
            // Control is switched on automatically, based on priorities and on which data is
            // exchanged.
            pParrafos.Add("Según prioridades y datos que se comunican entre instalaciones se activará automáticamente control de datos en central o sucursales.");
            // Defines control: once data has been exchanged, only the side with control may change
            // or delete it.
            pParrafos.Add("El control de datos consiste en que solamente la central o las sucursales podrán eliminar y modificar datos relacionados con cada tipo de dato siempre que el dato ya se haya comunicado, la finalidad de dicho control es el de asegurar la integridad de los datos que se comunican entre instalaciones.");
            // Control applies only to types that the central both sends and receives, and goes to
            // the side with priority.
            pParrafos.Add("Se activará el control automáticamente en aquellos tipos de dato que se envían y reciben en la central y el control de datos lo tendrá quien tenga prioridad (central o sucursales).");
            // The value Ambos in the central's selector turns off automatic control for a type.
            // Only changes made on the side with priority are still sent.
            pParrafos.Add("Se podrá desactivar el control de datos automático modificando, en el grupo de empresa cuyo modo de operación sea central, el desplegable asociado a un tipo de dato informando el valor Ambos. En ese caso los usuarios podrán modificar o eliminar datos en cualquier grupo de empresa, pero solo se enviarán las modificaciones o eliminaciones que se realicen en el o los grupos de empresa que tenga prioridad (central o sucursales).");
            // Introduces the per-type lists that follow.
            pParrafos.Add("Se activará el control de datos en los siguientes formularios según tipo de dato:");

            // This first heading puts its br on the same line as the strong tag; the later
            // headings put it on a separate line.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Albaranes de compra</strong><br/>
                            <ul>
	                            <li>Formulario de albaranes de compra</li>	
                            </ul>");

            // The production group lists the production form together with four maintenance forms.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Albaranes de producción</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de producción</li>	
	                            <li>Mantenimiento de secciones</li>	
	                            <li>Mantenimiento de tipos de coste</li>	
	                            <li>Mantenimiento de tipos de operación</li>	
	                            <li>Mantenimiento de operaciones</li>	
                            </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Albaranes de regularización</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de regularización</li>	
	                            <li>Mantenimiento de tipos de regularización</li>	
                            </ul>");
            
            pParrafos.Add(@"<strong>Formularios relacionados con opción Albaranes de traspaso</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de traspaso</li>	
                            </ul>");

            // The journal-entry form appears here and again under many later types, so one form
            // can be controlled by several options.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Albaranes de venta</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de venta</li>	
	                            <li>Formulario de entrada de asientos</li>	
                            </ul>");

            // The article group matches the maintenance-deletion article list, but also has campos
            // adicionales and words the tariff configuration entry a little differently.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Artículos</strong>
                            <br/>
                            <ul>
	                            <li>Mantenimiento de artículos</li>	
	                            <li>Mantenimiento de familias</li>	
	                            <li>Mantenimiento de subfamilias</li>	
	                            <li>Mantenimiento de marcas</li>	
	                            <li>Mantenimiento de características</li>	
	                            <li>Mantenimiento de campos adicionales</li>	
	                            <li>Mantenimiento de tarifas</li>	
	                            <li>Mantenimiento de configuración de tarifas automáticas</li>	
	                            <li>Mantenimiento de tallas (Add-on Tallas y colores)</li>	
	                            <li>Mantenimiento de colores (Add-on Tallas y colores)</li>	
	                            <li>Mantenimiento de grupos de tallas (Add-on Tallas y colores)</li>	
	                            <li>Mantenimiento de grupos de colores (Add-on Tallas y colores)</li>	
	                            <li>Mantenimiento de campos adicionales de lotes (Add-on Trazabilidad)</li>	
	                            <li>Mantenimiento de clasificaciones (Add-on Sage TPV Extra)</li>	
                            </ul>");

            // Formas de pago, rutas and vendedores fall under Clientes here, while the deletion
            // help lists them under Mantenimientos generales. The two texts keep separate lists.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Clientes</strong>
                            <br/>
                            <ul>
	                            <li>Mantenimiento de clientes</li>	
	                            <li>Mantenimiento de cuentas contables</li>	
	                            <li>Mantenimiento de formas de pago</li>	
	                            <li>Mantenimiento de líneas de descuento</li>	
	                            <li>Mantenimiento de rutas</li>	
	                            <li>Mantenimiento de vendedores</li>	
	                            <li>Mantenimiento de conceptos de cuotas</li>	
	                            <li>Mantenimiento de agencias de transporte</li>	
	                            <li>Mantenimiento de tipos de facturación</li>	
	                            <li>Mantenimiento de canales</li>	
	                            <li>Mantenimiento de conceptos de mandatos</li>	
	                            <li>Formulario de entrada de asientos</li>	
                            </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Depósitos de compra</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de depósitos de compra</li>	
                            </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Depósitos de venta</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de depósitos de venta</li>	
                            </ul>");

            // The lists for closed and not-closed documents are the same except for one entry:
            // only this closed list includes the cash-count query form.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Documentos y movimientos arqueados</strong>
                            <br/>
                            <ul>
	                            <li>Perfiles de venta TPV</li>	
	                            <li>Formulario de albaranes de venta</li>	
	                            <li>Formulario de facturas de venta</li>	
	                            <li>Formulario de previsiones de cobro</li>	
	                            <li>Formulario de entrada de asientos</li>	
	                            <li>Mantenimiento de vales</li>	
	                            <li>Formulario de reposiciones del día</li>	
	                            <li>Formulario de retiros del día</li>	
	                            <li>Formulario de consulta de arqueos</li>	
                            </ul>");

            // Same as the closed-documents list without the cash-count query form.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Documentos y movimientos no arqueados</strong>
                            <br/>
                            <ul>
	                            <li>Perfiles de venta TPV</li>	
	                            <li>Formulario de albaranes de venta</li>	
	                            <li>Formulario de facturas de venta</li>	
	                            <li>Formulario de previsiones de cobro</li>	
	                            <li>Formulario de entrada de asientos</li>	
	                            <li>Mantenimiento de vales</li>	
	                            <li>Formulario de reposiciones del día</li>	
	                            <li>Formulario de retiros del día</li>	
                            </ul>");

            // Purchase invoices also control the purchase delivery note form and payment
            // forecasts.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Facturas de compra</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de compra</li>	
	                            <li>Formulario de facturas de compra</li>	
	                            <li>Formulario de previsiones de pago</li>	
	                            <li>Formulario de entrada de asientos</li>	
                            </ul>");

            // Sales invoices also control the sales delivery note form and collection forecasts.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Facturas de ventas</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de albaranes de venta</li>	
	                            <li>Formulario de facturas de venta</li>	
	                            <li>Formulario de previsiones de cobro</li>	
	                            <li>Formulario de entrada de asientos</li>	
                            </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Inventarios de regularización</strong>
                            <br/>
                            <ul>
	                            <li>Formulario de inventario de regularización</li>	
                            </ul>");

            // The general maintenance list here has none of the operarios, códigos postales or
            // referencias catastrales entries found in the deletion help, but it does keep the
            // sales document templates.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Mantenimentos generales</strong>
                            <br/>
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
                                <li>Mantenimiento de plantillas de documentos de venta</li>
                            </ul>");

            // Cost reports not yet assigned share the four production maintenance forms with the
            // production group.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Partes de coste no asignados</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de partes de coste</li>	
	                                <li>Mantenimiento de secciones</li>	
	                                <li>Mantenimiento de tipos de coste</li>	
	                                <li>Mantenimiento de tipos de operación</li>	
	                                <li>Mantenimiento de operaciones</li>	
                                </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Pedidos de compra</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de pedidos de compra</li>	
                                </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Pedidos de venta</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de pedidos de venta</li>	
	                                <li>Formulario de entrada de asientos</li>	
                                </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Presupuestos de venta</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de presupuestos de venta</li>	
	                                <li>Formulario de entrada de asientos</li>	
                                </ul>");

            // Suppliers control the supplier form, accounting accounts and journal entries.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Proveedores</strong>
                                <br/>
                                <ul>
	                                <li>Mantenimiento de proveedores</li>	
	                                <li>Mantenimiento de cuentas contables</li>	
	                                <li>Formulario de entrada de asientos</li>	
                                </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Solicitudes de material</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de solicitudes de material</li>	
                                </ul>");

            pParrafos.Add(@"<strong>Formularios relacionados con opción Stock inicial</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de stock inicial</li>	
                                </ul>");

            // The last type, so its paragraph is the final item in the list.
            pParrafos.Add(@"<strong>Formularios relacionados con opción Transitario - DUA</strong>
                                <br/>
                                <ul>
	                                <li>Formulario de transitario - DUA</li>	
	                                <li>Formulario de previsiones de pago</li>	
	                                <li>Formulario de entrada de asientos</li>	
                                </ul>");

            // The title is shorter than the heading text used in the paragraphs.
            return new TextoInformacion { _Titulo = "Control de datos", _TextoParrafos = pParrafos };
        }

        /// <summary>
        /// Help for branch document series: two plain paragraphs with no markup.
        /// </summary>
        internal TextoInformacion BotonInfoSucursalesSeries()
        {
            List<String> pParrafos = new List<string>();
            pParrafos.Add("Asigne en cada sucursal las series de documentos que usará en cada una de ellas para crear documentos.");
            // Tells the user that only the assigned series are sent, and that sales documents come
            // back only when both their series and their warehouse belong to the branch.
            pParrafos.Add("Tenga en cuenta que solamente se enviarán dichas series de documentos a la sucursal y que solamente recibirá en la central documentos de venta creados en la sucursal que tengan dichas series asignadas y cuyo almacén también esté asignado a la sucursal.");
            
            return new TextoInformacion { _Titulo = "Series de documentos de la sucursal", _TextoParrafos = pParrafos };
        }

        /// <summary>
        /// Help for branch POS cash registers: two plain paragraphs with the same structure as the
        /// series help.
        /// </summary>
        internal TextoInformacion BotonInfoSucursalesCajas()
        {
            List<String> pParrafos = new List<string>();
            pParrafos.Add("Asigne en cada sucursal las cajas de TPV que usará en cada una de ellas para crear documentos.");
            // Only the assigned registers are sent, so the branch can work only with those.
            pParrafos.Add("Tenga en cuenta que solamente se enviarán dichas cajas de TPV a la sucursal por lo que en la sucursal solo se podrá trabajar con estas cajas de TPV.");

            return new TextoInformacion { _Titulo = "Cajas de TPV de la sucursal", _TextoParrafos = pParrafos };
        }

        /// <summary>
        /// Help for the button that changes the operating mode. Two plain paragraphs come first,
        /// and the third mixes a sentence and an HTML list in one string.
        /// </summary>
        internal TextoInformacion BotonInfoCambiarModoOperacion()
        {
            List<String> pParrafos = new List<string>();
            // Describes the button: it clears the company group's whole offline communication
            // setup and leaves the group unconfigured.
            pParrafos.Add("El botón cambiar modo de operación ejecuta un proceso que elimina todas las configuraciones realizadas en el grupo de empresa para realizar comunicaciones mediante el Add-on Comunicaciones Offline dejándolo como no configurado.");
            // After it finishes, the configuration assistant opens again on its own.
            pParrafos.Add("Una vez finalizado el proceso se ejecuta automáticamente el asistente de configuración para configurar el grupo de nuevo.");
            // Gives two cases: a wrong branch was assigned, or the group should stop
            // communicating; in that second case the user cancels the assistant.
            pParrafos.Add(@"Usa el botón cambiar modo operación si:
                                <ul>
                                    <li>Has configurado un grupo como sucursal y le has asignado una sucursal que no corresponde al grupo.</li>
                                    <li>Quieres que el grupo de empresa deje de comunicar datos mediante el Add-on Comunicaciones Offline. En este caso cancela el asistente de configuración que se ejecuta automáticamente.</li>
                                </ul>");

            // The title drops the "de" that appears in the first paragraph's wording.
            return new TextoInformacion { _Titulo = "Cambiar modo operación", _TextoParrafos = pParrafos };
        }



    }
}
