/*
 * Contract kinds; ClarificationAgreement implicitly takes the next value, 2.
 */
namespace Ixrolia.Modules.SpecialOffers
{
    public enum ContractType
    {
        ServiceAgreement=1,
        ClarificationAgreement
    }
}
