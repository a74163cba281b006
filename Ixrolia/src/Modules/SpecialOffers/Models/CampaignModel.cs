/*
 * CampaignStatus starts at 0 with All, while CampaignType numbers its eight kinds from 0 to 7.
 */
namespace Ixrolia.Modules.SpecialOffers.Models
{
    public enum CampaignStatus
    {
        All = 0,
        Used = 1,
        NotUsed = 2
    }

    public enum CampaignType
    {
        Campaign = 0,
        B2B = 1,
        B2C = 2,
        Concierge = 3,
        Insurance = 4,
        CampaignOfTheMonth = 5,
        PremiumCampaign = 6,
        CampaignAndMarket = 7
    }
}
