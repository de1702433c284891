// A plain stand-in for the Unity UI and Standard Assets that src/ calls.
using UnityEngine;

namespace UnityEngine.UI
{
	class Image : MonoBehaviour
	{
		public enum Type { Filled }
		public enum FillMethod { Horizontal }
		public Type type;
		public FillMethod fillMethod;
		public float fillAmount { get; set => field = System.Math.Clamp(value, 0, 1); }
	}
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityStandardAssets.Vehicles.Car
{
	class CarAIControl : MonoBehaviour
	{
		public Transform target;
		/// <summary>
		/// Only stores the target, unlike Standard Assets, where SetTarget also starts the car
		/// driving.
		/// </summary>
		public void SetTarget(Transform target) => this.target = target;
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
	class ThirdPersonUserControl : MonoBehaviour;
	class ThirdPersonCharacter : MonoBehaviour;
}
