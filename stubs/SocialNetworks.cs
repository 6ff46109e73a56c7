// Stand-in for the device's share plug-in: it hands the link to Application.OpenURL.
using UnityEngine;

public static class SocialNetworks
{
    public static void ShareURL(string text, string url) => Application.OpenURL(url);
}
