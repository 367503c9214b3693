/*
 * Holds a static gem count, which the gems prize is expected to update.
 */
namespace InitScriptName
{
    public static class InitScript
    {
        public static int Gems;
    }
}
