/*
 * Holds a fighting flag that FigthingOn sets to true.
 */
using UnityEngine;

public class AIChar : MonoBehaviour
{
	public bool fighting;

	public void FigthingOn()
	{
		fighting = true;
	}
}
