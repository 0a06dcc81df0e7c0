/*
 * Stand-in of the vendor classes in HP_RDS2012 that three unused VelraNiaTopLevel fields are typed
 * with: empty placeholders, as nothing of them is used.
 */
namespace HP_RDS2012
{
    internal class HpServerAssistant
    {
    }

    internal class RpServerAssistant
    {
    }

    internal class HpServerClassicAppSharingAssistant
    {
    }
}
