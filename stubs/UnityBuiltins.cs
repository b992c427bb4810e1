// Stand-in for Unity's script runtime helpers (not Unity's code): only what the game's scripts call.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The whole part of the number, dropping the fraction.</summary>
        public static int parseInt(float value) => (int)value;
    }
}
