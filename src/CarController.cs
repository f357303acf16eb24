/*
 * Moves a UI car back and forth along its local x axis between 0 and 6000, with its speed
 * re-rolled at each turn. AddListeners calls Init, which starts the MoveCar coroutine. Each frame
 * MoveCar steps the car, spins the tyres, and calls ChangeDir once the car passes the bound it is
 * heading for. ChangeDir also sets the car's facing, its y row and its draw order, so the two
 * directions run on different rows and layers.
 */
using UnityEngine;
using System.Collections;
using TabTale;

public class CarController : GameView
{
	//==========================================
	// BUILT-IN
	//==========================================
	[SerializeField] private float 			m_Speed 			= 300;
	[SerializeField] private bool 			m_MoveRight 		= true;
	//==========================================
	// PROPERTIES
	//==========================================
	private float mSpeed;
	[SerializeField] private GameObject[] m_tyres;
    //==========================================
    // METHODS
    //==========================================
    protected override void AddListeners()
    {
        Init();
        base.AddListeners();
    }

	private void Init()
    {
        mSpeed = m_Speed;
        StartCoroutine(MoveCar());
    }
   
	private IEnumerator MoveCar()
    {
        // This runs before the loop, so the first pass goes opposite to the inspector value of
        // m_MoveRight. It also re-rolls mSpeed, replacing the plain copy made in Init.
        ChangeDir();
        while (true)
		{
            // Past the bound it is heading for, the car reverses; it may overshoot by one frame's
            // step before turning.
            if ((m_MoveRight && transform.localPosition.x > 6000) || (!m_MoveRight && transform.localPosition.x < 0)) {
                ChangeDir();
            }

            if (m_MoveRight) {
                CCPosition.AddLocal_X(transform, mSpeed * Time.deltaTime);
                foreach (GameObject tItem in m_tyres) {
                    // The tyres get the same negative z step in both branches. The 180° y flip
                    // that ChangeDir applies for leftward travel makes this same local spin turn
                    // the other way on screen. The rate is mSpeed × 3 degrees per second, for
                    // example 900 at a speed of 300.
                    tItem.transform.localEulerAngles -= Vector3.forward * mSpeed * Time.deltaTime * 3;
                }
            } else {
                CCPosition.AddLocal_X(transform, -mSpeed * Time.deltaTime);
                foreach (GameObject tItem in m_tyres) {
                    tItem.transform.localEulerAngles -= Vector3.forward * mSpeed * Time.deltaTime * 3;
                }
            }

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Moving right, the car has no rotation, sits at y 0 and is drawn last among its siblings.
    /// Moving left, it is flipped 180° on y, sits at y 45 and is drawn first.
    /// </summary>
    private void ChangeDir() {
        m_MoveRight = !m_MoveRight;
        if(m_MoveRight) {
            transform.localEulerAngles = Vector3.zero;
            CCPosition.SetLocal_Y(transform, 0);
            transform.SetAsLastSibling();
        } else {
            transform.localEulerAngles = Vector3.up * 180;
            CCPosition.SetLocal_Y(transform, 45);
            transform.SetAsFirstSibling();
        }

        // The speed is 70% to 130% of m_Speed, so a value of 300 gives 210 to 390 units per
        // second.
        mSpeed = m_Speed * Random.Range(0.7f, 1.3f);
    }
}
