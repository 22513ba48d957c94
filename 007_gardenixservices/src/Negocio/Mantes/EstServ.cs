/*
 * Maintains service states stored in the estserv table of the SERVICES database, keyed by a code
 * padded to two characters. Every constructor chains into the one taking a code and a data-access
 * object. That constructor picks the data-access object, sets the table metadata, applies the code
 * and loads the record. Deletion first asks the data-access object whether the code is assigned to
 * a service, a service type or a company, and refuses if so. The code and name can also be handed
 * to report filters under keys suffixed by an optional ParamKey.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using gardenix.services.DataAccess.Clases;
using gardenix.services.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;

namespace gardenix.services.Negocio.Mantes
{
    public class EstServ : ewMante, ISageReportsFilterProvider
    {
        #region Variables Privadas

        /// <summary>
        /// Used by _Delete to list assignments; it is never null once the constructor ends, because
        /// a null argument is replaced with a new EstServDA.
        /// </summary>
        IEstServDA _estServDA;

        #endregion
        #region Variables Públicas
        public bool _EnUso;
        #endregion
        #region Variables Propiedad

        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get { return base._Codigo; }
            // Left-pads with zeros to two characters: "5" becomes "05", "123" stays "123" because
            // PadLeft never truncates, and null or empty values are stored unchanged.
            set { base._Codigo = (!string.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value); }
        }
        #endregion
        #region Constructores       

        public EstServ() : this(null, new EstServDA()) { }    

        public EstServ(string tcCodigo) : this(tcCodigo, new EstServDA()){}

        public EstServ(IEstServDA estServDA) : this(null, estServDA) { }

        public EstServ(string tcCodigo, IEstServDA estServDA) : base(false, estServDA)
        {
            //determinar qué clase DA utilizar. Si no envían una clase específica, utilizar la clase 'EstServDA'
            _estServDA = estServDA != null ? estServDA : new EstServDA();

            // Inicializar resets _Codigo to empty, so it has to run before the caller's code is
            // applied or that code would be lost.
            Inicializar();
            if (!String.IsNullOrEmpty(tcCodigo))
            {
                this._Codigo = tcCodigo;
            }
            // The load runs on every construction, whether or not a code was supplied.
            _Load();
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Carga la configuración inicial del mantenimiento
        /// </summary>
        void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = "SERVICES";
            _Tabla = "estserv";
            this._TituloMantenimiento = "Mantenimiento de Estados del Servicio";
            this._Pantalla = "estserv";
            this._FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmestserv);
            this._Codigo = string.Empty;

        }
        #endregion

        #region _Delete
        /// <summary>
        /// Función que borra los datos del mantenimiento
        /// </summary>
        public override bool _Delete()
        {
            DataTable tabla = new DataTable();
            string tcTabla = String.Empty;
            // Only the first returned row is used to build the message, even if the state is
            // assigned in several places.
            List<DataRow> registros = _estServDA.Lista_AsignadaServiciosTiposServiciosOEmpresas(_Codigo);
            if (registros.Count > 0)
            {
                DataRow fila = registros.First();
                // TABLA picks the wording: 1 is a service, 2 a service type, 3 a company. For
                // example, TABLA 1 and NUMERO " 42 " give "al servicio número 42"; any other TABLA
                // value leaves tcTabla empty.
                switch (System.Convert.ToInt16(fila["TABLA"]))
                {
                    case 1:
                        tcTabla = String.Format("al servicio número {0}", Convert.ToString(fila["NUMERO"]).Trim());
                        break;
                    case 2:
                        tcTabla = String.Format(" al tipo de servicio {0}", Convert.ToString(fila["NUMERO"]).Trim());
                        break;
                    case 3:
                        tcTabla = String.Format(" en la empresa {0}", Convert.ToString(fila["NUMERO"]).Trim());
                        break;
                }
                // Returning false here skips base._Delete, so nothing is removed while an
                // assignment exists.
                _Error_Message = String.Format("Este código de estado está asignado {0}." + Environment.NewLine + "No se puede borrar el estado del servicio.", tcTabla);
                return false;
            }

            return base._Delete();
        }
        #endregion
        #region Filtros para SageReports
        /// <summary>
        /// Método heredado de la interface ISageReports
        /// </summary>
        /// <param name="tdicParametros">
        /// - ParamKey      -> Clave añadida al nombre del parámetro. Así podemos tener diferentes grupos de parámetros.
        /// </param>
        /// <returns></returns>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string tcClaveUnica = "";
            // With ParamKey "A" the keys become wc_CodigoEstadoA and wc_DescripcionEstadoA;
            // without it they are wc_CodigoEstado and wc_DescripcionEstado, so several filter
            // groups can coexist in one report.
            if (tdicParametros != null && tdicParametros.ContainsKey("ParamKey"))
                tcClaveUnica = Convert.ToString(tdicParametros["ParamKey"]).Trim();

            Dictionary<string, object> lodicValoresFiltros = new Dictionary<string, object>();
            lodicValoresFiltros.Add(String.Format("wc_CodigoEstado{0}", tcClaveUnica), this._Codigo);
            lodicValoresFiltros.Add(String.Format("wc_DescripcionEstado{0}", tcClaveUnica), this._Nombre);
            return lodicValoresFiltros;
        }

        #endregion

    }
}
