/*
 * Ranking scope: store, location or company, valued 0 to 2.
 */
namespace ESSMobile
{
    public enum RankTypes
    {
        Store,
        Location,
        Company
    }
}
