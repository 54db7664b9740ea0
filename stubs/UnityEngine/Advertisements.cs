// Stand-in for the engine's ad service (UnityEngine.Advertisements): no ads are fetched or shown. Nothing
// is ready and Show reports Failed, unless a test's own call to SetReady has made an ad ready with the
// result it is to report.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static ShowResult? pronto;
		public static string initializedGameId;
		public static bool initializedTestMode;
		public static int shown;

		public static void Initialize(string gameId, bool testMode) { initializedGameId = gameId; initializedTestMode = testMode; }

		/// <summary>For a test only: the next ad is ready and will end with that result.</summary>
		public static void SetReady(ShowResult result) => pronto = result;

		public static bool IsReady(string placementId = null) => pronto.HasValue;

		public static void Show(string placementId = null, ShowOptions options = null)
		{
			ShowResult resultado = pronto ?? ShowResult.Failed;
			if (pronto.HasValue) shown++;
			pronto = null;
			options?.resultCallback?.Invoke(resultado);
		}

		internal static void Reinicia() { pronto = null; initializedGameId = null; initializedTestMode = false; shown = 0; }
	}
}
