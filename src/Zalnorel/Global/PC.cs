using OneShot.Managers;

namespace Zalnorel.Global
{
    /// <summary>
    /// The program's controllers, each registered here by its own Awake.
    /// </summary>
    public static class PC
    {
        public static MemoryController objMemoryController;
        public static Montage objMontage;
        public static SceneControl objSceneControl;
        public static LightConfiguration objLightConfiguration;
        public static Mode2D objMode2d;
        public static InputManager In;
    }
}
