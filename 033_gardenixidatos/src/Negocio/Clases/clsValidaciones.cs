/*
 * Validates and normalises cell values from an imported CSV, and each validator returns a
 * ValidationResult with a pass flag and a message. The base class keeps the field list, guide
 * code, CSV table and current row in static fields. Every instance and subclass therefore shares
 * whatever the last constructor that takes arguments set, and the parameterless constructors rely
 * on that earlier setup. One validator rejects repeated values in a column unless matching repeats
 * exist in the 809 and 878 field columns. The other checks account columns against the CSV's
 * longest account, caches that length and pads short accounts with zeros.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using gardenix.idatos.Negocio.Clases;
using static gardenix.idatos.Negocio.Clases.CargarDatos;
using brinoria.db;
using brinoria.images;
using brinoria.global;
using System.Media;

namespace gardenix.idatos.Negocio.Clases
{
    public abstract class Validaciones
    {
        /// <summary>
        /// Per-instance cache of results keyed by cell value, so a repeated value is judged only
        /// once.
        /// </summary>
        public Dictionary<string, ValidationResult> dyValidar;
        /// <summary>
        /// Field descriptions in CSV column order; position i is used directly as the column index
        /// into dtCSV rows.
        /// </summary>
        public static List<stInfoFields> InfoFields;
        public static string codigoGuia { get; protected set; }
        public static DataTable dtCSV;
        public static DataRow dataRowEnImportacion;

        public Validaciones()
        {
            dyValidar = new Dictionary<string, ValidationResult>();
        }

        public abstract ValidationResult Validar();
        public abstract ValidationResult Validar(string valorCSV, DataRow dataRowEnImportacion);
        public abstract ValidationResult Validar(string valorCSV, Int32 columna);
    }

    public class ValidarArticuloGUID : Validaciones
    {
        public string valorCSV_col = string.Empty;
        public string mensaje = string.Empty;
        public int columna;

        public ValidarArticuloGUID()
        {

        }

        /// <summary>
        /// Stores the guide code, the fields and the CSV in the shared static fields that Validar
        /// reads.
        /// </summary>
        public ValidarArticuloGUID(string lcCodigoGuia, List<CargarDatos.stInfoFields> lsInfoFields, DataTable CSV)
        {
            codigoGuia = lcCodigoGuia;
            InfoFields = lsInfoFields;
            dtCSV = CSV;
        }

        public override ValidationResult Validar()
        {
            return null;
        }

        public override ValidationResult Validar(string valorColumna, DataRow drEnImportacion)
        {
            return null;
        }

        /// <summary>
        /// Only this overload does any checking here; the other two return null.
        /// </summary>
        public override ValidationResult Validar(string valorColumna, Int32 lnColumna)
        {
            valorCSV_col = valorColumna;
            columna = lnColumna;
            return ValidacionesValorCampo();
        }

        ValidationResult ValidacionesValorCampo()
        {
            ValidationResult validationResult = null;
            bool correct = true;

            // A cached result returns early, which also keeps the Add below from meeting an
            // existing key.
            if (dyValidar.Keys.Contains<string>(valorCSV_col))
            {
                validationResult = dyValidar.Where(p => p.Key == valorCSV_col).FirstOrDefault().Value;
                return validationResult;
            }

            //SegunValoresDuplicados: Si en una columna hay valores duplicados:
            var laColumna_ValoresDuplicados = (from valor in dtCSV.AsEnumerable().Select(dr => dr[columna])
                                               group valor by valor into g
                                               where g.Count() > 1
                                               select g.Key).ToList<object>();


            // List<object>.Contains uses object equality, so the string value matches only cells
            // that hold an equal string.
            if (laColumna_ValoresDuplicados.Count > 0 && laColumna_ValoresDuplicados.Contains<object>(valorCSV_col))
            {
                //SITUACION 1 DE 2: Ya hay un campo de ID que garantiza que no haya valores duplicados en el CSV
                Boolean existeCampoID = false;
                // Both indexes stay 0 when their field id is absent, and the last occurrence of
                // each id wins.
                int columnacodigo = 0, columnaguid = 0, cont = 0;

                foreach (var item in InfoFields)
                {
                    if (item.idCampo == 809) { existeCampoID = true; columnacodigo = cont; }
                    if (item.idCampo == 878) { columnaguid = cont; }
                    cont++;
                }

                // Without field 809, any duplicate fails. With it, the code counts (809 column,
                // 878 column) value pairs that repeat, and fewer such pairs than duplicated values
                // in this column means a failure. Example: this column holds A, A, B, B (two
                // duplicated values) and the pairs are (1,g1) twice, then (2,g2) and (2,g3); one
                // repeated pair is fewer than two, so validation fails.
                if (existeCampoID == true)
                {
                    //para saber si SI que hay par de campos duplicados comparo porque, si son iguales, tengo que quitar todos los que se repitan menos uno:
                    if ((from dr in dtCSV.AsEnumerable()
                         group dr by new
                         {
                             Name = dr[columnacodigo],
                             Subject = dr[columnaguid],
                         } into g
                         where g.Count() > 1
                         select new
                         {
                             Name = g.Key.Name,
                             Subject = g.Key.Subject,
                         }).ToList().Count < laColumna_ValoresDuplicados.Count)
                    {
                        correct = false;
                        mensaje = "El CSV contiene registros duplicados del campo \"ID del registro\". Este campo no puede contener valores repetidos";
                    }
                }
                else
                {
                    correct = false;
                    mensaje = "El CSV-EXCEL contiene registros duplicados del campo \"ID del registro\". Este campo no puede contener valores repetidos";
                }
            }
            
            // The result is cached under the raw value, so later calls for the same value skip the
            // grouping.
            validationResult = new ValidationResult(correct, mensaje);
            dyValidar.Add(valorCSV_col, validationResult);

            return validationResult;
        }
    }

    /// <summary>
    /// Checks and pads account-number columns, meaning the field ids listed in
    /// ElIdCampoEsDeCuentaContable, against the longest account in the CSV.
    /// </summary>
    public class ValidarCuentaContable : Validaciones
    {
        /// <summary>
        /// The configured account digit count and the client and supplier account settings, with
        /// leading zeros removed, are read once when the instance is built.
        /// </summary>
        private readonly int _nLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private readonly string _lcCuentaCliente = Convert.ToString(EW_GLOBAL._GetVariable("wc_cliente")).TrimStart('0');
        private readonly string _lcCuentaProveed = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed")).TrimStart('0');

        /// <summary>
        /// Longest cleaned account length across all account columns and rows; it is computed when
        /// first needed and then reused for the life of the instance.
        /// </summary>
        Int32? _longitudMaxima;
        public String valorCSV_col { get; set; } = string.Empty;
        public String mensaje { get; set; } = string.Empty;
        public Int32 LongitudCuenta => _nLongCuenta;
        /// <summary>
        /// Stays -1 until the maximum has been computed.
        /// </summary>
        public Int32 LongitudFichero => _longitudMaxima.HasValue ? _longitudMaxima.Value : -1;

        /// <summary>
        /// Matches runs of any character other than ASCII letters, digits, ñ, Ñ, ç and Ç. Those
        /// runs are what the class treats as special characters and strips.
        /// </summary>
        const string PATRON = @"[^a-z\u00F1çA-Z\u00D1Ç0-9]+";

        public ValidarCuentaContable()
        {
        }

        public ValidarCuentaContable(string lcCodigoGuia) : this()
        {
            codigoGuia = lcCodigoGuia;
        }

        public ValidarCuentaContable(string lcCodigoGuia, List<CargarDatos.stInfoFields> lsInfoFields, DataTable CSV) : this()
        {
            codigoGuia = lcCodigoGuia;
            InfoFields = lsInfoFields;
            dtCSV = CSV;
        }

        public override ValidationResult Validar()
        {
            //Comprobamos si hay campos de cuenta contable en el CSV:
            /* DSC: 
             * Si el csv contiene campos de cuenta contable, verificaremos si contiene alguna cuenta contable de menor longitud que la más larga
             * del propio csv. 
             * Si se cumple, no dejaremos importar.
             */
            if (InfoFields.Any(i => ElIdCampoEsDeCuentaContable(i.idCampo)))
            {
                // Indices follow InfoFields order, and the maximum counts characters after
                // specials are stripped and the value is trimmed.
                List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);

                //Nos quedamos con las filas cuyas cuentas tienen la longitud máxima
                var Rows = dtCSV.AsEnumerable().Cast<DataRow>().ToList();
                var longitudMaxima = CalcularLongitudMaximaCamposCuenta(indicesCta, Rows);

                foreach (var indiceCta in indicesCta)
                {
                    // Each pass keeps only the rows whose cell in that account column has exactly
                    // the maximum length, so a row survives only if all its account cells do.
                    // Cells must be strings or the cast throws.
                    Rows = Rows.Where(r => QuitarCaracteresEspeciales((string)r[indiceCta]).Trim().Length == longitudMaxima).ToList();
                }

                // The guide type is read through DB.SQLValor using the shared guide code.
                int tipoGuia = Convert.ToInt16(DB.SQLValor("PLINTER_C", "CODIGO", codigoGuia, "TIPO", "IDATOS"));
                // Types 1 and 2 tolerate shorter accounts when the longest is 5 characters or
                // fewer; other types reject any shorter account. Example: accounts 4300001 and
                // 43001 give a maximum of 7, the second row is dropped and validation fails for
                // every type.
                if (tipoGuia == 1 || tipoGuia == 2)
                {
                    if (longitudMaxima > 5)
                    {
                        if (!dtCSV.Rows.Count.Equals(Rows.Count))
                        {
                            return new ValidationResult(false, "Existen cuentas con longitud inferior a la esperada");
                        }
                    }
                }
                else if (!dtCSV.Rows.Count.Equals(Rows.Count))
                {
                    return new ValidationResult(false, "Existen cuentas con longitud inferior a la esperada");
                }
            }
            return new ValidationResult(true, "");
        }

        /// <summary>
        /// Removes, column by column, the rows whose cleaned account cell length differs from the
        /// maximum; Except compares DataRow objects by reference.
        /// </summary>
        public IEnumerable<DataRow> ObtenerRowsConLongitudCampoCuentaMaxima(IEnumerable<DataRow> rowsDatos)
        {
            List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);
            var longitudMaxima = CalcularLongitudMaximaCamposCuenta(indicesCta, rowsDatos);

            foreach (var indiceCta in indicesCta)
            {
                var rows1 = rowsDatos.Where(r => LongitudIncorrecta(r, indiceCta, longitudMaxima)).ToList();
                rowsDatos = rowsDatos.Except(rows1).ToList();
            }

            return rowsDatos;
        }

        /// <summary>
        /// The complement of the rows above, kept in input order.
        /// </summary>
        public IEnumerable<DataRow> ObtenerRowsConLongitudCampoCuentaIncorrecta(IEnumerable<DataRow> rowsDatos)
        {
            var rowsOk = ObtenerRowsConLongitudCampoCuentaMaxima(rowsDatos);
            rowsDatos = rowsDatos.Except(rowsOk).ToList();
            return rowsDatos;
        }

        /// <summary>
        /// Reports the first account column whose length differs from the maximum, as a 1-based
        /// column number plus the trimmed raw value. Returns false if no maximum has been computed
        /// yet or if every column matches.
        /// </summary>
        public bool ObtenerInformacionDelError(DataRow row, out Int32 columna, out string valor)
        {
            columna = -1;
            valor = "";
            if (!_longitudMaxima.HasValue)
                return false;

            List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);

            foreach (var indiceCta in indicesCta)
            {
                if (LongitudIncorrecta(row, indiceCta, _longitudMaxima.Value))
                {
                    columna = indiceCta + 1;
                    valor = ((string)row[indiceCta]).Trim();
                    return true;
                }
            }

            return false;
        }

        public override ValidationResult Validar(string valorColumna, DataRow drEnImportacion)
        {
            dataRowEnImportacion = drEnImportacion;
            valorCSV_col = valorColumna;
            return ValidacionesValorCampo();
        }

        /// <summary>
        /// Runs three checks in order and returns the first failure: length against the file
        /// maximum, then special characters, then length against the field's own lenColumna.
        /// Non-account columns always pass.
        /// </summary>
        public override ValidationResult Validar(string valorCSV, Int32 columna)
        {
            if (ElIdCampoEsDeCuentaContable(InfoFields[columna].idCampo))
            {
                if (!_longitudMaxima.HasValue)
                {
                    List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);
                    CalcularLongitudMaximaCamposCuenta(indicesCta, dtCSV.AsEnumerable().Cast<DataRow>());
                }

                // This compares the raw trimmed value, so a value with separators fails here
                // before the special-character check is reached.
                if (LongitudIncorrecta(valorCSV, _longitudMaxima.Value))
                {
                    return new ValidationResult(false, "El valor no tiene la longitud esperada");
                }

                if (ContieneCaracteresEspeciales(valorCSV))
                {
                    return new ValidationResult(false, "El valor contiene carácteres especiales");
                }

                if (LongitudIncorrecta(valorCSV, InfoFields[columna].lenColumna))
                {
                    return new ValidationResult(false, "El valor no tiene la longitud del campo");
                }
            }
            return new ValidationResult(true, "");
        }

        public string Normalizar(string valorCSV, Int32 columna)
        {
            if (ElIdCampoEsDeCuentaContable(InfoFields[columna].idCampo))
            {
                if (!_longitudMaxima.HasValue)
                {
                    List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);
                    CalcularLongitudMaximaCamposCuenta(indicesCta, dtCSV.AsEnumerable().Cast<DataRow>());
                }
                
                // If the file's longest account is longer than the field, padding cannot fit, so
                // the value is returned as it is.
                if (_longitudMaxima > InfoFields[columna].lenColumna)
                {
                    return valorCSV;
                }
                else
                {
                    // The value is returned unchanged only when neither its cleaned length nor its
                    // raw trimmed length equals the maximum; a value whose cleaned length matches
                    // goes on to padding.
                    if (LongitudIncorrecta(QuitarCaracteresEspeciales(valorCSV), _longitudMaxima.Value))
                    {
                        if (LongitudIncorrecta(valorCSV, _longitudMaxima.Value))
                        {
                            return valorCSV;
                        }
                    }
                }

                if (NecesitaCaracteresDeRelleno(valorCSV, InfoFields[columna].lenColumna))
                {
                    int pos = CalcularPosicionDeRelleno(valorCSV, InfoFields[columna].lenColumna);
                    int cantidad = CalcularCantidadCaracteresRelleno(valorCSV, InfoFields[columna].lenColumna);

                    // When four or more characters are missing on a client (18) or supplier (1079)
                    // field, the configured three-character prefix is forced if the value does not
                    // already start with it.
                    if (cantidad >= 4)
                    {
                        switch (InfoFields[columna].idCampo)
                        {
                            case 18:
                                if (valorCSV.Length >= 3 && valorCSV.Substring(0, 3).Equals(_lcCuentaCliente.Substring(0, 3)))
                                {
                                    valorCSV = TratarValor(valorCSV, pos, cantidad, '0');
                                }
                                else
                                {
                                    // Example: field length 8, a client setting starting 430 and
                                    // the value 1234 give the padded value 00001234, whose first
                                    // three characters are replaced to give 43001234. This
                                    // requires the setting to keep at least three characters after
                                    // its leading zeros are trimmed.
                                    valorCSV = _lcCuentaCliente.Substring(0, 3) + QuitarCaracteresEspeciales(valorCSV).PadLeft(InfoFields[columna].lenColumna, '0').Substring(3);
                                }
                                break;
                            case 1079:
                                if (valorCSV.Length >= 3 && valorCSV.Substring(0, 3).Equals(_lcCuentaProveed.Substring(0, 3)))
                                {
                                    valorCSV = TratarValor(valorCSV, pos, cantidad, '0');
                                }
                                else
                                {
                                    valorCSV = _lcCuentaProveed.Substring(0, 3) + QuitarCaracteresEspeciales(valorCSV).PadLeft(InfoFields[columna].lenColumna, '0').Substring(3);
                                }
                                break;
                            default:
                                valorCSV = TratarValor(valorCSV, pos, cantidad, '0');
                                break;
                        }
                    }
                    else
                    {
                        valorCSV = TratarValor(valorCSV, pos, cantidad, '0');
                    }
                    return valorCSV;
                }

                return valorCSV;
            }
            return valorCSV;
        }

        /// <summary>
        /// Fixed set of field ids that the whole class treats as account-number fields.
        /// </summary>
        public bool ElIdCampoEsDeCuentaContable(int idcampo)
        {
            return idcampo.Equals(18) || idcampo.Equals(1079) || idcampo.Equals(1266) || idcampo.Equals(287) || idcampo.Equals(298) || idcampo.Equals(306) || idcampo.Equals(8290) || idcampo.Equals(8311) || idcampo.Equals(8312) || idcampo.Equals(8313);
        }

        /// <summary>
        /// True when the longest account in the CSV is longer than the configured digit count;
        /// false when the CSV is null or empty.
        /// </summary>
        public bool HayCamposCuentaQueExcedenLaLongitudDelCampo()
        {
            //aparte de la cuenta especificada en la configuración:
            bool cuentasMasLargasDelCampo = false;

            if (dtCSV != null && dtCSV.Rows.Count > 0)
            {
                List<int> indicesCta = ObtenerIndicesColumnasDeCuentasContables(InfoFields);
                var longitudMaxima = CalcularLongitudMaximaCamposCuenta(indicesCta, dtCSV.AsEnumerable());

                cuentasMasLargasDelCampo = longitudMaxima > _nLongCuenta;
            }

            return cuentasMasLargasDelCampo;
        }

        /// <summary>
        /// Inserts cantidad fill characters before the 1-based posicion and then strips special
        /// characters, so separators at the insertion point vanish. Example: 43.01 with position 3
        /// and quantity 4 becomes 43 + 0000 + .01, which is cleaned to 43000001.
        /// </summary>
        private string TratarValor(string valorCSV, Int32 posicion, Int32 cantidad, char relleno = '0')
        {
            //por ejemplo:
            /*
             posicion en la que quiero cambiarlo:    4
             Cadena original:                  4300001
             Cadena reemplazada:               430000|0|00001 <- el 0 es el relleno del cero.
             */
            if (cantidad.Equals(0) && !ContieneCaracteresEspeciales(valorCSV))
                return valorCSV;

            //para hacerlo apartir de la posicion correspondiente:
            posicion -= 1;

            string inicio = valorCSV.Substring(0, posicion);
            string ceros = "".PadLeft(cantidad, relleno);
            string resto = "";

            if (posicion < valorCSV.Length)
            {
                resto = valorCSV.Substring(posicion);
            }

            var how = inicio + ceros + resto;
            how = QuitarCaracteresEspeciales(how);

            return how;
        }

        /// <summary>
        /// Any special character forces padding whatever the length; otherwise padding is needed
        /// only when the trimmed value is shorter than the field.
        /// </summary>
        private bool NecesitaCaracteresDeRelleno(string candidato, int longitudTeoricaCampo)
        {
            //primero debemos eliminar los caracteres especiales si los tiene
            if (ContieneCaracteresEspeciales(candidato))
            {
                candidato = QuitarCaracteresEspeciales(candidato);
                return true;
            }

            //hacemos un Trim() por si viene sucio de CS con espacios a la derecha. 
            string trimmed = candidato.Trim();

            if (trimmed.Length < longitudTeoricaCampo)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans from the end for the last special character and returns its 1-based position in
        /// the original string. Example: 43.01 reversed is 10.34, the dot is met at step 3, and 5 -
        /// 3 + 1 gives 3.
        /// </summary>
        private Int32 CalcularPosicionDeRelleno(string candidato, int longitudTeoricaCampo)
        {
            //invertimos el array para trabajar en orden inverso, ya que 
            //eso nos permitirá averiguar en qué posición debe acabar el relleno 
            //en el caso de que acabe siendo "algo01" o "algoÑ01" o "algoÇ01" o "algoÇÑ01".

            var chars = candidato.Reverse().ToArray();

            Int32 pos = 0; bool hayQueReemplazar = false;

            foreach (var c in chars)
            {
                pos++;
                if (Regex.IsMatch(c.ToString(), PATRON))
                {
                    //Hay que reemplazar a partir de pos menos 1:
                    hayQueReemplazar = true;
                    break;
                }
            }

            if (hayQueReemplazar)
            {
                return candidato.Length - pos + 1;
            }
            else
            {
                // With no special characters, padding goes after the third character, or at the
                // end of a shorter value. For example, 4301 with a field length of 8 becomes
                // 43000001.
                return Math.Min(candidato.Length + 1, 4);
            }
        }

        /// <summary>
        /// Counts the characters still missing once specials are stripped; the count is negative
        /// when the cleaned value is longer than the field.
        /// </summary>
        private Int32 CalcularCantidadCaracteresRelleno(string candidato, int longitudTeoricaCampo)
        {
            //sin los caracteres especiales acentos y/o ñ, cuánto vale la longitud:
            var sinEspeciales = QuitarCaracteresEspeciales(candidato);

            Int32 diferencia = longitudTeoricaCampo - sinEspeciales.Length;

            return diferencia;
        }

        /// <summary>
        /// The row overload cleans and trims the cell before comparing; the string overload below
        /// only trims.
        /// </summary>
        bool LongitudIncorrecta(DataRow row, int index, int longitud)
        {
            return !(QuitarCaracteresEspeciales((string)row[index]).Trim().Length == longitud);
        }

        bool LongitudIncorrecta(string valor, int longitud)
        {
            return !(valor.Trim().Length == longitud);
        }

        /// <summary>
        /// Every call after the first returns the cached value and ignores its arguments.
        /// Enumerable.Max throws on an empty row set whenever there is at least one account column;
        /// with no account columns the result is 0.
        /// </summary>
        private int CalcularLongitudMaximaCamposCuenta(IEnumerable<int> indicesCuenta, IEnumerable<DataRow> rowsDatos)
        {
            if (_longitudMaxima.HasValue)
                return _longitudMaxima.Value;

            int maximo = 0;
            foreach (var indiceCta in indicesCuenta)
            {
                int valHasta = rowsDatos.Max(r => QuitarCaracteresEspeciales((string)r[indiceCta]).Trim().Length);
                if (valHasta > maximo)
                    maximo = valHasta;
            }

            _longitudMaxima = maximo;

            return maximo;
        }

        /// <summary>
        /// IndexOf returns the first equal element, which gives each account field's position in
        /// InfoFields.
        /// </summary>
        private List<int> ObtenerIndicesColumnasDeCuentasContables(List<stInfoFields> infoFields)
        {
            //Comprobamos si hay campos de cuenta contable en el CSV:
            List<int> indicesCuenta = new List<int>();

            infoFields.Where(i => ElIdCampoEsDeCuentaContable(i.idCampo)).ToList().ForEach(cpoCta =>
            {
                indicesCuenta.Add(infoFields.IndexOf(cpoCta));
            });

            return indicesCuenta;
        }

        /// <summary>
        /// Cleans the value and stores a passing result under the cleaned key; the indexer
        /// overwrites any earlier entry instead of throwing.
        /// </summary>
        ValidationResult ValidacionesValorCampo()
        {
            ValidationResult validationResult = null;
            bool correct = true;

            /*LIMPIEZA*/
            //quitar espacios antes y después:
            valorCSV_col = valorCSV_col.Trim();
            //eliminando caracteres especiales:
            valorCSV_col = QuitarCaracteresEspeciales(valorCSV_col);

            validationResult = new ValidationResult(correct, mensaje);
            dyValidar[valorCSV_col] = validationResult;

            return validationResult;
        }

        /// <summary>
        /// Stripping shortens the string exactly when at least one special character is present.
        /// </summary>
        bool ContieneCaracteresEspeciales(string texto)
        {
            return !(QuitarCaracteresEspeciales(texto).Length.Equals(texto.Length));
        }

        string QuitarCaracteresEspeciales(string texto)
        {
            // Spaces fall outside the allowed set too, so they are removed everywhere in the text,
            // not only at the ends.
            var regex = new Regex(PATRON);
            return regex.Replace(texto, "");
        }
    }
}
