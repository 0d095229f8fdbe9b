// Stand-in for the engine's services (UnityEngine): time, application settings, screen, log,
// PlayerPrefs, Resources and WWW. Settings come from environment variables (see README):
// TANK_DATA (persistentDataPath), TANK_NETWORK (internetReachability), TANK_HOSTS (WWW host map).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool isEditor => false;

		public static string persistentDataPath = Environment.GetEnvironmentVariable("TANK_DATA")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tank-arena");

		public static NetworkReachability internetReachability =
			Enum.TryParse(Environment.GetEnvironmentVariable("TANK_NETWORK"), out NetworkReachability reach) ? reach : NetworkReachability.NotReachable;

		/// <summary>No store or browser here: says which page the phone would open.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("[phone] open " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed here; in Unity these follow the device's screen.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in PlayerPrefs.json under persistentDataPath, written on every change.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string loadedFrom;

		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

		static Store Load()
		{
			if (loadedFrom != FilePath)
			{
				loadedFrom = FilePath;
				store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
			}
			return store;
		}

		static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Load().ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Load().strings.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Load().ints.ContainsKey(key) || store.strings.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			Load().ints[key] = value;
			// Every change is written to disk at once, while Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			Save();
		}

		public static void SetString(string key, string value)
		{
			Load().strings[key] = value;
			Save();
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	/// <summary>Loads NAME.txt from the Resources folder that ships beside the game.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) : null;
		}
	}

	/// <summary>
	/// A real HTTP GET. hostMap ("name=http://127.0.0.1:8000,...") sends a named host to an address
	/// on this machine instead.
	/// </summary>
	public class WWW
	{
		public static string hostMap = Environment.GetEnvironmentVariable("TANK_HOSTS") ?? string.Empty;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task<(byte[] body, string error)> request;

		public WWW(string url)
		{
			request = Get(Map(url));
		}

		public bool isDone => request.IsCompleted;
		public byte[] bytes => request.Result.body;
		public string error => request.Result.error;
		public string text => Encoding.UTF8.GetString(bytes);

		public Texture2D texture
		{
			get
			{
				var texture = new Texture2D(2, 2);
				texture.LoadImage(bytes);
				return texture;
			}
		}

		static string Map(string url)
		{
			var uri = new Uri(url);
			foreach (string pair in hostMap.Split(',', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = pair.Split('=', 2);
				if (parts.Length == 2 && parts[0].Trim() == uri.Host)
					return parts[1].Trim().TrimEnd('/') + uri.PathAndQuery;
			}
			return url;
		}

		static async Task<(byte[], string)> Get(string url)
		{
			try
			{
				using HttpResponseMessage response = await client.GetAsync(url);
				if (!response.IsSuccessStatusCode)
					return (Array.Empty<byte>(), (int)response.StatusCode + " " + response.ReasonPhrase);
				return (await response.Content.ReadAsByteArrayAsync(), null);
			}
			catch (Exception e)
			{
				return (Array.Empty<byte>(), e.Message);
			}
		}
	}
}
