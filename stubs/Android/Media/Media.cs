// Android の android.media（SoundPool, Stream, AudioManager, ToneGenerator, Tone）の代役。
// 音は鳴らさず、鳴らした音のリソース名をホストの一覧に残す。
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Media
{
    public enum Stream
    {
        VoiceCall = 0,
        System = 1,
        Ring = 2,
        Music = 3,
        Alarm = 4,
        Notification = 5,
        Dtmf = 8,
    }

    /// <summary>短い音を読み込んで鳴らす。</summary>
    public class SoundPool : Java.Lang.Object
    {
        private readonly Dictionary<int, string> sounds = new Dictionary<int, string>();
        private int nextSoundId = 1;
        private int nextStreamId = 1;

        public SoundPool(int maxStreams, Stream streamType, int srcQuality) { }

        /// <summary>raw リソースを読み込み、音の番号を返す。</summary>
        public int Load(Context context, int resId, int priority)
        {
            var entry = context.Resources.Table.Find(resId) ?? throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resId.ToString("x"));
            int id = nextSoundId++;
            sounds[id] = entry.Name;
            return id;
        }

        public int Load(string path, int priority)
        {
            int id = nextSoundId++;
            sounds[id] = path;
            return id;
        }

        /// <summary>音を鳴らす（ホストの一覧に残す）。読み込んでいない番号なら 0。</summary>
        public int Play(int soundId, float leftVolume, float rightVolume, int priority, int loop, float rate)
        {
            if (!sounds.TryGetValue(soundId, out var name)) return 0;
            // Volume, priority, loop and rate are ignored: unlike Android's SoundPool, nothing is
            // played, and only the sound's name is recorded with the host.
            Android.App.AndroidHost.AddSound(name);
            return nextStreamId++;
        }

        public void Stop(int streamId) { }

        public bool Unload(int soundId) => sounds.Remove(soundId);

        public void Release() => sounds.Clear();
    }

    /// <summary>音量の管理。</summary>
    public class AudioManager : Java.Lang.Object
    {
        internal static readonly AudioManager Instance = new AudioManager();

        /// <summary>
        /// Fixed at 10 for every stream, with the maximum below fixed at 15, and SetStreamVolume
        /// ignores its arguments, whereas Android reports and changes the device's real volume for
        /// each stream.
        /// </summary>
        public int GetStreamVolume(Stream streamType) => 10;

        public int GetStreamMaxVolume(Stream streamType) => 15;

        public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) { }
    }

    [Flags]
    public enum VolumeNotificationFlags
    {
        None = 0,
        ShowUi = 1,
        PlaySound = 4,
    }

    public enum Tone
    {
        PropBeep = 24,
        PropAck = 25,
        PropNack = 26,
        SupError = 17,
        CdmaAlertCallGuard = 93,
    }

    /// <summary>電子音。鳴らした音をホストの一覧に残す。</summary>
    public class ToneGenerator : Java.Lang.Object
    {
        public ToneGenerator(Stream streamType, int volume) { }

        public bool StartTone(Tone toneType, int durationMs)
        {
            Android.App.AndroidHost.AddSound("tone:" + toneType);
            return true;
        }

        public bool StartTone(Tone toneType) => StartTone(toneType, -1);

        public void StopTone() { }

        public void Release() { }
    }
}
