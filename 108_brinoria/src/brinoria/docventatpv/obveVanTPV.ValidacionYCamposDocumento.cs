/*
 * Part of the TPV sales document class that checks and updates ticket state against the c_albven
 * tables. _Validar_Fecha keeps a ticket's date between the dates of its neighbouring tickets in
 * number order. Depending on the mode, it corrects the date itself, asks the user, or leaves a
 * message in _Mensaje_Error when no form is linked. The pre-delete check runs the user control,
 * invoice, cash-count and date checks in sequence, and only then defers to the base class. The
 * other methods write invoice, bank/mandate and delivery data, either through direct UPDATE
 * statements or by changing the loaded lines and calling _Save.
 */
using brinoria.@global;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Objeto de documento para TPV
    /// </summary>
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {

        #region Métodos

        /// <summary>
        /// Valida que la fecha del documento quede insertada en la correlación directa del ticket. Compara con el documento anterior al que se está tratando
        /// </summary>
        /// <param name="tnTipo">Indica sobre que formulario se llama al método. Impresión(0)-Creación(1)-Modificación(2)-Borrar(3)</param>
        /// <param name="tlPrensentarAviso">Indica si queremos que se muestre el aviso al usuario</param>
        /// <returns>Indica si se debe continuar el proceso en el formulario.</returns>
        public bool _Validar_Fecha(int tnTipo = 1, bool tlPrensentarAviso = true)
        {
            // Only a No answer to the Yes/No question below sets this to false; every other path
            // returns true, including the one that stores text in _Mensaje_Error.
            bool llReturn = true;
            // Only type 1 tickets with no invoice number are checked; any other document returns
            // true with nothing changed.
            if (_Cabecera._Tipo_Doc == 1 && string.IsNullOrWhiteSpace(_Cabecera._Factura))
            {
                // ldFecha ends up as the corrected date; it stays equal to the header date when
                // that date already lies inside the allowed range.
                DateTime ldFecha = _Cabecera._Fecha;
                // Numbers ending in TB skip the whole check and return true.
                if (!_Numero.EndsWith("TB"))
                {
                    DataTable dt = new DataTable();
                    DataTable dtComprobar = new DataTable();
                    string lcSQL = string.Empty;
                    string lcMensajeAux = string.Empty;
                    string lcNumeroMaxMinAux = string.Empty;
                    string lcNumeroDocumento = string.Empty;
                    // ldFechaNueva becomes the lower bound (the previous ticket's date) and
                    // ldFechaCorresponde the upper bound (the next ticket's date); both start at
                    // the header date, so a missing neighbour leaves that bound on the ticket
                    // itself.
                    DateTime ldFechaCorresponde = _Cabecera._Fecha;
                    DateTime ldFechaNueva = _Cabecera._Fecha;

                    // Next ticket: the lowest number above this one with the same company and
                    // letter, limited to TPV rows of this ejercicio with tipo_doc 1.
                    lcSQL = "SELECT TOP 1 c.numero,c.fecha "
                                + "FROM " + DB.SQLDatabase("C_ALBVEN") + " c "
                                + "INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct " +
                                "ON c.empresa = ct.empresa AND c.numero = ct.numero AND c.letra = ct.letra AND ct.ejercicio = " + DB.SQLString(_lc_Any, 15) + " " +
                                "WHERE c.empresa = " + DB.SQLString(_Empresa) + " " +
                                "AND c.numero > " + DB.SQLString(_Numero) + " " +
                                "AND c.letra = " + DB.SQLString(_Letra) + "" +
                                "AND ct.tipo_doc = 1" +
                                "ORDER BY c.numero";
                    // The current number and the query text are attached to the table as extended
                    // properties before it is filled.
                    dtComprobar.ExtendedProperties.Add("VALIDA_FECHA", _Numero);
                    dtComprobar.ExtendedProperties.Add("SQL_VALIDA_FECHA", lcSQL);
                    DB.SQLExec(lcSQL, ref dtComprobar);

                    // On delete (type 3) there is no date comparison; the user only gets a notice
                    // when higher-numbered tickets exist, because removing this one leaves a gap
                    // in the sequence, and the method returns true without using
                    // tlPrensentarAviso.
                    if (tnTipo == 3)
                    {
                        if (dtComprobar != null && dtComprobar.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(dtComprobar.Rows[0]["numero"])))
                        {
                            _MessageBox($@"Existen tickets con numeración superior al que se está borrando.{Environment.NewLine}Posteriormente será necesario crear un nuevo ticket con el número actual para mantener la correlación de números de ticket que se infringirá al borrar el ticket.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                        return true;
                    }

                    // Previous ticket: the highest number below this one, using the same filters
                    // as the next-ticket query.
                    lcSQL = "SELECT TOP 1 c.numero, c.fecha "
                                + "FROM " + DB.SQLDatabase("C_ALBVEN") + " c "
                                + "INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " ct " +
                                "ON c.empresa = ct.empresa AND c.numero = ct.numero AND c.letra = ct.letra AND ct.ejercicio = " + DB.SQLString(_lc_Any, 15) + " " +
                                "WHERE c.empresa = " + DB.SQLString(_Empresa) + " " +
                                "AND c.numero < " + DB.SQLString(_Numero) + " " +
                                "AND c.letra = " + DB.SQLString(_Letra) + "" +
                                "AND ct.tipo_doc = 1" +
                                "ORDER BY c.numero DESC";
                    DB.SQLExec(lcSQL, ref dt);

                    // A previous ticket supplies the lower bound and its number for the message;
                    // with none, the lower bound stays at the ticket's own date, so the lower
                    // clamp below can never fire.
                    if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0]["fecha"])))
                    {
                        ldFechaNueva = Convert.ToDateTime(dt.Rows[0]["fecha"]);
                        lcNumeroMaxMinAux = Convert.ToString(dt.Rows[0]["numero"]).Trim();
                    }
                    else
                    {
                        // Si es el primero la fecha debe ser posterior o igual
                        ldFechaNueva = ldFechaCorresponde;
                    }

                    // Upper bound: the next ticket's date if one exists; otherwise the later of
                    // the ticket's own date and the lower bound, so the last ticket may keep any
                    // date not earlier than its predecessor's.
                    if (dtComprobar != null && dtComprobar.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(dtComprobar.Rows[0]["fecha"])))
                    {
                        ldFechaCorresponde = Convert.ToDateTime(dtComprobar.Rows[0]["fecha"]);
                        lcNumeroDocumento = Convert.ToString(dtComprobar.Rows[0]["numero"]).Trim();
                    }
                    else if (ldFechaCorresponde > ldFechaNueva)
                    {
                        ldFechaCorresponde = ldFechaCorresponde;
                    }
                    else
                    {
                        ldFechaCorresponde = ldFechaNueva;
                    }

                    // Both tables are released here; from this point only the extracted dates and
                    // numbers are used.
                    FUNCTIONS._DisposeDatatable(ref dt);
                    FUNCTIONS._DisposeDatatable(ref dtComprobar);

                    // Clamp into the range between the bounds. Example: previous ticket dated day
                    // 10, next ticket day 12; a date of day 8 becomes day 10, day 15 becomes day
                    // 12, and day 11 is left unchanged.
                    if (_Cabecera._Fecha < ldFechaNueva)
                    {
                        ldFecha = ldFechaNueva;
                    }
                    else if (_Cabecera._Fecha > ldFechaCorresponde)
                    {
                        ldFecha = ldFechaCorresponde;
                    }

                    if (_Cabecera._Fecha != ldFecha)
                    {
                        // Si es controlado se hará un MessageBox para controlar la asignación de fechas.
                        var lnTipoControlado = tnTipo == 2 ? true : false;
                        // Modification mode (tnTipo 2) writes the corrected date into the header
                        // directly instead of only warning the user.
                        if ((lnTipoControlado || (_LinkForm && this._oForm.Controls.Find("ewDateDocVenta", true) == null)))
                        {
                            _Cabecera._Fecha = ldFecha;

                            if (_LinkForm)
                            {
                                // The date control on the linked form is refreshed so the screen
                                // shows the new header date; the notice is only shown when that
                                // control is found and tlPrensentarAviso is set.
                                Control[] laControles = this._oForm.Controls.Find("ewDateDocVenta", true);
                                if (laControles.Length > 0)
                                {
                                    ewDateDoc loDate = (ewDateDoc)laControles[0];
                                    loDate._Refresh();

                                    if (tlPrensentarAviso)
                                    {
                                        _MessageBox("Se ha asignado automáticamente la fecha del ticket " + ldFecha.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + Environment.NewLine + "Debe existir una correlación directa entre el número de ticket y la fecha del ticket", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }
                        }
                        else if (tlPrensentarAviso)
                        {
                            // When the previous ticket is dated after the next one, the neighbours
                            // themselves are out of order, so the message names both tickets
                            // instead of proposing a range.
                            if (ldFechaNueva > ldFechaCorresponde)
                            {
                                lcMensajeAux = "El ticket " + lcNumeroMaxMinAux + " con fecha " + ldFechaNueva.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + " es superior a la fecha del ticket " + lcNumeroDocumento + " con fecha " + ldFechaCorresponde.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + ". " + Environment.NewLine +
                                                   "Revise los tickets especificados ya que debe existir una correlación directa entre el número de ticket y la fecha del ticket.";

                                // Without a linked form the text goes to _Mensaje_Error and
                                // nothing is shown.
                                if (_LinkForm)
                                {
                                    _MessageBox(lcMensajeAux, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                                }
                                else
                                {
                                    _Mensaje_Error = lcMensajeAux;
                                }
                            }
                            else
                            {
                                // Equal bounds ask for that exact date; otherwise the message
                                // gives the range from the previous ticket's date to the next
                                // ticket's date.
                                lcMensajeAux = ldFechaNueva == ldFechaCorresponde ? "ser igual a " + ldFechaNueva.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + "." : "estar comprendida entre las fechas " + ldFechaNueva.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + " y " + ldFechaCorresponde.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate) + ".";
                                lcMensajeAux = "La fecha del ticket debe " + lcMensajeAux + Environment.NewLine +
                                               "Debe existir una correlación directa entre el número de ticket y la fecha del ticket." + Environment.NewLine +
                                               "¿Desea continuar?";

                                // With a form, answering No returns false so the caller stops;
                                // without one the message is stored and true is returned.
                                if (_LinkForm)
                                {
                                    llReturn = _MessageBox(lcMensajeAux, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
                                }
                                else
                                {
                                    _Mensaje_Error = lcMensajeAux;
                                }
                            }
                        }
                    }
                }
            }

            return llReturn;
        }

        /// <summary>
        /// Comprobaciones iniciales al delete de documentos.
        /// </summary>
        /// <param name="tlPreguntaBorrar"></param>
        /// <returns></returns>
        public override bool _Comprobaciones_Antes_Delete_Documento(bool tlPreguntaBorrar = true)
        {
            var llres = true;

            // The user control check with code 0040 is decided first; when it fails, none of the
            // later checks or messages run.
            llres = _Control_Usuario("0040");

            if (llres)
            {
                // El documento está facturado?
                if (!string.IsNullOrWhiteSpace(_Cabecera._Factura) || _Cabecera._Factura.Length > 0 && _Cabecera._Factura.Substring(0, 1) == "T")
                {
                    // A document with an invoice value cannot be deleted, and the message depends
                    // on tipo_doc; values other than 1, 2 and 3 pass this check unchanged.
                    switch (_Cabecera._Tipo_Doc)
                    {
                        case 1:
                            // For tickets, a TFAC invoice blocks deletion; otherwise an empty _Asi
                            // is reported as collected and a filled one as invoiced. All three
                            // paths set the result to false.
                            if (_Cabecera._EsDocumentoTFAC)
                            {
                                _MessageBox("Se ha creado una factura con este ticket." + Environment.NewLine + Environment.NewLine + "Imposible borrar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else if (string.IsNullOrWhiteSpace(_Asi))
                            {
                                _MessageBox("El documento está cobrado. Se debe borrar el cobro antes de continuar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else
                            {
                                _MessageBox("El documento está facturado.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            llres = false;
                            break;
                        // Types 2 and 3 require deleting the invoice first; tipo_doc 3 is the
                        // value written by _Actualizar_Campo_Factura.
                        case 2:
                        case 3:
                            _MessageBox("El documento está facturado, se debe borrar primero la factura.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            llres = false;
                            break;
                    }
                }

                if (llres)
                {
                    // Arqueo de caja?
                    if (_Cabecera._Arqueo > 0)
                    {
                        // Any positive _Arqueo means the ticket is part of a cash count, which
                        // blocks deletion.
                        _MessageBox("El documento está incluido en un arqueo de caja." + Environment.NewLine + "No se puede modificar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llres = false;
                    }
                }

                // Mostrar aviso de que los tickets en el que quieres hacer el recovery no estan en el mismo orden ascendente que en la base de datos
                if (llres)
                {
                    // Non-empty type 1 tickets get the delete-mode date check, which only warns
                    // about higher-numbered tickets; its result is not used, because in that mode
                    // it returns true.
                    if (_Cabecera._Tipo_Doc == 1 && !this._Documento_Vacio())
                    {
                        _Validar_Fecha(3, _LinkForm);
                    }
                }
            }

            // The base-class check runs only when every local check passed, because &&
            // short-circuits; its result then decides the outcome.
            return llres && base._Comprobaciones_Antes_Delete_Documento(tlPreguntaBorrar);
        }

        /// <summary>
        /// Marca como invitación todas las líneas del documento o la línea indicada
        /// </summary>
        /// <param name="tlTodo">Indica si se invitan todas las líneas</param>
        /// <param name="tiLineaSeleccionada">Línea a invitar cuando no se invitan todas</param>
        public void _Invitacion(bool tlTodo, int tiLineaSeleccionada = 0)
        {
            // Each matching line gets all four price fields zeroed and is flagged as an invitation
            // rather than consumption. With tlTodo false, only lines whose _Linea equals
            // tiLineaSeleccionada change, and a number that matches no line changes nothing.
            foreach (obveVanLinTPV loLinea in _lisLineas)
            {
                if (tlTodo || loLinea._Linea == tiLineaSeleccionada)
                {
                    loLinea._Precio = 0m;
                    loLinea._PrecioIva = 0m;
                    loLinea._PrecioDivisa = 0m;
                    loLinea._PrecioDivisaIva = 0m;
                    loLinea._Invita = true;
                    loLinea._Consumo = false;
                }
            }

            // _Save runs once after the loop, even when no line matched.
            _Save();
        }

        #region Elementos documento

        /// <summary>
        /// Establece el campo en el que ha sido facturado el documento
        /// </summary>
        /// <param name="tcFactura">Factura</param>
        /// <param name="tdFechaFactura">Fecha factura</param>
        /// <param name="tcAsi">Asiento</param>
        /// <param name="tcCliFinal">Cliente final</param>
        /// <param name="tlFacturaTickets">Factura tickets</param>
        /// <returns></returns>
        public bool _Actualizar_Campo_Factura(string tcFactura, DateTime tdFechaFactura, string tcAsi, string tcCliFinal, bool tlFacturaTickets = false)
        {
            // Writes the invoice number, invoice date, asi and final client into the gestion
            // header row keyed by company, number and letter; the loaded _Cabecera is not updated
            // here.
            bool llResult = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "c_albven") +
                                        " set factura = " + DB.SQLString(tcFactura) +
                                        ",  fecha_fac = " + DB.SQLString(tdFechaFactura) +
                                        ",  asi = " + DB.SQLString(tcAsi) +
                                        ",  clifinal = " + DB.SQLString(tcCliFinal) +
                                        ",  modified = " + DB.SQLString(DateTime.Now) +
                                        "  where empresa = " + DB.SQLString(_Empresa) +
                                        " and numero = " + DB.SQLString(_Numero) +
                                        " and letra = " + DB.SQLString(_Letra));

            // Unless tlFacturaTickets is set, the TPV row for this ejercicio is moved to tipo_doc
            // 3, which the delete check treats as invoiced. This second update only runs when the
            // first one succeeded.
            if (llResult && !tlFacturaTickets)
            {
                llResult = DB.SQLExec(" update " + DB.SQLDatabase("tpv", "c_albven") +
                                        " set tipo_doc=3, MODIFIED = " + DB.SQLString(DateTime.Now) +
                                        "  where ejercicio = " + DB.SQLString(_lcAny) +
                                        " and empresa=" + DB.SQLString(_Empresa) +
                                        " and numero=" + DB.SQLString(_Numero) +
                                        " and letra=" + DB.SQLString(_Letra));
            }

            return llResult;
        }

        /// <summary>
        /// Establece el campo de mandato en nuestro documento.
        /// </summary>
        /// <param name="tnBancCli">Banco cliente</param>
        /// <param name="tcMandato">Mandato</param>

        public bool _Actualizar_Campo_BanCli(int tnBancCli, string tcMandato)
        {
            bool llResult;

            // Stores the client bank and the mandate in the gestion header row, together with a
            // new modified timestamp.
            llResult = DB.SQLExec(" update " + DB.SQLDatabase("gestion", "c_albven") +
                                        " set banc_cli = " + DB.SQLString(tnBancCli) + "," +
                                        " mandato = " + DB.SQLString(tcMandato) + ", " +
                                        " MODIFIED = " + DB.SQLString(DateTime.Now) +
                                        " where empresa = " + DB.SQLString(_Empresa) +
                                        " and numero = " + DB.SQLString(_Numero) +
                                        " and letra = " + DB.SQLString(_Letra));

            // The in-memory header is updated whatever the UPDATE returned, so it can differ from
            // the database when the write fails.
            _Cabecera._Banc_Cli = tnBancCli;
            _Cabecera._Mandato = tcMandato;

            return llResult;
        }

        /// <summary>
        /// Método que se encarga de actualizar el estado de material entregado de las líneas
        /// </summary>
        public bool _Actualizar_Entrega_Material()
        {
            bool llResult = true;
            // The current _Solo_Lectura_disabled value is saved, and the flag is set to true for
            // the loop and the save, then restored at the end.
            bool llSoloLectura = _Solo_Lectura_disabled;
            _Solo_Lectura_disabled = true;

            foreach (obveVanLinTPV loLinea in _lisLineas)
            {
                // After the first line whose update returns false, the remaining lines are left
                // untouched and the method returns false.
                if (llResult)
                {
                    // Each line is reset to not delivered before its own
                    // _Actualizar_Entrega_Material is called.
                    loLinea._Entregado = false;
                    llResult = loLinea._Actualizar_Entrega_Material();
                }
            }

            // _Save runs even when a line failed, so the lines already processed are saved.
            _Save();

            _Solo_Lectura_disabled = llSoloLectura;

            return llResult;
        }


        #endregion Elementos documento

        #endregion Métodos

    }
}
