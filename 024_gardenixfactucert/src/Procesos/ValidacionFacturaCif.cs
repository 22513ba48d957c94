/*
 * Checks that the customer's country, read from `pais`, fits the tax identification type in
 * `id_fiscal` on the first row of the invoice data. It returns true without recording anything
 * when the borrador value is blank, the table has no rows, `cif` is empty, `siif1noid` is set, or
 * a `fact_rect` invoice has `siiorimot` "R5". The rules then run in order: the Spain rule, the
 * non-Spain rule, the EU rule, and the cif prefix checks for GB and GR. The first rule that fails
 * records a `Warning` and returns false. If all pass, an `Info` result with an empty message is
 * recorded.
 */
using brinoria.enumerations;
using System;
using System.Data;

namespace gardenix.factucert.Procesos
{
    public class ValidacionFacturaCif : ValidacionFacturaCertificada
    {
        private DataTable _dtDatosFactura;
        private brinoria.cliente.DataAccess.Interfaz.IPaisesDA _paisesDA;
        public override string _Descripcion { get { return "Validación país cliente"; } }

        string _cBorrador = string.Empty;

        /// <summary>
        /// Builds its own `PaisesDA`; the other constructor takes the country lookup from the
        /// caller instead.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public ValidacionFacturaCif(string tcBorrador, DataTable tdtDatosFactura)
        {
            _cBorrador = tcBorrador;
            _dtDatosFactura = tdtDatosFactura;
            _paisesDA = new brinoria.cliente.DataAccess.Clases.PaisesDA();
        }

        public ValidacionFacturaCif(string tcBorrador, DataTable tdtDatosFactura, brinoria.cliente.DataAccess.Interfaz.IPaisesDA paisesDA)
        {
            _cBorrador = tcBorrador;
            _dtDatosFactura = tdtDatosFactura;
            _paisesDA = paisesDA;
        }

        public override bool _Execute()
        {
            if (string.IsNullOrWhiteSpace(_cBorrador))
            {
                return true;
            }

            var mensaje = string.Empty;

            if (_dtDatosFactura == null || _dtDatosFactura.Rows.Count == 0)
            {
                return true;
            }

            var row = _dtDatosFactura.Rows[0];

            // Información de la cabecera
            var cif = Convert.ToString(row["cif"]).Trim();
            var siif1noid = Convert.ToBoolean(row["siif1noid"]);
            var fact_rect = Convert.ToBoolean(row["fact_rect"]);
            var siiorimot = Convert.ToString(row["siiorimot"]);
            var siicanosu = Convert.ToInt32(row["siicanosu"]);
            var siicasuex = Convert.ToInt32(row["siicasuex"]);
            var siicaseca = Convert.ToInt32(row["siicaseca"]);

            // No se valida si el cif está vacío o están activos los casos especiales
            if (string.IsNullOrWhiteSpace(cif) | siif1noid | (fact_rect && siiorimot == "R5"))
            {
                return true;
            }

            var tipoMensaje = TipoMensaje.Info;

            var valorCampo = Convert.ToString(row["pais"]);
            var idFiscalCliente = Convert.ToInt32(row["id_fiscal"]);

            // The code sets `_Codigo` to the `pais` value and then reads `_Letra` and `_CEE` from
            // this same object. The GB and GR checks below reuse it.
            var paises = new brinoria.cliente.Paises(null, _paisesDA);

            var esPaisEs = false;
            var tipoUe = 1; // El país no pertenece a la unión europea = 3, sí que pertenece = 2, país vacío o España = 1

            // An empty `pais` counts as Spain, so `tipoUe` stays 1 and only the Spain rule can
            // fail.
            if (string.IsNullOrWhiteSpace(valorCampo))
            {
                esPaisEs = true;
            }
            else
            {
                paises._Codigo = valorCampo;
                esPaisEs = paises._Letra.ToUpper().Trim() == "ES";

                if (!esPaisEs)
                {
                    // Only countries other than "ES" get 2 or 3, so the EU rule never applies to a
                    // Spanish customer.
                    tipoUe = paises._CEE ? 2 : 3;
                }
            }

            // For a Spanish customer, only `id_fiscal` 0, 1, 3 or 7 pass. Example: `pais`
            // resolving to "ES" with `id_fiscal` 2 fails here.
            if (esPaisEs && idFiscalCliente != 0 && idFiscalCliente != 1 && idFiscalCliente != 3 && idFiscalCliente != 7)
            {
                tipoMensaje = TipoMensaje.Warning;
                mensaje = "El país del cliente es España y su identificación fiscal no es NIF, Pasaporte o No censado.";
                _NewResult(false, mensaje, tipoMensaje);
                return false;
            }

            // For any country other than "ES", `id_fiscal` 0 or 1 is rejected.
            if (!esPaisEs)
            {
                if (idFiscalCliente == 0 || idFiscalCliente == 1)
                {
                    tipoMensaje = TipoMensaje.Warning;
                    mensaje = "El país del cliente es distinto a España y su identificación fiscal es NIF.";
                    _NewResult(false, mensaje, tipoMensaje);
                    return false;
                }
            }

            // An EU customer without type 2 passes only when `siicanosu` is 2, `siicasuex` is 6 or
            // `siicaseca` is 5. Example: type 3 with all three at 0 fails.
            if (tipoUe == 2 && idFiscalCliente != 2)  // 2 = NIF IVA
            {
                var esRegimenEspecialNoUe = ((siicasuex == 6 || siicaseca == 5));

                if (siicanosu != 2 && !esRegimenEspecialNoUe)
                {
                    tipoMensaje = TipoMensaje.Warning;
                    mensaje = "El país del cliente es de la unión europea y su identificación fiscal no es NIF/IVA.";

                    _NewResult(false, mensaje, tipoMensaje);
                    return false;
                }
            }

            // Only a cif whose first two characters are letters is checked. "FR123" fails, while
            // "123456" or a one-character cif pass unchecked.
            if (!esPaisEs && paises._Letra.ToUpper() == "GB" && idFiscalCliente == 2) // 2 = NIF / VAT
            {
                if (cif.Length >= 2 && char.IsLetter(cif[0]) && char.IsLetter(cif[1]))
                {
                    if ((cif.Substring(0, 2)).ToUpper() != "GB" && (cif.Substring(0, 2)).ToUpper() != "XI")
                    {
                        tipoMensaje = TipoMensaje.Warning;
                        mensaje = "El país del cliente es Reino Unido y su CIF no comienza por GB o XI.";

                        _NewResult(false, mensaje, tipoMensaje);
                        return false;
                    }
                }
            }

            // Same rule for "GR", where the two leading letters must be "EL".
            if (!esPaisEs && paises._Letra.ToUpper() == "GR" && idFiscalCliente == 2) // 2 = NIF / VAT
            {
                if (cif.Length >= 2 && char.IsLetter(cif[0]) && char.IsLetter(cif[1]))
                {
                    if ((cif.Substring(0, 2)).ToUpper() != "EL")
                    {
                        tipoMensaje = TipoMensaje.Warning;
                        mensaje = "El país del cliente es Grecia y su CIF no comienza por EL.";

                        _NewResult(false, mensaje, tipoMensaje);
                        return false;
                    }
                }
            }

            // A pass is recorded as `Info`, unlike the failures above, which are all recorded as
            // `Warning`.
            _NewResult(true, string.Empty, tipoMensaje);
            return true;
        }
    }
}
