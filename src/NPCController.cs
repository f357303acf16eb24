/*
 * Walks a dressed NPC across a map strip between x -2500 and 5100, pausing at up to two stop
 * points on each pass. Setting role places and scales the character, then calls InitPlay and
 * InitCtrl in that order. InitPlay picks the walk animation from m_WalkStatus and attaches
 * shopping bags. InitCtrl collects the stop markers, dresses the NPC, rolls its speed and
 * direction, and starts MoveFun. Each time the NPC passes an end, its stops, speed and direction
 * are re-rolled and it re-enters from the edge for its new direction. The role setter needs m_Data
 * injected and m_StopPosParent assigned beforehand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using TabTale;

public class NPCController : TabTale.GameView {
    [Inject]
    public TabTale.Zenmenia.GameData m_Data { get; set; }

    private RectTransform 			m_RT;
	public bool						m_MoveRight 		= true;
	public bool						m_CanStop			= true;
	private float					mSpeed 				= 80;
    /// <summary>
    /// This static base is shared by every NPC. Each one walks at 95% to 130% of it.
    /// </summary>
    private static float            speed               = 100;
    private CCCharacterAnimation    mCharacterAnim;
    private CCCharacterDress        mCharacterDress;
    private CCCharacterControl      mRole;
    public CCCharacterControl       role {
        get {
            return mRole;
        }
        set {
            mRole = value;
            // This is a fixed local pose for the character model inside this UI object: 100×
            // scale, turned 90° on y.
            mRole.transform.localPosition = new Vector3(0, -90, -90);
            mRole.transform.localEulerAngles = Vector3.up * 90;
            mRole.transform.localScale = Vector3.one * 100;
            InitPlay();
            InitCtrl();
        }
    }

    [SerializeField] private GameObject         m_StopPosParent;

    private Transform[]                         mStopPos;
    private CCAnimationData                     mCurAnimData;

    //Items parameter
    public MapWalkStatus                        m_WalkStatus;
    public int                                  m_BagCount = 1;
    private float                               mLeftPos = -2500;
    private float                               mRightPos = 5100;
	private float 								mPos1;
	private bool								mPos1Used;
	private float 								mPos2;
	private bool								mPos2Used;
    private List<DressSceneType>                mDressSceneType;
    private List<GameObject>                    mBags;

    void InitCtrl() {
        mStopPos = m_StopPosParent.GetComponentsInImmediateChildren<Transform>();
        // These references are filled only when empty, so they keep whatever was found on the
        // first role assignment.
        if (mCharacterAnim == null) {
            mCharacterAnim = mRole.Animation;
        }
        if (mCharacterDress == null) {
            mCharacterDress = mRole.Dress;
        }

        m_RT = gameObject.GetComponent<RectTransform>();

        ResetStopStatus();
        RandomDress(mCharacterDress);
        RandomSpeed();
        StartCoroutine(MoveFun());
    }

    private IEnumerator MoveFun() {
		while(true) {
            if(m_MoveRight) {
                m_RT.localPosition += Vector3.right * mSpeed * Time.deltaTime;
                // After the right bound, RandomSpeed may flip the direction. The NPC then
                // re-enters from the left edge if it still moves right, or restarts at the right
                // edge if it now moves left.
                if (m_RT.localPosition.x > mRightPos) {
                    ResetStopStatus();
                    RandomSpeed();
                    if (m_MoveRight) {
                        m_RT.localPosition = new Vector3(mLeftPos, m_RT.localPosition.y, m_RT.localPosition.z);
                    } else {
                        m_RT.localPosition = new Vector3(mRightPos, m_RT.localPosition.y, m_RT.localPosition.z);
                    }
                }
            }
            else {
                m_RT.localPosition -= Vector3.right * mSpeed * Time.deltaTime;
                // This mirrors the right-bound case: the new direction decides which edge the NPC
                // starts from.
                if (m_RT.localPosition.x < mLeftPos) {
                    ResetStopStatus();
                    RandomSpeed();
                    if (m_MoveRight) {
                        m_RT.localPosition = new Vector3(mLeftPos, m_RT.localPosition.y, m_RT.localPosition.z);
                    } else {
                        m_RT.localPosition = new Vector3(mRightPos, m_RT.localPosition.y, m_RT.localPosition.z);
                    }
                }
            }

			if (m_CanStop) {
				// The stop runs inline, so walking stays paused until RoleStop and any stop
				// animation finish.
				yield return StartCoroutine(RoleStop());
			}

            yield return new WaitForEndOfFrame();
        }
    }

	private void ResetStopStatus() {
		// With no markers, this returns early and the previous stop positions and used flags are
		// kept.
		if(mStopPos.Length <= 0)
			return;
		
		mPos1Used = mPos2Used = false;
		
		int tIndex1 = UnityEngine.Random.Range(0, mStopPos.Length);
		mPos1 = mStopPos[tIndex1].localPosition.x;
		
		// The second stop is three markers after the first, wrapping around. With 5 markers, index
		// 3 pairs with index 1. With one or three markers, both stops land on the same marker.
		int tIndex2 = (tIndex1 + 3) % mStopPos.Length;
		mPos2 = mStopPos[tIndex2].localPosition.x;
	}
	
	private IEnumerator RoleStop() {
        //等待動畫離場，停止移動，待機動畫
		if(!m_CanStop)
		    yield break;

		if(!mPos1Used) {
			// A stop triggers within 1 unit, a window 2 units wide. One frame's step is mSpeed ×
			// deltaTime, about 1.7 at a speed of 100 and 60 fps. A step larger than 2 can pass a
			// marker without matching it.
			if(Mathf.Abs(transform.localPosition.x - mPos1) < 1) {
				mPos1Used = true;
				yield return StartCoroutine(RoleStopAnim());
				// Returning here keeps both stops from firing on the same frame.
				yield break;
			}
		}
		
		if(!mPos2Used) {
			if(Mathf.Abs(transform.localPosition.x - mPos2) < 1) {
				mPos2Used = true;
				yield return StartCoroutine(RoleStopAnim());
			}
		}
	}

	private IEnumerator RoleStopAnim()
    {
        // Each bag's pose is recorded in mBags order so that index i restores the same bag after
        // the pause.
        List<Vector3> mBagOrignPos = new List<Vector3>();
        List<Vector3> mBagOrignAngle = new List<Vector3>();
        mCharacterAnim.PlayAnimation(m_Data.CA_Basic_Standby);
        float tOriginy = role.transform.localEulerAngles.y;
        // The character turns to face forward (y 0) for the standby pose, then turns back to
        // tOriginy, which is 90 or 270 depending on direction.
        CCAction.RotateToY(role.gameObject, 0, 0.3f);
        foreach(GameObject item in mBags) {
            mBagOrignPos.Add(item.transform.localPosition);
            mBagOrignAngle.Add(item.transform.localEulerAngles);
            // Every bag tweens to the same held pose while the character stands.
            LeanTween.moveLocal(item, new Vector3(-0.884f, -0.102f, 0.047f), 0.3f);
            LeanTween.rotateLocal(item, new Vector3(-2, 100, 64), 0.3f);
        }
        // The pause lasts a random 2 to 4 seconds.
        yield return new WaitForSeconds(UnityEngine.Random.Range(2f, 4f));
		CCAction.RotateToY(role.gameObject, tOriginy, 0.3f);
        for(int i = 0; i < mBags.Count; i ++) {
            LeanTween.moveLocal(mBags[i], mBagOrignPos[i], 0.3f);
            LeanTween.rotateLocal(mBags[i], mBagOrignAngle[i], 0.3f);
        }
        yield return new WaitForSeconds(0.3f);
        mCharacterAnim.PlayAnimation(mCurAnimData);
	}

    public void RandomDress(CCCharacterDress pDress) {
        // The dress is chosen from these four scene types, one picked at random on each call.
        if (mDressSceneType == null) {  //only choose these dresses
            mDressSceneType = new List<DressSceneType>();
            mDressSceneType.Add(DressSceneType.Leisure_A);
            mDressSceneType.Add(DressSceneType.Leisure_B);
            mDressSceneType.Add(DressSceneType.Sports);
            mDressSceneType.Add(DressSceneType.Summer);
        } 
        // Each NPC gets a slight random size from 95% to 105%.
        m_RT.localScale = Vector3.one * UnityEngine.Random.Range(0.95f, 1.05f);
        pDress.AddDress(DressData.Instance.GetRandomDressData(mDressSceneType.GetRandomItem()).ToArray());
        // After each dress change, unused assets are unloaded and a garbage collection is forced.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    private void RandomSpeed() {
        mSpeed = speed *  UnityEngine.Random.Range(0.95f, 1.3f);
        Animation tAnim = role.GetComponent<Animation>();
        // The walk animation speed tracks the movement speed. mSpeed/speed is 0.95 to 1.3, so the
        // playback rate is about 0.81 to 1.11. This needs mCurAnimData, which InitPlay sets.
        tAnim[mCurAnimData.AnimName].speed = (mSpeed / speed) * 0.85f;
        m_MoveRight = CCTool.RandomBool;
        if (m_MoveRight)
        {
            role.transform.localEulerAngles = Vector3.up * 90;
        }
        else
        {
            // Vector3.down * 90 is (0, -90, 0), facing opposite to the rightward 90.
            role.transform.localEulerAngles = Vector3.down * 90;
        }
	}

	private void InitPlay() {
        // A status outside these cases leaves mCurAnimData unchanged.
        switch(m_WalkStatus) {
            case MapWalkStatus.Non:
                mCurAnimData = m_Data.CA_Walk;
                break;
            case MapWalkStatus.Ti:
                mCurAnimData = m_Data.CA_Walk_Ti;
                break;
            case MapWalkStatus.Wan:
                mCurAnimData = m_Data.CA_Walk_Wan;
                break;
        }
        mBags = new List<GameObject>();
        role.Animation.PlayAnimation(mCurAnimData);
        // Both carrying walks hang bags on the same walkWanBag bone with different offsets. The
        // plain walk gets none. Only an m_BagCount of exactly 2 adds a second bag; any other value
        // gives one.
        if (mCurAnimData == m_Data.CA_Walk_Ti) {
            GameObject tBag = CCLoad.LoadGameObject("map_shoppingbag", role.Bone.walkWanBag.transform);
            mBags.Add(tBag);
            tBag.transform.localPosition = new Vector3(-0.887f, -0.017f, 0.09f); tBag.transform.localEulerAngles = new Vector3(-2, 100, -64);
            if (m_BagCount == 2) {
                GameObject tBag2 = CCLoad.LoadGameObject("map_shoppingbag", role.Bone.walkWanBag.transform);
                mBags.Add(tBag2);
                tBag2.transform.localPosition = new Vector3(-0.859f, -0.028f, 0.073f); tBag2.transform.localEulerAngles = new Vector3(-2, 100, -64);
            }

        } else if (mCurAnimData == m_Data.CA_Walk_Wan) {
            GameObject tBag = CCLoad.LoadGameObject("map_shoppingbag", role.Bone.walkWanBag.transform);
            mBags.Add(tBag);
            tBag.transform.localPosition = new Vector3(-0.564f, -0.073f, 0.05f); tBag.transform.localEulerAngles = new Vector3(-2, 100, -64);
            if (m_BagCount == 2) {
                GameObject tBag2 = CCLoad.LoadGameObject("map_shoppingbag", role.Bone.walkWanBag.transform);
                mBags.Add(tBag2);
                tBag2.transform.localPosition = new Vector3(-0.6f, -0.156f, 0.077f); tBag2.transform.localEulerAngles = new Vector3(-2, 100, -64);
            }
        }
    }
}
