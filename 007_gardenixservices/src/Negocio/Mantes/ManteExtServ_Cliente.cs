/*
 * Extends the client maintenance so that a client still referenced by services cannot be deleted.
 * Both constructors point the extension at the CLIENTE key of the C_SERVICIOS table in SERVICES,
 * and the form constructor also keeps the form and its maintenance. In the Before phase of a
 * delete, it counts the client's rows in C_SERVICIOS and takes the highest NUMERO. A nonzero count
 * makes the delete fail with a message quoting that number. In any other phase it returns true
 * without querying.
 */
using brinoria.ewbase;
using System;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.db;
using System.Data;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.services.Negocio.Mantes
{
    /// <summary>
    /// Extensión del mantenimiento de clientes para los servicios
    /// </summary>
    public class ManteExtServ_Cliente : _ExtensionMante
    {
        #region Constructores

        ewMante _ewMante;

        /// <summary>
        /// Formulario de mantenimiento
        /// </summary>
        brinoria.formul.Forms.FormMante _oFormMante;

        public ManteExtServ_Cliente()
        {
            _Tabla = tabla;
            _DataBase = dataBase;
            _Clave = clave;
        }

        public ManteExtServ_Cliente(brinoria.formul.Forms.FormMante toForm)
        {
            _oFormMante = toForm;
            _ewMante = toForm._ewMante;
            _Tabla = tabla;
            _DataBase = dataBase;
            _Clave = clave;
        }

        #endregion CONSTRUCTORES

        #region contantes y variables
        private const string tabla = "C_SERVICIOS";
        private const string dataBase = "SERVICES";
        private const string clave = "CLIENTE";
        #region Propiedad Privada del Mantenimiento de Servicios

        private string _cCliente;
        /// <summary>
        /// Cliente
        /// </summary>
        public string _Cliente
        {
            set { _cCliente = value; }
            get { return _cCliente; }
        }

        #endregion Propiedad Privada del Mantenimiento de Servicios

        #region clase extension servicios
        

        public services _oservices;

      #endregion

        #endregion    
        #region _Delete

        public override bool _Delete()
        {
            bool liResultado = true;
            string lcNumeros = string.Empty;

            // liResultado is still true here, so only the phase decides whether the check runs.
            if (liResultado && this._eBeforeAfter == TipoExecute.Before)
            {
                DataTable lodtServiciosAsignadoAlCliente = new DataTable();
                string lcCodigoCliente = _Mante._Codigo;
                // COUNT with MAX yields a single row even for a client with no services (count 0,
                // null MAX). For a client on services 10, 12 and 15 the row holds 3 and 15, and
                // the message names service 15.
                DB.SQLExec(String.Format("SELECT COUNT(*) AS registros, MAX(NUMERO) FROM {0} " +
                                        " WHERE CLIENTE = {1}", DB.SQLDatabase(_DataBase, _Tabla), DB.SQLString(lcCodigoCliente, 0, ' ')),
                                        ref lodtServiciosAsignadoAlCliente);

                if (lodtServiciosAsignadoAlCliente == null || lodtServiciosAsignadoAlCliente.Rows.Count == 0)
                {
                    liResultado = true;
                }
                else //Sí existen servicios asignados a este cliente
                {
                    // Dropping zero-count rows leaves the list empty when the client has no
                    // services, which lets the delete go ahead.
                    List<DataRow> lolistDataRows = lodtServiciosAsignadoAlCliente.AsEnumerable().Where(y => y.Field<int>("registros") != 0).ToList();
                    if (lolistDataRows.Count() == 0)
                    {
                        liResultado = true;
                    }
                    else
                    {
                        for (int li = 0; li < lolistDataRows.Count(); li++)
                        {
                            if (!string.IsNullOrWhiteSpace(lcNumeros))
                            {
                                lcNumeros += " y ";
                            }
                            // Column 1 is the MAX(NUMERO) value; entries are joined with " y "
                            // when there is more than one.
                            lcNumeros += Convert.ToString(lolistDataRows[li][1]);
                            liResultado = false;
                        }
                    }
                }
            }

            if (!liResultado)
            {
                // _Error_Message is set only on refusal; the returned false tells the caller to
                // stop.
                _Error_Message = "Este cliente está asignado al servicio número " + lcNumeros.Trim() + ". No se puede borrar el cliente.";
            }
            return liResultado;
        }

        #endregion
    }
}
