// Stand-in for the engine's drawing types (UnityEngine). There is no renderer here: these hold the
// values the scripts give them. Texture2D writes real PNG files of its (blank) pixels and reads a
// PNG's size.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// Rect, pivot and pixelsPerUnit are ignored here, while Unity's sprite keeps all
			// three.
			return new Sprite { texture = texture };
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public float aspect => Screen.width / (float)Screen.height;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class AnimationState
	{
		public float length;
		public float speed = 1f;
		public float time;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public bool isPlaying;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown clip name makes a new state here; Unity's indexer gives null for it.
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play()
		{
			isPlaying = true;
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		/// <summary>What the last label drawn said.</summary>
		public static string lastLabel;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			lastLabel = text;
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = true)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>No renderer: the screen holds no pixels to read, so the texture stays blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			using var idat = new MemoryStream();
			using (var zlib = new ZLibStream(idat, CompressionLevel.Fastest))
				zlib.Write(new byte[(width * 3 + 1) * height]);
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 2;
			using var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", idat.ToArray());
			WriteChunk(png, "IEND", Array.Empty<byte>());
			return png.ToArray();
		}

		/// <summary>Takes the size of a PNG image; other data is refused.</summary>
		public bool LoadImage(byte[] data)
		{
			// Unity also decodes JPG; here only a PNG is taken.
			if (data == null || data.Length < 24 || Encoding.ASCII.GetString(data, 12, 4) != "IHDR")
				return false;
			width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
			height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
			return true;
		}

		static void WriteChunk(Stream png, string type, byte[] data)
		{
			var length = new byte[4];
			BinaryPrimitives.WriteInt32BigEndian(length, data.Length);
			png.Write(length);
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			png.Write(body);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteUInt32BigEndian(length, ~crc);
			png.Write(length);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}
