/*
 * Records the last round result from OnEnd as (win, place, reward), and Replay raises
 * OnReplaySuccess for any subscribers.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
	public static GameMenu Instance;

	public event System.Action OnReplaySuccess;

	public (bool, int, int) outcome;

	void Awake()
	{
		Instance = this;
	}

	public void OnEnd(bool win, int place, int reward)
	{
		outcome = (win, place, reward);
	}

	public void Replay()
	{
		OnReplaySuccess?.Invoke();
	}
}
