/*
 * Builds the column definitions for a book's grid, one protected method per column. Each method
 * fills a LibroColumnaDefBase with a heading, a column type, the CamposModelos field it binds to
 * and an editable flag. Some also set a width, an input limit, a shorter print heading or
 * _ColumnaImprimible = false. Each method passes its definition to _AddColumna, except the last,
 * which uses _AddColumnaSegura. Combo columns first fill a LibroColumnaComboValor from an enum, a
 * local dictionary or the book's _CodAutorizaciones and attach it as _PosiblesValores. Two methods
 * read the fiscal model's territory settings to decide whether their column is added at all, and
 * the invoice column sizes itself from a field length.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.contabilidad;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        #region métodos

        /// <summary>
        /// Read-only text column for Incidencia, flagged with _ColumnaImprimible = false. Every
        /// property not set in the initializer keeps the default defined by LibroColumnaDefBase.
        /// </summary>
        protected void _ColumnaIncidencia()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Incidencia",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Incidencia,
                _Readonly = true,
                _ColumnaImprimible = false
            };

            // The method only builds the definition. Storing it and turning it into a grid column
            // is handled by _AddColumna, as in every method here except the last.
            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only combo column for ProximoEnvio whose options come from the TipoEnvioModelos
        /// enum.
        /// </summary>
        protected void _ColumnaProximoEnvio()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            // A null list argument is passed here, as in most enum-backed combos; only the
            // tipo-identificación column passes a real list.
            oLibroColumnaComboValor._Load<TipoEnvioModelos>(null);

            // The value list is attached even though the column is read-only, and the print
            // heading is shortened to "Próx. env.".
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Próximo envío",
                _TituloImpresion = "Próx. env.",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.ProximoEnvio,
                _PosiblesValores = oLibroColumnaComboValor,
                _Readonly = true,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only invoice-number column whose width is measured from a sample string rather than
        /// fixed. The default argument FacturaVenta uses 10 characters; any other TipoFactura value
        /// takes the configured length of the wn_factcompra field from EW_GLOBAL.
        /// </summary>
        protected void _ColumnaFactura(TipoFactura teTipoFactura = TipoFactura.FacturaVenta)
        {
            // Example: for FacturaVenta the length is 10. For a purchase invoice whose configured
            // length converts to 15, the length is 15.
            int liLenFactura = (teTipoFactura == TipoFactura.FacturaVenta)
                ? 10
                : System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

            // The width is the pixel width of the length repeated as 'A' in Segoe UI at 9.5
            // points, so a length of 10 measures "AAAAAAAAAA". A length of 0 measures an empty
            // string, for which TextRenderer returns a zero size. A negative length makes the
            // string constructor throw ArgumentOutOfRangeException.
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Factura",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Factura,
                _Readonly = true,
                _Width = TextRenderer.MeasureText(new string('A', liLenFactura), new Font("Segoe UI", 9.5f)).Width
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the expedition invoice number. It sets no width, so the
        /// default width applies.
        /// </summary>
        protected void _ColumnaNumeroFacturaExpedicion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fra Expedición",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.NumeroFacturaExpedicion,
                _Readonly = true,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable combo for Autorizacion, not printable. Its options come from this book's own
        /// _CodAutorizaciones collection through the non-generic _Load overload, so they can differ
        /// between book instances.
        /// </summary>
        protected void _ColumnaAutorizacion()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            // _CodAutorizaciones is read when the column is built, through the same _Load call
            // that _ColumnaClaveDeclarado uses with its dictionary.
            oLibroColumnaComboValor._Load(this._CodAutorizaciones);

            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Autorización",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.Autorizacion,
                _PosiblesValores = oLibroColumnaComboValor,
                _Readonly = false,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable free-text description of the operation. _MaxInputLength caps typed input at 250
        /// characters.
        /// </summary>
        protected void _ColumnaDescripcionOperacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Desc. ope.",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.DescripcionOperacion,
                _MaxInputLength = 250,
                _Readonly = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the expedition date, with the shorter print heading "Fecha
        /// exp.".
        /// </summary>
        protected void _ColumnaFechaExpedicion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha expedición",
                _TituloImpresion = "Fecha exp.",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaExpedicion,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the operation date, with the shorter print heading "Fecha
        /// ope.".
        /// </summary>
        protected void _ColumnaFechaOperacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha operación",
                _TituloImpresion = "Fecha ope.",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaOperacion,
                _Readonly = true,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Date column for the registration date. Unlike the expedition and operation dates, it is
        /// editable.
        /// </summary>
        protected void _ColumnaFechaRegistro()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha registro",
                _TituloImpresion = "Fecha reg.",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaRegistro,
                _Readonly = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable text column for the registration reason. Unlike the other editable text
        /// columns, it sets no _MaxInputLength.
        /// </summary>
        protected void _ColumnaMotivoRegistro()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Motivo registro",
                _TituloImpresion = "Motivo reg.",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.MotivoRegistro,
                _Readonly = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Booleano column for Contado, excluded from printing through _ColumnaImprimible
        /// = false.
        /// </summary>
        protected void _ColumnaContado()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Contado",
                _Tipo = TipoColumnaModelos.Booleano,
                _Propiedad = CamposModelos.Contado,
                _Readonly = true,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for Codigo, using default width and print settings.
        /// </summary>
        protected void _ColumnaCodigo()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Código",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Codigo,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable tipo-identificación combo with a _ComboWidth of 170, which is separate from the
        /// column's own width. It is flagged not printable.
        /// </summary>
        protected void _ColumnaTipoIdentificacion()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            // Unlike the other enum combos, this passes a list holding
            // TipoIdentificacionFiscal.Vacio instead of null. What the list does to the loaded
            // options is decided inside _Load.
            oLibroColumnaComboValor._Load<TipoIdentificacionFiscal>(new List<object>() { TipoIdentificacionFiscal.Vacio });

            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo identificación",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.TipoIdentificacion,
                _PosiblesValores = oLibroColumnaComboValor,
                _Readonly = false,
                _ComboWidth = 170,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only NIF text column. Its value is shown but cannot be typed over in the grid.
        /// </summary>
        protected void _ColumnaNIF()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "NIF",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.NIF,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the name or company name, with default width.
        /// </summary>
        protected void _ColumnaNombreRazonSocial()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Nombre o razón social",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.NombreRazonSocial,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for the taxable base. Base, IVA, Recargo and Importe below
        /// share the same settings and differ only in heading and bound field.
        /// </summary>
        protected void _ColumnaBase()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Base",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Base,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column bound to CamposModelos.IVA.
        /// </summary>
        protected void _ColumnaIVA()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "IVA",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.IVA,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column bound to CamposModelos.Recargo.
        /// </summary>
        protected void _ColumnaRecargo()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Recargo",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Recargo,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column bound to CamposModelos.Importe.
        /// </summary>
        protected void _ColumnaImporte()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Importe",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.Importe,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the operation type, with a fixed _Width of 145.
        /// </summary>
        protected void _ColumnaTipoOperacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo operación",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.TipoOperacion,
                _Width = 145,
                _Readonly = true,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Adds the general exempt-cause combo only when the book covers two territories or its
        /// single territory's _Sigla differs from TERRITORIO_CANARIAS. Example: a single-territory
        /// book in Canarias skips this column and gets the Canarias variant instead. A
        /// double-territory book gets both.
        /// </summary>
        protected void _ColumnaCausaOperacionSujetaExenta()
        {
            // Because || short-circuits, _Territorio is read only when _DobleTerritorio is false.
            // In effect the test is _DobleTerritorio or a _Sigla other than TERRITORIO_CANARIAS.
            if (this._oModeloFiscalLibros._DobleTerritorio ||
                (!this._oModeloFiscalLibros._DobleTerritorio && this._oModeloFiscalLibros._Territorio._Sigla != TERRITORIO_CANARIAS))
            {
                // The options come from CausaOperacionSujetaExentaModelos. The column is editable,
                // 165 wide and not printable.
                ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
                oLibroColumnaComboValor._Load<CausaOperacionSujetaExentaModelos>(null);

                ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
                {
                    _Titulo = "Causa op. sujeta exenta",
                    _Tipo = TipoColumnaModelos.Combo,
                    _Propiedad = CamposModelos.CausaOperacionSujeta,
                    _PosiblesValores = oLibroColumnaComboValor,
                    _Width = 165,
                    _Readonly = false,
                    _ColumnaImprimible = false
                };

                this._AddColumna(oLibroColumnaDef);
            }
        }

        /// <summary>
        /// Mirror of the previous method. It adds the Canarias exempt-cause combo when the book has
        /// two territories, or when its single territory is TERRITORIO_CANARIAS.
        /// </summary>
        protected void _ColumnaCausaOperacionSujetaExentaCanarias()
        {
            // Taken together with the previous method, a single-territory book gets exactly one of
            // the two exempt-cause columns, and a double-territory book gets both.
            if (this._oModeloFiscalLibros._DobleTerritorio ||
                (!this._oModeloFiscalLibros._DobleTerritorio && this._oModeloFiscalLibros._Territorio._Sigla == TERRITORIO_CANARIAS))
            {
                ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
                // The options come from the separate CausaOperacionSujetaExentaModelosCanarias
                // enum, and the value is stored in CausaOperacionSujetaCanarias rather than
                // CausaOperacionSujeta.
                oLibroColumnaComboValor._Load<CausaOperacionSujetaExentaModelosCanarias>(null);

                ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
                {
                    _Titulo = "Causa op. sujeta exenta (Canarias)",
                    _Tipo = TipoColumnaModelos.Combo,
                    _Propiedad = CamposModelos.CausaOperacionSujetaCanarias,
                    _PosiblesValores = oLibroColumnaComboValor,
                    _Width = 220,
                    _Readonly = false,
                    _ColumnaImprimible = false
                };

                this._AddColumna(oLibroColumnaDef);
            }
        }

        /// <summary>
        /// Not-subject-cause combo. Unlike the two exempt-cause columns, it is added without any
        /// territory check, and it uses the same 165 width as the general exempt column.
        /// </summary>
        protected void _ColumnaCausaOperacionNoSujeta()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            oLibroColumnaComboValor._Load<CausaOperacionNoSujetaModelos>(null);

            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Causa op. no sujeta",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.CausaOperacionNoSujeta,
                _PosiblesValores = oLibroColumnaComboValor,
                _Width = 165,
                _Readonly = false,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Button column for Rectificativa. It sets only the heading, type and property, so
        /// editability, width and printability keep LibroColumnaDefBase's defaults.
        /// </summary>
        protected void _ColumnaRectificativa()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Rectificativa",
                _Tipo = TipoColumnaModelos.Button,
                _Propiedad = CamposModelos.Rectificativa,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable Booleano column headed "Previo", with a narrow _Width of 65.
        /// </summary>
        protected void _ColumnaRegistroPrevio()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Previo",
                _Tipo = TipoColumnaModelos.Booleano,
                _Propiedad = CamposModelos.RegistroPrevio,
                _Width = 65,
                _Readonly = false,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Button column bound to CamposAdicionales, with only the heading, type and property set.
        /// </summary>
        protected void _ColumnaCamposAdicionales()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Campos adicionales",
                _Tipo = TipoColumnaModelos.Button,
                _Propiedad = CamposModelos.CamposAdicionales,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Button column with the same heading "Campos adicionales" as the previous method, but
        /// bound to DatosAdicionalesFra. A book that calls both shows two columns with identical
        /// titles.
        /// </summary>
        protected void _ColumnaDatosAdicionalesFra()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Campos adicionales",
                _Tipo = TipoColumnaModelos.Button,
                _Propiedad = CamposModelos.DatosAdicionalesFra,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the document type, 120 wide, printed as "Tipo Doc.".
        /// </summary>
        protected void _ColumnaTipoDocumento()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo Documento",
                _TituloImpresion = "Tipo Doc.",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.TipoDocumento,
                _Readonly = true,
                _Width = 120
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable intra-community operation combo, 120 wide with a 320 drop-down. It has no
        /// dedicated CamposModelos member and binds by name instead.
        /// </summary>
        protected void _ColumnaTipoOperacionIntracomunitaria()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            // The enum comes from the enumerados namespace, unlike the other combos' enums.
            oLibroColumnaComboValor._Load<enumerados.TipoOperacionIntracomunitaria>(null);

            // CamposModelos.Personalizado together with _PropiedadNombrePersonalizado
            // "_TipoOperacionIntra" names the bound value. The string is not checked by the
            // compiler, so it must match whatever resolves Personalizado columns.
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo operación intracomunitaria",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.Personalizado,
                _PropiedadNombrePersonalizado = "_TipoOperacionIntra",
                _PosiblesValores = oLibroColumnaComboValor,
                _Width = 120,
                _ComboWidth = 320,
                _Readonly = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable combo with two fixed options taken from a local dictionary rather than an enum:
        /// key 1 "Destinatario" and key 2 "Remitente". It is flagged not printable.
        /// </summary>
        protected void _ColumnaClaveDeclarado()
        {
            // A new dictionary is built on each call, so the two Add calls never meet an existing
            // key. Dictionary.Add throws ArgumentException on a repeated key.
            Dictionary<int, string> loTipos = new Dictionary<int, string>();
            loTipos.Add(1, "Destinatario");
            loTipos.Add(2, "Remitente");

            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            oLibroColumnaComboValor._Load(loTipos);

            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Clave declarado",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.ClaveDeclarado,
                _PosiblesValores = oLibroColumnaComboValor,
                _Readonly = false,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the operation key.
        /// </summary>
        protected void _ColumnaClaveOperacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Clave operación",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.ClaveOperacion,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the bank account, with default width.
        /// </summary>
        protected void _ColumnaCuentaBancaria()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Cuenta bancaria",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.CuentaBancaria,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable text column for the asset description. _MaxInputLength limits input to 34
        /// characters.
        /// </summary>
        protected void _ColumnaDescripcionBien()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Desc. bien",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.DescripcionBien,
                _MaxInputLength = 34,
                _Readonly = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only operator address, excluded from printing through _ColumnaImprimible = false.
        /// </summary>
        protected void _ColumnaDireccionOperador()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Dirección operador",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.DireccionOperador,
                _Readonly = true,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Entero column for Ejercicio. Compare _ColumnaEjercicioRECC, which binds its
        /// year as Text.
        /// </summary>
        protected void _ColumnaEjercicio()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Ejercicio",
                _Tipo = TipoColumnaModelos.Entero,
                _Propiedad = CamposModelos.Ejercicio,
                _Readonly = true,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the collection date. The RECC variant further below binds a
        /// different field.
        /// </summary>
        protected void _ColumnaFechaCobro()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha cobro",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaCobro,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the posting date. It is the only date column here flagged not
        /// printable.
        /// </summary>
        protected void _ColumnaFechaAsiento()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha asiento",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaAsiento,
                _Readonly = true,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the start date.
        /// </summary>
        protected void _ColumnaFechaInicio()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha inicio",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaInicio,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the payment date, separate from FechaPagoRECC.
        /// </summary>
        protected void _ColumnaFechaPago()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha pago",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaPago,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only date column for the inventory entry date.
        /// </summary>
        protected void _ColumnaFechaPartidaInventario()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha partida inventario",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaPartidaInventario,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column identifying the delivery.
        /// </summary>
        protected void _ColumnaIdentificacionEntrega()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Identificación entrega",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.IdentificacionEntrega,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for deductible VAT, printed as "IVA Deduc.".
        /// </summary>
        protected void _ColumnaIVADeducible()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "IVA Deducible",
                _TituloImpresion = "IVA Deduc.",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.IVADeducible,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for non-deductible VAT, printed as "IVA No Deduc.".
        /// </summary>
        protected void _ColumnaIVANoDeducible()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "IVA No Deducible",
                _TituloImpresion = "IVA No Deduc.",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.IVANoDeducible,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for Medio. The RECC variant further below binds MedioRECC instead.
        /// </summary>
        protected void _ColumnaMedio()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Medio",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Medio,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Entero column for Orden, flagged not printable.
        /// </summary>
        protected void _ColumnaOrden()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Orden",
                _Tipo = TipoColumnaModelos.Entero,
                _Propiedad = CamposModelos.Orden,
                _Readonly = true,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable text column for other invoices and documentation, limited to 135 characters and
        /// flagged not printable.
        /// </summary>
        protected void _ColumnaOtrasFacturasDocumentacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Otras facturas documentación",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.OtrasFacturasDocumentacion,
                _MaxInputLength = 135,
                _Readonly = false,
                _ColumnaImprimible = false
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable Entero column for the operation term, printed as "Plazo ope.".
        /// </summary>
        protected void _ColumnaPlazoOperacion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Plazo operación",
                _TituloImpresion = "Plazo ope.",
                _Tipo = TipoColumnaModelos.Entero,
                _Propiedad = CamposModelos.PlazoOperacion,
                _Readonly = false,
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for the final annual pro-rata.
        /// </summary>
        protected void _ColumnaProrrataAnualDefinitiva()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Prorrata anual definitiva",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.ProrrataAnualDefinitiva,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for the annual deduction adjustment.
        /// </summary>
        protected void _ColumnaRegularizacionAnualDeduccion()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Regularización anual deducción",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.RegularizacionAnualDeduccion,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only Numerica column for the deduction adjustment already made.
        /// </summary>
        protected void _ColumnaRegularizacionDeduccionEfectuada()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Regularización deducción efectuada",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.RegularizacionDeduccionEfectuada,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// RECC collection amount. On screen it is headed "Importe cobro", but it prints as plain
        /// "Importe".
        /// </summary>
        protected void _ColumnaImporteCobroRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Importe cobro",
                _TituloImpresion = "Importe",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.ImporteCobroRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// RECC payment amount. It shares the print heading "Importe" with the collection amount,
        /// although the two screen headings differ.
        /// </summary>
        protected void _ColumnaImportePagoRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Importe pago",
                _TituloImpresion = "Importe",
                _Tipo = TipoColumnaModelos.Numerica,
                _Propiedad = CamposModelos.ImportePagoRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// RECC collection date, printed simply as "Fecha".
        /// </summary>
        protected void _ColumnaFechaCobroRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha cobro",
                _TituloImpresion = "Fecha",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaCobroRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// RECC payment date, also printed as "Fecha", so printed output does not tell it apart
        /// from the collection date by heading.
        /// </summary>
        protected void _ColumnaFechaPagoRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Fecha pago",
                _TituloImpresion = "Fecha",
                _Tipo = TipoColumnaModelos.Date,
                _Propiedad = CamposModelos.FechaPagoRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// The RECC year is typed as Text, whereas _ColumnaEjercicio uses Entero, so this column
        /// treats its values as text.
        /// </summary>
        protected void _ColumnaEjercicioRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Ejercicio",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.EjercicioRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column for the RECC collection or payment means.
        /// </summary>
        protected void _ColumnaMedioRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Medio",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.MedioRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Bank account or description of the RECC means. The long screen heading is shortened to
        /// "C. bancaria o descripción medio" for printing.
        /// </summary>
        protected void _ColumnaCuentaODescripcionMedioRECC()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Cuenta bancaria o descripción medio de cobro/pago",
                _TituloImpresion = "C. bancaria o descripción medio",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.CuentaODescripcionMedioRECC,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Read-only text column identifying the asset.
        /// </summary>
        protected void _ColumnaIdentificacionBien()
        {
            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "Identificación bien",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.IdentificacionBien,
                _Readonly = true
            };

            this._AddColumna(oLibroColumnaDef);
        }

        /// <summary>
        /// Editable combo over the EstadoAEATModelos states, bound to EstadoAEAT. It is set apart
        /// by a "*" in its heading and a lime _BackColor, and it prints as "Est. Admin.".
        /// </summary>
        protected void _ColumnaSeguraCambioEstadoAdmin()
        {
            ILibroColumnaComboValor oLibroColumnaComboValor = new LibroColumnaComboValor();
            oLibroColumnaComboValor._Load<EstadoAEATModelos>(null);

            ILibroColumnaDef oLibroColumnaDef = new LibroColumnaDefBase()
            {
                _Titulo = "* Estado Admin.",
                _TituloImpresion = "Est. Admin.",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.EstadoAEAT,
                _PosiblesValores = oLibroColumnaComboValor,
                _Readonly = false,
                _BackColor = Color.Lime
            };

            // This column is registered through _AddColumnaSegura instead of _AddColumna. Any
            // extra handling it gets comes from that method.
            this._AddColumnaSegura(oLibroColumnaDef);
        }
        #endregion
    }
}
