// The LS library's sound, written from its callers: effect channels, background music and the sound switch, kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.webclap.unityLibraries {
	public partial class LS {
		public static class Sound {
			const string enableKey = "LS_soundEnable";
			static readonly Dictionary<int, AudioSource> channels = new Dictionary<int, AudioSource>();
			static AudioSource bgm;
			static float bgmVolume = 1f;

			static bool Enabled { get { return PlayerPrefs.GetInt(enableKey, 1) == 1; } }

			static AudioSource Channel(int channel) {
				AudioSource source;
				if (!channels.TryGetValue(channel, out source)) {
					source = layout.AddComponent<AudioSource>();
					channels[channel] = source;
				}
				return source;
			}

			public static void PlaySE(string path, int channel = 1, float volume = 1f) {
				if (!Enabled) return;
				AudioSource source = Channel(channel);
				source.clip = Resources.Load<AudioClip>(path);
				source.volume = volume;
				source.Play();
			}

			public static void StopSE(int channel) {
				AudioSource source;
				if (channels.TryGetValue(channel, out source)) source.Stop();
			}

			public static bool IsPlayingSE(int channel) {
				AudioSource source;
				return channels.TryGetValue(channel, out source) && source.isPlaying;
			}

			public static void PlayBGM(string path) {
				if (!Enabled) return;
				if (bgm == null) bgm = layout.AddComponent<AudioSource>();
				bgm.clip = Resources.Load<AudioClip>(path);
				bgm.loop = true;
				bgm.volume = bgmVolume;
				bgm.Play();
			}

			public static void StopBGM() {
				if (bgm != null) bgm.Stop();
			}

			public static void SetBGMVolume(float volume) {
				bgmVolume = volume;
				if (bgm != null) bgm.volume = volume;
			}

			public static void AllSoundStop() {
				foreach (AudioSource source in channels.Values) source.Stop();
				StopBGM();
			}

			// With refreshOnly false, turns sound off or on and saves that; either way the switch shows the saved state.
			public static void SoundEnableToggle(GameObject switchObject, string onSprite, string offSprite, bool refreshOnly) {
				if (!refreshOnly) {
					PlayerPrefs.SetInt(enableKey, Enabled ? 0 : 1);
					PlayerPrefs.Save();
					if (!Enabled) AllSoundStop();
					Console.WriteLine("sound: " + (Enabled ? "on" : "off"));
				}
				ImageUtils.ChangeSprite(switchObject, Enabled ? onSprite : offSprite);
			}
		}
	}
}
