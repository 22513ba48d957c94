/*
 * Handles a button click that lets the user bring articles into the current sales document, either
 * through a VFP article list or through a dialog of the customer's past sales. The flow first
 * passes the standalone-terminal check, then the _Click_Before hook, which can cancel it. It then
 * requires a loaded document and customer, and refuses quotes whose header has _Futuro set. For
 * dialog selections, each chosen line is appended as a new document line by cloning it. Its units,
 * price and discounts are then overridden, with extra steps when the dialog marks the operation as
 * a return.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.docsven;
using brinoria.docventatpv.Forms;
using brinoria.netvfp;

namespace brinoria.botones
{
    #region --- CLASE BOTON btAlbaVenta ---

    public partial class btAlbaVenta : ewbutton, IObjetoDocumento
    {
        #region CLICK BOTÓN

        /// <summary>
        /// Evento click botón.
        /// </summary>
        /// <remarks>Lógica principal</remarks>

        public void btAlbaVenta_Click(object sender, EventArgs e)
        {
            //Inicialización
            Boolean Aceptar = true;

            //Validación.______________________________

            if (!this._PermitirEnTerminalIndependiente(this._Documento))
            {
                // Leaves before either hook is raised when the current terminal may not run this
                // action on the document.
                return;
            }

            // Llamada evento momentos previos al cálculo.________

            _Click_Before?.Invoke( ref Aceptar);

            // Aceptar starts true and is passed by reference, so any _Click_Before handler can set
            // it false to cancel the whole action without a message.
            if ( Aceptar )
            {

                if ( !String.IsNullOrWhiteSpace(this._Documento._Numero) 
                    && !String.IsNullOrWhiteSpace(this._Documento._Cabecera._oCliente._Codigo)
                    && !((this._Documento is obveVanPRESUP) 
                    && (this._Documento._Cabecera._Futuro)))
                {

                  //AYUDA
                  int ns = this.__Abrir_Formulario_En();
                  // Values 0 and 1 take the VFP path and 2 takes the dialog path; any other value
                  // opens nothing but still reaches _Click_After.
                  if (ns == 0 || ns == 1)
                  {
                      // The slots hold the customer code, the customer name, the currency and two
                      // false flags, in the order the VFP form reads them.
                      object[] sp = new object[5]; //la quinta posicion de vector segun necesidad 
                      sp[0] = this._Documento._Cabecera._oCliente._Codigo;
                      sp[1] = this._Documento._Cabecera._oCliente._Campo("nombre");
                      sp[2] = this._Documento._Cabecera._Divisa;
                      sp[3] = false;
                      sp[4] = false;
                      NETVFP._Abrir_Formulario_VFP("LIST_ART", sp, this.FindForm());
                
                  }
                  else if (ns == 2)
                  {
                      #region Ayuda
                      //ayuda:Escandallos
                      using (frmUltimasVentasCliente frm = new frmUltimasVentasCliente()) //returns a IDisposable
                      {

                          // The dialog receives the customer, the whole document and its currency
                          // before it is shown.
                          frm._Cliente = this._Documento._Cabecera._oCliente._Codigo;
                          frm._Documento = this._Documento;
                          // Asignamos la divisa
                          frm._Divisa = this._Documento._Cabecera._Divisa;
                          // Blocks until the dialog closes; the using block keeps the form alive
                          // so its selected lines can be read afterwards.
                          frm._ShowDialog();

                        #region Dependiendo de si hay alguna linea seleccionada en la ayuda, realizamos el proceso de insertar.

                       // A null or empty selection inserts nothing but still raises _Click_After.
                       if (frm._Lineas != null && frm._Lineas.Count > 0)
                       {
                            #region Comprobamos si el documento está en modo 'Solo lectura'
                            // Checked only after the dialog has run, so on a read-only document
                            // the selection is discarded and this return also skips _Click_After.
                            if (this._Documento._Solo_Lectura == true)
                            {
                                return;
                            }

                            #endregion

                            Boolean Hay_Lineas_Recortadas = false;
                            Decimal Unidades, Precio, Dto_1, Dto_2;
                            Int32 Num_Lin_Doc = 0;

                            #region Preparamos el diccionario, para cada linea que vayamos añadiendo al documrnto, actualizamos la informacion de donde provienen los escandallos.

                            // Built once from all selected lines before any insertion, so each new
                            // line can later be mapped to its new escandallo reference.
                            Dictionary<String, String> Diccionario_Asi_Escandallo = this.CrearDiccionarioAsisEscandalloNuevos(frm._Lineas);

                            #endregion

                            foreach (dynamic Linea in frm._Lineas)
                            {
                                // Hacemos Insert, clonado
                                dynamic Linea_Doc = this._Documento._AddLinea();
                                // Source values are captured before AsignarLinea and _Clonar, so
                                // they can be reapplied afterwards when the line is trimmed or is
                                // a return.
                                Num_Lin_Doc = ((dynamic)Linea)._LineaReal;
                                Unidades = ((dynamic)Linea)._Unidades;
                                Precio = ((dynamic)Linea)._Precio;
                                Dto_1 = ((dynamic)Linea)._Dto1;
                                Dto_2 = ((dynamic)Linea)._Dto2;

                                this.AsignarLinea(Linea, Linea_Doc);

                                // Reassigned on every iteration, so it reflects only the current
                                // source line.
                                Hay_Lineas_Recortadas = ValidacionLineaEscandallo(Linea);

                                // The document's _llSinControlStockClonar flag is set to the
                                // dialog's return choice only while _Clonar runs, then restored so
                                // later code sees the previous value.
                                Boolean llSinControlStockClonar_old = ((dynamic)this._Documento)._llSinControlStockClonar;

                                this._Documento._llSinControlStockClonar = frm._Devolucion;

                                ((dynamic)Linea_Doc)._Clonar(Linea);

                                this._Documento._llSinControlStockClonar = llSinControlStockClonar_old;

                                // Runs after cloning because _Clonar copies the source line's
                                // escandallo reference, which the dictionary then replaces.
                                this.ActualizarAsiEscandalloConNuevoValor(Diccionario_Asi_Escandallo, Linea_Doc);

                                // _Abonando is set to true after these price checks and reset to
                                // false before the importe is recalculated.
                                Linea_Doc._ComprobacionesCalculoPreciosLinea();

                                ((dynamic)Linea_Doc)._Abonando = true;

                                // Clears the document number and line reference copied from the
                                // source, so the new line is not tied to the source document.
                                if (Linea_Doc is IDocVentaLin)
                                {
                                    ((IDocVentaLin)Linea_Doc)._Doc_Num = string.Empty;
                                    ((IDocVentaLin)Linea_Doc)._Doc_Lin = 0;

                                }

                                //Asignamos Unidades, Precio y Descuento de forma manual
                                #region Unidades negativas

                                //Si es devolución
                                if (frm._Devolucion)
                                {
                                    // Return branch: quantities are negated. For example, 3 source
                                    // units become -3 on the new line.
                                    IDocVentaLin Linea_Doc2 = ((IDocVentaLin)Linea_Doc);

                                    Decimal Unidades_Negativas = Unidades * (-1);

                                    // These five fields identify the source line (company, number,
                                    // letter, real line number and period) for the delegated
                                    // return-units handling.
                                    Dictionary<String, String> Campos_Extendidos2 = new Dictionary<string, string>();

                                    Campos_Extendidos2.Add("Empresa", ((dynamic)Linea)._Empresa);

                                    Campos_Extendidos2.Add("Numero", ((dynamic)Linea)._Numero);

                                    Campos_Extendidos2.Add("Letra", ((dynamic)Linea)._Letra);

                                    Campos_Extendidos2.Add("Linia", Num_Lin_Doc.ToString());

                                    Campos_Extendidos2.Add("Periodo", ((dynamic)Linea).DocVenta._EjercicioDB);

                                    Linea_Doc2.__Gestion_Delegada_Ext_Unidades_Abono(Unidades_Negativas, Campos_Extendidos2);

                                    ((dynamic)Linea_Doc)._Traspasando = true;

                                    // With wl_torbetro on, only _NumAgrup is negated. Otherwise
                                    // _Cajas is negated only when wl_Cajas is on and the source
                                    // boxes are non-zero, and is copied unchanged in every other
                                    // case.
                                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                                    {
                                        ((dynamic)Linea_Doc)._NumAgrup = (((dynamic)Linea)._NumAgrup) * -1;
                                    }
                                    else
                                    {
                                        ((dynamic)Linea_Doc)._Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas")) && ((dynamic)Linea)._Cajas != 0 ? ((((dynamic)Linea)._Cajas) * (-1)) : ((dynamic)Linea)._Cajas;
                                    }

                                    ((dynamic)Linea_Doc)._Unidades = Unidades * (-1);
                                    ((dynamic)Linea_Doc)._Peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso")) && ((dynamic)Linea)._Peso != 0 ? ((((dynamic)Linea)._Peso) * (-1)) : ((dynamic)Linea)._Peso;

                                    // The cloned price and discounts are overwritten with the
                                    // captured source values only for trimmed lines.
                                    if (Hay_Lineas_Recortadas)
                                    {
                                        ((dynamic)Linea_Doc)._Precio = Precio;
                                        ((dynamic)Linea_Doc)._Dto1 = Dto_1;
                                        ((dynamic)Linea_Doc)._Dto2 = Dto_2;
                                    }

                                    ((dynamic)Linea_Doc)._Traspasando = false;
                                }
                                //Si no es una devolución
                                else
                                {

                                    // In a normal sale, trimmed lines get their captured units,
                                    // price and discounts reapplied; untrimmed lines keep the
                                    // cloned values.
                                    if (Hay_Lineas_Recortadas)
                                    {
                                        ((dynamic)Linea_Doc)._Unidades = Unidades;
                                        ((dynamic)Linea_Doc)._Precio = Precio;
                                        ((dynamic)Linea_Doc)._Dto1 = Dto_1;
                                        ((dynamic)Linea_Doc)._Dto2 = Dto_2;

                                    }

                                    // Mensaje receives any text from _Insertar but is not read
                                    // afterwards.
                                    string Mensaje = string.Empty;

                                    //Todo se copiaba bien excepto las series, para evitar todos los mensajes que te aparecían pidiéndote todas las series del artículo tenemos que poner esto.
                                    if (((dynamic)Linea)._oArticulo._UsaSeries || ((dynamic)Linea)._oArticulo._Venlote)
                                    {
                                        // For articles using series or lots, the units are
                                        // inserted through VentasExtendidas instead of relying on
                                        // the clone.
                                        new VentasExtendidas(Linea_Doc)._Insertar(Linea_Doc, CampsDocVentaLin.Unidades, Unidades, null, ref Mensaje);
                                    }

                                    ((dynamic)Linea_Doc)._Recalcular_Coste();
                                }

                                ((dynamic)Linea_Doc)._Abonando = false;

                                ((dynamic)Linea_Doc)._Recalcular_Importe(false);
                                ((dynamic)Linea_Doc)._Ampliacion_Definicion();
                                #endregion Unidades negativas                
                                // The last steps recalculate the importe without the _Abonando
                                // flag and refresh the line's extended description before the
                                // reference is dropped.
                                Linea_Doc = null;

                            }

                        }
                        #endregion

                      }
                      
                      #endregion
                    
                  }

                  // Raised after either opening path completes, including when the dialog path
                  // inserted nothing.
                  _Click_After?.Invoke();
                }
                else
                {
                    // Picks the message from the failed condition: no document number first, then
                    // a quote with _Futuro set, otherwise a missing customer.
                    this._Documento._MessageBox(String.IsNullOrEmpty(this._Documento._Numero) ? "Es necesario tener un documento cargado." : (this._Documento is obveVanPRESUP) && this._Documento._Cabecera._Futuro ? "Opción no disponible para clientes potenciales." : "Es necesario tener un cliente cargado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
            }

        }

        #endregion CLICK BOTÓN


    }

    #endregion CLASE BOTON btAlbaVenta
}
