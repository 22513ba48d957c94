/*
 * Loads the company's customer promissory notes that have no journal entry yet and posts
 * collection entries for the ones the user marks in the sel column. _ObtenerDatos must run first,
 * because it reads the options into _TipoFecha, _TipoCobro and _TipoBanco and fills _Pagares.
 * _ActualizarPagares then uses _TipoBanco to choose one of two paths. One path builds a single
 * entry for all marked notes against one bank. The other builds a separate entry per note, using
 * that note's own bank. In both paths liniaPagareAsiento adds each note's lines, and
 * procesarAsientoOK writes the entry back into the notes and their due records.
 */
using brinoria.contabilidad;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.functions;
using System.Linq;

namespace brinoria.listados.Procesos
{
    //Tabla Pagares:
    // - PAGARE_C: PAGARES DE CLIENTES
    //    - CLIENTE
    //Tabla Previ_Cl:
    // - PREVI_CL: VENCIMIENTOS DE FACTURAS DE CLIENTES
    //    - CLIENTE
    public class ActualizacionPagaresCobro : ActualizacionPagares
    {
        /// <summary>
        /// Read from the nDescontarefectosC option in _ObtenerDatos. Values 0, 1 and 2 decide which
        /// rows are loaded, which accounts liniaPagareAsiento uses, and which note fields are
        /// written after posting.
        /// </summary>
        public int _TipoCobro { get; set; }
        /// <summary>
        /// Read from the nUtilizarmismobanc option. 0 posts one entry for all marked notes against
        /// one bank, and 1 posts one entry per note. Any other value makes _ActualizarPagares
        /// return false without posting anything.
        /// </summary>
        public int _TipoBanco { get; set; }
        /// <summary>
        /// Read once when the object is built. When true, notes go through effects accounts derived
        /// from _cEfecDto and _cEfecRemC instead of being credited straight to the customer
        /// account.
        /// </summary>
        private bool _lAsentarPagaresCtaEfectos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ctaefectos"));
        /// <summary>
        /// Only its first 4 characters are used, as the prefix of the discount account built from
        /// the bank code.
        /// </summary>
        private string _cEfecDto = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_dto"));
        /// <summary>
        /// Only its first 3 characters are used, as the prefix of the customer effects account
        /// built from the customer code.
        /// </summary>
        private string _cEfecRemC = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_remc"));
        /// <summary>
        /// Points the base class at PAGARE_C keyed by CLIENTE. It then builds _PagaresEnOtrosEjer,
        /// whose key column has the same name as _CampoClavePagare and is _nDigitos wide, so its
        /// rows can be matched by customer and note number.
        /// </summary>
        public ActualizacionPagaresCobro() : base(TipoActualizacionPagares.Cobros)
        {
            _TablaPagares = "PAGARE_C";
            _CampoClavePagare = "CLIENTE";

            object[,] param = new object[,] {{"pagare", "string", 10, "Y" },
                                             {_CampoClavePagare, "string", _nDigitos, "Y" },
                                             {"ejercicio", "string", 15, "Y" },
                                             {"bdejercicio", "string", 15, "Y" },
                                             {"borrar", "boolean", 0, "Y" },
                                             {"marcar", "boolean", 0, "Y" } };
            this._PagaresEnOtrosEjer = DBfunctions._Crear_DtTable(param);
        }


        /// <summary>
        /// The left join keeps notes whose customer is missing from clientes, giving them a
        /// 50-blank name, and every row starts unmarked. Returns true only when at least one note
        /// was found.
        /// </summary>
        protected override bool _ObtenerDatos()
        {
            DataTable dt = new DataTable();

            _TipoFecha = _Opcion_Entero("nVencimientoRecepc", 0);
            _TipoCobro = _Opcion_Entero("nDescontarefectosC", 0);
            _TipoBanco = _Opcion_Entero("nUtilizarmismobanc", 0);
            string sql = "select p.empresa, p.pagare, p.cliente, "
                        + DB.SQLNvl("c.nombre", DB.SQLString(new string(' ', 50), 0)) + " as nombre, p.importe,"
                        + "p.f_vto as vencim, p.f_recep as emision, p.f_ingreso as ingreso, "
                        + DB.SQLFalse() + " as sel, p.banco "
                        + "from " + DB.SQLDatabase("gestion", "pagare_c") + " p"
                        + " left join " + DB.SQLDatabase("gestion", "clientes") + " c"
                        + " on p.cliente=c.codigo"
                        + " where p.empresa=" + DB.SQLString(_cEmpresa) + " ";
            // nVencimientoRecepc 0 filters the date range on f_vto and 1 filters on f_recep. Any
            // other value adds no date filter.
            switch (_TipoFecha)
            {
                case 0: // De vencimiento
                    sql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "f_vto", _Operador_Condicional.And);
                    break;
                case 1: // De emisión
                    sql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "f_recep", _Operador_Condicional.And);
                    break;
            }
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "p", "cliente", _Operador_Condicional.And);
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "p", "banco", _Operador_Condicional.And);
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoPagare, "p", "tipopag", _Operador_Condicional.And);
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Pagare, "p", "pagare", _Operador_Condicional.And);
            sql += GetFiltroImporte();
            // Type 2 adds no condition on f_ingreso, so it loads notes with and without an ingreso
            // date.
            switch (_TipoCobro)
            {
                case 0: //Todos los pagarés
                    sql += " and p.f_ingreso = null ";
                    break;
                case 1: //Solo los pendientes+cobro/descuento
                    sql += " and p.f_ingreso != null ";
                    break;
            }
            // Keeps only notes whose asiento is still a single blank, meaning no collection entry
            // has been recorded on them.
            sql += " and p.asiento=" + DB.SQLString(" ");
            DB.SQLExec(sql, ref dt);
            this._Pagares = dt;
            return _Pagares != null && _Pagares.Rows.Count > 0;
        }

        /// <summary>
        /// Asks once for the date and the bank, with wc_ctacobroefec as the default bank. It then
        /// builds one entry that holds every marked note's lines, followed by one total debit when
        /// not in effects mode.
        /// </summary>
        private bool actualizarPagaresBancoUnico()
        {
            bool lOk = true, lEsCtaEfectos = false;
            string cAsi = "", cBancoLinea = "", cClienteNombre = "", cBancoAsiento = "";
            decimal nImporte = default(decimal), nTotalSelec = default(decimal);
            DateTime dFechaVencimiento = DateTime.Today, dFechaAsiento = DateTime.Today;

            cBancoAsiento = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));
            int njPagSelecionados = 0;

            try
            {
                // With no marked row the sum is DBNull and the decimal conversion throws. The
                // catch below turns that into a false result, with the message kept in
                // _Error_Message.
                int nSelecionados = Convert.ToInt32(_Pagares.Compute("Count(pagare)", "sel=true"));
                nTotalSelec = System.Convert.ToDecimal(_Pagares.Compute("Sum(importe)", "sel=true"));

                // One marked note shows its customer's name in the prompt, and several show a
                // fixed label.
                cClienteNombre = nSelecionados > 1 ? "VARIOS CLIENTES/PAGARES" : Convert.ToString(_Pagares.Select("sel=true")[0]["nombre"]);

                dFechaAsiento = DateTime.Today;

                //Pregunta Cuenta Banco Y Fecha del asiento
                lOk = CONTABILIDAD._Preguntar_Fecha_Banco("Contabilizar pagaré", "Introducción fecha de asiento y cuenta de tesorería",
                                                           cClienteNombre, nTotalSelec, true, true, ref cBancoAsiento, ref dFechaAsiento, false);
                // If the user cancels, the method returns false with nothing posted and no error
                // message.
                if (!lOk)
                {
                    return false;
                }

                // Unlike the per-note path, type 2 counts as effects mode here whether or not a
                // note has an ingreso date.
                lEsCtaEfectos = _lAsentarPagaresCtaEfectos && (_TipoCobro == 1 || _TipoCobro == 2);
                Asientos oAsiento = new Asientos();
                oAsiento._New(_cEmpresa, eTipoOrigenAsiento.Defecto);
                oAsiento._Fecha = dFechaAsiento;
                oAsiento._Divisa = _cMonedaEmpresa;
                oAsiento._Cambio = 1;
                oAsiento._Tipo_mov = 30; //Contabilidad completa

                // Cleared so the list holds only the entries created by this run.
                _AsisAsientosGenerados.Clear();
                // Reset and summed again in the loop so the closing debit equals the credited
                // amounts. For example, notes of 100 and 250 give one debit of 350.
                nTotalSelec = 0;
                //Lineas del asiento
                foreach (DataRow dRow in _Pagares.Select("sel=true"))
                {
                    nImporte = System.Convert.ToDecimal(dRow["importe"]);
                    // Every row uses the same cBancoAsiento, so the account returned for the last
                    // row stands for all of them.
                    cBancoLinea = liniaPagareAsiento(oAsiento, dRow, cBancoAsiento, dFechaAsiento, lEsCtaEfectos);
                    nTotalSelec += nImporte;
                    // Builds the concept list. For example, notes "a1 " and "b2" give "A1, B2".
                    cAsi = cAsi + (String.IsNullOrWhiteSpace(cAsi) ? "" : ", ") + Convert.ToString(dRow["pagare"]).Trim().ToUpper();
                    njPagSelecionados = njPagSelecionados + 1;
                }

                // Outside effects mode, liniaPagareAsiento added only credit lines, so this single
                // debit balances the entry. In effects mode each note already got its own debit.
                if (!lEsCtaEfectos)
                {
                    // Gives "COBRO DE PAGARÉS A1, B2" for two notes and "COBRO DE PAGARÉ A1" for
                    // one.
                    cAsi = "COBRO DE PAGARÉ" + (njPagSelecionados > 1 ? "S " : " ") + cAsi;
                    asientoNuevaLinea(oAsiento, cBancoLinea, cAsi, 1, "D", nTotalSelec);
                }

                lOk = oAsiento._Save();
                if (!lOk)
                {
                    procesarAsientoKO(oAsiento, false);
                }
                else
                {
                    // Passing false makes the write-back cover every marked row in _Pagares.
                    lOk = procesarAsientoOK(oAsiento, dFechaAsiento, cBancoAsiento, false);

                    /// Para Pendo
                    FUNCTIONS._EnviarDatosUsoPantalla("PAGARE_COBRO", "Cobros", this._lcAny);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lOk = false;
            }

            return lOk;
        }

        /// <summary>
        /// Asks for the date and the bank separately for each marked note, defaulting to the note's
        /// own bank or else wc_ctacobroefec. Each note then gets its own entry. The loop does not
        /// stop when a save fails, so the returned value reflects the last note handled.
        /// </summary>
        private bool actualizarPagaresBancoMultiple()
        {
            bool lOk = true, lEsCtaEfectos = false;
            string cAsi = "", cPagare = "", cCliente = "", cClienteNombre = "", cBancoAsiento = "";
            decimal nImporte = default(decimal);
            DateTime dFechaAsiento = DateTime.Today;
            DateTime? dFechaIngreso = null;
            string cBancoAsientoPredefinido = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec"));

            try
            {
                _AsisAsientosGenerados.Clear();
                foreach (DataRow dRow in _Pagares.Select("sel=true"))
                {
                    dFechaIngreso = valorFecha(dRow, "ingreso");
                    // Type 2 counts as effects mode only for notes that already have an ingreso
                    // date.
                    lEsCtaEfectos = _lAsentarPagaresCtaEfectos && (_TipoCobro == 1 || (_TipoCobro == 2 && dFechaIngreso.HasValue));
                    cPagare = Convert.ToString(dRow["pagare"]);
                    cCliente = Convert.ToString(dRow["cliente"]);
                    cClienteNombre = Convert.ToString(dRow["nombre"]);
                    nImporte = System.Convert.ToDecimal(dRow["importe"]);
                    cBancoAsiento = Convert.ToString(dRow["banco"]);
                    if (String.IsNullOrWhiteSpace(cBancoAsiento))
                    {
                        cBancoAsiento = cBancoAsientoPredefinido;
                    }
                    dFechaAsiento = DateTime.Today;

                    //Pregunta Cuenta Banco Y Fecha del asiento
                    lOk = CONTABILIDAD._Preguntar_Fecha_Banco($"Contabilización pagaré núm. {cPagare.Trim()} cliente {cCliente}",
                                                               "Introducción fecha de asiento y cuenta de tesorería",
                                                               cClienteNombre, nImporte, true, true, ref cBancoAsiento, ref dFechaAsiento, false);
                    if (!lOk)
                    {
                        // A cancelled note is unmarked and skipped, and the remaining notes are
                        // still asked.
                        dRow["sel"] = false;
                        continue;
                    }

                    Asientos oAsiento = new Asientos();
                    oAsiento._New(_cEmpresa, eTipoOrigenAsiento.Defecto);
                    oAsiento._Fecha = dFechaAsiento;
                    oAsiento._Divisa = _cMonedaEmpresa;
                    oAsiento._Cambio = 1;
                    oAsiento._Tipo_mov = 30; //Contabilidad completa

                    //Lineas del asiento
                    liniaPagareAsiento(oAsiento, dRow, cBancoAsiento, dFechaAsiento, lEsCtaEfectos);

                    if (!lEsCtaEfectos)
                    {
                        cAsi = "COBRADO PAGARÉ " + cPagare;
                        asientoNuevaLinea(oAsiento, cBancoAsiento, cAsi, 1, "D", nImporte);
                    }
                    lOk = oAsiento._Save();
                    if (!lOk)
                    {
                        procesarAsientoKO(oAsiento, true, cCliente, cPagare);
                    }
                    else
                    {
                        // Passing true limits the write-back to the rows of this customer and note
                        // number.
                        lOk = procesarAsientoOK(oAsiento, dFechaAsiento, cBancoAsiento, true, cCliente, cPagare);
                        /// Para Pendo
                        FUNCTIONS._EnviarDatosUsoPantalla("PAGARE_COBRO", "Cobros", this._lcAny);
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lOk = false;
            }
            return lOk;
        }

        /// <summary>
        /// Adds the note's credit line and returns the account the note should be debited to. When
        /// tlAsiActCobPag is set, it also adds that debit itself. The bank and customer codes must
        /// be at least _nDigitos long, or Substring throws and the caller's catch ends the run.
        /// </summary>
        private string liniaPagareAsiento(Asientos toAsiento, DataRow toRowPagare, string tcBanco, DateTime tdFechaAsiento, bool tlAsiActCobPag)
        {

            string tcConceptoAsiento = "", tcCuaBanco = "", tcCtaCli = "", tcCliente = "", tcPagare = "", tcClienteNombre = "", tcBancoAsientoPre = "";
            DateTime tdFechaVto = DateTime.Today;
            DateTime? tdFechaDtoCobro = null;
            decimal tnImporte = default(decimal);

            tcPagare = Convert.ToString(toRowPagare["pagare"]);
            tcCliente = Convert.ToString(toRowPagare["cliente"]);
            tdFechaVto = Convert.ToDateTime(toRowPagare["vencim"]);
            tnImporte = System.Convert.ToDecimal(toRowPagare["importe"]);
            tcClienteNombre = Convert.ToString(toRowPagare["nombre"]);

            tdFechaDtoCobro = valorFecha(toRowPagare, "ingreso");

            if (_lAsentarPagaresCtaEfectos)
            {
                switch (_TipoCobro)
                {
                    case 0: //Descuento: H CtaDtoEfectos,ctaBanco D CtaCliente
                        // Joins the discount prefix to the rest of the bank code. For example,
                        // with _nDigitos 8, _cEfecDto "52080000" and bank "57200003", the result
                        // is "5208" + "0003" = "52080003".
                        tcCuaBanco = _cEfecDto.Substring(0, 4) + tcBanco.Substring(4, _nDigitos - 4);
                        // The discount account takes the bank account's name. For the
                        // customer-based accounts below, the customer's name is used instead.
                        tcCtaCli = new brinoria.contabilidad.Cuenta() { _Codigo = tcBanco }._Nombre;
                        CONTABILIDAD._CrearCuentaContable(tcCuaBanco, tcCtaCli);
                        //
                        tcConceptoAsiento = "P:" + tcPagare.Trim().ToUpper() + " CL: " + tcCliente + " VTO: " + tdFechaVto.Date.ToShortDateString();
                        asientoNuevaLinea(toAsiento, tcCuaBanco, tcConceptoAsiento, 1, "H", tnImporte);

                        tcBancoAsientoPre = tcBanco;
                        break;
                    case 1: //Emisión: H CtaClienteEfecto, ctaCliente D CtaDtoEfectos
                        // Joins the effects prefix to the customer code from its fourth character.
                        // For example, with _nDigitos 8, _cEfecRemC "43100000" and customer
                        // "43000025", the result is "431" + "00025" = "43100025". The returned
                        // debit account is the discount account built from the bank, as in case 0.
                        tcCuaBanco = _cEfecRemC.Substring(0, 3) + tcCliente.Substring(3, _nDigitos - 3);
                        tcCtaCli = tcClienteNombre;
                        CONTABILIDAD._CrearCuentaContable(tcCuaBanco, tcCtaCli);

                        tcConceptoAsiento = "P:" + tcPagare.Trim().ToUpper() + " CL: " + tcCliente + " DTO: " + tdFechaAsiento.Date.ToShortDateString();
                        asientoNuevaLinea(toAsiento, tcCuaBanco, tcConceptoAsiento, 1, "H", tnImporte);

                        tcBancoAsientoPre = _cEfecDto.Substring(0, 4) + tcBanco.Substring(4, _nDigitos - 4);
                        break;
                    case 2: //Descuento sólo si se pasó la fecha de descuento
                        // With an ingreso date the note is treated as in case 1. Without one, the
                        // same effects account is credited with a collection concept, and the bank
                        // itself is returned.
                        if (tdFechaDtoCobro.HasValue)
                        {
                            tcCuaBanco = _cEfecRemC.Substring(0, 3) + tcCliente.Substring(3, _nDigitos - 3);
                            tcCtaCli = tcClienteNombre;
                            CONTABILIDAD._CrearCuentaContable(tcCuaBanco, tcCtaCli);

                            tcConceptoAsiento = "P:" + tcPagare.Trim().ToUpper() + " CL: " + tcCliente + " DTO: " + tdFechaAsiento.Date.ToShortDateString();
                            asientoNuevaLinea(toAsiento, tcCuaBanco, tcConceptoAsiento, 1, "H", tnImporte);

                            tcBancoAsientoPre = _cEfecDto.Substring(0, 4) + tcBanco.Substring(4, _nDigitos - 4);
                        }
                        else //Cobro: H CtaClienteEfecto, ctaCobroEfec D CtaBanco
                        {
                            tcCuaBanco = _cEfecRemC.Substring(0, 3) + tcCliente.Substring(3, _nDigitos - 3);
                            tcCtaCli = tcClienteNombre;
                            CONTABILIDAD._CrearCuentaContable(tcCuaBanco, tcCtaCli);

                            tcConceptoAsiento = "COBRADO PAGARÉ " + tcPagare.Trim().ToUpper();
                            asientoNuevaLinea(toAsiento, tcCuaBanco, tcConceptoAsiento, 1, "H", tnImporte);

                            tcBancoAsientoPre = tcBanco;
                        }

                        break;
                }

                // The debit mirrors the credit amount on the returned account, so each note's pair
                // of lines balances on its own.
                if (tlAsiActCobPag)
                {
                    tcConceptoAsiento = "P:" + tcPagare.Trim().ToUpper() + " CL: " + tcCliente + " DTO: " + tdFechaAsiento.Date.ToShortDateString();
                    asientoNuevaLinea(toAsiento, tcBancoAsientoPre, tcConceptoAsiento, 1, "D", tnImporte);
                }

            }
            else
            {
                // Outside effects mode the customer account is credited directly, and the concept
                // lists the note's invoices. For example, due rows F12/1 and F13/2 give "COBRADO
                // PAGARÉ P1 FRA: F12/1, F13/2". With no due rows there is no FRA part.
                string tcFactura = "";
                foreach (DataRow dvRow in ObtenerVencimientosPagare(tcPagare, tcCliente).Rows)
                {
                    tcFactura = tcFactura + (String.IsNullOrWhiteSpace(tcFactura) ? " FRA: " : ", ")
                        + Convert.ToString(dvRow["factura"]).Trim().ToUpper()
                        + "/" + Convert.ToString(dvRow["orden"]).Trim();
                }
                tcConceptoAsiento = "COBRADO PAGARÉ " + tcPagare.Trim().ToUpper() + tcFactura;
                asientoNuevaLinea(toAsiento, tcCliente, tcConceptoAsiento, 1, "H", tnImporte);
                tcBancoAsientoPre = tcBanco;
            }

            return tcBancoAsientoPre;
        }

        /// <summary>
        /// Reads the invoice and order of every due record in comunes.previ_cl linked to this
        /// company, customer and note.
        /// </summary>
        private DataTable ObtenerVencimientosPagare(string tcPagare, string tcCliente)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("select factura, orden from " + DB.SQLDatabase("comunes", "previ_cl")
                + " where empresa=" + DB.SQLString(_cEmpresa)
                + " and cliente = " + DB.SQLString(tcCliente)
                + " and pagare = " + DB.SQLString(tcPagare)
                , ref dt);
            return dt;
        }

        /// <summary>
        /// Acts only on an entry that got a nonzero number and has lines, and uses the first line's
        /// _Asi as the entry reference. A discount date is passed only for effects type 0.
        /// Other-year copies are removed only after the notes were updated; otherwise the method
        /// returns false.
        /// </summary>
        private bool procesarAsientoOK(Asientos toAsiento, DateTime tdtFechaAsiento, string tcCtaBanco, bool tlFiltrarPagare = false, string tcCliente = "", string tcPagare = "")
        {
            bool lOk = false;
            if (toAsiento._Numero != 0 && toAsiento._Lineas.Count > 0)
            {
                string tcAsiento = toAsiento._Lineas[0]._Asi;
                _AsisAsientosGenerados.Add(tcAsiento);

                DateTime? tdFechaDescuento = default(DateTime?);
                if (_lAsentarPagaresCtaEfectos && _TipoCobro == 0)
                {
                    tdFechaDescuento = tdtFechaAsiento;
                }
                lOk = actualizarCamposCobroEnPagares(tcAsiento, tdtFechaAsiento, tcCtaBanco, tdFechaDescuento, tlFiltrarPagare, tcCliente, tcPagare);

                if (lOk)
                {
                    borrarPagaresOtrosEjercicios(tlFiltrarPagare, tcCliente, tcPagare);
                }
            }
            return lOk;
        }

        /// <summary>
        /// Each note is loaded by company, customer and number, and notes that do not load are
        /// skipped. Due records are updated before the note's own fields. The first failure stops
        /// the loop, and notes already saved stay saved.
        /// </summary>
        private bool actualizarCamposCobroEnPagares(string tcAsi, DateTime tdFechaAsiento, string tcCuentaContableBanco, DateTime? tdFechaDescuento = null, bool tlFiltrarPagare = false, string tcCliente = "", string tcPagare = "")
        {
            bool lOk = true;
            string cPagare = "", cCliente = "";
            IEnumerable<DataRow> rPagares;
            //Actualizar marca de activación: Asiento, Banco y Fecha.
            if (tlFiltrarPagare)
            {
                rPagares = _Pagares.Select("cliente=" + DB.SQLString(tcCliente) + " and pagare=" + DB.SQLString(tcPagare));
            }
            else
            {
                rPagares = _Pagares.Select("sel=true");
            }
            try
            {
                foreach (DataRow dRow in rPagares)
                {
                    cPagare = Convert.ToString(dRow["pagare"]);
                    cCliente = Convert.ToString(dRow["cliente"]);
                    PagareCobro oPagare = new PagareCobro();
                    oPagare._Empresa = _cEmpresa;
                    oPagare._Cliente = cCliente;
                    oPagare._Pagare = cPagare;
                    oPagare._Load();

                    if (oPagare._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        lOk = oPagare._ActualizarCamposCobroEnPreviCls(tcAsi, tdFechaAsiento, tcCuentaContableBanco, tdFechaDescuento);
                        if (!lOk)
                        {
                            break;
                        }
                        // Outside effects mode the entry goes into _Asiento. In effects type 0 it
                        // goes into _AsiEfeDes. Types 1 and 2 use _Asiento, and only type 2 fills
                        // an empty ingreso date; type 1 leaves the date as it is.
                        if (!_lAsentarPagaresCtaEfectos)
                        {
                            oPagare._Asiento = tcAsi;
                            oPagare._Banco = tcCuentaContableBanco;
                            oPagare._Fecha_Ingreso = tdFechaAsiento;
                        }
                        else
                        {
                            if (_TipoCobro == 0)
                            {
                                oPagare._AsiEfeDes = tcAsi;
                                oPagare._Banco = tcCuentaContableBanco;
                                oPagare._Fecha_Ingreso = tdFechaAsiento;
                            }
                            else
                            {
                                oPagare._Asiento = tcAsi;
                                oPagare._Banco = tcCuentaContableBanco;
                                if (_TipoCobro == 2) //Cobro o Descuento
                                {
                                    if (oPagare._Fecha_Ingreso == null || oPagare._Fecha_Ingreso == DateTime.MinValue)
                                    {
                                        oPagare._Fecha_Ingreso = tdFechaAsiento;
                                    }
                                }
                            }

                        }

                        lOk = oPagare._Save();
                        if (!lOk)
                        {
                            _Error_Message = "No se han podido actualizar los campos de cobro en el pagaré Cliente " + cCliente + " Pagaré " + cPagare;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                lOk = false;
            }
            return lOk;
        }

        /// <summary>
        /// Expects a non-null options dictionary, because ContainsKey is called on it. Index 2 of
        /// the combo sets the default collection type to 2.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("cmbDescontarefectosC") && toControlsOpciones["cmbDescontarefectosC"] is ewcombobox)
            {
                (toControlsOpciones["cmbDescontarefectosC"] as ewcombobox).SelectedIndex = 2; //Descuento, siempre dejar el descuento
            }
        }

        /// <summary>
        /// Only bank options 0 and 1 post anything.
        /// </summary>
        public override bool _ActualizarPagares()
        {
            bool lOk = false;
            switch (_TipoBanco)
            {
                case 0: //En un único banco
                    lOk = actualizarPagaresBancoUnico();
                    break;
                case 1: //Se que la cuenta está en el pagaré
                    lOk = actualizarPagaresBancoMultiple();
                    break;
            }

            return lOk;
        }
    }
}
