// Stand-in for the phone's side of the engine (UnityEngine.AndroidJavaClass/AndroidJavaObject) and
// its sign-in and leaderboard service (UnityEngine.Social). There is no phone here: Java calls are
// kept and printed as what the phone would be asked to do; Social answers through the platform
// that PlayGamesPlatform.Activate makes active, and refuses sign-in before that.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Every call the phone was asked to make, in order.</summary>
		public static List<string> calls = new List<string>();

		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Ask(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Answer<T>(Ask(methodName, args));
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Answer<T>(Ask(methodName, args));
		}

		public T GetStatic<T>(string fieldName)
		{
			return Answer<T>(className + "." + fieldName);
		}

		string Ask(string methodName, object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("[phone] " + call);
			return call;
		}

		static T Answer<T>(string what)
		{
			return (T)(typeof(T) == typeof(string) ? what : (object)new AndroidJavaObject(what));
		}

		public override string ToString()
		{
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser => Active?.localUser ?? NoService.user;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active == null)
				callback(false);
			else
				Active.ReportScore(score, board, callback);
		}

		class NoService : ILocalUser
		{
			public static readonly NoService user = new NoService();

			public bool authenticated => false;

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}
