/*
 * Counts killed people; Awake stores the latest instance in inst.
 */
using UnityEngine;

public class Dostizhenia : MonoBehaviour
{
	public static Dostizhenia inst;

	public int KilledPeople;

	void Awake()
	{
		inst = this;
	}
}
