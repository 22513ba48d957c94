/*
 * Maps each KeyDiccionarioTabla value to a new table dictionary built from the given key. A new
 * instance is returned on every call, with no caching here. The CfgFact and ConfigERP instances
 * are also handed to DiccionarioFactory before they are returned. In the constructors shown,
 * creating an instance only stores arguments, so no query runs until a value is read or LoadData
 * is called.
 */
using brinoria.db;
using brinoria.interficies.Diccionario;
using System;

namespace brinoria.global.Diccionarios
{
    /// <summary>
    /// Factoria para la creación de los diccionarios de tablas.
    /// </summary>
    public class DiccionarioTablaFactory
    {
        public enum KeyDiccionarioTabla { FactuCnf, ContaCnf, Empresa, CfgFact, Codigos, Flags, Moneda, Contador, CodCom, ModConfi, ConfTpv, ConfigERP, Cajas, Terminal, OtrosCfg }

        /// <summary>
        /// The key is passed straight to the chosen constructor, usually a company code;
        /// DiccionarioMascaras, for example, passes a currency code when it asks for Moneda.
        /// </summary>
        public static IDiccionarioTabla CreateDiccionarioTabla(KeyDiccionarioTabla keyDiccionario, string key)
        {
            IDiccionarioTabla oDiccionarioTabla = null;
            switch (keyDiccionario)
            {

                case KeyDiccionarioTabla.FactuCnf:
                    oDiccionarioTabla = new DiccionarioTablaFactucnf(key);
                    break;
                case KeyDiccionarioTabla.ContaCnf:
                    oDiccionarioTabla = new DiccionarioTablaContacnf(key);
                    break;
                case KeyDiccionarioTabla.Empresa:
                    oDiccionarioTabla = new DiccionarioTablaEmpresa(key);
                    break;
                case KeyDiccionarioTabla.CfgFact:
                    oDiccionarioTabla = new DiccionarioTablaCfgFact(key);
                    // Besides returning the new instance, this branch gives it to
                    // DiccionarioFactory, so each call here replaces what that factory receives.
                    DiccionarioFactory.SetDiccionarioCfgFact(oDiccionarioTabla);
                    break;
                case KeyDiccionarioTabla.Codigos:
                    oDiccionarioTabla = new DiccionarioTablaCodigos(key);
                    break;
                case KeyDiccionarioTabla.Flags:
                    oDiccionarioTabla = new DiccionarioTablaFlags(key);
                    break;
                case KeyDiccionarioTabla.Moneda:
                    oDiccionarioTabla = new DiccionarioTablaMoneda(key);
                    break;
                case KeyDiccionarioTabla.Contador:
                    oDiccionarioTabla = new DiccionarioTablaContador(key);
                    break;
                case KeyDiccionarioTabla.CodCom:
                    // CodCom takes no key, so the key argument is ignored for this value.
                    oDiccionarioTabla = new DiccionarioTablaCodCom();                    
                    break;
                case KeyDiccionarioTabla.ModConfi:
                    oDiccionarioTabla = new DiccionarioTablaModConfi(key);
                    break;
                case KeyDiccionarioTabla.ConfTpv:
                    oDiccionarioTabla = new DiccionarioTablaConfTpv(key);
                    break;
                case KeyDiccionarioTabla.ConfigERP:
                    oDiccionarioTabla = new DiccionarioTablaConfigERP(key);
                    // Like CfgFact, the new ConfigERP instance is also given to
                    // DiccionarioFactory.
                    DiccionarioFactory.SetDiccionarioConfirERP(oDiccionarioTabla);
                    break;
                case KeyDiccionarioTabla.Cajas:
                    oDiccionarioTabla = new DiccionarioTablaCajas(key);
                    break;
                case KeyDiccionarioTabla.Terminal:
                    oDiccionarioTabla = new DiccionarioTablaTerminal(key);
                    break;
                case KeyDiccionarioTabla.OtrosCfg:
                    oDiccionarioTabla = new DiccionarioTablaOtrosCfg(key);
                    break;
                default:
                    // Reached only for integers cast to the enum outside its listed names; callers
                    // then get null.
                    oDiccionarioTabla = null;
                    break;
            }
            return oDiccionarioTabla;
        }
    }
}
