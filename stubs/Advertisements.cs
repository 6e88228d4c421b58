// A plain stand-in for the Unity Ads service: no video is shown; the static fields say whether one
// is ready and how it ends, and Show reports that end at once.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool videoReady = true;
		public static ShowResult videoResult = ShowResult.Finished;

		public static bool IsReady (string placementId){
			return videoReady;
		}

		public static void Show (string placementId, ShowOptions showOptions){
			showOptions.resultCallback (videoResult);
		}
	}
}
