// Stand-in for the ads service: no ad is shown and nothing is paid for. Its caller sets whether an ad is ready
// and how the player ends it.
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
        // How the next ad ends; null while no ad is ready.
        public static ShowResult? Outcome;

        public static bool IsReady(string placementId) => Outcome != null;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(Outcome.Value);
    }
}
