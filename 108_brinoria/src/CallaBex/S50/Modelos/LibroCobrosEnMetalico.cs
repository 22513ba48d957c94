/*
 * Builds the annual cash-collection book on top of LibroBase. _AddCobrosEnMetalico first merges
 * the stored per-account state rows into the model's current collections table. That merge updates
 * or adds rows and flags accounts that fell below 6000 for deregistration, then sorts the table by
 * cif and passes it to _AddLista. _DatosLoad then takes the filtered rows sorted by territory.
 * History lives in SIIANUAL with type 'MET', keyed by company, period and account code, and rows
 * in state 3 are painted red.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;


using brinoria.db;
using brinoria.global;
using CallaBex.S50.Modelos.Clases;
using System;
using CallaBex.S50.Modelos.Interficies;
using brinoria.usuario;
using Microsoft.Win32;
using CallaBex.FaceB2B;
using brinoria.functions;
using log4net;
using CallaBex.FaceB2B.Interfaces;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    public class LibroCobrosEnMetalico: LibroBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        public LibroCobrosEnMetalico()
            : base()
        {
            // Set after the base constructor, like the parameterised constructor below, so the
            // annual presentation always wins.
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }
        /// <summary>
        /// Constructor con parámetro
        /// </summary>
        /// <param name="toModeloFiscalLibros">Datos del modelo fiscal y los datos de comunicación con la AEAT</param>
        public LibroCobrosEnMetalico(IModeloFiscalLibros toModeloFiscalLibros) :
            base(toModeloFiscalLibros)
        {
            _PresentacionLibro = TipoPresentacionLibro.Anual;
        }


        #endregion

        /// <summary>
        /// Método encargado de cargar los valores literales del libro
        /// </summary>
        protected override void _DefinicionLiteralesLibro()
        {
            // Only the title is replaced after the base literals load.
            base._DefinicionLiteralesLibro();
            this._Titulo = "Cobros en metálico";
        }

        /// <summary>
        /// Método encargado de cargar la definición de columnas del libro
        /// </summary>
        protected override void _DefinicionColumnasLibro()
        {
            this._ColumnaSeleccion();
            this._ColumnaTerritorio();
            this._ColumnaEstado();
            this._ColumnaTipoEnvio();
            this._ColumnaEstadoAEAT();
            this._ColumnaIncidencia();
            this._ColumnaProximoEnvio();
            this._ColumnaNIF();
            this._ColumnaNombreRazonSocial();
            // The amount columns come from a virtual method, so a derived book can override it to
            // define different amount columns while keeping the rest of this order.
            this._DefinicionColumnasImporteLibro();
            this._ColumnaEjercicio();
        }

        /// <summary>
        /// Método encargado de cargar las columnas relacionadas con importe de cobro en metálico
        /// </summary>
        protected virtual void _DefinicionColumnasImporteLibro()
        {
            // By default the only amount column is the plain amount.
            this._ColumnaImporte();
        }

        /// <summary>
        /// Método encargado de definir las descripciones de fila
        /// </summary>
        protected override void _DescripcionesFila()
        {
            // Three row descriptions are registered: rejected out of time, accepted with errors,
            // and accepted.
            this._DescripcionRechazadasFueraPlazo();
            this._DescripcionAceptadasConErrores();
            this._DescripcionAceptadas();
        }

        protected override void _DefinicionBotones()
        {
            // The only button this book defines is the customer button.
            this._BotonCliente();
        }

        protected override void _DefinicionTablasHistorial()
        {
            // _GetHistorial reads this entry through index 0, whereas _DatosActualizarHistorial
            // names COMUNES.SIIANUAL directly.
            this._AddTablaHistorial(new LibroTabla { _BD = "COMUNES", _Tabla = "SIIANUAL"});
        }

        /// <summary>
        /// Método para la actualización del libro en base al estado
        /// </summary>
        /// <param name="toResp">La respuesta de AEAT</param>
        /// <param name="tcEstado">Las sentencias de actualización</param>
        protected override void _DatosActualizarHistorial(IRespuestaFactura toResp, ref StringBuilder tcEstado)
        {
            string lcLinea;
            string lcTipo = "MET";
            // Only the first row matched for the response is used. When none matches, nothing is
            // appended.
            IDatosIVA lDatosMetalico = (IDatosIVA)_FilaIdentificadorFactura(toResp, true).FirstOrDefault();
            if (lDatosMetalico != null)
            {
                // Subquery for the next line number per company, period, type 'MET' and account
                // code. For example, when no rows exist, coalesce(MAX(linea),0)+1 gives 1.
                lcLinea = $@"(SELECT coalesce( MAX(linea), 0) + 1 as linea FROM {DB.SQLDatabase("COMUNES", "SIIANUAL")} WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))} AND periodo = {DB.SQLString(lDatosMetalico._Ejercicio)} AND tipo = {DB.SQLString(lcTipo)} AND cuenta = {DB.SQLString(lDatosMetalico._Codigo)})";

                // Appends one INSERT, not executed here. The user comes from
                // Usuario._This._Nombre, and the row's amount is stored alongside the response
                // state, send type, error description and file.
                tcEstado.Append($@"                    
                        INSERT INTO {DB.SQLDatabase("COMUNES", "SIIANUAL")}
                        (   PERIODO,
                            USUARIO,
                            EMPRESA,
                            TIPO,
                            CUENTA,
                            FECHA,
                            ESTADO,
                            TIPOENV,
                            MOTIVO,
                            FICHERO,
                            LINEA,
                            IMPORTE,
                            GUID_ID)  
                        VALUES
                        (
                            {DB.SQLString(lDatosMetalico._Ejercicio)},
                            {DB.SQLString(Usuario._This._Nombre)},
                            {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))},
                            {DB.SQLString(lcTipo)},
                            {DB.SQLString(lDatosMetalico._Codigo)},
                            {DB.SQLString(DateTime.Now)},
                            {DB.SQLString(Convert.ToInt32(toResp._Estado))},
                            {DB.SQLString(Convert.ToInt32(toResp._Envio))},
                            {DB.SQLString(toResp._Error._Descripcion)},
                            {DB.SQLString(toResp._Fichero)},
                            {lcLinea},
                            {DB.SQLString(lDatosMetalico._Importe)},
                            {DB.SQLString(lDatosMetalico._Guid_Hist)} 
                         );");
            }

        }

        /// <summary>
        /// Método de carga de datos propios del libro
        /// </summary>
        protected override bool _DatosLoad()
        {
            // Rows pass through _FiltrarRegistros and are sorted by _Territorio descending only,
            // then appended to _Filas. The method returns true even when there is nothing to add.
            if (_CobrosEnMetalico != null && _CobrosEnMetalico.Count() > 0)
            {
                _CobrosEnMetalico.Where(iva => this._FiltrarRegistros(iva)).AsEnumerable().OrderByDescending(e => e._Territorio).ToList().ForEach(cobro =>
                {
                    this._Filas.Add(cobro);
                }
                );
            }
            return true;
        }

        /// <summary>
        /// Método para grabar los datos del libro, para cada registro ejecuta la actualización respectiva
        /// </summary>
        protected override bool _DatosSave(IDatosIVA tcDatos, ref StringBuilder tcSave)
        {
            // Saving is left entirely to the base implementation.
            return base._DatosSave(tcDatos, ref tcSave);
        }

        /// <summary>
        /// Método para descargar los datos del libro
        /// </summary>
        public override bool _DescargarDatos()
        {
            return base._DescargarDatos();
        }

        /// <summary>
        /// Método para la gestión del historial del libro
        /// </summary>
        public override DataTable _GetHistorial(IDatosIVA toFila)
        {
            // Company comes from the global wc_empresa, and the account filter is the row's
            // _Codigo. The NIF column repeats toFila._NIF on every line.
            DataTable dt = new DataTable();
            StringBuilder lcSql = new StringBuilder();

            lcSql.Append($@"
                    SELECT {DB.SQLString(toFila._NIF)} as NIF, fecha, tipoenv as tipoenvio, estado, ' ' as tipoenvdesc, ' ' as estadodesc, fichero
                    FROM {DB.SQLDatabase(this._lstTablasHistorial[0]._BD, this._lstTablasHistorial[0]._Tabla)}                            
                    WHERE empresa = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"))}  
                        and periodo = {DB.SQLString(toFila._Ejercicio)}
                        and tipo = 'MET'                            
                        and cuenta = {DB.SQLString(toFila._Codigo)}                     
                    ORDER BY fecha DESC
                    ");

            DB.SQLExec(lcSql.ToString(), ref dt, 0, false);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Conversion runs while tipoenvio and estado still exist, and they are removed
                // only afterwards. An empty result comes back unchanged.
                dt.AsEnumerable().ToList().ForEach(l =>
                {
                    this._ConvertirEnumerablesHistorial(l);
                });

                dt.Columns["NIF"].Caption = "NIF";
                dt.Columns["fecha"].Caption = "Fecha";
                dt.Columns["tipoenvdesc"].Caption = "Tipo envío";
                dt.Columns["estadodesc"].Caption = "Estado";
                dt.Columns.Remove("tipoenvio");
                dt.Columns.Remove("estado");
            }

            return dt;
        }

        /// <summary>
        /// Método que determina si un registro de fila del libro está rechazado y, por tanto, debe salir en rojo
        /// </summary>
        /// <param name="toFila">La fila del libro</param>
        public override bool _EsRojo(IDatosIVA toFila)
        {
            // Only state 3 sets _Color to red and returns true. Any other state leaves _Color as
            // it was and returns false.
            if (toFila._SIIEstado == 3)
            {
                toFila._Color = System.Drawing.Color.Red;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Método para agregar los cobros en metálico al libro
        /// </summary>
        protected override void _AddCobrosEnMetalico()
        {
            // When stored state rows exist, they are merged into the collections table and the
            // result is sorted by cif before being added. Otherwise the model's collections table
            // is added as it stands.
            ModeloFiscalLibrosBase loOpModFiscLib = (ModeloFiscalLibrosBase)_oModeloFiscalLibros;
            if (loOpModFiscLib._DatosEstadosCobrosEnMetalico != null && loOpModFiscLib._DatosEstadosCobrosEnMetalico.Rows.Count > 0)
            {
                System.Data.DataTable lcCobrosMetalicoCompletos = UnirDatos(loOpModFiscLib._DatosCobrosEnMetalico);
                //OrdenarTabla
                System.Data.DataTable lcCobrosMetalicoOrdenados = OrdenarInformacionCobros(ref lcCobrosMetalicoCompletos);
                _AddLista(InformacionModelos.CobrosEnMetalico, lcCobrosMetalicoOrdenados);
            }
            else
            {
                _AddLista(InformacionModelos.CobrosEnMetalico, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosEnMetalico);
            }
        }

        /// <summary>
        /// Método para combinar los datos entre las dos tablas 
        /// </summary>
        /// <param name="tdtCobrosMetalico">Datos en metálico</param>
        private System.Data.DataTable UnirDatos(System.Data.DataTable tdtCobrosMetalico)
        {
            ModeloFiscalLibrosBase loOpModFiscLib = (ModeloFiscalLibrosBase)_oModeloFiscalLibros;
            // The merge works in place on the model's _DatosCobrosEnMetalico. The returned table
            // is that same object, or null when it is null.
            if (loOpModFiscLib._DatosCobrosEnMetalico != null)
            {
                DataTable tdtEstadosIncidencias = loOpModFiscLib._DatosEstadosCobrosEnMetalico;
                if (tdtEstadosIncidencias != null && tdtEstadosIncidencias.Rows.Count > 0)
                {
                    // The state rows are listed up front. New rows go into the collections table,
                    // not this one, so the loop is unaffected.
                    tdtEstadosIncidencias.AsEnumerable().ToList().ForEach(row =>
                    {
                        ActualizarEstadosYBajas(row);
                    });

                    //Eliminar la variable con la información de los estados
                    tdtEstadosIncidencias._DisposeDatatable();
                }

                return loOpModFiscLib._DatosCobrosEnMetalico;
            }
            return null;
        }

        /// <summary>
        /// Método que actuliza los estados y las bajas de los registros de los cobros en metálico del libro
        /// </summary>
        /// <param name="tdrDataRowEstado">El registro que vamos a actualizar</param>
        private void ActualizarEstadosYBajas(System.Data.DataRow tdrDataRowEstado)

        {
            // The stored state row is matched to current collection rows by exact string equality
            // on cuenta.
            string lcCuenta = Convert.ToString(tdrDataRowEstado["cuenta"]);
            ModeloFiscalLibrosBase loOpModFiscalLibros = (ModeloFiscalLibrosBase)_oModeloFiscalLibros;

            // ToList never returns null, so the check below always passes; the count decides the
            // case.
            List<DataRow> ltrDataRow = loOpModFiscalLibros._DatosCobrosEnMetalico.AsEnumerable().Where(r => r.Field<string>("cuenta") == lcCuenta).ToList();
            if (ltrDataRow != null)
            {
                int lnCont = ltrDataRow.Count();
                // Convert.ToInt16 throws InvalidCastException if siiestado or siitipenv is DBNull.
                Int16 lnEstado = Convert.ToInt16(tdrDataRowEstado["siiestado"]);
                Int16 lnTipoEnv = Convert.ToInt16(tdrDataRowEstado["siitipenv"]);
                switch (lnCont)
                {
                    // No current collection for this account. A zero-amount placeholder row with
                    // siinofact true is added only when the stored state is 1 or 2; any other
                    // state adds nothing.
                    case 0: //Cobro en metálico
                        //Nuevo registro
                        if (lnEstado == 1 || lnEstado == 2)
                        {
                            System.Data.DataRow ldrNewRow = loOpModFiscalLibros._DatosCobrosEnMetalico.NewRow();
                            ldrNewRow["ejercicio"] = Convert.ToString(tdrDataRowEstado["ejercicio"]);
                            ldrNewRow["cuenta"] = Convert.ToString(tdrDataRowEstado["cuenta"]);
                            ldrNewRow["cif"] = Convert.ToString(tdrDataRowEstado["cif"]);
                            ldrNewRow["nombre"] = Convert.ToString(tdrDataRowEstado["nombre"]);
                            ldrNewRow["nombre2"] = Convert.ToString(tdrDataRowEstado["nombre2"]);
                            ldrNewRow["idfiscal"] = Convert.ToInt16(tdrDataRowEstado["idfiscal"]);
                            ldrNewRow["cod_pais"] = Convert.ToString(tdrDataRowEstado["cod_pais"]);
                            ldrNewRow["letra_pais"] = Convert.ToString(tdrDataRowEstado["letra_pais"]);
                            ldrNewRow["importe"] = 0;
                            ldrNewRow["incidencia"] = Convert.ToString(tdrDataRowEstado["incidencia"]);
                            ldrNewRow["siinofact"] = true;

                            // For stored send type 1 or 2, the row is reset to state 0 and send
                            // type 3, with an incidence saying the deregistration goes in the next
                            // send. For other send types, the stored state and type are kept,
                            // siitesig is set to 4 and the incidence says the deregistration was
                            // already notified.
                            if (lnTipoEnv == 1 || lnTipoEnv == 2)
                            {
                                ldrNewRow["siiestado"] = 0;
                                ldrNewRow["siitipenv"] = 3;
                                ldrNewRow["incidencia"] = "Cobro en metálico por debajo del importe mínimo. En el próximo envío se notificará la baja";
                            }
                            else
                            {
                                ldrNewRow["siiestado"] = lnEstado;
                                ldrNewRow["siitipenv"] = lnTipoEnv;
                                ldrNewRow["incidencia"] = "Cobro en metálico por debajo del importe mínimo. Ya se ha notificado la baja";
                                ldrNewRow["siitesig"] = 4;
                            }
                            loOpModFiscalLibros._DatosCobrosEnMetalico.Rows.Add(ldrNewRow);
                        }
                        break;
                    // One current row for the account. lbAcumulado is true when its amount differs
                    // from the stored amount. For example, stored 7000 with current 5000 differs
                    // and is below 6000, so the row is flagged for deregistration. Stored 7000
                    // with current 8000 only resets the state to 0. Equal amounts keep the stored
                    // state and send type.
                    case 1: //Actualizar estado y bajas
                        decimal lnImportePresente = Convert.ToDecimal(ltrDataRow[0]["importe"]);
                        bool lbAcumulado = lnImportePresente != Convert.ToDecimal(tdrDataRowEstado["importe"]);
                        bool lbModificarAccion = lbAcumulado && lnImportePresente < 6000m;

                        // The stored state, send type and incidence are copied first. The branches
                        // below may overwrite them.
                        ltrDataRow[0]["siiestado"] = Convert.ToInt16(tdrDataRowEstado["siiestado"]);
                        ltrDataRow[0]["siitipenv"] = Convert.ToInt16(tdrDataRowEstado["siitipenv"]);
                        ltrDataRow[0]["incidencia"] = Convert.ToString(tdrDataRowEstado["incidencia"]);
                        // historicometalico keeps the stored amount, while importe keeps the
                        // current one unless it is zeroed below.
                        ltrDataRow[0]["historicometalico"] = Convert.ToDecimal(tdrDataRowEstado["importe"]);

                        // A null stored send date leaves the current fecha_envio untouched.
                        if (tdrDataRowEstado["fecha_envio"] != DBNull.Value)
                        {
                            ltrDataRow[0]["fecha_envio"] = Convert.ToDateTime(tdrDataRowEstado["fecha_envio"]);
                        }
                        ltrDataRow[0]["siihist"] = true;
                        ltrDataRow[0]["siitesig"] = 0;


                        // The amount changed and is now below 6000. The row is reset to state 0
                        // and send type 3, its amount is set to 0 and siinofact is set to true.
                        if (lbModificarAccion) //Se acumula el importe que existe actualmente y es inferior al mínimo
                        {
                            ltrDataRow[0]["siiestado"] = 0;
                            ltrDataRow[0]["siitipenv"] = 3;
                            ltrDataRow[0]["siinofact"] = true;
                            ltrDataRow[0]["incidencia"] = "Cobro en metálico por debajo del importe mínimo. En el próximo envío se notificará la baja";
                            ltrDataRow[0]["importe"] = 0;
                        }
                        else if (lbAcumulado)
                        {
                            // The amount changed but is still at or above 6000, so only the state
                            // is reset to 0.
                            ltrDataRow[0]["siiestado"] = 0;
                        }
                        break;
                    // Two or more rows with the same account are left unchanged.
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Método para organizar la información por cif
        /// </summary>
        /// <param name="tdtCobrosEnMetalico">Los cobrosEnMetalico</param>
        private DataTable OrdenarInformacionCobros(ref DataTable tdtCobrosEnMetalico)
        {
            System.Data.DataTable lcCobrosMetalicoOrdenado = new System.Data.DataTable();
            // Setting the sort on the passed table's DefaultView leaves that view sorted. ToTable
            // returns a new table holding the rows in cif ascending order.
            tdtCobrosEnMetalico.DefaultView.Sort = "cif asc";
            return tdtCobrosEnMetalico.DefaultView.ToTable();
        }
    }
}
