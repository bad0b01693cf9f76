// Stand-in for the phone's share-sheet plug-in: it reports the title and address it was asked to
// share.
using UnityEngine;

public static class SocialNetworks {
	public static void ShareURL (string title, string url) { Engine.Report("share " + title + " " + url); }
}
