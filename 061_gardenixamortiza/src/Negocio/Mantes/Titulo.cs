/*
 * Maintains title records in table TITULOSBIE of database AMORTIZA, keyed by Codigo. The
 * constructors chain to the two-argument one, which stores the data-access object, sets the table
 * properties and then applies any given code. The record is a system record when its REGBASE50
 * field's new value is true. It is in use when the data-access lookup returns any rows. Either
 * case sets _Error_Message. _Save_Before runs the base checks only when the state is not
 * MostrandoRegistro.
 */
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Visual.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace gardenix.amortiza.Negocio.Mantes
{
    public class Titulo : ewMante
    {
        /// <summary>
        /// Not null after construction, because a null argument falls back to a new TituloDA.
        /// </summary>
        private ITituloDA _tituloDA;

        public bool _EnUso;
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Leading whitespace is removed and trailing whitespace is kept. For example, " T2
                // " becomes "T2 ".
                if (value != null)
                {
                    value = value.TrimStart();
                }
                base._Codigo = value;
            }
        }

        #region Constructores
        public Titulo() : this(null, new TituloDA())
        {
        }

        public Titulo(string tcCodigo) : this(tcCodigo, new TituloDA())
        {
        }

        public Titulo(ITituloDA tituloDA) : this(null, tituloDA)
        {
        }

        public Titulo(string tcCodigo, ITituloDA tituloDA) : base(false, tituloDA)
        {
            _tituloDA = tituloDA ?? new TituloDA();

            // This also sets _Codigo to empty, which is why a given code is applied after it.
            _CargaPropiedades();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }
        #endregion Constructores

        #region Métodos
        /// <summary>
        /// Carga propiedades de la clase
        /// </summary>
        private void _CargaPropiedades()
        {
            _Clave = "Codigo";
            _DataBase = "AMORTIZA";
            _Tabla = "TITULOSBIE";
            _TituloCabecera = "Títulos";
            _TituloMantenimiento = "Mantenimiento de títulos";
            _Pantalla = "TITULOPOS";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(frmTitulo);
        }

        /// <summary>
        /// Método público que indica si...
        /// </summary>
        /// <param name="tlGenerarMensajeError"></param>
        /// <returns></returns>
        public Boolean EsUnRegistroNormal(Boolean tlGenerarMensajeError = false)
        {
            Boolean tlEsRegistroNormal = !EsUnRegistroDeSistema();
            // The message is set only for a system record and only when the caller asks for it.
            if (!tlEsRegistroNormal & tlGenerarMensajeError)
            {
                _Error_Message = "Esta operación no está permitida ya que este registro está marcado como registro de sistema.";
            }

            return tlEsRegistroNormal;
        }

        /// <summary>
        /// Este método comprueba que el campo obligatorio de regbase50 no está vacío.
        /// </summary>
        /// <returns></returns>
        public Boolean EsUnRegistroDeSistema()
        {
            Boolean tlEsRegistroSistema = false;

            // A missing REGBASE50 entry means the record is treated as normal.
            if (_lisCampos.ContainsKey("REGBASE50"))
            {
                tlEsRegistroSistema = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }

            return tlEsRegistroSistema;
        }

        /// <summary>
        /// Método que lanza el caso de uso que comprueba si el bien está en inventario.
        /// </summary>
        /// <returns></returns>
        public Boolean ExisteEnInventario()
        {
            var dtDatosInventario = _tituloDA.ExisteEnInventario(_Codigo);
            // A null table or a table with zero rows means the code is not in use. One or more
            // rows means it is in use.
            Boolean tlEnUso = (dtDatosInventario != null && dtDatosInventario.Rows.Count > 0);

            if (tlEnUso)
            {
                _Error_Message = "Esta operación no está permitida ya que este registro está siendo utilizado en partida de inventario.";
            }

            return tlEnUso;
        }

        public override bool _Save_Before()
        {
            var result = true;

            // In MostrandoRegistro the base checks are skipped and true is returned. Otherwise the
            // result equals the base result.
            if (_Estado != _EstadosMantenimiento.MostrandoRegistro)
                result &= base._Save_Before();

            return result;
        }
        #endregion Métodos
    }
}
