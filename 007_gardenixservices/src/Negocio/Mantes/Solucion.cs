/*
 * Maps the solucion table of the SERVICES database onto an ewMante maintenance entity with a
 * three-digit zero-padded code and a text description. Every constructor funnels into the one
 * taking an ISolucionDA. That constructor stores the data-access object, runs Inicializar, applies
 * a non-empty code and then calls _Load. _Delete asks the data-access object whether any service
 * uses this solution. It then either deletes through the base class or sets an error message
 * naming the service number.
 */
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.DataAccess.Clases;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Mantes
{
    public class Solucion : ewMante
    {
        #region Campos propios
        #region Propiedades SQL
        [FieldName("Codigo")]
        [DisplayName("CODIGO")]
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Pads non-empty codes to three characters, so "7" becomes "007"; null and empty
                // are kept as given.
                base._Codigo = !string.IsNullOrEmpty(value) ? value.ToString().PadLeft(3, '0') : value;
            }
        }
        [FieldName("Solucion")]
        [DisplayName("SOLUCION")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Solucion
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Solucion"))); }
            set { _Campo(GetFieldName("_Solucion"), value); }
        }
        #endregion
        private ISolucionDA _solucionDA;
        public bool _EnUso;

        #endregion
        #region Constructores
        /// <summary>
        /// The parameterless and code-only constructors supply a new SolucionDA, while the other
        /// two let callers pass their own ISolucionDA.
        /// </summary>
        public Solucion() : this(null, new SolucionDA())
        {
        }
        public Solucion(string tcCodigo) : this(tcCodigo, new SolucionDA())
        {
        }
        public Solucion(ISolucionDA solucionDA) : this(null, solucionDA)
        {
        }
        public Solucion(string tcCodigo, ISolucionDA solucionDA) : base(false, solucionDA)
        {
            // A null argument is replaced so that _Delete always has a data-access object to call.
            _solucionDA = solucionDA ?? new SolucionDA();

            Inicializar();

            // Without a code, _Load still runs, using the empty code set by Inicializar.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
            this._Load();
        }
        #endregion
        #region Inicializador
        /// <summary>
        /// Inicialidazdor
        /// </summary>
        private new void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = "SERVICES";
            _Tabla = "solucion";
            _TituloMantenimiento = "Mantenimiento de definiciones de soluciones";
            _Pantalla = "solucion_net";
            this._FormManteBaseType = typeof(Visual.Forms.frmSolucion);
            // VARIABLES
            _Codigo = string.Empty;
        }
        #endregion

        public override bool _Delete()
        {
            bool Borrar = false;
            DataTable dtValores = new DataTable();
            string Servicios = string.Empty;
            // The returned table is read by the column name "registros" as an int count and by
            // position 1 as the service number, so the data-access query must keep that shape.
            dtValores = _solucionDA.Tabla_VerificaSiExistenRegistrosEnServiciosConEstaSolucion(this._Codigo);

            if (dtValores == null || dtValores.Rows.Count == 0)
            {
                Borrar = true;
            }
            else
            {
                var registros = dtValores.AsEnumerable()
                                          .Where(y => y.Field<int>("registros") != 0)
                                          .ToList();
                if (registros.Count() == 0)
                {
                    Borrar = true;
                }
                else
                {
                    for (int i = 0; i < registros.Count(); i++)
                    {
                        if (!string.IsNullOrWhiteSpace(Servicios))
                        {
                            Servicios += " y ";
                        }
                        Servicios += Convert.ToString(registros[i][1 /* Numero */]);
                    }
                }
            }
            // Returns the base delete result when no service references the solution; otherwise
            // the message is set and false is returned.
            if (Borrar)
            {
                return base._Delete();
            }
            else
                base._Error_Message = "Este código de solución está asignado al servicio número " + Servicios.Trim() + ". No se puede borrar la solución.";
            return Borrar;
        }
    }
}
