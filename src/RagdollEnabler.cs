using UnityEngine;

public class RagdollEnabler : MonoBehaviour
{
	public Rigidbody[] bones;

	public Rigidbody ActivateRagdoll()
	{
		foreach (Rigidbody b in bones)
		{
			b.isKinematic = false;
		}
		return bones[0];
	}
}
