/*
 * The sign-in states that JaldenexManager.CurrentStatus reports.
 */
namespace Jaldenex
{
    public enum JaldenexStatus
    {
        NotInitialized,
        LoggedOut,
        LoggedIn
    }
}
