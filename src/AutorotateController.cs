using UnityEngine;

public class AutorotateController : MonoBehaviour
{
	[SerializeField]
	private Vector3 _rotation;
}
