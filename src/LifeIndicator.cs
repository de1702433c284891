/*
 * Shows the player's health as a horizontally filled UI Image. Start picks the CharLife with an
 * enabled ThirdPersonUserControl and takes its current lifes as the maximum. Work then refreshes
 * the fill every 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeIndicator : MonoBehaviour
{
	CharLife cl;
	float max_lifes;
	RectTransform rt;
	Image lifesImag;

	// Use this for initialization
	void Start()
	{
		cl = System.Array.Find(GameObject.FindObjectsOfType<CharLife>(), c => c.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>().enabled);
		lifesImag = GetComponent<Image>();

		lifesImag.type = Image.Type.Filled;
		lifesImag.fillMethod = Image.FillMethod.Horizontal;

		max_lifes = cl.lifes ;

		rt = GetComponent<RectTransform> ();

		InvokeRepeating("Work",0,0.1f);
	}
	
	void Work()
	{
		lifesImag.fillAmount = cl.lifes / max_lifes;
	}
}
