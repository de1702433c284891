/*
 * Spawns AI cars at Otmetka markers near the main camera and removes them again once they are far
 * away. Start collects the markers and removes their renderers. Each Update tick then tests one
 * marker for spawning and one tracked car for removal, walking both lists round-robin through
 * i_otm and i_car. carsList is shared between Update and AddCar.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Vehicles.Car;

public class CarGenerator : MonoBehaviour
{
    public Transform[] cars;
    Transform target;
    float timer;
	List<Transform> carsList = new List<Transform>();
	Otmetka[] otmetki;
	int limit = 7;
	float tick_time = 0.02f;
	float dist = 100;

	int i_otm;
	int i_car;

	// Use this for initialization
	void Start()
	{
		target = Camera.main.transform;

		otmetki = GameObject.FindObjectsOfType<Otmetka>();

		foreach(Otmetka o in otmetki)
		{
			Destroy(o.GetComponent<Renderer>());
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		timer += Time.deltaTime;

		if(timer < tick_time)
		{
			return;
		}

		timer = 0;

		if(carsList.Count < limit)
		{
			if(i_otm >= otmetki.Length)
			{
				i_otm = 0;
			}


			// The spawn band lies between 50 and 100 units from the camera, so cars never appear
			// right beside it, and removal only starts past 150.
			if(Vector3.Distance(otmetki[i_otm].transform.position, target.position) < dist
				&& Vector3.Distance(otmetki[i_otm].transform.position, target.position) > dist / 2
				&& otmetki[i_otm].list_otm.Length == 1
				)
			{
				// Requiring normalized.z above 0.4 keeps markers roughly in front of the camera: a
				// point straight ahead gives 1, one to the side gives 0, and one behind gives a
				// negative value.
				if(target.InverseTransformPoint(otmetki[i_otm].transform.position).normalized.z > 0.4f)
				{
					AddCar(otmetki[i_otm].transform);
				}
			}


			i_otm ++;
		}






		if(carsList.Count > 0)
		{

			if(i_car >= carsList.Count)
			{
				i_car = 0;
			}

			// Cars destroyed elsewhere compare equal to null. RemoveAt shifts the next car into
			// this slot while i_car still advances, so that car is checked on a later pass.
			if(carsList[i_car] == null)
			{
				carsList.RemoveAt(i_car);
			}
			else if(Vector3.Distance(carsList[i_car].position, target.position) > dist * 1.5f)
			{
				Destroy(carsList[i_car].gameObject);
				carsList.RemoveAt(i_car);
			}



			i_car ++;
		}
	}

	void AddCar(Transform otmetka)
	{
		RaycastHit hit;

		// A car spawns only if ground lies within 5 units below the marker; otherwise nothing is
		// added.
		if(Physics.Raycast(otmetka.position, Vector3.down, out hit, 5))
		{
			Transform tr = Instantiate(cars[Random.Range(0, cars.Length)], hit.point, otmetka.rotation);

			tr.LookAt(otmetka.GetComponent<Otmetka>().list_otm[0].transform.position);

			tr.GetComponent<CarAIControl>().enabled = true;


			tr.GetComponent<CarAIControl>().SetTarget(otmetka);


			tr.GetComponent<Rigidbody>().velocity = tr.forward * 10;

			carsList.Add(tr);

			// The negative timer stretches the wait after a spawn to 0.07 s before the next tick.
			timer = -0.05f;
		}
	}
}
