/*
 * Enumerates login outcomes, with implicit values 0 to 4 and UnknownError pinned at 100.
 */
namespace Ralrotix.Domain.Entities
{
    public enum LoginUserStatuses
    {
        InvalidCredentials,
        Success,
        AccountNoVerify,
        AccountPasswordPending,
        AccountBanned,
        UnknownError = 100
    }
}
