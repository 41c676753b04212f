/*
 * Enums for the product component states and the two database kinds the dashboard reports.
 */
namespace Configuration.SecurityForExchange
{
    public enum ProductComponentState
    {
        Available,
        Unavailable,
        Disabled,
        WorkWithError
    }

    public enum DatabaseType
    {
        Antivirus,
        Antispam
    }
}
