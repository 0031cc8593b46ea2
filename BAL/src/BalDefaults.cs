/*
 * Declares BalDefaults, an empty public class with no members or behaviour.
 */
namespace BAL
{
    public class BalDefaults
    {
    }
}
