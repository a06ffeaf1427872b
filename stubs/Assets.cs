// Stand-ins for the car and character controller assets and the tween library: called members only.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public bool canControl;
}

public class RCC_Camera : MonoBehaviour {
	public float distance, height;
	public GameObject playerCar;

	public void SetPlayerCar (GameObject car) {
		playerCar = car;
	}
}

namespace Invector.CharacterController {
	public class vThirdPersonController : MonoBehaviour {
	}
}

namespace DG.Tweening {
}
