/*
 * Declares seven view identifiers, with About as 0 and Licensing as 6.
 */
namespace Server_Control_Panel.ViewModels
{
    public enum ViewType
    {
        About,
        Logging,
        General,
        Printers,
        Advanced,
        Denial,
        Licensing,
    }
}
