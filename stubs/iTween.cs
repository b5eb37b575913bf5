// Stand-in for the iTween tween library: a tween is an iTween component on the object it moves. Only
// the two members the game's scripts call are here; nothing in this project starts a tween.
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>The number of tweens the object carries.</summary>
	public static int Count(GameObject target)
	{
		return target.components.OfType<iTween>().Count(tween => !tween.destroyed);
	}

	/// <summary>Stops every tween the object carries.</summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>())
		{
			Destroy(tween);
		}
	}
}
