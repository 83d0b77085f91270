/*
 * Static game-state flags that the gameplay scripts read and set.
 */
using UnityEngine;

public class Constants  {
	public static bool Isgameover;
	public static bool Isgamestarted=false;
	
}
