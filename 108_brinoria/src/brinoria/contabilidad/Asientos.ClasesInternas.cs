using System;
using System.Data.Common;
using System.Windows.Forms;
using Newtonsoft.Json;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.reports;

namespace brinoria.contabilidad
{
	public partial class Asientos : IAsientos, IDisposable, IDivisaOperable, IGestionDocumental, IAddons
	{
		#region VARIABLES

		/// <summary>
		/// The numeric values 0 and 1 are fixed explicitly, so they must not be renumbered.
		/// </summary>
		public enum DebeHaber
		{
			Debe = 0, Haber = 1
		}

		public delegate void Delegar_Refresh_Object(object sender, string tcNombrePropiedad);

		/// <summary>
		/// The handler reports a validation problem through tcErrorMessage, and it must assign that
		/// out parameter on every path.
		/// </summary>
		public delegate void _EventCamposLinChangeHandler(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, brinoria.ewbase.ewCampo toewCampo, out string tcErrorMessage);
		#endregion
	}

	/// <summary>
	/// Wraps a journal entry so its deletion can be run as an IOperacion.
	/// </summary>
	public class DeleteAsientoOperation : IOperacion
	{
		private Asientos _oAsiento;

		/// <summary>
		/// The private constructor forces callers to supply the entry to delete.
		/// </summary>
		private DeleteAsientoOperation() { }

		public DeleteAsientoOperation(Asientos toAsiento)
		{
			_oAsiento = toAsiento;
		}
		/// <summary>
		/// The result is exactly what _Delete on the wrapped entry returns. A null entry passed to
		/// the constructor only fails here, when the operation runs.
		/// </summary>
		public bool _Execute()
		{
			return _oAsiento._Delete();
		}
	}

    /// <summary>
    /// Objeto BaseImponibleIva
    /// </summary>
    public class AsientosBaseDatosIva : IAsientosBaseDatosIva, IDisposable
    {
        #region VARIABLES

        /// <summary>
        /// Guarda el numero de factura
        /// </summary>
        private string _cFactura = string.Empty;

        /// <summary>
        /// Guarda el numero de orden del tipo de iva
        /// </summary>
        private int _nOrden = 0;

        /// <summary>
        /// Guarda la cuenta de proveedor
        /// </summary>
        private string _cCuenta = string.Empty;
		/// <summary>
		/// Nombre de cuenta del asiento
		/// </summary>
		private string _cNombreCuenta = string.Empty;

		/// <summary>
		/// Guarda el CIF de proveedor
		/// </summary>
		private string _cCif = string.Empty;

        /// <summary>
        /// Guarda el nombre de proveedor
        /// </summary>
        private string _cNombre = string.Empty;

        /// <summary>
        /// Guarda el tipo referente a Compras (C) o Ventas (V)
        /// </summary>
        private string _cTipo = "D";

        #endregion

        #region Properties

        /// <summary>
        /// Propiedad que guarda y recupera el numero de factura
        /// </summary>
        public string _Factura
        {
            get
            {
                // The stored value is re-trimmed and re-padded on every read, so a change of _Tipo
                // after assignment is reflected here. Only "C" uses the configured
                // purchase-invoice length; any other value, including the default "D", pads to 10.
                // PadLeft never truncates, so a longer number comes back unpadded after trimming.
                if (this._Tipo == "C")
                    this._cFactura = this._cFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra)));
                else
                    this._cFactura = this._cFactura.Trim().PadLeft(10);

                // The getter writes the padded value back to _cFactura, so reading the property
                // also modifies the field.
                return this._cFactura;
            }
            set
            {
                // Padding is applied on write as well as on read. Example: "  123 " with a type
                // other than "C" is stored as "       123" (seven spaces, then 123, ten
                // characters). A null value throws here, because Trim is called on it.
                if (this._Tipo == "C")
                    this._cFactura = value.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra)));
                else
                    this._cFactura = value.Trim().PadLeft(10);
            }
        }

        /// <summary>
        /// PRopiedad que guarda y recupera la cuenta del cliente o proveeodr
        /// </summary>
        public string _Cuenta
        {
            get { return this._cCuenta; }
            set { this._cCuenta = value; }
        }

        /// <summary>
        /// Nombre cuenta 
        /// </summary>
        public string _NombreCuenta
        {
            get { return _cNombreCuenta; }
            set { _cNombreCuenta = value; }
        }

        /// <summary>
        /// Guarda y recupera el orden del tipo IVA
        /// </summary>
        public int _Orden
        {
            get { return this._nOrden; }
            set { this._nOrden = value; }
        }

        /// <summary>
        /// Property de modificación y recuperación del CIF del cliente o proveedor
        /// </summary>
        public string _Cif
        {
            get { return this._cCif; }
            set { this._cCif = value; }
        }

        /// <summary>
        /// Property de modificación y recuperación del nombre del cliente o proveedor
        /// </summary>
        public string _Nombre
        {
            get { return this._cNombre; }
            set { this._cNombre = value; }
        }

        /// <summary>
        /// Property de modificación y recuperación del tipo (Compras o Ventas)
        /// </summary>
        public string _Tipo
        {
            get { return this._cTipo; }
            set { this._cTipo = value; }
        }
        #endregion

        public AsientosBaseDatosIva()
        {

        }

        public void Dispose()
        {

        }
    }

    /// <summary>
    /// Holds a line's invoice, account, VAT type and amount. The amount defaults to zero and is
    /// never validated.
    /// </summary>
    public class LineaGestionEOS
    {
        #region VARS

        private string _cFactura = string.Empty;

        private string _cCuenta = string.Empty;
        private string _cTipoIva = string.Empty;

        private decimal _nImporte = 0;

        #endregion

        #region Propiedades

        /// <summary>
        /// Propiedad de recuperación y modificación de la Factura
        /// </summary>
        public string _Factura
        {
            get { return this._cFactura; }
            set { this._cFactura = value; }
        }
        /// <summary>
        /// Propiedad de recuperación y modificación de la Cuenta
        /// </summary>
        public string _Cuenta
        {
            get { return this._cCuenta; }
            set { this._cCuenta = value; }
        }

        /// <summary>
        /// Propiedad de recuperación y modificación del TipoIva
        /// </summary>
        public string _TipoIva
        {
            get { return this._cTipoIva; }
            set { this._cTipoIva= value; }
        }

        /// <summary>
        /// Propiedad de recuperación y modificación del Importe
        /// </summary>
        public decimal _Importe
        {
            get { return this._nImporte; }
            set { this._nImporte = value; }
        }

        #endregion

        #region CONSTRUCTORES

        public LineaGestionEOS()
        {

        }

        #endregion

        #region IDISPOSABLE MEMBERS

        /// <summary>
        /// Dispose is empty because the class holds no resources. It is not declared through
        /// IDisposable, so a using statement cannot call it.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion

    }
}
