using brinoria.@global;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace brinoria.docsven
{
    /// <summary>
    /// Clase para el documento de venta factura 
    /// </summary>
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        private readonly bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));

        public bool _Validar_Puedo_Generar_Factura_Electronica()
        {
            string lcTextoError = "";
            // Checks run in order and stop at the first failure, each showing its own message.
            if (_EnUso)
            {
                _MessageBox("No se puede generar factura electrónica, el documento está en uso.",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            if (!Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl")))
            {
                _MessageBox("Para poder realizar facturas electrónicas debe activar" + Environment.NewLine +
                    "la opción de facturación electrónica. " + Environment.NewLine + Environment.NewLine +
                            "Para poder activar esta opción debe ir al mantenimiento de empresas " + Environment.NewLine +
                     "Facturación - Factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            if (!Convert.ToBoolean(_Cabecera._oCliente._Campo("fraesi")))
            {
                if (_lSage50)
                {
                    lcTextoError = "Actualmente el cliente " + _Cabecera._Cliente + " no tiene marcada la opción de 'Crear facturas electrónicas' en la página de " +
                        "Condiciones - Factura electrónica de la ficha del cliente." + Environment.NewLine + Environment.NewLine +
                                "Para poder realizar facturas electrónicas para este cliente deberá activar esta opción.";
                }
                else
                {
                    lcTextoError = "Actualmente el cliente " + _Cabecera._Cliente + " no tiene marcada la opción de 'Envio Fra. Electrónica' en la página de observaciones de la ficha del cliente." + Environment.NewLine + Environment.NewLine +
                          "Para poder realizar facturas electrónicas para este cliente deberá activar esta opción.";
                }
                _MessageBox(lcTextoError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            // The invoice must be posted (entry number above zero) before it can be sent
            // electronically.
            if (_oAsiento._Numero <= 0)
            {
                _MessageBox("Para poder realizar la factura electrónica debe contabilizar la factura.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            // Any line with a second discount blocks the e-invoice.
            if (_Lineas.Where(lin => lin._Dto2 != 0).ToList().Count() > 0)
            {
                _MessageBox("El formato FACTURAE no permite tener líneas de documentos con más de un descuento." +
                    Environment.NewLine + Environment.NewLine + "No es posible realizar la factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Lines with a first discount but zero price or zero units are rejected too.
            if (_Lineas.Where(lin => lin._Dto1 != 0 && (lin._Precio == 0 || lin._Unidades == 0)).ToList().Count() > 0)
            {
                _MessageBox("El formato FACTURAE no permite tener líneas de documentos no valoradas con descuento." +
                    Environment.NewLine + Environment.NewLine + "No es posible realizar la factura electrónica.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            return true;
        }

        #region MÉTODOS Y FUNCIONES
        /// <summary>
        /// Método para obtener un diccionario con las observaciones de los albaranes que componen la factura
        /// </summary>
        /// <returns>Diccionario con observaciones albaranes</returns>
        public Dictionary<string, string> _DicObservaAlbaranesFactura()
        {
            string lcObservaciones = string.Empty;
            string lcClave = string.Empty;

            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (obveVanTPV lewDoc in _dicAlbaranes.Values)
            {
                if (string.IsNullOrWhiteSpace(lewDoc._Numero) == false || string.IsNullOrWhiteSpace(lewDoc._Letra) == false)
                {
                    // Key layout must match what _UpdateObservaciones parses back: eight-character
                    // prefix, letter padded right to two, number padded left to ten. Example:
                    // letter "A", number "15" gives "ALBARÁN A         15".
                    lcClave = "ALBARÁN " + lewDoc._Letra.Trim().PadRight(2, ' ') + lewDoc._Numero.Trim().PadLeft(10, ' ');
                    // A delivery note seen twice keeps the remarks of the first occurrence.
                    if (!dic.TryGetValue(lcClave, out lcObservaciones))
                        dic.Add(lcClave, lewDoc._Cabecera._Observacio);
                }
            }
            return dic;
        }

        /// <summary>
        /// Método para obtener un diccionario con los datos de retención
        /// </summary>
        /// <returns>Diccionario con los datos de retención</returns>
        public Dictionary<string, object> _DicDatosRetencion()
        {
            DataTable ldtDatos = new DataTable();
            string lcNumeroFra = _Numero;
            // With invoice series the stored invoice number is the letter followed by the number
            // padded left to eight, e.g. "A" + "      12"; without series the bare number is used.
            if (_ll_SerFact)
                lcNumeroFra = _Letra + _Numero.Trim().PadLeft(8);

            DB.SQLExec("SELECT a.*, b.cta_re_sop FROM " + DB.SQLDatabase("GESTION", DB.SQLTables("retsopor")) + " a " +
                       "INNER JOIN " + DB.SQLDatabase("GESTION", DB.SQLTables("tipo_ret")) + " b ON a.CODIGO_RET=b.CODIGO " +
                       "WHERE a.empresa = " + DB.SQLString(_cEmpresa) + " and a.numfra = " + DB.SQLString(lcNumeroFra), ref ldtDatos);

            Dictionary<string, object> lDic = null;
            // Returns null, not an empty dictionary, when no withholding row exists; only the
            // first row is read when several match.
            if (ldtDatos.Rows.Count > 0)
            {
                lDic = new Dictionary<string, object>();
                foreach (DataColumn ldtCol in ldtDatos.Columns)
                {
                    lDic.Add(ldtCol.ColumnName, ldtDatos.Rows[0][ldtCol.ColumnName]);
                }
            }
            FUNCTIONS._DisposeDatatable(ldtDatos);
            return lDic;
        }

        /// <summary>
        /// Crear una línea nueva que será un duplicado de la línea pasada como parámetro. Esta sobrecarga sirve para clonar líneas de la clase TPV hacía la clase FRA
        /// </summary>
        /// <param name="toLinea">Línea a copiar</param>
        /// <param name="toDocumento">Documento del que se duplicarán las líneas</param>
        /// <returns>La línea duplicada</returns>
        public obveVanLinFRA _Clonar_Linea(obveVanLinTPV toLinea, Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA> toDocumento)
        {
            return base._Clonar_Linea((obveVanLinFRA)(object)toLinea, toDocumento);
        }

        /// <summary>
        /// Comprobamos si es válida la cabecera de la factura
        /// </summary>
        /// <returns></returns>
        public override bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            bool blResult = base._Es_Valido(tlAbandonaDocumento);
            // Extra header checks apply only to a writable invoice with number, customer and
            // lines; otherwise the base result stands.
            if (blResult && !_Solo_Lectura && !string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_Cabecera._Cliente) && !_Documento_Vacio())
            {
                if (string.IsNullOrWhiteSpace(_Cabecera._FormaPago))
                {
                    _MessageBox("No se ha entrado forma de pago.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_Cabecera._Almacen))
                {
                    _MessageBox("No se ha entrado el almacen.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(_Cabecera._Vendedor))
                {
                    _MessageBox("No se ha entrado el vendedor.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
                // The operator is required only when that option is set and the header has no
                // invoice number.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")) && string.IsNullOrWhiteSpace(_Cabecera._Operario) && string.IsNullOrWhiteSpace(_Cabecera._Factura))
                {
                    _MessageBox("No se ha entrado el operario.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            return blResult;
        }

        /// <summary>
        /// Comprobación del Operario
        /// </summary>
        /// <param name="tcModi">Paliativo mientras no podamos obtener dinámicamente el bloque del operario</param>
        /// <param name="tcTexto"></param>
        /// <param name="tlModificado"></param>
        /// <returns></returns>
        public bool _Control_Operario(string tcModi, string tcTexto, bool tlModificado)
        {
            return _Control_Operario(tcModi, tcTexto, tlModificado, -1);
        }

        /// <summary>
        /// metodo que se encarga de bloquear y desbloquear el documento de factura creado 
        /// </summary>
        /// <param name="tlBloqueo"></param>
        public override void _Bloquear_Documento(bool tlBloqueo)
        {
            // Without company and number there is no key to lock by.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero))
                return;

            if (_LinkForm)
            {
                // Lock key is year, company, number and letter; unlocking must use the same
                // values.
                _loEnUso._Clave = _lcAny.Trim() + _Empresa + _Numero + _Letra;
                _loEnUso._Tipo = EnUso.TiposEnUso.FACTUVEN.ToString();
                _loEnUso._CambiarBloqueo(tlBloqueo, false, _lcKeyCopy);
            }
        }

        /// <summary>
        /// Método que permite la actualización de las observaciones de los albaranes previamente incluyendo parámetros de retención
        /// </summary>
        /// <param name="tcObservaciones">Observaciones originales del albarán</param>
        public override void _UpdateObservaciones(string tcObservaciones)
        {
            if (_Cabecera._FacturaDirecta)
            {
                //Si no hay factura informada no actualizamos las observaciones
                if (string.IsNullOrWhiteSpace(_Cabecera._Factura))
                    return;

                // Updates every delivery note of this company linked to the invoice number, which
                // for a direct invoice is its own delivery note.
                DB.SQLExec("update " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " set observacio=" + DB.SQLString(tcObservaciones) +
                    " where empresa=" + DB.SQLString(_Empresa) +
                    " and factura=" + DB.SQLString(_Cabecera._Factura));
            }
        }

        /// <summary>
        /// Método que permite la actualización de las observaciones de los albaranes previamente incluyendo parámetros de retención
        /// </summary>
        /// <param name="toDicObservaAlbaranesFactura">Diccionario de albaranes - observaciones</param>
        /// <seealso cref="_DicObservaAlbaranesFactura"/>
        public override void _UpdateObservaciones(Dictionary<string, string> toDicObservaAlbaranesFactura)
        {
            // Direct invoices update their delivery note through the string overload, keyed by
            // invoice number, not by delivery-note letter and number.
            if (_Cabecera._FacturaDirecta)
                return;

            string lcLetraAlbaranIterador = "";
            string lcNumeroAlbaranIterador = "";

            string lcObservacionesIterador = "";
            string lcObservaciones = "";
            string lcClave = "";

            foreach (KeyValuePair<string, string> l in toDicObservaAlbaranesFactura)
            {
                if (string.IsNullOrWhiteSpace(l.Key) == false)
                {
                    // The key is built as "ALBARÁN " (eight characters) plus a two-character
                    // letter and a ten-character number, so the letter sits at positions 8–9 and
                    // the number follows; keys built any other way are read wrongly or throw if
                    // shorter than ten characters.
                    lcLetraAlbaranIterador = l.Key.Substring(8, 2);
                    lcNumeroAlbaranIterador = l.Key.Substring(10);
                    // Blank letter or number would widen the update to other delivery notes, so
                    // such keys are skipped.
                    if (string.IsNullOrWhiteSpace(lcLetraAlbaranIterador) == false && string.IsNullOrWhiteSpace(lcNumeroAlbaranIterador) == false)
                    {
                        DB.SQLExec("update " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " set observacio=" + DB.SQLString(l.Value) +
                        " where empresa=" + DB.SQLString(_Empresa) +
                        " and numero=" + DB.SQLString(lcNumeroAlbaranIterador) +
                        " and letra=" + DB.SQLString(lcLetraAlbaranIterador));
                    }
                }
            }

            lcObservacionesIterador = string.Empty;
            lcObservaciones = string.Empty;

            foreach (obveVanTPV lewDoc in _dicAlbaranes.Values)
            {
                if (string.IsNullOrWhiteSpace(lewDoc._Numero) == false || string.IsNullOrWhiteSpace(lewDoc._Letra) == false)
                {
                    // Same key layout as _DicObservaAlbaranesFactura, so remarks edited by key
                    // land back on the matching in-memory delivery note and are not overwritten by
                    // stale values on a later save.
                    lcClave = "ALBARÁN " + lewDoc._Letra.Trim().PadRight(2, ' ') + lewDoc._Numero.Trim().PadLeft(10, ' ');

                    if (toDicObservaAlbaranesFactura.TryGetValue(lcClave, out lcObservaciones))
                        lewDoc._Cabecera._Observacio = lcObservaciones;
                }
            }
        }

        /// <summary>
        /// Método para hacer búsquedas de documentos obveVan a través de un número y una letra de referencia.
        /// </summary>
        /// <param name="tcLetraReferencia">Letra del documento a buscar.</param>
        /// <param name="tcNumeroReferencia">Número del documento a buscar.</param>
        /// <returns>Devuelve la lista de documentos encontrados con la letra y el número de referencia entrados.</returns>
        public override List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia)
        {
            List<string> llstNumsLetFacturas = new List<string>();
            return _Buscar_Por_Referencia_Extension(tcLetraReferencia, tcNumeroReferencia, llstNumsLetFacturas);
        }

        /// <summary>
        /// Mira si esistis la factura a la taula de CONTABLIDAD
        /// </summary>
        /// <param name="tcEmpresa">codigo de la empresa</param>
        /// <param name="tcNumero">numero de factura</param>
        /// <returns></returns>
        public override bool _Existe(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "")
        {
            if (string.IsNullOrWhiteSpace(tcEjercicio))
                tcEjercicio = "GESTION";

            // Key format must match how invoices are stored in accounting: with series,
            // two-character letter plus eight-character number; without, no letter and a
            // ten-character number, with an "R" in front for corrective invoices. Example: number
            // "5" as corrective gives "        R5".
            if (_ll_FactSer && _ll_SerFact)
            {
                tcLetra = tcLetra.Trim().PadRight(2);
                tcNumero = tcNumero.Trim().PadLeft(8);
            }
            else
            {
                tcLetra = "";
                if (_llFacturaRectificativa)
                    tcNumero = ("R" + tcNumero.Trim()).PadLeft(10);
                else
                    tcNumero = tcNumero.Trim().PadLeft(10);
            }
            string lcMensajeE;
            bool llExiste = CONTABILIDAD._Existe_Factura_Venta(out lcMensajeE, tcEmpresa, tcLetra + tcNumero, tcEjercicio);
            // An error text is only kept when the invoice is found, so a non-empty message alone
            // does not mean the check failed.
            if (llExiste && string.IsNullOrWhiteSpace(lcMensajeE) == false)
            {
                _Mensaje_Error = lcMensajeE;
            }
            return llExiste;
        }

        /// <summary>
        /// Borrar la cabecera de la factura (y de todos los albaranes que la conforman)
        /// </summary>
        /// <returns></returns>
        public override bool _Borrar_Capsalera()
        {       //resta de una unidad el numero y borra los datos de la capsalera y portes de la factura
            // The number is given back first; the delivery note and data are cleared only when
            // that succeeds.
            bool llRet = _Resta_Numero();

            if (llRet)
            {
                string lcClave = _LetraAlb + _NumeroAlb;
                if (_dicAlbaranes.ContainsKey(lcClave))
                    _dicAlbaranes[lcClave]._Delete(); //ACTENCIO - S'ha de borrar l'albaran (cambia estado 'ew')

                _DescargarDatos();
            }
            return llRet;
        }

        /// <summary>
        /// Método que crea el nuevo elemento FRA
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa </param>
        /// <param name="tcSerieFra">serie de la factura </param>
        /// <param name="tcNumeroFra">numero de la factura </param>
        /// <returns>booleano que indica si elemento creado correctamente o no</returns>
        public override bool _New(string tcEmpresa, string tcSerieFra = "", string tcNumeroFra = "")
        {
            FechaDocumentoNuevo();

            //comprueba que no haiga facturas posteriores a la que crearemos
            if (!ExistenFacturasPosteriores(_Cabecera._FechaFac, tcSerieFra))
                return false;

            //obtenemos el número de la factura a crear
            if (!ObtenerNumeroFactura(tcEmpresa, tcSerieFra, ref tcNumeroFra))
                return false;

            _GuidFactura = Guid.NewGuid().ToString().Trim();
            //el tipo de documento
            _Cabecera._Tipo_Doc = 3;
            //la caja
            _Cabecera._Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString();
            //Ejercicio
            _Cabecera._Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            //ponemos el número de factura en la cabecera. Se usará en el momento de guardar la factura directa, 
            //para cuando se actualicen los albaranes actualizen el campo FACTURA de su cabecera
            _Cabecera._Factura = tcNumeroFra;

            _Cabecera._ActivarFacturaDirecta(true);

            string lcNumFra = tcNumeroFra;
            // If the number is already taken the base creation is asked for a blank number so it
            // assigns the next free one instead of colliding.
            if (_Comprovar_Existeix_Numero(_Empresa, lcNumFra, _lcLetraDefectoFraDirecta, "GESTION"))
                lcNumFra = string.Empty;

            // The document type is switched to invoice only while the base record is created and
            // set back to 7 right after; the delivery-note code below depends on the restored
            // value.
            _nTipoDoc = 1; //Tipo Factura -No cuantifica

            //Creamos la factura.
            bool llRetorno = base._New(tcEmpresa, _lcLetraDefectoFraDirecta, lcNumFra);

            //Recoger el número de albarán que se ha creado
            lcNumFra = _Numero.PadLeft(10);

            //Desbloqueamos la factura
            _Bloquear_Documento(false);

            _nTipoDoc = 7;

            //Guardamos los nums de albarán y letra de albarán en variables de campo de la clase
            if (llRetorno)
            {
                cLetraAlb = _lcLetraDefectoFraDirecta;
                // The delivery note gets the number padded left to ten so its key matches the
                // stored format.
                cNumeroAlb = lcNumFra; //Le ponemos delante ceros para que sea válido

                //Creación del albarán                 
                obveVanTPV loAlbaran = new obveVanTPV();
                loAlbaran._Addons.Clear();
                // Stock is not moved again by the delivery note because the direct invoice already
                // accounted for it.
                loAlbaran._lActualizaStock = false; //Añadido para no actualizar el stock, ya que este no se habría actualizado al crear la fact.directa
                loAlbaran._llSinControlStockClonar = true;
                loAlbaran._LoadFacturaVenta = true;

                loAlbaran._Empresa = _Empresa;
                loAlbaran._Numero = _NumeroAlb;
                loAlbaran._Letra = _LetraAlb;
                // Only part of the header is copied into the delivery note; the full-copy flag is
                // restored afterwards so later clones of this note behave normally.
                loAlbaran._Cabecera._lClonarTodasPropCabecera = false;
                loAlbaran._Cabecera._Clonar(_Cabecera);
                loAlbaran._Cabecera._lClonarTodasPropCabecera = true;
                // The delivery note is stored under letter plus number; _Borrar_Capsalera and
                // _Delete look it up with the same key.
                if (_dicAlbaranes.ContainsKey(_LetraAlb + _NumeroAlb) == false)
                {
                    _dicAlbaranes.Add(_LetraAlb + _NumeroAlb, loAlbaran);
                }
                loAlbaran._Bloquear_Documento(true);

                //guardamos la letra y el número de la factura para guardar el registro CA de la cabecera en la función de _Save_Capsalera
                _Letra = tcSerieFra;
                // When invoice series are on, the number passed in carries the two-character
                // series in front, so only the eight characters after it are kept; a value shorter
                // than ten characters throws here.
                _Numero = _ll_FactSer && _ll_SerFact ? tcNumeroFra.Substring(2, 8) : tcNumeroFra;
                // The delivery-note date follows the invoice date so both documents share it.
                if (_Cabecera._Fecha != Convert.ToDateTime(_Cabecera._FechaFac))
                    _Cabecera._Fecha = Convert.ToDateTime(_Cabecera._FechaFac);

                _Save_Capsalera();
                if (_oPie != null)
                {
                    if (_Pie._Portes != null)
                    {
                        _Pie._Portes._DescargarDatos();
                        _Pie._Portes._Empresa = _Empresa;
                        _Pie._Portes._Numero = _Numero;
                        _Pie._Portes._Letra = _Letra;
                        _Pie._Portes._TablaPortes = "portes";
                        _Pie._Portes._Load();
                    }
                }
            }

            // Locks the document under its final invoice letter and number, also when creation
            // failed.
            _Bloquear_Documento(true);

            return llRetorno;
        }

        /// <summary>
        /// Sobreescritura del método de grabar de documento ventas.
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            //Activamos optimización si la linea es de solo lectura.
            ActivaOptimizacionSoloLectura(true);
            if (_Solo_Lectura)
                return true;

            #region Antes de Guardar, Actualizamos albaranes
            //Actualización Albaranes

            //Al darle al boton 'Aceptar' de la factura porque estamos guardando la cabecera solamente cuando la linea es solo lectura y ya estan actualizados los albaranes.
            if (_DocumentoFacturado())
                return true;

            //No guardamos factura hasta que no se haya aceptado
            if (!(!_LinkForm || (_LinkForm && _loEnUso != null && _loEnUso._Editando)))
                return true;

            //Albaranes
            if (SaveAlbaranesFactura() == false)
                return false;
            #endregion

            //Si tenemos todos los datos de facturación electrónica cargados
            if (_oDatosFraElectronicaDoc != null)
            {
                _oDatosFraElectronicaDoc._Save();
            }

            //Guardar la factura
            bool llResultado = true;


            if (!string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                // After unposting, the additional invoice data loses number and account; the
                // copy-load-copy back keeps the edited values while reloading the record links,
                // and the flag is reset so this runs once.
                if (_oDatosAdicionalesFactura != null && string.IsNullOrWhiteSpace(_Asi) && llDescontabilizandoDatosAdi)
                {
                    llDescontabilizandoDatosAdi = false;
                    _DatosAdicionalesFactura._Numero = "";
                    _DatosAdicionalesFactura._Cuenta = "";
                    IDatosAdicionalesFactura loClonarDatosAdi = new DatosAdicionalesFactura();

                    loClonarDatosAdi._Clonar(_DatosAdicionalesFactura);
                    _DatosAdicionalesFactura._Load(this);
                    _DatosAdicionalesFactura._Clonar(loClonarDatosAdi);
                    _DatosAdicionalesFactura._Save();
                }

                // Only a posted invoice has an entry to update with the description for the tax
                // reporting data.
                if (_oAsiento._Numero > 0)
                {
                    _oAsiento._DatosSII._SIIDescOpe = _Cabecera._DescFac.Trim();
                    _oAsiento._Save();
                }

                if (_llCliPort)
                    _Pie._Portes._Recalcular_Portes();
            }


            //Recalcular el importe del documento con la refacturación de los clientes que tienen proveedor
            _Refacturar();


            // Early returns above skip this reset, so the read-only optimisation can stay active
            // after them.
            ActivaOptimizacionSoloLectura(false);
            return llResultado;
        }

        /// <summary>
        /// Heredado de obveVan - Permitir cambio de cliente 
        /// </summary>
        /// <param name="toCliAnterior">Cliente anterior del documento</param>
        /// <param name="toClienteNuevo">Cliente nueva del documento</param>
        /// <param name="tlRiesgo">Parámetro para distinguir el tipo de cliente, True es cliente riesgo, False es cliente</param>
        /// <returns>Puede cambiar, True. No puede cambiar, False</returns>
        public override bool _Permitir_Cambio_Cliente(Cliente toCliAnterior, Cliente toClienteNuevo, bool tlRiesgo = false)
        {
            bool lRetorno = false;
            lRetorno = base._Permitir_Cambio_Cliente(toCliAnterior, toClienteNuevo, tlRiesgo);

            //Si no tiene cliente factura seguimos comprobando y llegamos aquí el método nos retorna True
            if (lRetorno && !string.IsNullOrWhiteSpace(toClienteNuevo._ClienteFactura))
            {
                _MessageBox("No se puede asignar un cliente que tiene configurado un cliente factura.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return lRetorno;
        }

        private bool _Delete_InfoFacturaBd(string tcNumFra, bool tlDescontabilizar = false, bool tlBorrarNivelesAnaliticos = false)
        {
            // A blank invoice number deletes nothing and counts as success.
            if (string.IsNullOrWhiteSpace(tcNumFra))
            {
                return true;
            }

            // Eliminar los registros en la tabla ASIPREV
            if (!Eliminar_Asiento_Previsiones(tcNumFra))
            {
                return false;
            }

            // Eliminar los registros en la tabla ANALITIC
            if (tlBorrarNivelesAnaliticos && !Eliminar_NivelesAnaliticos(tcNumFra))
            {
                _Mensaje_Error = "Error al borrar los niveles analíticos.";
                return false;
            }

            // Eliminar los registros en la tabla FMVTOVEN
            if (!Eliminar_Forma_Pago(tcNumFra))
            {
                _Mensaje_Error = "Error al borrar la forma de pago.";
                return false;
            }

            // Eliminar los registros en la tabla ENTRECTAC
            if (!Eliminar_Entregas_A_Cuenta(tcNumFra))
            {
                _Mensaje_Error = "Error al borrar las entregas a cuenta de cliente.";
                return false;
            }

            // Dejar pendiente la entrega a cuenta generada de la factura
            if (!Dejar_Pendiente_Entrega_A_Cuenta(tcNumFra))
            {
                _Mensaje_Error = "Error al dejar pendiente la entrega a cuenta de cliente que generó la factura.";
                return false;
            }

            //Comprobación de relación de Carpeta Digital            
            if (!tlDescontabilizar && !Eliminar_CCAAFAC(tcNumFra))
            {
                return false;
            }

            // Marks the additional data so the next _Save clears number and account.
            if (_DatosAdicionalesFactura != null)
                llDescontabilizandoDatosAdi = true;
            //Borrar las propiedades adicionales y la info del Logic Manager de la factura
            if (DeletePropiedadesAdicionales(tlDescontabilizar) == false)
            {
                _Mensaje_Error = "Error al borrar las propiedades adicionales de la factura.";
                return false;
            }

            // En caso de que el documento tenga relaciones con módulo 349 o 347 se eliminan estas relaciones. (en el Delete es donde se elimina el documento físico de la base de datos,
            //en el Descontabilizar Documento borramos las relaciones y no el documento en si que es lo que borra el Delete)
            EliminarMod349R(tcNumFra);
            EliminarMod347I(tcNumFra);

            // Eliminar el documento en Sage Network
            if (_lSageNetwork && !_llRepeticionFactura)
            {
                // Without company, number or header identifier there is nothing to cancel on the
                // network, which still counts as success.
                if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(_Numero) || (_Cabecera != null && string.IsNullOrWhiteSpace(_Cabecera._Guid_Id)))
                {
                    return true;
                }

                if (_Documento_Vacio())
                {
                    return true;
                }

                procesoAnulacionFacturaSageNetwork();
            }

            return true;
        }


        /// <summary>
        /// Metodo para borrar la factura (tipo 3)
        /// </summary>
        /// <returns></returns>
        public bool _Delete(bool tlMensaje = true)
        {
            bool llOk = true;
            string lcNumFra = _Letra + _Numero;
            //Comprobamos que una factura de venta se haya enviado a gestión y si Sage50, avisará de que no se puede borrar ningún documento por estar panelizado
            if (_DocumentoFacturado())
                return false;

            // Invoice checks run here only when no message is requested.
            if (!tlMensaje && Comprobaciones_Factura(false, false) == false)
                return false;

            //Borrar factura
            if (_Addons_Delete(TipoExecute.Before) == false)
                return false;

            // Borrar la info relacionada en las tablas de la BD.
            if (_Delete_InfoFacturaBd(lcNumFra, false, true) == false)
            {
                return false;
            }

            // A repeated invoice does not give its number back.
            if (_llRepeticionFactura == false)
                llOk = _Resta_Numero();

            if (llOk)
            {
                //Recalcular_riesgo desde la otra empresa
                _Recalcular_Riesgo("", "", true);
            }
            if (llOk)
            {
                //Eliminar la factura de ejercicio anterior
                DesmarcarFacturaEjercicioAnterior();

                _Addons_Delete(TipoExecute.After);

                #region Borrar dependendiendo si es factura Directa o no

                string lcEmpresa = _Empresa;
                string lcLetraPanelizado = string.Empty;
                string lcNumeroPanelizado = string.Empty;

                bool llCabecera = _Cabecera._FacturaDirecta;

                //Si la factura tiene albaranes, recojo la letra y el número para luego borrar el albarán correspondiente
                //No podemos utilizar la variable _cAlbaranes ya que se vacía al ejecutar _DescargarDatos()
                if (!_Documento_Vacio() && _Lineas.Count > 0)
                {
                    lcLetraPanelizado = _Lineas[0]._Letra;
                    lcNumeroPanelizado = _Lineas[0]._Numero;
                }
                else if (!string.IsNullOrWhiteSpace(_NumeroAlb) && _dicAlbaranes.ContainsKey(_LetraAlb + _NumeroAlb))
                    _dicAlbaranes[_LetraAlb + _NumeroAlb]._Delete(); //ACTENCIO - S'ha de borrar l'albaran (cambia estado 'ew')

                //Log
                _lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, null);
                _DescargarDatos();
                //Borrado del Albarán
                if (!string.IsNullOrWhiteSpace(lcNumeroPanelizado) && (llCabecera || EW_GLOBAL._SaborCallevan == EW_GLOBAL.SaboresCallevan.AsesorContable))
                {
                    using (obveVanTPV lewAlbaran = new obveVanTPV())
                    {
                        lewAlbaran._Load(lcEmpresa, lcNumeroPanelizado, lcLetraPanelizado, "GESTION");
                        lewAlbaran._Delete();
                    }
                }

                #endregion
            }
            else
            {
                _Mensaje_Error = "Error al restar el número de factura.";
            }

            return llOk;
        }

        /// <summary>
        /// Refresca los datos en pantalla a partir de la clave.
        /// </summary>
        public override void _Refresh(bool tlSave = false)
        {
            if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Numero))
            {
                if (tlSave)
                    _Save();

                // Key is copied before clearing because _DescargarDatos empties the fields used to
                // reload.
                string lcEmpresa = _Empresa;
                string lcNumero = _Letra + _Numero;
                _DescargarDatos();
                _Load(lcEmpresa, lcNumero);
            }
        }

        /// <summary>
        /// Limpiar el objeto por dentro de datos
        /// </summary>
        public override void _DescargarDatos()
        {
            //Log
            if (_dicGetPropiedadesInicio != null && !_lLog.HasValue)
            {
                _lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, string.IsNullOrWhiteSpace(_Numero) ? null : _GetPropiedades());
            }

            //variables 
            cLetraAlb = string.Empty;
            cNumeroAlb = string.Empty;
            _nTotalFactura = 0;
            _nTotalFacturaDivisaBase = 0;

            if (_dicAlbaranes != null)
            {
                // Every delivery note is unlocked before being disposed so no lock outlives the
                // object.
                foreach (obveVanTPV loAlbaran in _dicAlbaranes.Values)
                {
                    loAlbaran._Bloquear_Documento(false);
                }
                foreach (string key in _dicAlbaranes.Keys)
                {
                    _dicAlbaranes[key].Dispose(); //Importante!! DESTRUCTOR del objeto para que no se queden instancias!!! SI SE BORRA O NO!!!!
                }

                _dicAlbaranes.Clear();
            }

            llDescontabilizandoDatosAdi = false;
            lLoadFactura = true;
            lstAlbaranesActualiza.Clear();

            //Objetos
            _oCentrosAdministrativos = null;
            _oFacturaPlanes = null;
            _cGuidFactura = string.Empty;

            // The base clear runs after local state is reset; the entry object is cleared and
            // dropped afterwards.
            base._DescargarDatos();
            if (_loAsiento != null)
            {
                _loAsiento._DescargarDatos();
                _loAsiento = null;
            }
        }

        /// <summary>
        /// Si se pasa True, la optimización para las líneas de solo lectura queda activada, si se pasa False queda desactivada.
        /// </summary>
        /// <param name="tlActivar">Nos indica si queremos activar la optimización, además de guardar si esta está activada.</param>
        public void _ActivaOptimizacionSoloLectura(bool tlActivar)
        {
            ActivaOptimizacionSoloLectura(tlActivar);
        }

        /// <summary>
        /// Método para obtener los albaranes correspondientes a la factura cargada.
        /// </summary>
        /// <param name="tcEjercicio">Nombre de la BD del ejercicio a buscar (GESTION, GESTION+AÑO).</param>
        /// <param name="tlAgrupado">Nos indica si queremos que agrupe los resultados (Valor Predeterminado = False).</param>
        /// <returns>DataTable con los registros de los albaranes.</returns>
        public DataTable _Albaranes_Factura(string tcEjercicio, bool tlAgrupado = false, bool tlLeftJoin = false)
        {
            return _AlbaranesFactura(_Empresa, _Letra + _Numero, _lcAny, tlAgrupado, tcEjercicio, tlLeftJoin);
        }

        /// <summary>
        /// Método para obtener los albaranes correspondientes a la factura cargada.
        /// </summary>
        /// <param name="tlAgrupado">Nos indica si queremos que agrupe los resultados (Valor Predeterminado = False).</param>
        /// <returns>DataTable con los registros de los albaranes.</returns>
        public DataTable _Albaranes_Factura(bool tlAgrupado = false)
        {
            return _AlbaranesFactura(_Empresa, _Letra + _Numero, _lcAny, tlAgrupado, "GESTION", false);
        }

        /// <summary>
        /// Método virtual para obtener los albaranes correspondientes a la factura cargada.
        /// Permite sobreescribir.
        /// </summary>
        /// <remarks>
        /// Método virtual para permitir sobreescribir.
        /// <example>
        /// Ejemplo de llamada al método.
        /// <code>
        /// DataTable ldt = this._Albaranes_Factura();
        /// </code>
        /// </example>
        /// </remarks>
        /// <param name="tcEmpresa">Código de la empresa de carga (la de la factura).</param>
        /// <param name="tcFactura">Código de la factura a cargar.</param>
        /// <param name="tcEjercicio">Nombre de la BD del ejercicio a buscar (GESTION, GESTION+AÑO).</param>
        /// <param name="tlAgrupado">Nos indica si queremos que agrupe los resultados (Valor Predeterminado = False).</param>
        /// <returns>DataTable con los registros de los albaranes.</returns>
        protected virtual DataTable _AlbaranesFactura(string tcEmpresa, string tcFactura, string tcAny, bool tlAgrupado = false, string tcEjercicio = "GESTION", bool tlLeftJoin = false)
        {
            return _Albaranes_Factura(tcEmpresa, tcFactura, tcAny, tlAgrupado, tcEjercicio, tlLeftJoin);
        }
        #endregion
    }
}
