using UnityEngine;

/// <summary>
/// Store addresses used by the menus.
/// </summary>
public class AdsIDScript : MonoBehaviour
{
	public static string _AndroidMoreApps = "market://search?q=pub:com.example";
}
