/*
 * Tracks a character's health, takes damage from collisions or direct SetDamage calls, and handles
 * death. A non-player dies by losing its collider, control components, animator and Rigidbody and
 * switching to a ragdoll, then drops money, counts a kill and is destroyed after 10 seconds. The
 * player instead triggers the end menu and gets 30 lifes back if a replay succeeds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharLife : MonoBehaviour
{
	public Transform money;

	public float lifes = 10;

	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnCollisionEnter(Collision c)
	{
		foreach (ContactPoint c0 in c.contacts)
		{
			float damage = 0;

			// Only the first contact counts, because the loop breaks. With a Rigidbody on the
			// other root, damage is squared speed times mass/100, so speed 5 and mass 100 give 25.
			// Without one, this character's own speed is halved, so 12 gives 6.
			if (c0.otherCollider.transform.root.GetComponent<Rigidbody>())
			{
				damage = c0.otherCollider.transform.root.GetComponent<Rigidbody>().velocity.sqrMagnitude
					* (c0.otherCollider.transform.root.GetComponent<Rigidbody>().mass / 100);
			}
			else
			{
				damage = GetComponent<Rigidbody>().velocity.magnitude / 2;
			}

			// Hits of 5 or less are ignored.
			if (damage > 5)
			{

				SetDamage(damage);
			}

			break;
		}
	}

	public void SetDamage(float v)
	{
		// A character at zero or below takes no more damage, so the death handling runs once per
		// life.
		if (lifes <= 0)
		{
			return;
		}

		lifes -= v;


		if (GetComponent<AIChar>())
		{
			GetComponent<AIChar>().FigthingOn();
		}

		if (lifes <= 0)
		{
		 
		 	bool isPlayer = false;
		 
			// The player is recognised by an enabled ThirdPersonUserControl.
			if(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled)
			{
				isPlayer = true;
			}

			if(!isPlayer)
			{
				GetComponent<Collider>().enabled = false;
				Destroy(GetComponent<AIChar>());
				Destroy(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>());
				Destroy(GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonCharacter>());

				GetComponent<Animator>().enabled = false;
				Destroy(GetComponent<Rigidbody>());

				GetComponentInChildren<RagdollEnabler>().ActivateRagdoll();
			}
			
			if(isPlayer)
			{
				GameMenu.Instance.OnEnd(false, -1, 0);
				
				// Revive handles one replay and then unsubscribes itself.
				GameMenu.Instance.OnReplaySuccess += Revive;
				void Revive()
				{
					lifes = 30;
					GameMenu.Instance.OnReplaySuccess -= Revive;
				}
			}
			else
			{
				Destroy(gameObject, 10);
			
				if (money)
				{
					Instantiate(money, transform.position + Vector3.up, new Quaternion());
				}
			
			
				Dostizhenia.inst.KilledPeople ++;
			}
		}
	}
}
