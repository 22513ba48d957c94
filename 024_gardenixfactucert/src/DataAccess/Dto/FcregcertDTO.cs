/*
 * Value-type row passed to ICertificationDA.InsertarRegistroFcregcert; as a struct it is copied on
 * assignment and whenever it is passed by value.
 */
using System;

namespace gardenix.factucert.DataAccess.Dto
{
    public struct FcregcertDTO
    {
        public string Usuario;
        public string Empresa;
        public string Ejercicio;
        public string Letra;
        public string Numero;
        public string Borrador;
        public DateTime Fecha;
        public int Tipo_doc;
        public int Linea;
        public int Tipo;
        public string Motivo;
        public string XmlResp;
    }
}
