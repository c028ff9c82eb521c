using UnityEngine;

/// <summary>
/// Holds a shared flag that keeps its value across scenes until it is set again.
/// </summary>
public class GameConstants {
	
	public static bool isflying=false;

}
