// Stand-in for the game engine's scripting-language built-ins.
namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>As in the scripting language: a float's fraction is dropped.</summary>
        public static int parseInt(float value) => (int)value;

        public static float parseFloat(float value) => value;
    }
}
