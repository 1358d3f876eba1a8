// Stand-in for the UniRate plugin (an app-rating prompt): offering the prompt writes one console
// line with the score it was offered for.
using UnityEngine;

public class UniRateGUIScript : MonoBehaviour
{
	public static void StartRating(int score)
	{
		Debug.Log("Rating: prompt offered (score " + score + ")");
	}
}
