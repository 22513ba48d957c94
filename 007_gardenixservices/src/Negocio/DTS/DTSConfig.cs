/*
 * Copies configuration into the SERVICES database. _Import fills EMPRESA from the CONFIGSE table.
 * _DataChanges builds TIPOGASTOS from the article codes labelled KM, HORAS and DIETAS in CONFIGSE
 * and ARTICASO, and copies each company's MENSAJE from CONFIGCO into EMPRESA. Once the TIPOGASTOS
 * insert succeeds, the articles it references are flagged with STOCK = 1 in the GESTION ARTICULO
 * table.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.services.Negocio.DTS
{
    public class DTSConfig:BaseDTS
    {
        public override string _NombreProceso()
        {
            return "configuraciones";
        }

        protected override List<string> _Tables
        {
            get
            {
                return new List<string>() { "EMPRESA", "CONTADOR", "TIPOGASTOS" };
            }
        }

        protected override bool _Import(string tcTable, Dictionary<string, object> toParams)
        {
            string lcSQL = "";
            List<TraspasColumn> laColumns = new List<TraspasColumn>();

            if (tcTable == "EMPRESA")
            {
                laColumns.Add(new TraspasColumn("EMPRESA"));
                laColumns.Add(new TraspasColumn("TIPO_IVA"));
                // EDEFECTO and ECIERRE receive the fixed codes '01' and '03' for every row instead
                // of values from CONFIGSE.
                laColumns.Add(new TraspasColumn("'01'", "EDEFECTO"));
                laColumns.Add(new TraspasColumn("'03'", "ECIERRE"));
                laColumns.Add(new TraspasColumn("ANULSER","ANULAR"));
                laColumns.Add(new TraspasColumn("LETRA"));
                // TEXTOECLI feeds all three of TXTEMACLI, TXTEMATEC and TXTEMATECD, so they start
                // with the same text.
                laColumns.Add(new TraspasColumn("TEXTOECLI", "TXTEMACLI"));
                laColumns.Add(new TraspasColumn("TEXTOECLI", "TXTEMATEC"));
                laColumns.Add(new TraspasColumn("TEXTOECLI", "TXTEMATECD"));
                laColumns.Add(new TraspasColumn("PREMATER", "COLPREMAT"));
                
                // Destination names form the INSERT list and source expressions the SELECT list,
                // both in laColumns order. One EMPRESA row is inserted per CONFIGSE row.
                lcSQL = string.Format("INSERT INTO {0} ({2}) SELECT {3} FROM  {1};", DB.SQLDatabase("SERVICES", tcTable),
                                                                                                    DB.SQLDatabase("SERVEIS", "CONFIGSE"),
                                                                                                    string.Join(",", laColumns.Select(f => f._ColumnNameDest)),
                                                                                                    string.Join(",", laColumns.Select(f => f._ColumnNameOri)));
                 
            }
            return _SQLExec(lcSQL);
            
        }
        protected override bool _DataChanges(string tcTable, Dictionary<string, object> toParams)
        {
            string lcSQL = "" ;
            List<string> laSQL = new List<string>();
            switch(tcTable)
            {
                case "TIPOGASTOS":
                    // The inner UNION drops rows identical in all four columns. ROW_NUMBER ordered
                    // by ART then numbers them, and RIGHT(CONCAT('00', n), 2) keeps two
                    // characters: row 1 becomes '01' and row 12 becomes '12'.
                    lcSQL = "SELECT RIGHT(CONCAT('00', ROW_NUMBER() OVER(ORDER BY ART)), 2) as CODIGO, g.NOMBRE, g.ART, 1, g.GRUPO, g.USARCOSTE FROM (";
                    lcSQL += string.Format("SELECT ART_KM as ART, 'KM' as NOMBRE, '0002' as GRUPO, 0 as USARCOSTE FROM {0} WHERE ART_KM <> ''", DB.SQLDatabase("SERVEIS", "CONFIGSE"));
                    lcSQL += string.Format(" UNION SELECT ART_HO as ART, 'HORAS' as NOMBRE, '0001' as GRUPO, 0 as USARCOSTE FROM {0} WHERE ART_HO <> ''", DB.SQLDatabase("SERVEIS", "CONFIGSE"));
                    lcSQL += string.Format(" UNION SELECT ART_DIETAS as ART, 'DIETAS' as NOMBRE, '0003' as GRUPO, 1 as USARCOSTE FROM {0} WHERE ART_DIETAS <> ''", DB.SQLDatabase("SERVEIS", "CONFIGSE"));
                    
                    // ARTICASO adds further HORAS and KM articles. Here NULL codes and codes of
                    // only blanks are skipped.
                    lcSQL += string.Format(" UNION SELECT ARTICULO as ART, 'HORAS' as NOMBRE,  '0001' as GRUPO, 0 as USARCOSTE FROM {0} WHERE not ARTICULO is null AND RTRIM(ARTICULO) <> '' ", DB.SQLDatabase("SERVEIS", "ARTICASO"));
                    lcSQL += string.Format(" UNION SELECT ARTI_KM as ART, 'KM' as NOMBRE, '0002' as GRUPO, 0 as USARCOSTE FROM {0} WHERE not ARTI_KM is null AND RTRIM(ARTI_KM) <> ''  ) as g  ", DB.SQLDatabase("SERVEIS", "ARTICASO"));

                    // Every inserted row gets FACTURABLE 1 from the constant column in the SELECT.
                    laSQL.Add(string.Format("INSERT INTO {0} (CODIGO, NOMBRE, ARTICULO, FACTURABLE, GRUPO, USARCOSTE ) {1}; ", DB.SQLDatabase("SERVICES", tcTable), lcSQL));
                    

                        break;
                case "EMPRESA":
                    string lcLetras = _GetCaseLetras(toParams, "LETRA_ORDRES", "", "LETRA");
                    // Only companies that have a CONFIGCO row get TXTADISERV updated; the others
                    // keep their value.
                    laSQL.Add(string.Format("UPDATE a SET a.TXTADISERV = b.MENSAJE FROM {0} a INNER JOIN {1} b ON a.EMPRESA = b.EMPRESA;",DB.SQLDatabase("SERVICES", "EMPRESA"), DB.SQLDatabase("SERVEIS", "CONFIGCO"),lcLetras));
                    break;
                default:
                    // No hay cambios
                    break;
            }

            bool llOk = _SQLExec(laSQL);

            // Runs only after the TIPOGASTOS insert succeeded, so only articles now listed in
            // TIPOGASTOS get STOCK = 1.
            if (llOk && tcTable == "TIPOGASTOS")
            {
                //Ponemos el artículo como stockable y lo incluimos en el control de stocks
                lcSQL = string.Format("UPDATE a SET STOCK = 1 FROM {0} a INNER JOIN {1} b ON a.CODIGO = b.ARTICULO; ", DB.SQLDatabase("GESTION", "ARTICULO"), DB.SQLDatabase("SERVICES",tcTable));
                // The list holds four characters of the trimmed DB.DbComunes starting at index 4.
                // Substring throws ArgumentOutOfRangeException if that name is shorter than eight
                // characters. The outcome of this call does not change llOk.
                DB.SQLExec(lcSQL, new List<string>() { DB.DbComunes.Trim().Substring(4, 4) }, true);

            }
            return llOk;

        }

    }
}
