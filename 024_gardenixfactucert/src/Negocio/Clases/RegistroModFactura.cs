using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.functions.FUNCTIONS;
using static brinoria.@global.EW_GLOBAL;
using gardenix.fendezo.Negocio.Clases;
namespace gardenix.factucert.Negocio.Clases
{
    public class RegistroModFactura
    {
        private ICertificationDA _regModFacturaFactuCertDA;
        private Dictionary<string, string> _ldicTipoReg;
        private Dictionary<string, string> _listDivisas = new Dictionary<string, string>();

        protected internal ModifDocuCertifVerifactu _ModifDocuCertifVerifactu, _ModifDocuCertifVerifactuDatosIniciales;
        protected internal TipoOperacionEmitidasSII _TipoOperacionEmitidasSII;

        /// <summary>
        /// Diccionario con los tipos de registro para las factura/ticket
        /// </summary>
        public Dictionary<string, string> _dicTipoReg
        {
            get
            {
                // The map is built on first use. Key "1" is a normal invoice and key "0" is a
                // cancelled one.
                if (_ldicTipoReg == null)
                {
                    _ldicTipoReg = new Dictionary<string, string>();
                    _ldicTipoReg.Add("1", "Factura");
                    _ldicTipoReg.Add("0", "Factura anulada");
                }
                return _ldicTipoReg;
            }
        }

        private Object _privateDocumento;

        /// <summary>
        /// Asigna o 'devuelve' un documento de ventas
        /// </summary>
        protected internal Object _Documento
        {
            get { return _privateDocumento; }
            set { _privateDocumento = value; }
        }

        /// <summary>
        /// Constructor RegistroModFactura
        /// </summary>
        public RegistroModFactura()
        {
            //Inicializa el acceso a los datos.
            _regModFacturaFactuCertDA = new CertificationDA();
        }

        /// <summary>
        /// Constructor RegistroModFactura
        /// </summary>
        /// <param name="regFactucertDA"></param>
        public RegistroModFactura(ICertificationDA regFactucertDA)
        {
            // This lets a different data-access implementation be supplied. The default
            // constructor always uses CertificationDA.
            _regModFacturaFactuCertDA = regFactucertDA;
        }

        /// <summary>
        /// Devuelve una lista de facturas que han sido modificadas aunque no hayan sido certificadas
        /// </summary>
        /// <param name="toParams">Filtros de las query</param>
        /// <param name="tcWhere">Condiciones del where de la query</param>
        public List<ModificaFactura> _GetModificaFacturas(List<IQueryParams> toParams, string tcWhere)
        {
            DataTable ldTable = _regModFacturaFactuCertDA.ObtenerRegistroFacturasModocert(toParams, tcWhere);
            List<ModificaFactura> listConsultaEstadoRegistroResponseError = GetListaModificaFacturas(ldTable);
            // The list has already been built from the rows, so disposing the table afterwards
            // does not affect it.
            _DisposeDatatable(ldTable);
            return listConsultaEstadoRegistroResponseError;
        }

        ///
        /// <param name="teTipoDocumento">Tipo de documento</param>
        ///<param name="tcEjercicio">Ejercicio</param>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tcNumero">Número de documento</param>
        /// <param name="tcLetra">Letra de tiket</param>
        ///<summary>
        /// Funcion que obtiene los datos originales de la modificacion de la factura o ticket.
        ///</summary>
        ///<returns>ModifDocuCertifVerifactu</returns>
        public ModifDocuCertifVerifactu _GetModifDocuCertifVerifactu(TipoDocumentoCertificar teTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // The filter is built from named parameters rather than text pasted into the query.
            // Empresa, ejercicio and numero identify a factura, and a ticket also needs its
            // letter.
            string lcWhere = string.Empty;
            List<IQueryParams> toParams = new List<IQueryParams>();

            toParams.Add(new QueryParams("@empresa", tcEmpresa, SqlDbType.Char));
            lcWhere = "a.empresa = @empresa";

            toParams.Add(new QueryParams("@ejercicio", tcEjercicio, SqlDbType.Char));
            lcWhere += " and a.ejercicio = @ejercicio";

            toParams.Add(new QueryParams("@numero", tcNumero, SqlDbType.Char));
            lcWhere += " and a.numero = @numero";

            // The letter is added only for tickets. For facturas tcLetra is ignored, even when a
            // value is passed.
            if (teTipoDocumento == TipoDocumentoCertificar.Ticket)
            {
                toParams.Add(new QueryParams("@letra", tcLetra, SqlDbType.Char));
                lcWhere += " and a.letra = @letra";
            }

            DataTable ldTable = _regModFacturaFactuCertDA.ObtenerModifDocuCertifVerifactu(teTipoDocumento, toParams, lcWhere);
            return GetModifDocuCertifVerifactu(teTipoDocumento, ldTable);
        }

        ///
        ///<param name="toModificaFactura">Objeto que contiene los datos de la factura.</param>
        ///<summary>
        /// Consulta el sistema del documento(factura o ticket) y abre el formulario de opciones sobre el documento con la pestaña del registro de certificación activa.
        ///</summary>
        ///<returns>void</returns>
        public void _ConsultarDatosCertificacion(ModificaFactura toModificaFactura)
        {
            ConsultaDatosCertificacion(toModificaFactura);
        }

        ///
        ///<param name="toModificaFactura">Objeto que contiene los datos de la factura.</param>
        ///<summary>
        /// Consulta el sistema del documento(factura o ticket) y abre el formulario de opciones sobre el documento. 
        /// Activa el valor _EsIGIC de TipoOperacionEmitidasSII si se ha producido alguna operación de tipo IGIC. 
        ///</summary>
        ///<returns>bool</returns>
        public bool _ConsultarFacturaIGIC(ModificaFactura toModificaFactura)
        {
            return ConsultarFacturaIGIC(toModificaFactura);
        }

        ///
        ///<param name="tcCodigo">Código de la divisa.</param>
        ///<summary>
        /// Consulta de nombre y símbolo de una divisa en eW
        ///</summary>
        ///<returns>Devuelve una cadena: Nombre + Símbolo o Abreviatura en caso de no haber símbolo.</returns>
        public string _GetDivisa(string tcCodigo)
        {
            GetDivisas();
            // If the code is not in the map, the code itself is returned unchanged, so the caller
            // always gets a non-null string for a non-null code.
            string lcDivisa = tcCodigo;
            if (_listDivisas.ContainsKey(tcCodigo))
                lcDivisa = _listDivisas[tcCodigo];
            return lcDivisa;
        }

        ///
        /// <param name="tlActualizarRazonSocialEmpresa">Indica si se debe actualizar la razón social de la empresa</param>
        /// <param name="tcRazonSocialEmpresa">Nombre de la empresa</param>
        /// <param name="tlActualizarNombreEmpresa">Indica si se debe actualizar el nombre de la empresa</param>
        /// <param name="tcNombreEmpresa">Nombre de la empresa</param>
        /// <param name="tlActualizarNifEmpresa">Indica si se debe actualizar el NIF de la empresa</param>
        /// <param name="tcNifEmpresa">Nif de la empresa</param>
        ///<summary>
        /// Función que actualiza en e-w la razón social y/o nombre y/o NIF en las facturas/tickets no certificadas. Estos datos vienen de la respuesta de certificación.
        ///</summary>
        ///<returns>bool</returns>
        public bool _ActualizarCambiosEmpresa(bool tlActualizarRazonSocialEmpresa, string tcRazonSocialEmpresa, bool tlActualizarNombreEmpresa, string tcNombreEmpresa, bool tlActualizarNifEmpresa, string tcNifEmpresa)
        {
            //Si no hay que actualizar ningún dato de la empresa, terminamos.
            if (!tlActualizarRazonSocialEmpresa && !tlActualizarNombreEmpresa && !tlActualizarNifEmpresa)
                return true;

            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateRazonSocNombreNifEmpresa(tlActualizarRazonSocialEmpresa, tcRazonSocialEmpresa, tlActualizarNombreEmpresa, tcNombreEmpresa, tlActualizarNifEmpresa, tcNifEmpresa);
        }

        ///
        /// <param name="teTipoDocumento">Tipo de documento factura o ticket</param>
        /// <param name="toDatosIniciales">Datos originales del documento</param>
        /// <param name="toDatosActuales">Datos actuales del documento</param>
        ///<summary>
        /// Actualiza en e-w los cambios realizados en los datos de la factura/ticket no certificada.
        ///</summary>
        ///<returns>bool</returns>
        public bool _ActualizarCambiosFacturaTicket(TipoDocumentoCertificar teTipoDocumento, ModifDocuCertifVerifactu toDatosIniciales, ModifDocuCertifVerifactu toDatosActuales)
        {
            bool llActualizado = true;

            // Only cash invoices (Contado) let the customer NIF, name and country be changed, and
            // the initial data decides whether the invoice is cash. A blank name is never saved,
            // but a cleared NIF or country does count as a change.
            if (teTipoDocumento == TipoDocumentoCertificar.Factura && toDatosIniciales.Contado)
            {
                //Para las facturas de contado. Estos datos se encuentran editables en la pantalla de opciones de factura
                // y por tanto se pueden modificar.
                bool llModifNIf = toDatosActuales.NIF_Cliente != toDatosIniciales.NIF_Cliente;
                bool llModifNombre = (!String.IsNullOrWhiteSpace(toDatosActuales.Nombre_Cliente) && toDatosActuales.Nombre_Cliente != toDatosIniciales.Nombre_Cliente);
                bool llModifPaiscl = (toDatosActuales.Pais_Cliente != toDatosIniciales.Pais_Cliente);
                // Each update runs only while every earlier one has succeeded. After the first
                // failure the remaining changes are skipped and false is returned, and nothing
                // already written is undone here.
                if ((llModifNIf || llModifNombre || llModifPaiscl) && llActualizado)
                    llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateNifNombrePaisContado(toDatosActuales.Documento, llModifNIf, toDatosActuales.NIF_Cliente, llModifNombre, toDatosActuales.Nombre_Cliente, llModifPaiscl, toDatosActuales.Pais_Cliente);
            }

            // The description is saved by a different data call for each document type. Tickets
            // also need their letter, because a ticket is identified by number plus letter.
            if (toDatosActuales.Descripcion_Factura != toDatosIniciales.Descripcion_Factura)
            {
                if (teTipoDocumento == TipoDocumentoCertificar.Factura)
                {
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateDescripFactura(toDatosActuales.Documento, toDatosActuales.Descripcion_Factura);
                }
                else if (teTipoDocumento == TipoDocumentoCertificar.Ticket)
                {
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateDescripcionTicket(toDatosActuales.Documento, toDatosActuales.Letra, toDatosActuales.Descripcion_Factura);
                }
            }

            //Los tickets no se pueden modificar más de estas opciones y las que no son del control TBAI.
            if (teTipoDocumento == TipoDocumentoCertificar.Factura)
            {
                bool llModifAcurdoFact = toDatosActuales.Registro_Acuerdo_Facturacion != toDatosIniciales.Registro_Acuerdo_Facturacion;
                bool llModifAcurdoSisInf = toDatosActuales.Acuerdo_Sistema_Informatico != toDatosIniciales.Acuerdo_Sistema_Informatico;
                if (llModifAcurdoFact || llModifAcurdoSisInf)
                {
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateAcuerdos(toDatosActuales.Documento, llModifAcurdoFact, toDatosActuales.Registro_Acuerdo_Facturacion, llModifAcurdoSisInf, toDatosActuales.Acuerdo_Sistema_Informatico);
                }

                if (toDatosActuales.Motivo_Rectificacion != toDatosIniciales.Motivo_Rectificacion)
                {
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateMotivoRectificacion(toDatosActuales.Documento, toDatosActuales.Motivo_Rectificacion);
                }

                if (toDatosActuales.Causa_Operacion_No_Sujeta != toDatosIniciales.Causa_Operacion_No_Sujeta)
                {
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateCausaOperacionNoSujeta(toDatosActuales.Documento, toDatosActuales.Causa_Operacion_No_Sujeta);
                }

                // An exempt cause that has been cleared is never saved, so the previous value
                // stays in place.
                if (!string.IsNullOrWhiteSpace(toDatosActuales.Causa_Operacion_Exenta) && toDatosActuales.Causa_Operacion_Exenta != toDatosIniciales.Causa_Operacion_Exenta)
                {
                    List<string> causaExenta = _GetAllSimpleValuesFromXML(toDatosActuales.Causa_Operacion_Exenta, "causa");

                    int lnCausaExenta = 0; 
                    // Only the first "causa" value found in the XML is used: the loop adds it to
                    // zero and stops, so with "<causa>3</causa><causa>5</causa>" the stored number
                    // is 3. If the XML holds no "causa" value the number stays 0. A value that is
                    // not an integer makes Convert.ToInt32 throw.
                    for (int i = 0; i < causaExenta.Count; i++)
                    {
                        lnCausaExenta += Convert.ToInt32(causaExenta[i]);
                        break;
                    }
                    //La operación exenta solo permite una causa exenta. Si viene más de una en el XML solo asumo la primera de la lista
                    if (llActualizado)
                        llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateCausaOperacionExenta(toDatosActuales.Documento, lnCausaExenta, toDatosActuales.Causa_Operacion_Exenta);
                }
            }
            return llActualizado;
        }

        ///
        /// <param name="toDatosIniciales">Los datos iniciales del documento antes de modificar</param>
        /// <param name="toDatosActuales">Los datos actuales del documento antes de modificar</param>
        ///<summary>
        /// Revierte los cambios realizados en las facturas/tickets no certificados.
        ///</summary>
        ///<returns>bool</returns>
        public bool _RevertirCambiosFactura(ModifDocuCertifVerifactu toDatosIniciales, ModifDocuCertifVerifactu toDatosActuales)
        {
            bool llActualizado = true;

            //Para las facturas de contado
            if (toDatosIniciales.Contado)
            {
                //Estos datos se encuentran editables en la pantalla de opciones de factura y si no son del TBAI no se pueden modificar.
                bool llModifNIf = toDatosActuales.NIF_Cliente != toDatosIniciales.NIF_Cliente;
                bool llModifNombre = (!String.IsNullOrWhiteSpace(toDatosActuales.Nombre_Cliente) && toDatosActuales.Nombre_Cliente != toDatosIniciales.Nombre_Cliente);
                bool llModifPaiscl = (toDatosActuales.Pais_Cliente != toDatosIniciales.Pais_Cliente);
                if ((llModifNIf || llModifNombre || llModifPaiscl) && llActualizado)
                    llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateNifNombrePaisContado(toDatosActuales.Documento, llModifNIf, toDatosIniciales.NIF_Cliente, llModifNombre, toDatosIniciales.Nombre_Cliente, llModifPaiscl, toDatosIniciales.Pais_Cliente);
            }

            // This runs for facturas and tickets alike and always goes through the factura
            // description update. It has no blank check, so an emptied description is also
            // restored.
            if (toDatosActuales.Descripcion_Factura != toDatosIniciales.Descripcion_Factura && llActualizado)
                llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateDescripFactura(toDatosActuales.Documento, toDatosIniciales.Descripcion_Factura);

            //Los tickets no se pueden modificar más de estas opciones y las que no son del control TBAI.
            bool llModifAcurdoFact = toDatosActuales.Registro_Acuerdo_Facturacion != toDatosIniciales.Registro_Acuerdo_Facturacion;
            bool llModifAcurdoSisInf = toDatosActuales.Acuerdo_Sistema_Informatico != toDatosIniciales.Acuerdo_Sistema_Informatico;
            if ((llModifAcurdoFact || llModifAcurdoSisInf) && llActualizado)
                llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateAcuerdos(toDatosActuales.Documento, llModifAcurdoFact, toDatosIniciales.Registro_Acuerdo_Facturacion, llModifAcurdoSisInf, toDatosIniciales.Acuerdo_Sistema_Informatico);

            if (toDatosActuales.Motivo_Rectificacion != toDatosIniciales.Motivo_Rectificacion && llActualizado)
                llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateMotivoRectificacion(toDatosActuales.Documento, toDatosIniciales.Motivo_Rectificacion);

            if (toDatosActuales.Causa_Operacion_No_Sujeta != toDatosIniciales.Causa_Operacion_No_Sujeta)
                if (llActualizado)
                    llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateCausaOperacionNoSujeta(toDatosActuales.Documento, toDatosIniciales.Causa_Operacion_No_Sujeta);

            if (!string.IsNullOrWhiteSpace(toDatosActuales.Causa_Operacion_Exenta) && toDatosActuales.Causa_Operacion_Exenta != toDatosIniciales.Causa_Operacion_Exenta)
            {
                // The cause number is read from the initial XML, not the current one, so the
                // revert writes back both the original number and the original XML text.
                List<string> causaExenta = _GetAllSimpleValuesFromXML(toDatosIniciales.Causa_Operacion_Exenta, "causa");

                int lnCausaExenta = 0;
                // Only the first "causa" value of the initial XML is kept, as when saving. If
                // there is none the number written is 0, and a value that is not an integer
                // throws.
                for (int i = 0; i < causaExenta.Count; i++)
                {
                    lnCausaExenta += Convert.ToInt32(causaExenta[i]);
                    break;
                }
                //La operación exenta solo permite una causa exenta. Si viene más de una en el XML solo asumo la primera de la lista
                if (llActualizado)
                    llActualizado = _regModFacturaFactuCertDA.ModifDocuCertifVerifactuUpdateCausaOperacionExenta(toDatosActuales.Documento, lnCausaExenta, toDatosIniciales.Causa_Operacion_Exenta);
            }
            return llActualizado;
        }

        ///<param name="toFactura">Objeto de la factura</param>
        ///<param name="toObjModoCertDTO">DTO del objeto de modificación de factura/ticket</param>        
        ///<param name="tcAcuerdoFacturacion">Acuerdo de facturación del documento</param>        
        ///<param name="tcAcuerdoSistemaInformatico">Acuerdo del sistema informático del documento</param>        
        ///<param name="tcNifEmp">Nif de la empresa que llama al servicio</param>        
        ///<param name="toDatosDevueltosCertifModifFraVerifactu">Datos de la respuesta de la certificación</param>        
        ///<param name="tnLinea">Número de la línea de la tabla El_RespuestasVeriCER a eliminar</param>        
        ///<param name="tcMensajeError">Mensaje de error en la eliminación de los registros</param>        
        ///<summary>
        /// Crea un registro en la tabla El_RespuestasVeriCER tras certificar una factura.
        ///</summary>
        ///<returns>bool</returns>
        public bool _CrearRegistroEstVericer(obveVanFRA toFactura, ModoCertDTO toObjModoCertDTO, string tcAcuerdoFacturacion, string tcAcuerdoSistemaInformatico, string tcNifEmp, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, out int tnLinea, out string tcMensajeError)
        {
            // The message is set to empty before the call because it is an out parameter. The data
            // call can then overwrite it with an error.
            tcMensajeError = string.Empty;
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuCrearRegistroEstVericer(toFactura, toObjModoCertDTO, tcAcuerdoFacturacion, tcAcuerdoSistemaInformatico, tcNifEmp, toDatosDevueltosCertifModifFraVerifactu, out tnLinea, out tcMensajeError);
        }

        ///
        ///<param name="toTicket">Objeto del ticket</param>
        ///<param name="toObjModoCertDTO">DTO del objeto de modificación de factura/ticket</param>        
        ///<param name="tcAcuerdoFacturacion">Acuerdo de facturación del documento</param>        
        ///<param name="tcAcuerdoSistemaInformatico">Acuerdo del sistema informático del documento</param>        
        ///<param name="tcNifEmp">Nif de la empresa que llama al servicio</param>        
        ///<param name="toDatosDevueltosCertifModifFraVerifactu">Datos de la respuesta de la certificación</param>        
        ///<param name="tnLinea">Número de la línea de la tabla El_RespuestasVeriCER a eliminar</param>        
        ///<param name="tcMensajeError">Mensaje de error en la eliminación de los registros</param>        
        ///<summary>
        /// Crea un registro en la tabla El_RespuestasVeriCER tras certificar un ticket.
        ///</summary>
        ///<returns>bool</returns>
        public bool _CrearRegistroEstVericer(obveVanTPV toTicket, ModoCertDTO toObjModoCertDTO, string tcAcuerdoFacturacion, string tcAcuerdoSistemaInformatico, string tcNifEmp, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, out int tnLinea, out string tcMensajeError)
        {
            tcMensajeError = string.Empty;
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuCrearRegistroEstVericer(toTicket, toObjModoCertDTO, tcAcuerdoFacturacion, tcAcuerdoSistemaInformatico, tcNifEmp, toDatosDevueltosCertifModifFraVerifactu, out tnLinea, out tcMensajeError);
        }

        ///
        /// <param name="tcEjercicio">Ejercicio de la factura</param>        
        /// <param name="tcEmpresa">Empresa de la factura</param>        
        /// <param name="tcFactura">La factura a actualizar</param>        
        /// <param name="tcMensajeError">Mensaje de error en la actualización del registro</param>        
        ///<summary>
        /// Actualiza el registro de la factura tras certificarla.
        ///</summary>
        ///<returns>bool</returns>
        public bool _ActualizarRegistroFcFactuven(string tcEjercicio, string tcEmpresa, string tcFactura, out string tcMensajeError)
        {
            // The message starts empty. The data layer fills it in only if it reports an error.
            tcMensajeError = string.Empty;
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuActualizarRegistroFcFactuven(tcEjercicio, tcEmpresa, tcFactura, out tcMensajeError);
        }

        ///
        /// <param name="tcEjercicio">Ejercicio del ticket</param>        
        /// <param name="tcEmpresa">Empresa del ticket</param>        
        /// <param name="tcNumero">El número del ticket</param>        
        /// <param name="tcLetra">La letra del ticket</param>        
        /// <param name="tcMensajeError">Mensaje de error en la actualización del registro</param> 
        ///<summary>
        /// Actualiza el registro del ticket tras certificarlo.
        ///</summary>
        ///<returns>bool</returns>
        public bool _ActualizarRegistroFcTickets(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, out string tcMensajeError)
        {
            tcMensajeError = string.Empty;
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuActualizarRegistroFcTickets(tcEjercicio, tcEmpresa, tcNumero, tcLetra, out tcMensajeError);
        }

        /// 
        /// <param name="tnTipoDocumento">Tipo de documento (Factura o Ticket)</param>        
        /// <param name="tcEjercicio">Ejercicio del documento (Factura o Ticket)</param>        
        /// <param name="tcEmpresa">Empresa del documento (Factura o Ticket)</param>        
        /// <param name="tcNumero">Número del documento (Factura o Ticket)</param>        
        /// <param name="tcLetra">Letra del documento</param>        
        /// <param name="tnModificacion">Número de modificación del documento(Factura o Ticket)</param> 
        ///<summary>
        /// Elimina un registro de la tabla El_ModifVerifactuCER tras certificar una factura o ticket.
        ///</summary>
        ///<returns>bool</returns>
        public bool _EliminarRegistroModoCert(int tnTipoDocumento, string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, int tnModificacion)
        {
            // The modification number selects which pending modification row is removed for the
            // document.
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuEliminarRegistroModoCert(tnTipoDocumento, tcEjercicio, tcEmpresa, tcNumero, tcLetra, tnModificacion);
        }

        /// <param name="tcEjercicio">Ejercicio del documento</param>        
        /// <param name="tcEmpresa">Empresa del documento</param>        
        /// <param name="tcNumero">Número del documento</param>        
        /// <param name="tcLetra">Letra del documento</param> 
        /// <param name="tcId_Fc">Id único del envío de certificación</param> 
        /// <param name="tnLinea">Número de la línea de la tabla El_RespuestasVeriCER a eliminar</param> 
        ///<summary>
        /// Elimina un registro de la tabla El_RespuestasVeriCER tras certificar una factura o ticket.
        /// En caso de haberse realizado mal el envío, si en un intento se guardó la respuesta de certificación, hay que eliminarla en el siguiente.
        ///</summary>
        ///<returns>bool</returns>
        public bool _EliminarRegistroEstVericer(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra, string tcId_Fc, int tnLinea)
        {
            // tcId_Fc and tnLinea together pick the stored response row, so a response saved by an
            // earlier failed attempt can be removed before it is sent again.
            return _regModFacturaFactuCertDA.ModifDocuCertifVerifactuEliminarRegistroEstVeriCer(tcEjercicio, tcEmpresa, tcNumero, tcLetra, tcId_Fc, tnLinea);
        }

        private List<ModificaFactura> GetListaModificaFacturas(DataTable ldTable)
        {
            List<ModificaFactura> congelarRespuestasVeriCERGrid = new List<ModificaFactura>();

            // A null table gives an empty list. Each row becomes one ModificaFactura, in the order
            // the query returns them.
            if (ldTable != null && ldTable.Rows.Count >= 0)
            {
                foreach (DataRow dRow in ldTable.Rows)
                {
                    ModificaFactura modificaFactura = new ModificaFactura(dRow);
                    congelarRespuestasVeriCERGrid.Add(modificaFactura);
                }
            }

            // The table is disposed here, after all rows have been copied into the ModificaFactura
            // objects.
            _DisposeDatatable(ldTable);

            return congelarRespuestasVeriCERGrid;
        }

        private ModifDocuCertifVerifactu GetModifDocuCertifVerifactu(TipoDocumentoCertificar teTipoDocumento, DataTable ldTable)
        {
            ModifDocuCertifVerifactu lModifDocuCertifVerifactu = null;

            // An object is built only when exactly one row matches. No row, or more than one,
            // returns null, so callers must check for null.
            if (ldTable != null && ldTable.Rows.Count == 1)
                lModifDocuCertifVerifactu = new ModifDocuCertifVerifactu(teTipoDocumento, ldTable.Rows[0]);

            _DisposeDatatable(ldTable);

            return lModifDocuCertifVerifactu;
        }

        /// <summary>
        /// The currency map is built once per instance and kept for later calls. If the currency
        /// table returns no rows the map stays empty, so the table is read again on the next call.
        /// </summary>
        private void GetDivisas()
        {
            if (_listDivisas != null && _listDivisas.Any())
                return;

            DataTable ldMonedas = brinoria.ewbase.Divisa._Monedas();
            if (ldMonedas != null && ldMonedas.Rows.Count > 0)
            {
                foreach (DataRow drow in ldMonedas.Rows)
                    _listDivisas.Add(Convert.ToString(drow["codigo"]).Trim(), Convert.ToString(drow["nombre"]).Trim() + " (" + (!String.IsNullOrWhiteSpace(Convert.ToString(drow["simbolo"])) ? Convert.ToString(drow["simbolo"]).Trim() : Convert.ToString(drow["abrev"]).Trim()) + ")");
            }

            _DisposeDatatable(ldMonedas);
        }

        private void ConsultaDatosCertificacion(ModificaFactura toFactura)
        {
            string lcLetra = "";
            string lcNumero = "";
            ObtenerDocumento(toFactura, out lcLetra, out lcNumero);
            string lcEmpresa = _Empresa._Codigo;
            // The form is disposed when the using block ends. This assumes _ShowDatosCertificacion
            // does its work before returning.
            using (btOpcionesFacturaTicket frmDocCertifiInfo = new btOpcionesFacturaTicket())
            {
                // The options form opens on the certification registry tab instead of its default
                // page.
                frmDocCertifiInfo._PageInicial = "tabPageRegistroCertificacion";
                // A document whose number ends in "T" is treated as a ticket and loaded with its
                // letter under the "GESTION" key. Any other document is loaded by its full
                // Documento string, with no letter split.
                if (lcNumero.Trim().EndsWith("T"))
                {
                    using (obveVanTPV docVentaTpv = new obveVanTPV())
                    {
                        if (docVentaTpv._Load(lcEmpresa, lcNumero, lcLetra, "GESTION"))
                        {
                            frmDocCertifiInfo._Documento = docVentaTpv;
                            frmDocCertifiInfo._ShowDatosCertificacion();
                        }
                        // The method returns whether or not the load worked, so the factura
                        // branches are never reached for a ticket. If the load fails, no details
                        // are shown and no message is given.
                        return;
                    }
                }
                else
                    lcNumero = toFactura.Documento;
                // TipoRegistro false means a normal invoice and true means a cancelled one. Each
                // kind has its own class, so loading with the wrong class would not find the
                // document.
                if (!toFactura.TipoRegistro)
                {
                    using (obveVanFRA docVentaFra = new obveVanFRA())
                    {
                        if (docVentaFra._Load(_Empresa._Codigo, lcNumero))
                        {
                            frmDocCertifiInfo._Documento = docVentaFra;
                            frmDocCertifiInfo._ShowDatosCertificacion();
                        }
                        return;
                    }
                }
                else
                {
                    using (obveVanFraAnulada docVentaFraAnul = new obveVanFraAnulada())
                    {
                        if (docVentaFraAnul._Load(_Empresa._Codigo, lcNumero))
                        {
                            frmDocCertifiInfo._Documento = docVentaFraAnul;
                            frmDocCertifiInfo._ShowDatosCertificacion();
                        }
                        return;
                    }
                }
            }
        }

        private bool ConsultarFacturaIGIC(ModificaFactura toFactura)
        {
            string lcLetra = "";
            string lcNumero = "";
            bool llIGIC = false;
            ObtenerDocumento(toFactura, out lcLetra, out lcNumero);
            // A new TipoOperacionEmitidasSII is created on every call, so the field only ever
            // holds the result for the last document checked.
            _TipoOperacionEmitidasSII = new TipoOperacionEmitidasSII();
            string lcEmpresa = _Empresa._Codigo;
            // This uses the same ticket and invoice routing as ConsultaDatosCertificacion. If the
            // load fails, false is returned, so a document that cannot be loaded is reported as
            // having no IGIC.
            if (lcNumero.Trim().EndsWith("T"))
            {
                using (obveVanTPV docVentaTpv = new obveVanTPV())
                {
                    if (docVentaTpv._Load(lcEmpresa, lcNumero, lcLetra, "GESTION"))
                    {
                        _TipoOperacionEmitidasSII._Documento = docVentaTpv;
                        llIGIC = _TipoOperacionEmitidasSII._FacturaIGIC();
                    }
                    return llIGIC;
                }
            }
            else
                lcNumero = toFactura.Documento;

            if (!toFactura.TipoRegistro)
            {
                using (obveVanFRA docVentaFra = new obveVanFRA())
                {
                    if (docVentaFra._Load(_Empresa._Codigo, lcNumero))
                    {
                        _TipoOperacionEmitidasSII._Documento = docVentaFra;
                        llIGIC = _TipoOperacionEmitidasSII._FacturaIGIC();
                    }
                    return llIGIC;
                }
            }
            else
            {
                using (obveVanFraAnulada docVentaFraAnul = new obveVanFraAnulada())
                {
                    if (docVentaFraAnul._Load(_Empresa._Codigo, lcNumero))
                    {
                        _TipoOperacionEmitidasSII._Documento = docVentaFraAnul;
                        llIGIC = _TipoOperacionEmitidasSII._FacturaIGIC();
                    }
                    return llIGIC;
                }
            }
         }

        /// <summary>
        /// The letter and number are split only when the "wl_Serfact" variable is true. In that
        /// case the first two characters are the letter and the rest is the number, untrimmed. For
        /// example "AB000123" gives letter "AB" and number "000123". A Documento shorter than two
        /// characters throws.
        /// </summary>
        private void ObtenerDocumento(ModificaFactura toFactura, out string tcLetra, out string tcNumero)
        {
            tcLetra = "";
            tcNumero = "";

            if (Convert.ToBoolean(_GetVariable("wl_Serfact")))
            {
                tcLetra = toFactura.Documento.Substring(0, 2);
                tcNumero = toFactura.Documento.Substring(2);
            }
            else
            {
                // Without series, the whole trimmed Documento is the number and the letter is
                // empty.
                tcNumero = toFactura.Documento.Trim();
                tcLetra = "";
            }
        }
    }
}
