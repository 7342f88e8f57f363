// Stand-in for the Unity engine (see README.md): textures, sprites, renderers, animation, sound
// and particles. Nothing is drawn or heard; each keeps the state the scripts and the host read.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		/// <summary>
		/// The format and mipChain arguments are ignored, while Unity keeps them on the texture.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) => Resize(width, height);

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		public Color[] GetPixels() => (Color[])pixels.Clone();

		public void SetPixels(Color[] colors)
		{
			if (colors.Length < pixels.Length)
				throw new ArgumentException("SetPixels called with invalid number of pixels in the array");
			Array.Copy(colors, pixels, pixels.Length);
		}

		/// <summary>
		/// Empty because pixels live only in the managed array, while Unity uploads them to the GPU
		/// here.
		/// </summary>
		public void Apply()
		{
		}

		public bool LoadImage(byte[] data)
		{
			ImageResult image;
			try
			{
				image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
			}
			catch (Exception)
			{
				return false;
			}
			Resize(image.Width, image.Height);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					int s = ((height - 1 - y) * width + x) * 4;
					pixels[y * width + x] = new Color(image.Data[s] / 255f, image.Data[s + 1] / 255f, image.Data[s + 2] / 255f, image.Data[s + 3] / 255f);
				}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			byte[] raw = new byte[width * height * 4];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					int d = ((height - 1 - y) * width + x) * 4;
					raw[d] = ToByte(c.r);
					raw[d + 1] = ToByte(c.g);
					raw[d + 2] = ToByte(c.b);
					raw[d + 3] = ToByte(c.a);
				}
			using (MemoryStream png = new MemoryStream())
			{
				new ImageWriter().WritePng(raw, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
				return png.ToArray();
			}
		}

		static byte ToByte(float v) => (byte)(Mathf.Clamp01(v) * 255f + 0.5f);
	}

	public class Sprite : Object
	{
		/// <summary>
		/// The sprite keeps no texture, rect or pivot, unlike Unity's.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string lastPlayed;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
				return false;
			lastPlayed = animation;
			return true;
		}
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;
		public void SetTrigger(string name) => lastTrigger = name;
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public bool playOnAwake, loop;
		double endsAt = -1;

		public bool isPlaying => isActiveAndEnabled && Runtime.Now < endsAt;

		public void Play()
		{
			if (isActiveAndEnabled && clip != null)
				endsAt = loop ? double.PositiveInfinity : Runtime.Now + clip.length;
		}

		public void Stop() => endsAt = -1;

		internal void Switch(bool on)
		{
			if (!on)
				Stop();
			else if (playOnAwake)
				Play();
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		/// <summary>
		/// withChildren is ignored and child systems keep playing, while Unity stops them too when
		/// it is true.
		/// </summary>
		public void Stop(bool withChildren) => isPlaying = false;
	}
}
