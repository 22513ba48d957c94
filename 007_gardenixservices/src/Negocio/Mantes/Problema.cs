/*
 * Maintains problem definitions in the problema table of the SERVICES database, keyed by a code
 * padded to three characters and carrying the problem text. Every constructor chains into the one
 * taking a code and a data-access object. That constructor picks the data-access object, sets the
 * table metadata, applies the code and loads. Deletion asks the data-access object for counts of
 * services using the problem and runs the base delete only when none is nonzero. Otherwise it
 * stores a message with the service numbers and returns false.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.db;
using System.Data;
using gardenix.services.DataAccess.Clases;
using gardenix.services.DataAccess.Interfaz;

namespace gardenix.services.Negocio.Mantes
{
    public class Problema : ewMante
    {      

        #region Variables Privadas

        /// <summary>
        /// Queried by _Delete; it is never null after construction, because a null argument is
        /// replaced with a new ProblemaDA.
        /// </summary>
        IProblemaDA _problemaDA;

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
            // "7" becomes "007"; null or empty values are stored unchanged, and longer codes are
            // not cut.
            set { base._Codigo = (!string.IsNullOrEmpty(value) ? value.ToString().PadLeft(3, '0') : value); }
        }

        [FieldName("Problema")]
        [DisplayName("PROBLEMA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Problema
        {
            set { _Campo(this.GetFieldName("_Problema"), value); }
            get { return Convert.ToString(_Campo(this.GetFieldName("_Problema"))); }
        }
        #endregion
        #region Constructores

        /// <summary>
        /// Constructor sin parámetros
        /// </summary>
        public Problema() : this(null, new ProblemaDA()) 
        {
        }

        /// <summary>
        /// Constructor que acepta código
        /// </summary>
        public Problema(string tcCodigo) : this(tcCodigo, new ProblemaDA())
        {            
        }

        public Problema(IProblemaDA problemaDA) : this(null, problemaDA) 
        {
        }

        public Problema(string tcCodigo, IProblemaDA problemaDA) : base(false, problemaDA)
        {
            //determinar qué clase DA utilizar. Si no envían una clase específica, utilizar la clase 'ProblemaDA'
            _problemaDA = problemaDA != null ? problemaDA : new ProblemaDA();

            // Inicializar clears _Codigo, so the caller's code is applied afterwards and then
            // loaded.
            Inicializar();
            if (!String.IsNullOrEmpty(tcCodigo))
            {
                this._Codigo = tcCodigo;
            }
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
            _Tabla = "problema";
            this._TituloMantenimiento = "Mantenimiento de definiciones de problemas";
            this._Pantalla = "problema_net";
            this._FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmProblema);
            this._Codigo = string.Empty;

        }
        #endregion

        #region _Delete

        /// <summary>
        /// Función que borra los datos del mantenimiento
        /// </summary>
        public override bool _Delete()
        {
            // True means the delete may proceed; it becomes true only when no row reports any use.
            bool relacionado = false;
            DataTable taula = new DataTable();
            string numeros=string.Empty;
            // The table is read by the column name "registros", which must hold an int, and by
            // position 1 for the service number.
            taula = _problemaDA.Tabla_VerificaSiExistenRegistrosEnServiciosConEsteProblema(_Codigo);

                if (taula == null || taula.Rows.Count == 0)
                {
                    relacionado = true;
                }
                else
                {
                    // A null table, an empty table, or rows that all have zero registros count as
                    // unused.
                    var cadenaresultado = taula.AsEnumerable().Where(y => y.Field<int>("registros") != 0).ToList();
                    if (cadenaresultado.Count() == 0)
                    {
                        relacionado = true;
                    }
                    else
                    {
                        for (int i = 0; i < cadenaresultado.Count(); i++)
                        {
                            if (!string.IsNullOrWhiteSpace(numeros))
                            {
                                numeros += " y ";
                            }
                            // Rows with registros 2 and 1 and numbers 8 and 14 produce "8 y 14" in
                            // the message.
                            numeros += Convert.ToString(cadenaresultado[i][1]);
                        }
                    }
                }
                
            if(relacionado)
            {
                return base._Delete();
            }
            else
            {
                _Error_Message = "Este código de problema está asignado al servicio número " + numeros.Trim() + ". No se puede borrar el problema.";
                // relacionado is false at this point, so the base delete is skipped.
                return relacionado;
            }
        }
        #endregion
    }
}
