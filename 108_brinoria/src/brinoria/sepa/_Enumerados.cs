/*
 * Both enums start at 1, so zero names no member.
 */
namespace brinoria.sepa
{
    public enum TransferTypeEnum
    {
        Transferencias = 1,
        Cheques = 2
    }
    
    public enum GenerationTypeEnum
    {
        Adeudos = 1,
        Transferencias = 2
    }
}
