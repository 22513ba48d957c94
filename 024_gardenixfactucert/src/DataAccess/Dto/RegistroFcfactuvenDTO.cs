/*
 * Plain holder of a document's certification data: system, territory, certificate type, state,
 * user, company, number, Tbai and QR text, signature, Huella and Huella_ant, the Mod fields,
 * terminal, send type, GUID, totals and dates. It has no constructor or behaviour. Strings start
 * empty, numbers at zero, Ter_no_env false, and Hora and Fecha_fac null.
 */
using System;

namespace gardenix.factucert.DataAccess.Dto
{
    public class RegistroFcfactuvenDTO
    {
        public int Sistema { get; set; }
        public int Territorio { get; set; }                           
        public int Tipo_cert { get; set; }                            
        public int Estado { get; set; }                               
        /// <summary>
        /// Hora and Fecha_fac are nullable, so readers must test HasValue before use, unlike the
        /// non-nullable Fecha of RegistroModocertDTO.
        /// </summary>
        public DateTime? Hora { get; set; }                           
        public string Usuario { get; set; } = string.Empty;           
        public string Empresa { get; set; } = string.Empty;
        public string Ejercicio { get; set; } = string.Empty;
        public string Numero { get; set; } = string.Empty;
        public string Borrador { get; set; } = string.Empty;          
        public string Tbai { get; set; } = string.Empty;              
        public string QR_Tbai { get; set; } = string.Empty;           
        public string Firma { get; set; } = string.Empty;             
        public string Huella { get; set; } = string.Empty;            
        public string Huella_ant { get; set; } = string.Empty;        
        public string N_serie { get; set; } = string.Empty;           
        public string Modautoriz { get; set; } = string.Empty;        
        public string Modautorif { get; set; } = string.Empty;        
        public string Modperiod { get; set; } = string.Empty;         
        public string Modiae { get; set; } = string.Empty;            
        /// <summary>
        /// Modtipenv and Tipoenvio are separate integers, and nothing here keeps them in step.
        /// </summary>
        public int Modtipenv { get; set; }                            
        public int Modestado { get; set; }                            
        /// <summary>
        /// Anulado and Modificado are integers, not bools, so callers compare numbers rather than
        /// truth values, and Ter_no_env is the only flag typed as bool.
        /// </summary>
        public int Anulado { get; set; }                              
        public string Cliente { get; set; } = string.Empty;           
        public string Husohora { get; set; } = string.Empty;          
        public string QR_verifac { get; set; } = string.Empty;        
        public string Terminal { get; set; } = string.Empty;          
        public int Tipoenvio { get; set; }
        public string Guid_Id { get; set; } = string.Empty;           
        public decimal Totaldoc { get; set; }                         
        public bool Ter_no_env { get; set; }                          
        public DateTime? Fecha_fac { get; set; }                      
        public decimal Base { get; set; }                             
        public int Modificado { get; set; }   

    }

}
