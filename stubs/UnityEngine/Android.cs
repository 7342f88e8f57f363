// Stand-in for Unity's Android bridge and the game's Java activity (see README.md). Ads are not
// rebuilt: calls are printed and the banner's state kept. A reward video is never ready unless a
// test sets rewardVideoReady. Answers come back during the call through UnitySendMessage, as the
// Java side sends them.
using System;
using System.IO;
using System.Linq;
using StbImageSharp;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message)
		{
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args) => Invoke(methodName, args);
		public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
		/// <summary>
		/// Every call on any object, including the one GetStatic hands back, goes to
		/// AndroidActivity, whatever Java object it stands for.
		/// </summary>
		internal virtual object Invoke(string methodName, object[] args) => AndroidActivity.Call(methodName, args);

		/// <summary>
		/// Empty here because no Java reference is held, while Unity's Dispose releases the Java
		/// object.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		const string Player = "com.unity3d.player.UnityPlayer";

		public AndroidJavaClass(string className)
		{
			// Only UnityPlayer resolves here, while Unity's AndroidJavaClass finds any class in
			// the app.
			if (className != Player)
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName != "currentActivity")
				throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
			return (T)(object)new AndroidJavaObject();
		}

		internal override object Invoke(string methodName, object[] args) =>
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + Player + "." + methodName);
	}

	public static class AndroidActivity
	{
		public static bool rewardVideoReady, bannerShown, cameraGranted, readWriteGranted;

		internal static void Reset() => rewardVideoReady = bannerShown = cameraGranted = readWriteGranted = false;

		internal static object Call(string method, object[] args)
		{
			string argument = args.Length > 0 ? args[0] as string : null;
			Runtime.Log("Android activity: " + method + "(" + string.Join(", ", args) + ")");
			switch (method)
			{
				case "Eclipse_Reklame":
				case "Share":
				case "FaceLike":
				case "Youtube":
					return null;
				case "ShowBanner":
				case "HideBanner":
					bannerShown = method == "ShowBanner";
					return null;
				case "ImaLiVideoReward":
					if (rewardVideoReady)
						UnitySendMessage(Holder("Adtools_3"), "IzAS_statusRewardVideo", string.Empty);
					return null;
				case "ShowRewardVide0":
					if (rewardVideoReady)
						UnitySendMessage(Holder("Adtools_3"), "IZ_AS_OdgledanVideo", argument);
					return null;
				case "HasCameraaPremission":
					return cameraGranted;
				case "HasReadWritePremission":
					return readWriteGranted;
				case "RequestCameraPremission":
					cameraGranted = true;
					UnitySendMessage(Holder("ButtonManager"), "GivePremissionToCameraFromAS", string.Empty);
					return null;
				case "RequestReadWritePremission":
					readWriteGranted = true;
					UnitySendMessage(Holder("ButtonManager"), "GivePremissionRWToCameraFromAS", string.Empty);
					return null;
				case "Wallpaper":
					using (FileStream picture = File.OpenRead(argument))
					{
						ImageInfo? info = ImageInfo.FromStream(picture);
						Runtime.Log("Android activity: wallpaper set, " + info?.Width + "x" + info?.Height);
					}
					return null;
				case "SaveImageToGallery":
					string gallery = Path.Combine(Application.persistentDataPath, "Gallery");
					Directory.CreateDirectory(gallery);
					string saved = Path.Combine(gallery, Path.GetFileName(argument));
					File.Copy(argument, saved, true);
					Runtime.Log("Android activity: saved to " + saved);
					return null;
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + method);
		}

		static string Holder(string script) =>
			Runtime.objects.FirstOrDefault(go => go.components.Any(c => c.GetType().Name == script))?.name;

		static void UnitySendMessage(string objectName, string method, string argument)
		{
			GameObject target = objectName == null ? null : GameObject.Find(objectName);
			if (target != null)
				target.SendMessage(method, argument);
		}
	}
}
