using UnityEngine;

// The player's options, kept in PlayerPrefs and applied to the engine.
public static class Options
{
    public const int MEDIUM = 1;

    static bool initialized;

    // Applies the saved options once; force applies them again.
    public static void Init(bool force)
    {
        if (initialized && !force) return;
        initialized = true;
        AudioListener.volume = enableSound ? 1f : 0f;
        QualitySettings.SetQualityLevel(graphicsQualityLevel);
    }

    public static bool enableSound
    {
        get { return PlayerPrefs.GetInt("EnableSound", 1) == 1; }
        set
        {
            PlayerPrefs.SetInt("EnableSound", value ? 1 : 0);
            AudioListener.volume = value ? 1f : 0f;
        }
    }

    public static int graphicsQualityLevel
    {
        get { return PlayerPrefs.GetInt("GraphicsQuality", MEDIUM); }
        set
        {
            PlayerPrefs.SetInt("GraphicsQuality", value);
            QualitySettings.SetQualityLevel(value);
        }
    }
}
