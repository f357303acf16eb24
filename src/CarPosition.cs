/*
 * Every frame, places this object at the target's world position, moved back 5 units on z.
 */
using UnityEngine;
using TabTale;

public class CarPosition : MonoBehaviour
{
	[SerializeField] private Transform m_CarTargetTrans;

	void Start () {
	}

	void Update () 
	{
		transform.position = m_CarTargetTrans.position - new Vector3(0f, 0f, 5f);
	}
}
