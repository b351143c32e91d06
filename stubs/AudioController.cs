// Replacement for the audio plug-in's AudioController: it keeps each category's volume and plays
// no sound.
using System.Collections.Generic;

public static class AudioController
{
    static readonly Dictionary<string, float> s_CategoryVolumes = new Dictionary<string, float>();

    public static void SetCategoryVolume(string category, float volume)
    {
        s_CategoryVolumes[category] = volume;
    }

    /// <summary>
    /// A category never set plays at full volume.
    /// </summary>
    public static float GetCategoryVolume(string category)
    {
        float volume;
        return s_CategoryVolumes.TryGetValue(category, out volume) ? volume : 1.0f;
    }
}
