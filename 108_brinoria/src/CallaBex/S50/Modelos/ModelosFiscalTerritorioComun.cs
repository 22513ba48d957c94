/*
 * Holds the shared checks and data mapping for common-territory fiscal models. Prevalidation runs
 * the base checks and then collects the names of missing company settings into a list. It joins
 * them into one text, adds a note when the model configuration is empty, and fails with a single
 * message if anything was found. The address, IBAN and configuration checks are virtual, so
 * derived models can drop or extend them. The business object then receives the IBAN, the
 * monthly-return flag and one fiscal address taken from the company's common-territory fields.
 */
using brinoria.contabilidad;
using brinoria.empresa;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;

namespace CallaBex.S50.Modelos
{
    public class ModelosFiscalTerritorioComun : ModeloFiscal
    {
        /// <summary>
        /// Activities for the current company, created on first use by _ActividadesTerritorio.
        /// </summary>
        private Empresa.ActividadesModelo _oActividadesModelo;

        public ModelosFiscalTerritorioComun()
        {
            _oTerritorio = eTerritorioModelo.TerritorioComun;
        }

        protected override bool _PreValidateModel(bool tlExecute)
        {
            if (!base._PreValidateModel(tlExecute))
            {
                return false;
            }

            List<string> tlstErrores = new List<string>();
            string tcErrores = string.Empty;
            string tcSeparador = string.Empty;

            // The helper checks report only by adding names to the list; their return values are
            // ignored here.
            _PreValidateModelIBAN(tlExecute, ref tlstErrores);

            if (string.IsNullOrWhiteSpace(_oEmpresa._ApellidosTC))
            {
                tlstErrores.Add("Nombre / Razón social");
            }

            if (string.IsNullOrWhiteSpace(_oEmpresa._CifTC))
            {
                tlstErrores.Add("N.I.F.");
            }

            _PreValidateModelAddress(tlExecute, ref tlstErrores);

            // The separator is empty for the first name, so missing NIF and postal code give
            // "N.I.F. ,Código postal".
            foreach (string lcError in tlstErrores)
            {
                tcErrores = tcErrores + tcSeparador + lcError;
                tcSeparador = " ,";
            }

            // Runs after the join because it appends directly to tcErrores and uses the list count
            // only to choose its connecting words.
            _PreValidateModelConfiguracion(tlExecute, ref tcErrores, tlstErrores);

            if (!string.IsNullOrWhiteSpace(tcErrores))
            {
                // Setting _Mensaje_Error and returning false makes the whole prevalidation fail
                // with one combined message.
                _Mensaje_Error = "Revise el/los apartados de la configuración de los modelos de Territorio Común: " + Environment.NewLine + Environment.NewLine + tcErrores + ".";
                return false;
            }

            return true;
        }

        protected virtual bool _PreValidateModelAddress(bool tlExecute, ref List<string> tlstErrores)
        {
            if (string.IsNullOrWhiteSpace(_oEmpresa._CodigoPostalTC))
            {
                tlstErrores.Add("Código postal");
            }

            if (string.IsNullOrWhiteSpace(_oEmpresa._SiglaTC))
            {
                tlstErrores.Add("Sigla de la vía pública");
            }

            if (string.IsNullOrWhiteSpace(_oEmpresa._NombreViaTC))
            {
                tlstErrores.Add("Nombre de la vía pública");
            }

            return true;
        }

        protected virtual bool _PreValidateModelIBAN(bool tlExecute, ref List<string> tlstErrores)
        {
            // Either account field is enough; the error is added only when both are blank.
            if (string.IsNullOrWhiteSpace(_oEmpresa._CuentaIbanTC) && string.IsNullOrWhiteSpace(_oEmpresa._CuentaIbanCanarias))
            {
                tlstErrores.Add("Código IBAN de ingreso / devolución");
            }

            return true;
        }

        protected virtual bool _PreValidateModelConfiguracion(bool tlExecute, ref string tcErrores, List<string> tstErrores)
        {
            // An empty configuration adds its own phrase, prefixed with " y " when other items are
            // already listed.
            if (_ConfiguracionModelo().Count() == 0)
            {
                if (tstErrores.Count == 0)
                {
                    tcErrores = tcErrores + "Los tipos de IVA en la configuración del " + _Titulo;
                }
                else
                {
                    tcErrores = tcErrores + " y los tipos de IVA en la configuración del " + _Titulo;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the model 390 activities once per company. It creates and loads the object on the
        /// first call and reloads it when the stored company key differs from _cEmpresa. Otherwise
        /// it returns the cached object.
        /// </summary>
        protected override Empresa.ActividadesModelo _ActividadesTerritorio()
        {
            if (_oActividadesModelo == null)
            {
                _oActividadesModelo = new Empresa.ActividadesModelo(_cEmpresa, "390", "moda390", false);
                _oActividadesModelo._Load();
            }
            else if (Convert.ToString(_oActividadesModelo._Claves._Empresa) != _cEmpresa)
            {
                _oActividadesModelo._Claves._Empresa._Valor = _cEmpresa;
                _oActividadesModelo._Load();
            }
            return _oActividadesModelo;
        }

        protected override void _BusinessDataTerritorio()
        {
            base._BusinessDataTerritorio();
            // When _IbanTC is filled, the IBAN is _IbanTC followed by _CuentaIbanTC; otherwise the
            // Canary pair is joined the same way.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._IbanTC))
            {
                _Business._Iban = _oEmpresa._IbanTC + _oEmpresa._CuentaIbanTC;
            }
            else
            {
                _Business._Iban = _oEmpresa._IbanCanarias + _oEmpresa._CuentaIbanCanarias;
            }
            // The business object's special-regime monthly-return flag is taken from the company's
            // _InscritoTC setting.
            _Business._SpecialRegimeMonthlyReturn = _oEmpresa._InscritoTC;
        }
        
        protected override bool _BusinessAddresses()
        {
            // Adds one address of type "Fiscal". Floor and municipality code are converted to
            // numbers, and the municipality name fills both city and municipality.
            _Business._Addresses.Add(new Address
            {
                _AddressType = _oEmpresa._SiglaTC,
                _Address = _oEmpresa._NombreViaTC,
                _NumberType = "",
                _Number = _oEmpresa._NumeroTC,
                _NumberQualifier = "",
                _Block = "",
                _Stair = _oEmpresa._EscaleraTC,
                _Floor = _StringToNumber(_oEmpresa._PisoTC),
                _Door = _oEmpresa._PuertaTC,
                _Portal = 0,
                _Complement = "",
                _PhoneNumber = _oEmpresa._TelefonoTC,
                _MobileNumber = "",
                _Fax = _oEmpresa._FaxTC,
                _Email = "",
                _Zip = _oEmpresa._CodigoPostalTC,
                _Province = _oEmpresa._ProvinciaTC,
                _City = _oEmpresa._MunicipioTC,
                _Municipality = _oEmpresa._MunicipioTC,
                _MunicipalityCode = _StringToNumber(_oEmpresa._CodigoMunicipioTC),
                _Country = _BusinessCountry(),
                _CountryCode = _BusinessCountryCode(),
                _Type = "Fiscal"
            });
            return true;
        }
    }
}
