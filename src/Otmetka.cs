/*
 * Holds a list of other Otmetka objects, linking markers into a chain.
 */
using UnityEngine;

public class Otmetka : MonoBehaviour
{
	public Otmetka[] list_otm;
}
