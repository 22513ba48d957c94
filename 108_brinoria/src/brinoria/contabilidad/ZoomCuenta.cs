/*
 * Gathers and presents the details of one accounting-entry line for a zoom dialog: its
 * tax-reporting data for models 347/349 and 340, its invoice data and the third party behind its
 * account. Callers set _AsientoLinea first, since nearly every member reads it.
 * ObtenerContrapartidas then fills the counter-account table and sets the 347/349,
 * investment-goods and cadastral values, while CargarDatosFactura and CargarDatosTercero copy VAT,
 * invoice and customer or supplier data into the fields. _Show hands the whole object to
 * frmZoomCuenta through its ZoomCuenta property. The account prefixes used for matching come from
 * global variables read when the object is built.
 */
using System;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.docscompra;
using brinoria.cliente;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Holds state for one zoomed line; ObtenerContrapartidas casts _AsientoLinea to AsientosLinea,
    /// so that method needs the concrete type and not only the interface.
    /// </summary>
    public class ZoomCuenta
    {
        #region Propiedades
        
        public brinoria.interficies.IAsientosLinea _AsientoLinea
        {
            get { return _oAsientoLinea; }
            set { _oAsientoLinea = value; }
        }
        
        public int NumeroAsiento
        {
            get { return _numeroAsiento; }
            set { _numeroAsiento = value; }
        }

        public DateTime FechaAsiento
        {
            get { return _fechaAsiento; }
            set { _fechaAsiento = value; }
        }

        /// <summary>
        /// Reads the balance fresh on every access by building a new Cuenta for the line's account
        /// and calling _Saldo; the backing field only keeps the last value returned.
        /// </summary>
        public decimal SaldoCuentaContable
        {
            get
            {
                Cuenta oCuenta = new Cuenta(_oAsientoLinea._Cuenta);
                _saldoCuentaContable = oCuenta._Saldo();
                return _saldoCuentaContable;
            }

        }

        public string CuentaContable
        {
            get { return _cuentaContable; }
            set { _cuentaContable = value; }
        }


        
        public string Concepto
        {
            get { return _concepto; }
            set { _concepto = value; }
        }

        /// <summary>
        /// Debe, Haber and their currency versions read straight from the current line, so
        /// _AsientoLinea must be set before they are read.
        /// </summary>
        public decimal Debe
        {
            get { return _oAsientoLinea._Debe; }
            set { _debe = value; }
        }

        
        public decimal Haber
        {
            get { return _oAsientoLinea._Haber; }
            set { _haber = value; }
        }

        public decimal DebeDivisa
        {
            get { return _oAsientoLinea._DebeDiv; }
            set { _debeDivisa = value; }
        }

        
        public decimal HaberDivisa
        {
            get { return _oAsientoLinea._HaberDiv; }
            set { _haberDivisa = value; }
        }

        public bool Incluir_347_349
        {
            get { return _incluir_347_349; }
            set { _incluir_347_349 = value; }
        }

        public bool Incluir_340
        {
            get { return _incluir_340; }
            set { _incluir_340 = value; }
        }

        public bool Arrendamientos_347
        {
            get { return _arrendamientos_347; }
            set { _arrendamientos_347 = value; }
        }

        public DateTime? FechaOperacion
        {
            get { return _fechaOperacion; }
            set { _fechaOperacion = value; }
        }

        public DateTime? FechaExpedicion
        {
            get { return _fechaExpedicion; }
            set { _fechaExpedicion = value; }
        }

        public decimal BaseImponible
        {
            get { return _baseImponible; }
            set { _baseImponible = value; }
        }

        public decimal TpcIVA
        {
            get { return _tpcIVA; }
            set { _tpcIVA = value; }
        }

        public decimal TpcRecargo
        {
            get { return _tpcRecargo; }
            set { _tpcRecargo = value; }
        }

        public string FacturaNumero
        {
            get { return _facturaNumero; }
            set { _facturaNumero = value; }
        }

        public string FacturaSerie
        {
            get { return _facturaSerie; }
            set { _facturaSerie = value; }
        }

        public int TipoLibro
        {
            get { return _tipoLibro; }
            set { _tipoLibro = value; }
        }

        public bool BienesInversion
        {
            get { return _bienesInversion; }
            set { _bienesInversion = value; }
        }

        public string DNICIF
        {
            get { return _DNICIF; }
            set { _DNICIF = value; }
        }

        public string RazonSocial
        {
            get { return _razonSocial; }
            set { _razonSocial = value; }
        }

        public int Situacion
        {
            get { return _situacion; }
            set { _situacion = value; }
        }

        /// <summary>
        /// Setting a non-blank reference also looks up that code's SITUACION in MODREFEC through
        /// DB.SQLValor and stores it in Situacion; a blank value leaves Situacion unchanged.
        /// </summary>
        public string Catastral
        {
            get { return _catastral; }
            set
            {
                _catastral = value;
                if (!string.IsNullOrWhiteSpace(_catastral))
                {
                    _situacion = Convert.ToInt32(DB.SQLValor("MODREFEC", "CODIGO", _catastral, "SITUACION", "COMUNES"));
                }
            }
        }

        #endregion

        #region interficie
        /// <summary>
        /// Shows frmZoomCuenta modally with this object attached and returns true only when the
        /// dialog closes with OK; the using block disposes the form either way.
        /// </summary>
        public bool _Show()
        {
            bool llResult = false;
            using (frmZoomCuenta oInterficie = new frmZoomCuenta())
            {
                oInterficie.ZoomCuenta = this;
                oInterficie._ShowDialog();
                if (oInterficie.DialogResult == DialogResult.OK)
                {
                    llResult = true;
                }
            }
            return llResult;
        }
        #endregion

        #region Métodos de Negocio

        /// <summary>
        /// Builds the counter-account list (code and name) for the current line by scanning every
        /// line of its entry under four rules. Along the way it sets the 347/349 flag, the
        /// investment-goods flag and the cadastral reference. An account is added once per matching
        /// line, so the same code can appear more than once.
        /// </summary>
        public DataTable ObtenerContrapartidas()
        {
            DataTable ldtResult = new DataTable();
            // The always-false WHERE returns no rows but gives the table the codigo and nombre
            // columns of CUENTAS, which the loops below fill.
            DB.SQLExec(" Select codigo, nombre From " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE 1 = 2", ref ldtResult);
            DataRow ldrNewRow;
            Cuenta o_CUEN;
            if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Cuenta))
            {
                // Customer or debtor lines are matched on the first two characters of the
                // configured prefixes, and they pair with every line whose account begins with the
                // first character of the sales prefix. With a customer prefix of "43" and a sales
                // prefix of "7", a line on account 430001 lists every entry line starting with
                // "7".
                if (_oAsientoLinea._Cuenta.Substring(0, 2) == _cuentaCliente.Substring(0, 2) ||
                   _oAsientoLinea._Cuenta.Substring(0, 2) == _cuentaDeudor.Substring(0, 2))
                {
                    foreach (AsientosLinea oLinea in ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas)
                    {
                        if (!string.IsNullOrWhiteSpace(oLinea._Cuenta) && oLinea._Cuenta.Substring(0, 1) == _cuentaVenta.Substring(0, 1))
                        {
                            ldrNewRow = ldtResult.NewRow();
                            ldrNewRow["codigo"] = oLinea._Cuenta;
                            o_CUEN = new Cuenta(oLinea._Cuenta);
                            ldrNewRow["nombre"] = o_CUEN._Nombre;
                            ldtResult.Rows.Add(ldrNewRow);
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Cuenta))
            {
                // Mirrors the block above: supplier or creditor lines pair with lines starting
                // with the first character of the purchase prefix.
                if (_oAsientoLinea._Cuenta.Substring(0, 2) == _cuentaProveedor.Substring(0, 2) ||
                    _oAsientoLinea._Cuenta.Substring(0, 2) == _cuentaAcreedor.Substring(0, 2))
                {
                    foreach (AsientosLinea oLinea in ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas)
                    {
                        if (!string.IsNullOrWhiteSpace(oLinea._Cuenta) && oLinea._Cuenta.Substring(0, 1) == _cuentaCompra.Substring(0, 1))
                        {
                            ldrNewRow = ldtResult.NewRow();
                            ldrNewRow["codigo"] = oLinea._Cuenta;
                            o_CUEN = new Cuenta(oLinea._Cuenta);
                            ldrNewRow["nombre"] = o_CUEN._Nombre;
                            ldtResult.Rows.Add(ldrNewRow);
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Cuenta))
            {
                // For output-VAT or withheld-retention lines, the counter-accounts are the customer
                // and debtor accounts of the entry.
                if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido ||
                    _oAsientoLinea._TipoLinea == eTipoCuenta.RetencionSoportada)
                {
                    foreach (AsientosLinea oLinea in ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas)
                    {
                        if (!string.IsNullOrWhiteSpace(oLinea._Cuenta))
                        {
                            if (oLinea._Cuenta.Substring(0, 2) == _cuentaCliente.Substring(0, 2) ||
                            oLinea._Cuenta.Substring(0, 2) == _cuentaDeudor.Substring(0, 2))
                            {
                                ldrNewRow = ldtResult.NewRow();
                                ldrNewRow["codigo"] = oLinea._Cuenta;
                                o_CUEN = new Cuenta(oLinea._Cuenta);
                                ldrNewRow["nombre"] = o_CUEN._Nombre;
                                ldtResult.Rows.Add(ldrNewRow);
                            }
                        }
                    }
                    // For these lines, 347/349 inclusion holds only for a VAT line whose
                    // _DatosIva._Tipo is 1 or 2. It is then cleared if the line's VAT type appears
                    // among the types excluded for model 347.
                    _incluir_347_349 = _oAsientoLinea._EsIva &&
                        (((AsientosLinea)_AsientoLinea)._DatosIva._Tipo == 1 ||
                        ((AsientosLinea)_AsientoLinea)._DatosIva._Tipo == 2);
                    if (_incluir_347_349)
                    {
                        foreach (DataRow ldr in TiposIVAExcluidos("EXCLUI", "CODIGO", "347").Rows)
                        {
                            if (ldr["codigo"].ToString() == ((AsientosLinea)_AsientoLinea)._DatosIva._TipoIva)
                            {
                                _incluir_347_349 = false;
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(_oAsientoLinea._Cuenta))
            {
                // Input-VAT and charged-retention lines list the supplier and creditor lines of
                // the entry as counter-accounts.
                if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado || _oAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida)
                {
                    foreach (AsientosLinea oLinea in ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas)
                    {
                        if (!string.IsNullOrWhiteSpace(oLinea._Cuenta))
                        {
                            if (oLinea._Cuenta.Substring(0, 2) == _cuentaProveedor.Substring(0, 2) ||
                                oLinea._Cuenta.Substring(0, 2) == _cuentaAcreedor.Substring(0, 2))
                            {
                                ldrNewRow = ldtResult.NewRow();
                                ldrNewRow["codigo"] = oLinea._Cuenta;
                                o_CUEN = new Cuenta(oLinea._Cuenta);
                                ldrNewRow["nombre"] = o_CUEN._Nombre;
                                ldtResult.Rows.Add(ldrNewRow);

                                Proveedor oPROV = new Proveedor(oLinea._Cuenta);
                                // The flag is recomputed for each matching supplier line, so the
                                // last one decides. A national supplier qualifies, and an
                                // intra-community one qualifies only when its mod349 field is
                                // true; the 347 exclusion list can still clear it.
                                _incluir_347_349 = _oAsientoLinea._EsIva &&
                                    (oPROV._TipoProveedor == Proveedor.TipoProveedor.Nacional ||
                                    (oPROV._TipoProveedor == Proveedor.TipoProveedor.Comunitario && Convert.ToBoolean(oPROV._Campo("mod349"))));

                                if (_incluir_347_349)
                                {
                                    foreach (DataRow ldr in TiposIVAExcluidos("EXCLUI", "CODIGO", "347").Rows)
                                    {
                                        if (ldr["codigo"].ToString() == ((AsientosLinea)_AsientoLinea)._DatosIva._TipoIva)
                                        {
                                            _incluir_347_349 = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any entry line whose account starts with "2" marks the entry as investment goods;
            // the flag is only set here and is never cleared by this class.
            foreach (AsientosLinea oLinea in ((AsientosLinea)_AsientoLinea)._oAsiento._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(oLinea._Cuenta) && oLinea._Cuenta.Substring(0, 1) == "2")
                {
                    _bienesInversion = true;
                    break;
                }
            }

            // Only the first cadastral reference is used, and assigning it through Catastral also
            // refreshes Situacion.
            if (((AsientosLinea)_AsientoLinea)._oAsiento._DatosReferenciaCatastral.Count > 0)
            {
                Catastral = ((AsientosLinea)_AsientoLinea)._oAsiento._DatosReferenciaCatastral[0]._Referencia;

            }
            return ldtResult;
        }

        /// <summary>
        /// Copies invoice data from the line's VAT details. Dates, base and rates are filled only
        /// for VAT lines of output or input type; for any other line they keep their previous
        /// values.
        /// </summary>
        public void CargarDatosFactura()
        {
            if (_oAsientoLinea._EsIva)
            {
                if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido || _oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
                {
                    _fechaExpedicion = _oAsientoLinea._DatosIva._Fecha;
                    _fechaOperacion = _oAsientoLinea._DatosIva._FechaOper;
                    _baseImponible = _oAsientoLinea._DatosIva._Bimpo;
                    _tpcIVA = _oAsientoLinea._DatosIva._PorcenIVA;
                    _tpcRecargo = _oAsientoLinea._DatosIva._PorcenRec;

                    // TipoLibro becomes 1 for output VAT and 2 for input VAT.
                    if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido)
                    {
                        _tipoLibro = 1;
                    }
                    else
                    {
                        _tipoLibro = 2;
                    }
                }

            }

            // With invoice series enabled, an output-VAT line's invoice holds a 2-character series
            // followed by 8 digits, for example "A100000123" gives series "A1" and number
            // "00000123"; shorter values throw.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SERFACT")) && _oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido)
            {
                _facturaNumero = _oAsientoLinea._Factura.Substring(2, 8);
                _facturaSerie = _oAsientoLinea._Factura.Substring(0, 2);
            }
            else
            {
                _facturaNumero = _oAsientoLinea._Factura;
                _facturaSerie = string.Empty;
            }

            // Input-VAT lines always go to model 340, while output-VAT lines go only when they are not
            // intra-community.
            if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
            {
                _incluir_340 = true;
            }

            if (_oAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido)
            {
                _incluir_340 = !_oAsientoLinea._DatosIva._Comunitari;
            }
        }

        /// <summary>
        /// Fills NIF and name from the customer or supplier record for the line's account. When an
        /// account passes both checks, the supplier data, read second, overwrites the customer
        /// data; when it passes neither, the fields keep their previous values.
        /// </summary>
        public void CargarDatosTercero()
        {

            if (FUNCTIONS._Es_Cliente(_oAsientoLinea._Cuenta))
            {
                Cliente oCliente = new Cliente(_oAsientoLinea._Cuenta);
                _DNICIF = oCliente._NIF;
                _razonSocial = oCliente._Nombre;
            }

            if (FUNCTIONS._Es_Proveedor(_oAsientoLinea._Cuenta))
            {
                Proveedor oProveedor = new Proveedor(_oAsientoLinea._Cuenta);
                _DNICIF = oProveedor._NIF;
                _razonSocial = oProveedor._Nombre;
            }
        }

        #endregion

        #region Utilidades
        /// <summary>
        /// Returns the codigo rows of TIPO_IVA whose tcCamp field matches any VAT type listed in
        /// MODTIPO for the current company, tcTipo and tcModelo. ObtenerContrapartidas calls it
        /// with "EXCLUI" and "347" to find excluded VAT types.
        /// </summary>
        DataTable TiposIVAExcluidos(string tcTipo, string tcCamp, string tcModelo, bool tlIncluirVacios = false)
        {
            string lcWhere = string.Empty;
            DataTable ldtAux = new DataTable();

            DB.SQLExec(" SELECT empresa,tipo,tipo_iva,linea " +
                            " FROM " + DB.SQLDatabase("GESTION", "MODTIPO") +
                            " WHERE empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) +
                            " AND tipo = " + DB.SQLString(tcTipo) +
                            " AND modelo = " + DB.SQLString(tcModelo) + " ", ref ldtAux);

            foreach (DataRow ldr in ldtAux.Rows)
            {
                if (!string.IsNullOrWhiteSpace(lcWhere))
                {
                    lcWhere += " OR ";
                }
                // Each MODTIPO row adds one equality, and the equalities are joined by OR. For
                // tipo_iva values 05 and 07, the clause reads CODIGO = 05 OR CODIGO = 07, with
                // each value passed through DB.SQLString.
                lcWhere += tcCamp + " = " + DB.SQLString(ldr["tipo_iva"]) + " ";
            }

            if (!string.IsNullOrWhiteSpace(lcWhere))
            {
                // With tlIncluirVacios, codes holding two blanks are matched as well as the listed
                // types.
                if (tlIncluirVacios)
                {
                    lcWhere = " WHERE ((" + lcWhere + " ) OR " + tcCamp + " = '  ') ";
                }
                else
                {
                    lcWhere = " WHERE " + lcWhere;
                }

            }
            else
            {
                // With no listed types, the always-false WHERE yields an empty table, so callers
                // exclude nothing.
                lcWhere = " WHERE 1 = 2 ";
            }

            DataTable ldtResult = new DataTable();
            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + lcWhere, ref ldtResult);

            return ldtResult;
        }
        #endregion

        #region Propiedades Privadas

        private brinoria.interficies.IAsientosLinea _oAsientoLinea;
        private int _numeroAsiento;
        /// <summary>
        /// The entry date defaults to today until a caller sets FechaAsiento.
        /// </summary>
        private DateTime _fechaAsiento = DateTime.Today;
        private decimal _saldoCuentaContable;
        private string _cuentaContable = string.Empty;
        private string _concepto = string.Empty;
        private decimal _debe;
        private decimal _haber;
        private decimal _debeDivisa;
        private decimal _haberDivisa;
        private bool _incluir_347_349;
        private bool _incluir_340;
        private bool _arrendamientos_347;
        private DateTime? _fechaOperacion;
        private DateTime? _fechaExpedicion;
        private decimal _baseImponible;
        private decimal _tpcIVA;
        private decimal _tpcRecargo;
        private string _facturaNumero = string.Empty;
        private string _facturaSerie = string.Empty;
        private int _tipoLibro;
        private bool _bienesInversion;
        private string _DNICIF = string.Empty;
        private string _razonSocial = string.Empty;
        private int _situacion;
        private string _catastral = string.Empty;
        /// <summary>
        /// These prefixes are read from global variables once per instance, when the object is
        /// created; ObtenerContrapartidas compares only their first one or two characters with line
        /// accounts.
        /// </summary>
        private string _cuentaCliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente"));
        private string _cuentaProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
        private string _cuentaAcreedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed"));
        private string _cuentaDeudor = Convert.ToString(EW_GLOBAL._GetVariable("wc_deudor"));
        private string _cuentaVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta"));
        private string _cuentaCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra"));
        #endregion
    }
}
