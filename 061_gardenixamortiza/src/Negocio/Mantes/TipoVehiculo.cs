/*
 * Maintains vehicle types stored in table VEHICULOS of the AMORTIZA database, keyed by Codigo.
 * Besides setup, it reports whether the current record is a system record, flagged by REGBASE50.
 * It also reports whether ExisteEnInventario returns rows for the code, and sets _Error_Message
 * for callers to show.
 */
using gardenix.amortiza.DataAccess.Clases;
using gardenix.amortiza.DataAccess.Interfaz;
using gardenix.amortiza.Visual.Forms;

using brinoria.ewbase;
using brinoria.ewbase.Attributes;

using System;
using System.Data;

namespace gardenix.amortiza.Negocio.Mantes
{

    public class TipoVehiculo: ewMante
    {
        public bool _EnUso;
        private ITipoVehiculoDA _tipoVehiculoDA;

        public override string _Codigo {
            get { return base._Codigo; }
            set {
                if (value != null)
                {
                    // TrimStart with an empty character array strips leading whitespace, so " 01"
                    // is stored as "01"; trailing spaces stay, and null passes through unchanged.
                    value = value.TrimStart(new char[] { });
                }
                base._Codigo = value;
            }
        }

        public TipoVehiculo(): this(null, new TipoVehiculoDA()) {}

        public TipoVehiculo(string tcCodigo): this(tcCodigo, new TipoVehiculoDA()) {}

        public TipoVehiculo(ITipoVehiculoDA tipoVehiculoDA): this(null, tipoVehiculoDA) {}

        public TipoVehiculo(string tcCodigo, ITipoVehiculoDA tipoVehiculoDA) : base(false, tipoVehiculoDA)
        {
            _tipoVehiculoDA = tipoVehiculoDA ?? new TipoVehiculoDA();
            _CargaPropiedades();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                // The code is assigned after _CargaPropiedades, which clears it, and no load is
                // started here.
                _Codigo = tcCodigo;
            }
        }

        private void _CargaPropiedades()
        {
            _Clave = "Codigo";

            _DataBase = "AMORTIZA";
            _Tabla = "VEHICULOS";
            _TituloCabecera = "Tipos de vehículo";
            _TituloMantenimiento = "Mantenimiento de tipos de vehículo";
            _Pantalla = "TIPOVEHIC";
            _Codigo = string.Empty;
            _FormManteBaseType = typeof(frmTipoVehiculo);
        }

        /// <summary>
        /// Returns the opposite of EsUnRegistroDeSistema, and writes the error message only when
        /// the caller asks for it.
        /// </summary>
        public bool EsUnRegistroNormal(bool tlGenerarMensajeError = false)
        {
            bool regEsDeSistema = EsUnRegistroDeSistema();
            if (regEsDeSistema && tlGenerarMensajeError)
            {
                _Error_Message = "Esta operación no está permitida ya que este registro está marcado como registro de sistema.";
            }

            return !regEsDeSistema;
        }

        public bool EsUnRegistroDeSistema()
        {
            bool regEsDeSistema = false;

            // A record without a REGBASE50 field counts as a normal record.
            if (_lisCampos.ContainsKey("REGBASE50"))
            {
                regEsDeSistema = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }

            return regEsDeSistema;
        }

        public bool ExisteEnInventario()
        {
            DataTable loDt = _tipoVehiculoDA.ExisteEnInventario(_Codigo);
            // A null table and an empty table both mean the code is not in use.
            bool tlExiste = loDt != null && loDt.Rows.Count > 0;
            if (tlExiste)
            {
                _Error_Message = "Esta operación no está permitida ya que este registro está siendo utilizado en partida de inventario.";
            }

            return tlExiste;
        }

        public override bool _Save_Before()
        {
            bool tlTodoBien = true;

            // With state Nada the base checks are skipped and the save goes ahead as valid.
            if (_Estado != _EstadosMantenimiento.Nada)
            {
                tlTodoBien = tlTodoBien && base._Save_Before();
            }

            return tlTodoBien;
        }

    }
}
