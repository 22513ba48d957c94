/*
 * Splits a memo into chunks that fit the article-name field and appends each chunk to the target
 * document as a text-only line. Budget line objects are used for obveVanPRESUP documents and TPV
 * line objects otherwise. lnRec is incremented once per appended line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria;
using brinoria.docsven;
using System.Windows.Forms;
using brinoria.interficies;
using gardenix.services.Negocio.Clases;
using gardenix.services.Negocio.Documentos;


namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        public void _Generar_Lineas_Campo_Memo(string memo, dynamic toDocumento, ref Int32 lnRec)
        {
            // Maximum chunk length, taken from the configured length of the article-name field.
            int len = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);
            dynamic eDV;
            if (toDocumento is obveVanPRESUP)
                eDV = new obveVanLinPresup_Services(toDocumento);
            else
                eDV = new obveVanLinTPV_Services(toDocumento);

            List<string> newList = new List<string>();

            if (memo.Contains("\n"))
            {
                // Carriage returns are stripped so Windows line breaks split cleanly, and
                // StringSplitOptions.None keeps blank lines as empty entries.
                List<string> splitedList = memo.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.None).ToList();
                for (int i = 0; i < splitedList.Count; i++)
                {
                    foreach (string a in FUNCTIONS.SplitOnLength(splitedList[i], len))
                    {
                        newList.Add(a);
                    }
                }

            }
            else
            {
                newList = FUNCTIONS.SplitOnLength(memo, len);
            }

            foreach (string b in newList)
            {
                lnRec = lnRec+1;

                // A new line object is built for each chunk.
                if (toDocumento is obveVanPRESUP)
                    eDV = new obveVanLinPresup_Services(toDocumento);
                else
                    eDV = new obveVanLinTPV_Services(toDocumento);

                // _Traspasando is set before the line is filled and added, and cleared afterwards.
                eDV._Traspasando = true;
                eDV._Definicion = b;
                eDV._Doc = 9;
                // Document number followed by the series to generate.
                eDV._Doc_Num = this._Numero + this.serie_AGenerar;

                toDocumento._AddLinea(eDV);

                eDV._Traspasando = false;
            }
        }
    }
}
