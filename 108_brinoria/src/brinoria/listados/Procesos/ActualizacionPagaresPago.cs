/*
 * Loads the company's supplier promissory notes that have no journal entry yet. The inner join
 * keeps only notes whose supplier appears among the supplier accounts. _ActualizarPagares asks
 * once for a date and then posts one entry per marked note, debiting the supplier account (or its
 * effects account) and crediting the note's bank. After each save, actualizarCamposPagoEnPagare
 * writes the entry into the note and its due records and collects the note, and _ShowPrint prints
 * the notes collected.
 */
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.formul.Forms;
using System;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.listados.Listados;
using System.Collections.Generic;
using brinoria.txtbox.UserControls;
using brinoria.objetos;

namespace brinoria.listados.Procesos
{
    //Tabla Pagares:
    // - PAGARE_P: PAGARES DE PROVEEDORES
    //    - PROVEEDOR
    //Tabla Previ_Cl:
    // - PREVI_PR: VENCIMIENTOS DE DOCUMENTOS DE PROVEEDORES
    //    - PROVEEDOR
    public class ActualizacionPagaresPago : ActualizacionPagares
    {
        /// <summary>
        /// When true, the debit goes to the effects account that cuentaEfectos derives from the
        /// supplier code, instead of the supplier account itself.
        /// </summary>
        private bool _lEfectoPag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efectopag"));
        private string _cEfecProv = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_pro"));
        private string _cEfecAcre = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_acre"));
        /// <summary>
        /// Only the first 3 characters of this and _cAcreedor are compared, to tell supplier codes
        /// from creditor codes.
        /// </summary>
        private string _cProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
        private string _cAcreedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed"));
        /// <summary>
        /// Cleared at the start of each run, filled only with notes whose save succeeded, and read
        /// by _ShowPrint.
        /// </summary>
        private List<PagarePago> _oPagaresActualizados = new List<PagarePago>();


        public ActualizacionPagaresPago() : base(TipoActualizacionPagares.Pagos)
        {
            _TablaPagares = "PAGARE_P";
            // Supplier notes are identified by bank and number, so matching on other-year copies
            // filters by bank.
            _CampoClavePagare = "BANCO";

            object[,] param = new object[,] {{"pagare", "string", 10, "Y" },
                                             {_CampoClavePagare, "string", _nDigitos, "Y" },
                                             {"ejercicio", "string", 15, "Y" },
                                             {"bdejercicio", "string", 15, "Y" },
                                             {"borrar", "boolean", 0, "Y" },
                                             {"marcar", "boolean", 0, "Y" } };
            this._PagaresEnOtrosEjer = DBfunctions._Crear_DtTable(param);
        }

        /// <summary>
        /// Only the date option is read here, with no collection type or bank mode. Loads only
        /// notes whose asiento is still a single blank.
        /// </summary>
        protected override bool _ObtenerDatos()
        {
            DataTable dt = new DataTable();

            _TipoFecha = _Opcion_Entero("nVencimientoEmisio", 0);
            string sql = "select p.empresa, p.pagare, p.banco, p.proveedor, prv.nombre as nombre, p.importe, "
                        + "p.f_vto as vencim, p.fecha_expe as emision, " + DB.SQLFalse() + " as sel "
                        + "from " + DB.SQLDatabase("gestion", "pagare_p") + " p " +
                        " inner join " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " as prv" +
                        " ON p.proveedor = prv.codigo" +
                        " where p.empresa=" + DB.SQLString(_cEmpresa) + " ";
            // Option 0 filters on f_vto and 1 on fecha_expe. Any other value adds no date filter.
            switch (_TipoFecha)
            {
                case 0: //De vencimiento
                    sql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "f_vto", _Operador_Condicional.And);
                    break;
                case 1: //De expedición
                    sql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "p", "fecha_expe", _Operador_Condicional.And);
                    break;
            }
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "p", "proveedor", _Operador_Condicional.And);
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "p", "banco", _Operador_Condicional.And);
            sql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Pagare, "p", "pagare", _Operador_Condicional.And);
            sql += GetFiltroImporte();

            sql += " and p.asiento=" + DB.SQLString(" ");
            DB.SQLExec(sql, ref dt);
            this._Pagares = dt;
            return _Pagares != null && _Pagares.Rows.Count > 0;
        }

        private string cuentaEfectos(string tcCuenta)
        {
            string tcCtaEfec = "";
            //Comprobar ctas de Efectos a cobrar y a pagar.
            string tcProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
            string tcAcreedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed"));
            // Replaces the first three characters of the account. For example, with supplier
            // prefix "400" and _cEfecProv "401", account "40000012" becomes "40100012". Creditor
            // codes map the same way through _cEfecAcre.
            if (tcCuenta.Substring(0, 3) == _cProveedor.Substring(0, 3) && !string.IsNullOrWhiteSpace(_cEfecProv))
            {
                tcCtaEfec = _cEfecProv.Substring(0, 3) + tcCuenta.Substring(3);
            }
            else
            {
                if (tcCuenta.Substring(0, 3) == _cAcreedor.Substring(0, 3) && !string.IsNullOrWhiteSpace(_cEfecAcre))
                {
                    tcCtaEfec = _cEfecAcre.Substring(0, 3) + tcCuenta.Substring(3);
                }
                else
                {
                    // With no matching prefix or no configured effects account, only the third
                    // character becomes "1". For example, "43000005" becomes "43100005".
                    tcCtaEfec = tcCuenta.Substring(0, 2) + "1" + tcCuenta.Substring(3);
                }
            }
            // The derived account is passed, together with the original account's name, to
            // CONTABILIDAD._CrearCuentaContable.
            brinoria.contabilidad.Cuenta oCuenta = new brinoria.contabilidad.Cuenta();
            oCuenta._Codigo = tcCuenta;
            CONTABILIDAD._CrearCuentaContable(tcCtaEfec, oCuenta._Nombre);
            return tcCtaEfec;
        }

        //Actualiza el asiento en el vencimiento
        private bool actualizarCamposPagoEnPagare(string tcBanco, string tcPagare, string tcAsi, DateTime tdFechaAsiento)
        {

            bool lOk = true;

            try
            {
                // A note that does not load leaves lOk true with nothing changed. Due records are
                // updated before the note's _Asiento, and only a note whose save succeeds is added
                // to the print list.
                PagarePago oPagare = new PagarePago();
                oPagare._Empresa = _cEmpresa;
                oPagare._Banco = tcBanco;
                oPagare._Pagare = tcPagare;
                oPagare._Load();
                if (oPagare._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lOk = oPagare._ActualizarCamposPagoEnPrevis(tcAsi, tdFechaAsiento);

                    if (lOk)
                    {
                        oPagare._Asiento = tcAsi;
                        if (lOk = oPagare._Save()) { 
                            this._oPagaresActualizados.Add(oPagare);
                        }
                        else {
                            this._Error_Message = "No se han podido actualizar los campos de pago en el pagaré Banco " + tcBanco + " Pagaré " + tcPagare;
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
        /// Uses one date for all notes and a separate entry for each. A failed save does not stop
        /// the loop, so the returned value reflects the last note handled.
        /// </summary>
        public override bool _ActualizarPagares()
        {
            bool lOk = true;
            string cAsi = "", cPagare = "", sProveedor = "", cProveedorNombre = "", cBanco = "";
            string cCuentaContableProveedorEfecto = ""; //wc_efec_pro, en su defecto, el "1" del 5700000001
            decimal nImporte = default(decimal);
            DateTime tdFecha = DateTime.Today;

            try
            {
                this._oPagaresActualizados.Clear();

                this._AsisAsientosGenerados.Clear();

                // If the user cancels, the method returns false before any entry is built.
                lOk = CONTABILIDAD._Preguntar_Fecha("Fecha de asiento para los pagarés", ref tdFecha, true, true, false);
                if (!lOk)
                {
                    return false;
                }

                foreach (DataRow dvRow in _Pagares.Select("sel=true"))
                {
                    cPagare = Convert.ToString(dvRow["pagare"]);
                    cBanco = Convert.ToString(dvRow["banco"]);
                    sProveedor = Convert.ToString(dvRow["proveedor"]);
                    cProveedorNombre = Convert.ToString(dvRow["nombre"]);
                    nImporte = System.Convert.ToDecimal(dvRow["importe"]);

                    Asientos oAsiento = new Asientos();
                    oAsiento._New(_cEmpresa, eTipoOrigenAsiento.Defecto);
                    oAsiento._Fecha = tdFecha;
                    oAsiento._Divisa = _cMonedaEmpresa;
                    oAsiento._Cambio = 1;
                    oAsiento._Tipo_mov = 31; //Contabilidad simplificada

                    //Obtíenen nombre de la cuenta del banco
                    cAsi = "Pagaré " + cPagare.Trim() + " - " + new brinoria.contabilidad.Cuenta(cBanco)._Nombre;

                    //Obtíen la cuenta en la que se va a imputar el pago
                    if (_lEfectoPag)
                    {
                        cCuentaContableProveedorEfecto = cuentaEfectos(sProveedor);
                    }
                    else {
                        cCuentaContableProveedorEfecto = sProveedor;    
                    }

                    //Liniá del asiento de la cuenta del proveedor
                    asientoNuevaLinea(oAsiento, cCuentaContableProveedorEfecto, cAsi, 1, "D", nImporte);

                    cAsi = "Pagaré " + cPagare.Trim() + " - " + cProveedorNombre;
                    asientoNuevaLinea(oAsiento, cBanco, cAsi, 1, "H", nImporte);


                    // Each entry has two lines of the same amount, a debit and a credit, so it
                    // balances on its own.
                    lOk = oAsiento._Save();
                    if (!lOk)
                    {
                        procesarAsientoKO(oAsiento, true, cBanco, cPagare);
                    }
                    else
                    {
                        if (oAsiento._Numero != 0 && oAsiento._Lineas.Count > 0)
                        {
                            // The first line's _Asi is taken as the entry reference, both for the
                            // list of generated entries and for the note.
                            string tcAsiento = oAsiento._Lineas[0]._Asi;
                            this._AsisAsientosGenerados.Add(tcAsiento);

                            lOk = actualizarCamposPagoEnPagare(cBanco, cPagare, tcAsiento, tdFecha);

                            if (lOk)
                            {
                                // Other-year copies are matched by bank and note, in line with the
                                // BANCO key column.
                                borrarPagaresOtrosEjercicios(true, cBanco, cPagare);
                            }
                        }
                        //Para Pendo
                        FUNCTIONS._EnviarDatosUsoPantalla("PAGARE_PAGO", "Pagos", this._lcAny);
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
        /// Opens the PAGAIMP report for the notes updated in the last run, and shows nothing when
        /// none were updated.
        /// </summary>
        public override void _ShowPrint()
        {
            if (_oPagaresActualizados.Count > 0)
            {
                FormListado oRpt = new FormListado("PAGAIMP");
                (oRpt._Listado as ImpresionMasivaPagares)._Pagares = this._oPagaresActualizados;
                oRpt._ShowResult();
            }

        }

        /// <summary>
        /// Expects a non-null filters dictionary. It makes both ends of the supplier range show
        /// level-3 supplier accounts.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtProveedDesdeHasta") && toControlsFiltros["txtProveedDesdeHasta"] is txtProveedDesdeHasta)
            {
                txtProveedDesdeHasta oProvDesdeHasta = toControlsFiltros["txtProveedDesdeHasta"] as txtProveedDesdeHasta;
                (oProvDesdeHasta._oFiltroDesde as txtProveed)._MostrarCuentasNivel3Proveedor = true;
                (oProvDesdeHasta._oFiltroHasta as txtProveed)._MostrarCuentasNivel3Proveedor = true;
            }
        }
    }
}
