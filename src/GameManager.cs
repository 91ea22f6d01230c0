public class GameManager {
    /// <summary>
    /// Static, so it persists across scenes and tests until reassigned.
    /// </summary>
    public static bool StabilityOn = true; //Levels the aircraft while flying.
}
