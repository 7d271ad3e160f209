// Stand-in for the static API of the SoundManager Pro asset that src/ calls. Audio is a device and
// nothing plays: it keeps the two mute states and prints each clip asked for while effects are on.
using System;

public static class SoundManager
{
    static bool sfxMuted, musicMuted;
    public static void PlaySFX(string clip)
    {
        if (!sfxMuted) Console.WriteLine("sound: " + clip);
    }
    public static void MuteSFX(bool mute) => sfxMuted = mute;
    public static bool IsSFXMuted() => sfxMuted;
    public static void MuteMusic(bool mute) => musicMuted = mute;
    public static bool IsMusicMuted() => musicMuted;
}
