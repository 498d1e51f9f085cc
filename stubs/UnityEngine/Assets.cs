// Unity engine stand-in: resources and sound. No art ships, so every resource is a blank placeholder and a clip is silent for one second.
namespace UnityEngine {
	public class Object {
		public string name;
	}

	public class AudioClip : Object {
		public float length = 1f;
	}

	public class Texture2D : Object {
	}

	public class TextAsset : Object {
	}

	public static class Resources {
		public static T Load<T>(string path) where T : Object, new() {
			return new T { name = path };
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float startTime;
		bool playing;

		public bool isPlaying { get { return playing && (loop || Time.time - startTime < clip.length); } }

		public void Play() {
			playing = true;
			startTime = Time.time;
			System.Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() {
			playing = false;
		}
	}
}
