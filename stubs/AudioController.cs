// Stand-in for AudioController, the audio toolkit's front that plays sounds by ID: there is no
// sound device, so it keeps which IDs are playing and the global volume.
using System.Collections.Generic;

public static class AudioController
{
    static readonly HashSet<string> playing = new HashSet<string>();

    public static float GlobalVolume { get; private set; } = 1f;

    public static void Play(string audioID) => playing.Add(audioID);

    public static void Stop(string audioID) => playing.Remove(audioID);

    public static bool IsPlaying(string audioID) => playing.Contains(audioID);

    public static void SetGlobalVolume(float volume) => GlobalVolume = volume;

    internal static void Reset()
    {
        playing.Clear();
        GlobalVolume = 1f;
    }
}
