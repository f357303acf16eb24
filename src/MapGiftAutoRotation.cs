/*
 * Spins the object about its z axis at m_RotationSpeed degrees per second, toward Vector3.back.
 * The spin restarts each time the object is enabled.
 */
using UnityEngine;
using System.Collections;
using TabTale;

public class MapGiftAutoRotation : MonoBehaviour {
	[SerializeField] private float m_RotationSpeed = 90;

    private void OnEnable() {
        StartCoroutine(PlayAnim());
    }

    private IEnumerator PlayAnim() {
        while (true) {
            gameObject.transform.localEulerAngles += Vector3.back * Time.deltaTime * m_RotationSpeed;
            yield return new WaitForEndOfFrame();
        }
    }
}
