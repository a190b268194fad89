// A stand-in for the Unity engine: Resources read from the game's Resources folder beside the running program,
// and sound, light and textures that only keep their state (there is no sound device and no renderer).
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".png")) {
				// A PNG's header holds its width and height at bytes 16 and 20, big-endian.
				byte[] png = File.ReadAllBytes(file + ".png");
				return new Texture2D { name = name, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
			}
			return File.Exists(file + ".wav") ? new AudioClip { name = name } : null;
		}

		public static T Load<T>(string path) where T : Object {
			return Load(path) as T;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public float volume = 1;
		public bool loop;
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Component {
		public Color color = Color.white;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture { }
}
