/*
 * ActivateRagdoll turns off isKinematic on every Rigidbody in bones.
 */
using UnityEngine;

public class RagdollEnabler : MonoBehaviour
{
	public Rigidbody[] bones;

	public void ActivateRagdoll()
	{
		foreach (Rigidbody b in bones)
		{
			b.isKinematic = false;
		}
	}
}
