/*
 * Builds a JSON VAT breakdown for a sales ticket where each VAT type carries its taxable base and
 * rates but zero tax and surcharge amounts. Lines are grouped by VAT type, the rate and surcharge
 * for each type are read from the database, and one row per type goes into a temporary table that
 * is serialized and then disposed.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using brinoria.docventatpv;
using brinoria.functions;


namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        private string GenerarIvaTiket0(dynamic toDocumento)
        {
            obveVanTPV documento = (obveVanTPV)toDocumento;

            Dictionary<string, object> Dhs240 = null;
            decimal lnBase = 0;

            DataTable tvIvas = brinoria.db.DBfunctions._Crear_DtTable(new object[,]{{"codigo","string",2,"Y"},
                                                                {"baseiva","decimal",0,"y"},
                                                                {"iva_tan","decimal",0,"Y"},
                                                                {"impiva","decimal",0,"Y"},
                                                                {"rec_tan","decimal",0,"Y"},
                                                                {"imprec","decimal",0,"Y"}
                                                                });

            // Only lines with a non-blank VAT type and not marked as suplido take part, so
            // blank-type lines add to no base.
            foreach (string lcTipoIva in documento._Lineas.Where(lin => (!string.IsNullOrWhiteSpace(lin._TipoIva))
                                                                    && !lin._Suplido)
                                                            .Select(lin => lin._TipoIva)
                                                            .Distinct()
                                                            .ToList())
            {

                // Reads the TIPO_IVA row whose CODIGO matches; its "iva" and "recarg" values
                // become the rates below.
                Dhs240 = brinoria.db.DB.SQLREGValor("TIPO_IVA", "CODIGO", lcTipoIva, "GESTION");

                // The base is price times units summed over that type's lines, e.g. 2 units at 10
                // plus 1 unit at 5 gives 25.
                lnBase = documento._Lineas.Where(lin => lin._TipoIva == lcTipoIva && !lin._Suplido).Sum(lin => lin._PrecioDivisa * lin._Unidades);

                DataRow tvIva = tvIvas.NewRow();
                tvIva["codigo"] = lcTipoIva;
                tvIva["baseiva"] = lnBase;
                tvIva["iva_tan"] = Convert.ToDecimal(Dhs240["iva"]);
                // The tax amount is left at zero, and so is the surcharge amount below; only the
                // rates are recorded.
                tvIva["impiva"] = 0.0m;
                tvIva["rec_tan"] = Convert.ToDecimal(Dhs240["recarg"]);
                tvIva["imprec"] = 0.0m;
                tvIvas.Rows.Add(tvIva);
            }

            // The currency and exchange rate come from base._Documento, not from the cast
            // parameter.
            string lcIvaS = FUNCTIONS._DataTableIvaDocToJson(tvIvas, base._Documento._Divisa, base._Documento._Cambio);
            FUNCTIONS._DisposeDatatable(tvIvas);
            return lcIvaS;
        }
    }
}
