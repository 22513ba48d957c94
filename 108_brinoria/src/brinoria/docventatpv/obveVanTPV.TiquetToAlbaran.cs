/*
 * Converts a point-of-sale ticket into a delivery note and leaves the ticket as an empty cancelled
 * record. It saves and unparks the ticket, reserves a new document number, and clones the ticket
 * into a second object that becomes the delivery note. Series, lots, instalments, payments on
 * account and till payment rows are then moved from the ticket's key to the new key. The ticket's
 * lines are replaced by one text line that points to the new number, and its totals are set to
 * zero. Add-on hooks run before and after the move, and this object is finally reloaded as the new
 * document.
 */
using System.Net.NetworkInformation;
using brinoria.functions;
using brinoria.db;
using static brinoria.docsven.Docsven;
using System.Windows.Forms;
using brinoria.@global;
using System;
using brinoria.contabilidad;
using System.Data;
using System.Linq;
using brinoria.serie;
using brinoria.interficies;
using brinoria.ewbase;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System.Net.NetworkInformation;
using CallaBex.ERP.SEPA;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<
                                                              obveVanCabTPV,
                                                              obveVanLinTPV,
                                                              obveVanPieTPV
                                                            >,
                                                            IDocumentoImprimible,
                                                            ISageReportsFilterProvider,
                                                            ISageReportsDataProvider,
                                                            IDocumentoImprimibleVFP,
                                                            IMarcaImpreso,
                                                            IDocumentoMarcas
    {
        /// <summary>
        /// Returns true only after the whole conversion. tnTipoDoc becomes the new header's
        /// document type. tlTraspasarSiCobrado skips the already-invoiced check. Each failure shows
        /// a message and returns false at that point, and nothing in this method reverses the steps
        /// already done. A non-blank tcNewCliente re-points accounting entries, supplies the client
        /// for new entries and changes the loaded document's client at the end.
        /// </summary>
        public bool _Tiquet_to_albaran(int tnTipoDoc, bool tlNoAskChangeClient, bool tlNoAskDataOfCountedClient, bool tlTraspasarSiCobrado = false, string tcNewCliente = "")
        {
            // Key of the new document. It is copied out right after _New so it stays available
            // once loDocNuevo is released and the clone's own key is rewritten.
            var lcEmpresa = "";
            var lcNumero = "";
            var lcLetra = "";
            // ldtEntregas holds the till rows of type 1 still under the ticket's key. ldt holds
            // the next free ENTREGAS line number. Both are disposed at the end of the success
            // path.
            DataTable ldtEntregas;
            System.Data.DataTable ldt;
            dynamic loLinea = null;

            // A ticket with a non-blank _Factura that is also facturable is refused. Further down,
            // this method sets exactly that state ("ALBARAN", true), so converting the same ticket
            // again fails unless tlTraspasarSiCobrado is passed.
            if (!tlTraspasarSiCobrado && !String.IsNullOrWhiteSpace(_Cabecera._Factura) && _Cabecera._Facturable)
            {
                _MessageBox("No se ha podido traspasar porque está cobrado.",
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Asterisk,
                                      MessageBoxDefaultButton.Button1);

                return false;
            }

            //Actualizar Lineas y Cabecera
            _Save ();

            //Desaparcar ticket
            DesaparcarTicket();

            //Crear nuevo documento y clonar campos del objeto ticket en nuevo documento.
            obveVanTPV loDocNuevo = new obveVanTPV(_oForm);
            // The new object is marked as type 2 before _New assigns its number, using the
            // ticket's company and letter.
            loDocNuevo._Cabecera._Tipo_Doc = 2;
            if (!loDocNuevo._New(_Empresa,_Letra,""))
            {
                _MessageBox("No ha sido posible obtener número.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // _New fills company, number and letter. They are captured here because every later
            // query addresses the new document through these three values.
            lcEmpresa = loDocNuevo._Empresa;
            lcNumero = loDocNuevo._Numero;
            lcLetra = loDocNuevo._Letra;

            // Declared dynamic, so the member accesses on it below are resolved at run time.
            dynamic loTicketAntiguo = new obveVanTPV();

            _Clonar(loDocNuevo, ref loTicketAntiguo);

            // Clonar Lineas
            foreach (obveVanLinTPV tpvLin in _Lineas)
            {
                // The clone's lines are addressed by the position of each ticket line. This relies
                // on _Clonar leaving loTicketAntiguo with at least as many lines as _Lineas.
                int tnLinea = _Lineas.IndexOf(tpvLin);
                
                //Clonar linea
                loTicketAntiguo._Lineas[tnLinea]._Linea = tpvLin._Linea;


                // Campos que no se clonan automaticamente
                // Cajas
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nCajas)._OldVal =
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nCajas)._NewVal = tpvLin._Cajas;

                // Unidades
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nUnidades)._OldVal =
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nUnidades)._NewVal = tpvLin._Unidades;

                // Peso
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nPeso)._OldVal =
                ((ewCampo)loTicketAntiguo._Lineas[tnLinea]._nPeso)._NewVal = tpvLin._Peso;



            }

            //Eliminar la instancia del objeto clonado para liberar memoria
            loDocNuevo = null;
            //Clonar Propiedades
            this.TicketToDocumentoCamposNavegacion((obveVanTPV)loTicketAntiguo);

            // The before-hook can cancel the conversion. By this point the ticket has already been
            // saved and unparked, and the new number has been taken.
            if (!_Addons_Tiquet_to_albaran(TipoExecute.Before, this, loTicketAntiguo))
                return false;

            if(_Contiene_Series())
            {
                // Serial numbers are moved to the new company, number and letter before the
                // ticket's lines are deleted further down.
                ExtensionesSerie.__Cambio_Series_Documento_Venta(this, lcEmpresa, lcNumero, lcLetra);
            }

            //Actualizar lotes si está activo el módulo de lotes
            if  (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
            {
                // Lot rows keyed by the ticket's company, number and letter get the new number and
                // letter. The company in the WHERE clause is the ticket's own.
                if (_Contiene_Lotes())
                {
                    bool tln = DB.SQLExec("UPDATE " +
                                            DB.SQLDatabase("LOTES", "LTALBVE") +
                                            " SET numero = " + DB.SQLString(lcNumero, 0, ' ', false) +
                                            ", letra = " + DB.SQLString(lcLetra, 0, ' ', false) +
                                            ", MODIFIED = " + DB.SQLString((DateTime.Now), 0, ' ', false) +
                                            "  WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                                              " AND numero = " + DB.SQLString(_Numero, 0, ' ', false) +
                                              " AND letra = " + DB.SQLString(_Letra, 0, ' ', false)
                                         );
                    if (tln == false)
                    {
                        _MessageBox("No se han podido actualizar los lotes.",
                                                                         MessageBoxButtons.OK,
                                                                         MessageBoxIcon.Asterisk,
                                                                         MessageBoxDefaultButton.Button1);
                        return false;
                    }

                }
            }

            // The clone's instalments are deleted using the number and letter it holds now, before
            // its key is reassigned below. They are then rebuilt from its client and payment
            // method.
            loTicketAntiguo._Cabecera._Borrar_Giros(loTicketAntiguo._Numero, loTicketAntiguo._Letra);
            loTicketAntiguo._Cabecera._Albaran_Giros(loTicketAntiguo._Cabecera._Cliente, loTicketAntiguo._Cabecera._FormaPago);

            // The wl_mcampos2 setting gates both this weight/litres copy and the copy of
            // additional fields after the clone is saved.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                // copiar Peso y Litros
                loTicketAntiguo._Cabecera._Peso = _Cabecera._Peso;
                loTicketAntiguo._Cabecera._Litros = _Cabecera._Litros;
            }

            // These flags let the ticket's lines be deleted and bypass served-quantity handling
            // while they are deleted. Both delete flags are reset right after the loop.
            _Solo_Lectura_disabled = true;
            _lPermitirBorrarDocumento = true;
            _lSaltarGestionServidas = true;
            
            // The till-count value is held at 0 while the lines are deleted and restored
            // afterwards.
            int tArqueo = _Cabecera._Arqueo;
            _Cabecera._Arqueo = 0;
            
            //Eliminar Lineas para volver a insertar las líneas vinculadas a nuevo documento.
            for (int i = _Lineas.Count - 1; i >= 0; i--)
            {
                // The loop walks from the last index down, so each removal does not shift the
                // positions of lines not yet visited.
                _Lineas[i]._Delete(false, false, false);
            }

            _Cabecera._Arqueo = tArqueo;
            
            _lPermitirBorrarDocumento = false;
            _lSaltarGestionServidas = false;

            // The cancellation text comes from the TICKALB column of the company's TPV
            // configuration. A blank value falls back to the default text.
            string tcTextoTicket = DB.SQLValor("CONFTPV", "EMPRESA", _Empresa, "TICKALB", "TPV").ToString().Trim();
            if (string.IsNullOrWhiteSpace(tcTextoTicket))
            {
                tcTextoTicket = "ANULADO TICKET POR ALBARÁN";
            }

            // With letter "A" and number "123" the text becomes "ANULADO TICKET POR ALBARÁN
            // A-123". With a blank letter the dash is omitted, giving "... 123".
            tcTextoTicket += " " + lcLetra.Trim() + (!String.IsNullOrWhiteSpace(lcLetra) ? "-" : "") + lcNumero.Trim();
            // The ticket's only remaining line carries the cancellation text.
            loLinea = _AddLinea(-1);
            loLinea._Definicion = tcTextoTicket;

            //Crear unica linea e insertar texto de conversion de tique a albaran
            _Cabecera._Factura = "ALBARAN";
            _Cabecera._Facturable = true;

            // The ticket's amounts, cost, prompt-payment discount, weight, litres and points are
            // set to zero, because its content now belongs to the delivery note. It is saved while
            // read-only is disabled.
            _Cabecera._Importe = 0;
            _Cabecera._ImpDivisa = 0;
            _Cabecera._Coste = 0;
            _Pie._DtoPP = 0;
            _Cabecera._Peso = 0;
            _Cabecera._Litros = 0;
            _Cabecera._Puntos = 0;
            _Cabecera._Cot_punt = 0;
            _Save();

            _Solo_Lectura_disabled = false;

            //Replicar  Datos
            loTicketAntiguo._Empresa = lcEmpresa;
            loTicketAntiguo._Numero = lcNumero;
            loTicketAntiguo._Letra = lcLetra;

            loTicketAntiguo._Cabecera._Factura = "";
            loTicketAntiguo._Cabecera._Tipo_Doc = tnTipoDoc;
            loTicketAntiguo._TipoDoc = 1;
            loTicketAntiguo._Cabecera._Ejercicio = _lc_Any;
            loTicketAntiguo._Cabecera._Tarifa = _Cabecera._Tarifa;

            // The clone is locked only around its save. The save result gates the additional-field
            // copy and is reused later for the client prompt.
            loTicketAntiguo._Bloquear_Documento(true);
            bool lbTmp = loTicketAntiguo._Save();
            loTicketAntiguo._Bloquear_Documento(false);

            if (lbTmp && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
            {
                loTicketAntiguo._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
                loTicketAntiguo._InfoAdicional._CopyInfo(_InfoAdicional);

                loTicketAntiguo._ListCamposAdicionales._Save();
                loTicketAntiguo._InfoAdicional._Save();
            }

            //Actualizar Datos
            if (!DB.SQLExec("UPDATE " +
                                DB.SQLDatabase("ENTREGAS")
                                + " SET albaran = " + DB.SQLString(lcNumero, 0, ' ', false)
                                + ", letra = " + DB.SQLString(lcLetra, 0, ' ', false)
                                + ", MODIFIED = " + DB.SQLString((DateTime.Now), 0, ' ', false)
                                + " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false)
                                   + " AND albaran = " + DB.SQLString(_Numero, 0, ' ', false)
                                   + " AND letra = " + DB.SQLString(_Letra, 0, ' ', false),
                                out int tnCobros)
                )
            {
                _MessageBox("No se han podido actualizar las entregas a cuenta.",
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Asterisk,
                                                                       MessageBoxDefaultButton.Button1);
                return false;
            }


            if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") + " SET "
                                                                     + " numero = " + DB.SQLString(lcNumero, 0, ' ', false)
                                                                     + ", letra = " + DB.SQLString(lcLetra, 0, ' ', false)
                                                                     + ", linea = linea + 100"
                                                                     + ", MODIFIED = " + DB.SQLString((DateTime.Now), 0, ' ', false)
                                                                     + " WHERE ejercicio = " + DB.SQLString(_lc_Any, 15, ' ', false)
                                                                     + " AND empresa = " + DB.SQLString(_Empresa, 0, ' ', false)
                                                                     + " AND numero = " + DB.SQLString(_Numero + "".PadRight(10), 0, ' ', false)
                                                                     + " AND letra = " + DB.SQLString(_Letra, 0, ' ', false)
                                                                     + " AND tipo = " + DB.SQLString(2, 0, ' ', false)
                                                                    )
                )
            {
                _MessageBox("No se han podido actualizar los cobros.",
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Asterisk,
                                                                       MessageBoxDefaultButton.Button1);
                return false;
            }
            
            //Actualizar Entregas a Cuenta y Asientos
            if (tnCobros > 0 && !String.IsNullOrWhiteSpace(tcNewCliente))
            {
                System.Data.DataTable ldtEntregasCambiarCliente = new System.Data.DataTable();
                // Selecionar ASIS de Entreags del ticket
                if (DB.SQLExec("SELECT asi FROM " + DB.SQLDatabase("ENTREGAS") +
                            " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                            " AND albaran = " + DB.SQLString(lcNumero, 0, ' ', false) +
                            " AND letra = " + DB.SQLString(lcLetra, 0, ' ', false),
                            ref ldtEntregasCambiarCliente
                            ))
                {
                    loTicketAntiguo._ActualizarAsientosEntregas(ldtEntregasCambiarCliente, loTicketAntiguo._Cabecera._Cliente, tcNewCliente);
                }
                FUNCTIONS._DisposeDatatable(ref ldtEntregasCambiarCliente);
            }

            //Actualizar lineas entregas
            string tcSql = "SELECT * FROM " + DB.SQLDatabase("TPV", "TIKETS")
                                                            + " WHERE ejercicio = " + DB.SQLString(_lc_Any, 15, ' ', false)
                                                            + " AND empresa = " + DB.SQLString(_Empresa, 0, ' ', false)
                                                            + " AND numero = " + DB.SQLString(_Numero + "".PadRight(10), 0, ' ', false)
                                                            + " AND letra = " + DB.SQLString(_Letra, 0, ' ', false)
                                                            + " AND tipo = " + DB.SQLString(1, 0, ' ', false);
            ldtEntregas = new DataTable();
            ldt = new DataTable();
            if (DB.SQLExec(tcSql, ref ldtEntregas) && ldtEntregas.Rows.Count>0)
            {
                // The first row's date is used for the accounting entry and for every inserted
                // ENTREGAS row.
                DateTime ldFecha = Convert.ToDateTime(ldtEntregas.Rows[0]["fecha"]);
                decimal lnImporte = 0;
                decimal lnImporteTotal = 0;
                int tnLinea = 1;
                string tcConcepto = "Entrega a cuenta ALB.VENTA " + lcLetra.Trim() + (!String.IsNullOrWhiteSpace(lcLetra) ? "-" : "") + lcNumero.Trim();
                
                if (DB.SQLExec("select coalesce(max(linea),0) + 1 as linea from " + DB.SQLDatabase("ENTREGAS") +
                                                                            " WHERE empresa = " + DB.SQLString(_Empresa, 0, ' ', false) +
                                                                              " AND albaran = " + DB.SQLString(lcNumero, 0, ' ', false) +
                                                                              " AND letra = " + DB.SQLString(lcLetra, 0, ' ', false),
                                                                              ref ldt
                               ))
                    tnLinea = Convert.ToInt32(ldt.Rows[0]["linea"]);

                string tcAsi = string.Empty;
                // When entries are not suppressed, one entry debits each row's CUENTA with ENTREGA
                // minus CAMBIO_E and credits the client with the sum. For example, rows of 50-0
                // and 30-10 give debits of 50 and 20 and a credit of 70.
                if (!_llNoAsientos)
                {
                    //Generar Asientos
                    Asientos loAsientos = new Asientos();
                    // The credited client is tcNewCliente when one is given. Otherwise it is the
                    // clone's client.
                    string tcAux = loTicketAntiguo._Cabecera._Cliente;
                    if (!string.IsNullOrWhiteSpace(tcNewCliente))
                    {
                        tcAux = tcNewCliente;
                    }
                    loAsientos._Empresa = lcEmpresa;
                    loAsientos._Fecha = ldFecha;

                    foreach (DataRow ldr in ldtEntregas.Rows)
                    {
                        lnImporte = Convert.ToDecimal(ldr["ENTREGA"]) - Convert.ToDecimal(ldr["CAMBIO_E"]);

                        loAsientos._Add(ldr["CUENTA"].ToString(), tcConcepto + " " + tcAux, Asientos.DebeHaber.Debe, lnImporte, 0);
                        lnImporteTotal += lnImporte;

                    }

                    loAsientos._Add(tcAux, tcConcepto, Asientos.DebeHaber.Haber, lnImporteTotal, 0);

                    //Guardar Asientos
                    if (!loAsientos._Save())
                    {
                        _MessageBox("No se han podido guardar los asientos.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);

                        return false;
                    }

                    // The entry number of the first stored line is kept for the ENTREGAS and
                    // TIKETS rows. When entries are suppressed, tcAsi stays empty.
                    tcAsi = loAsientos._dicLineas.First().Value._Asi;
                }

                // Insert en entregas en función de datos en Tikets
                foreach (DataRow ldr in ldtEntregas.Rows)
                {
                    // The net amount per row is recomputed here so it is available even when the
                    // accounting block was skipped.
                    lnImporte = Convert.ToDecimal(ldr["ENTREGA"]) - Convert.ToDecimal(ldr["CAMBIO_E"]);

                    // IMPORTE and IMPORTEDIV receive the same net amount. EMPRESA is taken from
                    // the till row rather than from lcEmpresa.
                    string tcSqlInsert = "INSERT INTO " + DB.SQLDatabase("ENTREGAS") + " (EMPRESA, ALBARAN, LETRA, LINEA, "
                                                   + "IMPORTE, IMPORTEDIV, ASI, CUENTA, FECHA) "
                                                   + " VALUES ("
                                                   + DB.SQLString(ldr["EMPRESA"], 0, ' ', false) + ", "
                                                   + DB.SQLString(lcNumero, 0, ' ', false) + ", "
                                                   + DB.SQLString(lcLetra, 0, ' ', false) + ", "
                                                   + DB.SQLString(tnLinea, 0, ' ', false) + ", "
                                                   + DB.SQLString(lnImporte, 0, ' ', false) + ", "
                                                   + DB.SQLString(lnImporte, 0, ' ', false) + ", "
                                                   + DB.SQLString(tcAsi, 0, ' ', false) + ", "
                                                   + DB.SQLString(ldr["CUENTA"], 0, ' ', false) + ", "
                                                   + DB.SQLString(ldFecha, 0, ' ', false) + ")";
                    if (!DB.SQLExec(tcSqlInsert))
                    {
                        _MessageBox("No se han podido insertar las entregas.",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk,
                                    MessageBoxDefaultButton.Button1);

                        return false;
                    }

                    // Each inserted row takes the next consecutive line number after the starting
                    // max+1.
                    tnLinea++;
                }


                //Actualizar Datos Tikets                                
                if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") + " "
                                            + " SET numero=" + DB.SQLString(lcNumero, 0, ' ', false)
                                            + ", tipo=2, "
                                            + " asi = " + DB.SQLString(tcAsi, 0, ' ', false) + ", "
                                            + " MODIFIED = " + DB.SQLString((DateTime.Now), 0, ' ', false)
                                            + "  WHERE ejercicio = " + DB.SQLString(_lc_Any, 15, ' ', false)

                                            + "  AND empresa = " + DB.SQLString(_Empresa, 0, ' ', false)
                                            + "  AND numero = " + DB.SQLString(_Numero + "".PadRight(10), 0, ' ', false)
                                            + "  AND letra = " + DB.SQLString(_Letra, 0, ' ', false)
                                            + "  AND tipo = " + DB.SQLString(1, 0, ' ', false)
                                        )
                    )

                    {
                        _MessageBox("No se han actualizar los cobros de los tickets.",
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Asterisk,
                                                                       MessageBoxDefaultButton.Button1);
                        return false;
                    }
            }
     
            // For a client that is not a counted client, both prompts are suppressed.
            if (!loTicketAntiguo._Cabecera._oCliente._Es_Contado())
            {
                tlNoAskChangeClient = true;
                tlNoAskDataOfCountedClient = true;
            }

            //Preunta cambiar cliente del albaran
            if (tlNoAskChangeClient)
            {
                // With asking disabled, the client is never changed here. Otherwise the user
                // chooses, with Yes as the default.
                lbTmp = false;
            }
            else
                lbTmp = (loTicketAntiguo._MessageBox("El cliente entrado es un Cliente Varios.\n\r¿Desea cambiar el cliente?",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1,
                DialogResult.Yes) == DialogResult.Yes);

            if (lbTmp)
            {
                // Choosing to change the client only moves focus to the client field. The data
                // prompt is skipped in that case.
                _setFocusCliente();
            }
            else
            {
                //pregunta entrar ficha cliente
                if (tlNoAskDataOfCountedClient ||
                      (loTicketAntiguo._MessageBox("¿Desea entrar la ficha del Cliente Varios?",
                                                                       MessageBoxButtons.YesNo,
                                                                       MessageBoxIcon.Question,
                                                                       MessageBoxDefaultButton.Button1,
                                                                       DialogResult.Yes) == DialogResult.Yes))
                {
                    // The counted-client data object is created on the clone if it is missing. It
                    // is shown only when a form is linked.
                    if (loTicketAntiguo._Cabecera._DatosContado == null)
                        loTicketAntiguo._oCabecera._DatosContado = new ewDatosContado(loTicketAntiguo, loTicketAntiguo._TipoDoc);

                    if (_LinkForm)
                        loTicketAntiguo._oCabecera._DatosContado._Show();
                }
            }

            // The after-hook's result is ignored, because the conversion has already been
            // committed.
            _Addons_Tiquet_to_albaran(TipoExecute.After, this, loTicketAntiguo);

            //Liberar memoria
            loLinea = null;
            loTicketAntiguo = null;

            // Refrescar objeto antiguo
            _Cabecera._Tipo_Doc = 2;
            _DescargarDatos ();
            _Load (lcEmpresa, lcNumero, lcLetra, "GESTION");
            if (!String.IsNullOrWhiteSpace(tcNewCliente))
            {
                _Cabecera._Cambiar_Cliente_SinModificarDocumento (tcNewCliente);
            }

            //Guardar
            _Save ();

            // The two tables are released only on this success path.
            FUNCTIONS._DisposeDatatable (ref ldtEntregas);
            FUNCTIONS._DisposeDatatable (ref ldt);

            // True means both the ticket and the new document have been saved and this object now
            // holds the new document.
            return true;
        }

    }
}
