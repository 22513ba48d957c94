/*
 * Partial document class that maps its properties onto record fields through _Campo and
 * GetFieldName, keeps profit and profit percentage in step whenever revenue or cost is set, reads
 * related rows straight from the database, and places status stamps on the maintenance form. The
 * field properties read and write through _Campo, passing their own property name to GetFieldName.
 * The two totals' setters recompute _Beneficio and _BeneficioTan100, so those follow whichever
 * total was set last. configurarSellos builds the stamp controls once and attaches them whenever a
 * form is present; double-clicking a stamp opens the related document and refreshes that form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos.UserControls;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        /// <summary>
        /// Convert.ToString turns a null field value into an empty string, so callers of these
        /// string getters get "" rather than null.
        /// </summary>
        [DisplayName("PRESUVEN")]
        [FieldNameAttribute("pto")]
        public string _Presuven { get => Convert.ToString(_Campo(GetFieldName("_Presuven"))); set => _Campo(GetFieldName("_Presuven"), value); }

        [DisplayName("PRESUVENEJERCICIO")]
        [FieldNameAttribute("Pto_ejer")]
        public string _PresuvenEjer { get => Convert.ToString(_Campo(GetFieldName("_PresuvenEjer"))); set => _Campo(GetFieldName("_PresuvenEjer"), value); }

        [DisplayName("PRESUVENLETRADDESGLOSADO")]
        [FieldNameAttribute("pres_let")]
        public string _PresuvenLetraDesglosado { get => Convert.ToString(_Campo(GetFieldName("_PresuvenLetraDesglosado"))); set => _Campo(GetFieldName("_PresuvenLetraDesglosado"), value); }

        [DisplayName("PRESUVENDESGLOSADO")]
        [FieldNameAttribute("presup")]
        public string _PresuvenDesglosado { get => Convert.ToString(_Campo(GetFieldName("_PresuvenDesglosado"))); set => _Campo(GetFieldName("_PresuvenDesglosado"), value); }

        [DisplayName("PRESUVENEJERCICIODESGLOSADO")]
        [FieldNameAttribute("pres_ejer")]
        public string _PresuvenEjerDesglosado { get => Convert.ToString(_Campo(GetFieldName("_PresuvenEjerDesglosado"))); set => _Campo(GetFieldName("_PresuvenEjerDesglosado"), value); }

        /// <summary>
        /// The setter trims trailing blanks before storing, so padded series codes compare equal to
        /// unpadded ones; a null value is stored as null.
        /// </summary>
        [DisplayName("SERIE")]
        [FieldNameAttribute("Serie")]
        public string _Serie { get => Convert.ToString(_Campo(GetFieldName("_Serie"))); set => _Campo(GetFieldName("_Serie"), value?.TrimEnd()); }

        [DisplayName("MODELO")]
        [FieldNameAttribute("Modelo")]
        public string _Modelo { get => Convert.ToString(_Campo(GetFieldName("_Modelo"))); set => _Campo(GetFieldName("_Modelo"), value); }

        [DisplayName("CLASIFICA")]
        [FieldNameAttribute("CLASIFICA")]
        public string _Clasificacion { get => Convert.ToString(_Campo(GetFieldName("_Clasificacion"))); set => _Campo(GetFieldName("_Clasificacion"), value); }

        /// <summary>
        /// Returns the first ARTICULO/CLIENTE row from the MODELO table in the COMUNES database
        /// whose CODIGO matches, or null when the code is null or empty, the query fails, or
        /// nothing matches. An empty code short-circuits, so no query is run.
        /// </summary>
        public DataRow _GetMontaje(string tcMontaje)
        {
            DataRow loResult = null;
            DataTable ltMontaje = new DataTable();

            if (!string.IsNullOrEmpty(tcMontaje) &&
                DB.SQLExec(string.Format("SELECT ARTICULO, CLIENTE FROM {0} WHERE CODIGO = {1} ",
                                         DB.SQLDatabase("COMUNES", "MODELO"),
                                         DB.SQLString(tcMontaje, 0, ' ', false)), ref ltMontaje, 0, false) &&
                ltMontaje.Rows.Count > 0)
            {
                loResult = ltMontaje.Rows[0];
            }

            return loResult;
        }

        [DisplayName("TOTINGRESO")]
        [FieldNameAttribute("TotIngreso")]
        public decimal _TotalIngresos
        {
            get => Convert.ToDecimal(_Campo(GetFieldName("_TotalIngresos")));
            set
            {
                _Campo(GetFieldName("_TotalIngresos"), value);
                // The value is stored first so _TotalIngresos below reads the new figure. Profit
                // is zero unless the document has a delivery note or a breakdown quote; otherwise
                // revenue minus cost. The percentage is over cost: revenue 150 and cost 100 give
                // profit 50 and 50 * 100 / 100 = 50. A zero cost gives 0 instead of dividing by
                // zero.
                _Beneficio = string.IsNullOrWhiteSpace(_Albaran) && string.IsNullOrWhiteSpace(_PresuvenDesglosado) ? 0 : (_TotalIngresos - _SumaCosteTotal);
                _BeneficioTan100 = _oMascaraPorcent.Redondeo(_SumaCosteTotal != 0 ? (_Beneficio * 100)/ _SumaCosteTotal : 0);
            }
        }

        [DisplayName("SUMACOSTOT")]
        [FieldNameAttribute("SumaCosTot")]
        public decimal _SumaCosteTotal
        {
            get => Convert.ToDecimal(_Campo(GetFieldName("_SumaCosteTotal")));
            set
            {
                _Campo(GetFieldName("_SumaCosteTotal"), value);
                // Same formula as the revenue setter, run after storing the new cost; the two
                // copies must be changed together or the profit would depend on which total was
                // set last.
                _Beneficio = string.IsNullOrWhiteSpace(_Albaran) && string.IsNullOrWhiteSpace(_PresuvenDesglosado) ? 0 : (_TotalIngresos - _SumaCosteTotal);
                _BeneficioTan100 = _oMascaraPorcent.Redondeo(_SumaCosteTotal != 0 ? (_Beneficio * 100) / _SumaCosteTotal : 0);
            }
        }

        [DisplayName("BENEFICIO")]
        [FieldNameAttribute("Beneficio")]
        public decimal _Beneficio { get => Convert.ToDecimal(_Campo(GetFieldName("_Beneficio"))); set => _Campo(GetFieldName("_Beneficio"), value); }

        [DisplayName("TOTDOCUM")]
        [FieldNameAttribute("TotDocum")]
        public decimal _TotalDocumento { get => Convert.ToDecimal(_Campo(GetFieldName("_TotalDocumento"))); set => _Campo(GetFieldName("_TotalDocumento"), value); }

        /// <summary>
        /// Backed by the _beneficioTan100 field rather than _Campo, so it is recalculated by the
        /// total setters but not held in the record's fields.
        /// </summary>
        public decimal _BeneficioTan100
        {
            get => _beneficioTan100;
            set
            {
                _beneficioTan100 = value;
            }
        }

        public override bool _GestEjercicio
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// A new dictionary is built on each read, mapping the key columns EMPRESA, LETRA and
        /// NUMERO to the property names holding their values.
        /// </summary>
        public override Dictionary<string, string> _Keys => new Dictionary<string, string>
                                                            {
                                                                { "EMPRESA", "_Empresa" },
                                                                { "LETRA", "_Letra" },
                                                                { "NUMERO", "_Numero" },
                                                            };

        /// <summary>
        /// A non-blank configured letter is returned as is; otherwise the global wc_letra value is
        /// padded on the right to two characters, so "A" becomes "A ".
        /// </summary>
        public string _LetraPorDefecto()
        {
            if(string.IsNullOrWhiteSpace(SERVICES._ServicesConfig._LetraDefecto))
            {
                return EW_GLOBAL._GetVariable("wc_letra").ToString().PadRight(2);
            }
            else
            {
                return SERVICES._ServicesConfig._LetraDefecto;
            }
        }

        public string numeroFactura()
        {
            string res = "";
            DataTable ltFactura = new DataTable();

            // The table name is the alias for the delivery note's fiscal year followed by
            // C_ALBVEN, so the lookup goes to that year's database; the result is the first row's
            // FACTURA, or "" when the query fails or finds no row.
            if(DB.SQLExec(string.Format("SELECT FACTURA FROM {0} WHERE EMPRESA = {1} AND NUMERO = {2} AND LETRA = {3}",
                                        DB._oAliasDBEjer[_AlbaranEjercicio] + "C_ALBVEN",
                                        DB.SQLString(_Empresa, 0, ' ', false),
                                        DB.SQLString(_Albaran, 0, ' ', false),
                                        DB.SQLString(_AlbaranLetra, 0, ' ', false)), ref ltFactura, 0, false) && ltFactura.Rows.Count > 0){
                res = ltFactura.Rows[0][0].ToString();
            }

            return res;
        }

        /// <summary>
        /// The controls are created only on the first call, guarded by _SellosConfigurados, so
        /// their visibility reflects the document state at that moment; later calls only reattach
        /// them to the current form.
        /// </summary>
        private void configurarSellos()
        {
            Color lcTransp = Color.White;

            if(!_SellosConfigurados)
            {
                // _TipoDocumentoGenerado is read once, and each of the first three stamps is
                // visible only when it matches that type.
                eTipoDocumento loEstado = _TipoDocumentoGenerado();

                // The flag is set before the controls are built, so a later call skips creation
                // even though it comes after this line.
                _SellosConfigurados = true;

                // All four stamps share size 200x200 and position 375,395, so they overlap; white
                // is used as the transparency key so only the stamp image shows.
                _loSelloFacturado = new ewSello()
                {
                    Name = "_loSelloFacturado",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = Resources.sello_facturado,
                    Visible = loEstado == eTipoDocumento.Factura,
                    Left = 375,
                    Top = 395,
                    TranspKey = lcTransp
                };

                _loSelloGeneradoAlbabaran = new ewSello()
                {
                    Name = "_loSelloGeneradoAlbabaran",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = Resources.sello_Generado_Albaran,
                    Visible = loEstado == eTipoDocumento.AlbaranVenta,
                    Left = 375,
                    Top = 395,
                    TranspKey = lcTransp
                };

                _loSelloGeneradoTicket = new ewSello()
                {
                    Name = "_loSelloGeneradoTicket",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = Resources.sello_Generado_Ticket,
                    Visible = loEstado == eTipoDocumento.Ticket,
                    Left = 375,
                    Top = 395,
                    TranspKey = lcTransp
                };

                // The finished stamp shows only when the document is marked finished and has no
                // delivery note, and it gets no double-click handler below.
                _loSelloAcabado = new ewSello()
                {
                    Name = "_loSelloAcabado",
                    Size = new Size(200, 200),
                    _TipoSello = ewSello.enumTipoSellos.Imagen,
                    _Imagen = Resources.sello_Acabado,
                    Visible = _Acabado && string.IsNullOrEmpty(_Albaran),
                    Left = 375,
                    Top = 395,
                    TranspKey = lcTransp
                };

                _loSelloFacturado.DoubleClick += new EventHandler(this.loSello_DoubleClick);
                _loSelloGeneradoAlbabaran.DoubleClick += new EventHandler(this.loSello_DoubleClick);
                _loSelloGeneradoTicket.DoubleClick += new EventHandler(this.loSello_DoubleClick);
            }

            // Without a form the controls are built but not attached; a later call with _FormMante
            // set adds them.
            if(_FormMante != null)
            {
                _FormMante.Controls.Add(_loSelloFacturado);

                _FormMante.Controls.Add(_loSelloGeneradoAlbabaran);

                _FormMante.Controls.Add(_loSelloGeneradoTicket);

                _FormMante.Controls.Add(_loSelloAcabado);

                // BringToFront is called in this order, so the finished stamp ends up on top of
                // the other three.
                _loSelloFacturado?.BringToFront();
                _loSelloGeneradoAlbabaran?.BringToFront();
                _loSelloGeneradoTicket?.BringToFront();
                _loSelloAcabado?.BringToFront();
            }
        }

        /// <summary>
        /// Shared handler for the invoiced, delivery-note and ticket stamps: it calls
        /// _Documento_show with -1, then refreshes the form if one is attached.
        /// </summary>
        private void loSello_DoubleClick(object sender, EventArgs e)
        {
            _Documento_show(-1);
            if(_FormMante != null)
                _FormMante._Refresh();
        }
    }
}
