/*
 * Spawns gold pieces in the restaurant UI and lets the player collect them. GameGenerateStarView
 * splits a value across the requested number of pieces and instantiates them one at a time with
 * random delays. Each piece's GameRestaurantGoldMoveView sits on its "Gold" child. It runs a timed
 * drop sequence and then flies to the status icon, or flies at once when clicked or dragged over.
 * On arrival it dispatches its value on GoldMoveFinishSignal and destroys the piece.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace TabTale.Zenmenia
{
    public class GameGenerateStarView : GameView
    {
        public Vector2[] starRange;

        public float y;

        public Transform ParentGameObject;

        [Inject]
        public GenerateStarSingal mGenerateStarSingal { get; set; }
        [Inject]
        public GameData mGameData { get; set; }

        /// <summary>
        /// Holds one slot per entry of starRange, allocated in OnRegister; a request with more
        /// pieces than slots throws at stars[i].
        /// </summary>
        private GameObject[] stars;
        public string starPerfabName = "UIPrefabs/Restaurant/Gold";
        public string reduceStarPerfabName = "UIPrefabs/Restaurant/Gold";
        protected override void OnRegister()
        {
            base.OnRegister();
            mGenerateStarSingal.AddListener(startGenerateStar);
            stars = new GameObject[starRange.Length];
        }

        protected override void OnUnRegister()
        {
            mGenerateStarSingal.RemoveListener(startGenerateStar);
            base.OnUnRegister();
        }

        void startGenerateStar(Vector2[] posX, int count, int value)
        {
            StartCoroutine(GenerateArrayStar(posX, count, value));
        }

        void DestoryAllStar()
        {
            StartCoroutine("DestoryStar");
        }

        /// <summary>
        /// posX needs at least count entries, read as (min x, max x), and count must be at least 1,
        /// because zero throws at the modulo.
        /// </summary>
        IEnumerator GenerateArrayStar(Vector2[] posX, int count, int value)
        {
            int[] valueArr = new int[count];

            if(value%count == 0)
            {
                for(int i=0; i<count; ++i)
                {
                    valueArr[i] = value/count;
                }
            }
            else
            {
                // When the value does not divide evenly, the first count−1 pieces share it and the
                // last piece takes the leftover. For example, value 10 with count 3 gives 5, 5 and
                // 0, and value 7 gives 3, 3 and 1. With count 1 the remainder test always passes.
                for(int i=0; i<(count-1); ++i)
                {
                    valueArr[i] = value/(count-1);
                }

                valueArr[(count-1)] = value % (count-1);
            }
            float randomX = 0;
            for (int i = 0; i < count; ++i)
            {
                GameObject star;

                // The prefab is chosen by the sign of the whole value, not of each piece; zero
                // counts as a loss.
                if (value > 0)
                {
                    star = Instantiate(Resources.Load(starPerfabName, typeof(GameObject))) as GameObject;
                }
                else
                {
                    star = Instantiate(Resources.Load(reduceStarPerfabName, typeof(GameObject))) as GameObject;
                }
                star.transform.SetParent(ParentGameObject);
                // Pieces from the third on are marked left. Outside the Clinic, both the root and
                // the "Gold" child are turned 180 degrees about y.
                if (i > 1)
                {
                    star.transform.Find("Gold").GetComponent<GameRestaurantGoldMoveView>().isLeft = true;
                    if (mGameData.CurSceneID != GameSceneID.Clinic)
                    {
                        star.transform.localEulerAngles = new Vector3(0, 180, 0);
                        star.transform.Find("Gold").localEulerAngles = new Vector3(0, 180, 0);

                    }
                }
                
                star.transform.Find("Gold").GetComponent<GameRestaurantGoldMoveView>().value = valueArr[i];
                randomX = UnityEngine.Random.Range(posX[i].x, posX[i].y);
                star.transform.localPosition = new Vector3(randomX, y, 0);
                star.transform.localScale = Vector3.one;
                star.transform.SetAsLastSibling();
                float time = UnityEngine.Random.Range(0.4f, 0.61f);
                stars[i] = star;
                yield return new WaitForSeconds(time);
            }
        }

        IEnumerator DestoryStar()
        {
            // Sends each stored piece on its flight in turn; Unity's null check also skips pieces
            // already destroyed on arrival.
            for (int i = 0; i < starRange.Length; ++i)
            {
                float time = UnityEngine.Random.Range(0.4f, 0.61f);
                yield return new WaitForSeconds(time);
                if(stars[i] != null)
                {
                    stars[i].GetComponentInChildren<GameRestaurantGoldMoveView>().FlyToTarget();
                }
            }
        }
    }


    public class GenerateStarSingal : Signal<Vector2[], int, int>
    {

    }

    public class GameRestaurantGoldMoveView : GameView, IPointerClickHandler, IDragHandler, IEndDragHandler
    {
        public bool isLeft;
        public int value;

        public ParticleSystem starPar;


        private float destoryTime = 1.2f;
        public bool isPlaingAni;
        private Camera uiCamera;
        /// <summary>
        /// This is 0 while the automatic sequence runs; FlyToTarget sets it to 1, which ends the
        /// sequence for good.
        /// </summary>
        private int curStatusIndex = 0;

        private bool isPlayDownAudio = false;

        [Inject]
        public GoldMoveFinishSignal mGoldMoveFinishSignal { get; set; }
        [Inject]
        public GameData mGameData { get; set; }
        [Inject]
        public SoundManager soundManager { get; set; }

        //随机抖动 动画
        private float timeRecord;
        private bool playShakePos;
        private int playAnimStepIndex;
        private float shakePosTimeRecord;

        protected override void OnRegister()
        {
            base.OnRegister();
            uiCamera = GameObject.Find("Camera_UI").GetComponent<Camera>();
        }
        protected override void OnUnRegister()
        {
            base.OnUnRegister();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            FlyToTarget();
        }
        public void OnDrag(PointerEventData eventData)
        {
            // Dragging collects every piece hit under the pointer and skips pieces already flying;
            // RaycastAll only finds pieces that have colliders.
            List<GameRestaurantGoldMoveView> hitObject = GoldGetComponents<GameRestaurantGoldMoveView>(uiCamera, eventData.position);
            foreach (GameRestaurantGoldMoveView view in hitObject)
            {
                if (!view.isPlaingAni)
                {
                    view.FlyToTarget();
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }

        private void Update()
        {
            if (!isPlayDownAudio)
            {
                // Plays the drop sound once, when local y is between 110 and 130, exclusive.
                if (Mathf.Abs(transform.localPosition.y - 120) < 10)
                {
                    isPlayDownAudio = true;
                    CCSound.Play(GameAudioType.Contest_GoldDown);
                }
            }

            switch (curStatusIndex)
            {
                case 0:
                    if (timeRecord < Time.time)
                    {
                        PlayTargetAnimation();
                    }
                    break;
                case 1:
                    break;
            }
            PlayShakePosition();
        }
        private void PlayTargetAnimation()
        {
            // Step 0 plays the drop animation and waits 2.7 s. Step 1 fires the particles, enables
            // punches and waits destoryTime. Step 2 starts the flight, and step 3 does nothing.
            switch (playAnimStepIndex)
            {
                case 0:

                    timeRecord = Time.time + 2.7f;
                    if (isLeft && mGameData.CurSceneID == GameSceneID.Clinic)
                    {
                        GetComponent<UnityEngine.Animation>().Play("GoldLeftMove");
                    }
                    else
                    {
                        GetComponent<UnityEngine.Animation>().Play("GoldMove");
                    }

                    playAnimStepIndex = 1;
                    break;
                case 1:
                    starPar.Play();
                    playShakePos = true;
                    playAnimStepIndex = 2;
                    timeRecord = Time.time + destoryTime;
                    // An integer Range excludes its upper bound, so the punch interval is 2 or 3
                    // whole seconds.
                    shakePosTimeRecord = Time.time + UnityEngine.Random.Range(2, 4);
                    break;
                case 2:
                    FlyToTarget();
                    playAnimStepIndex = 3;
                    break;
            }
        }

        private void PlayShakePosition()
        {
            if (playShakePos && shakePosTimeRecord < Time.time)
            {
                shakePosTimeRecord = Time.time + UnityEngine.Random.Range(2, 4);
                GetComponent<UnityEngine.Animation>().Play("GoldPunch");
            }
        }

        public void FlyToTarget()
        {
            curStatusIndex = 1;

            isPlayDownAudio = true;

            playShakePos = false;
            GetComponent<UnityEngine.Animation>().Stop();

            // A flying piece has raycastTarget off and isPlaingAni on, so further clicks and drags
            // stop nothing more than the animation.
            if (!GetComponent<Image>().raycastTarget || isPlaingAni)
            {
                return;
            }

            StartToTarget();
        }

        void StartToTarget()
        {
            GetComponent<Image>().raycastTarget = false;
            isPlaingAni = true;

            // If no object named "statesIcon" exists, no tween starts and the piece stays where it
            // is, with clicks already disabled.
            if (GameObject.Find("statesIcon") != null)
            {
                // An empty helper under the same parent converts the icon's world position into
                // local coordinates. Both middle path points are the midpoint, so the path
                // LeanTween builds is a straight line.
                GameObject target = new GameObject();
                target.transform.parent = base.transform.parent;
                target.transform.position = GameObject.Find("statesIcon").transform.position;

                Vector3[] v3Path = new Vector3[4];
                v3Path[0] = this.transform.localPosition;
                v3Path[3] = target.transform.localPosition;
                v3Path[1] = new Vector3((this.transform.localPosition.x + target.transform.localPosition.x) / 2, (this.transform.localPosition.y + target.transform.localPosition.y) / 2, 0);
                v3Path[2] = v3Path[1];
                LeanTween.moveLocal(this.gameObject, v3Path, 0.8f);
                LeanTween.scale(this.gameObject, new Vector3(0.48f, 0.48f, 0), 0.8f).setOnComplete(GoldDestorySelf);
            }
        }

        void GoldDestorySelf()
        {
            // GameCoinNumView.AddCoin listens to this signal, so the gold is credited only when
            // the piece arrives.
            mGoldMoveFinishSignal.Dispatch(value);
            CCSound.Play(GameAudioType.Contest_GoldFlyToTarget);
            // The view sits on the "Gold" child, so destroying the parent removes the whole
            // spawned piece.
            Destroy(transform.parent.gameObject);
        }

        /// <summary>
        /// Returns a T from each hit transform or its children along a 1000-unit ray through the
        /// screen point. Hits without a T are dropped, and the list is empty when nothing is hit.
        /// </summary>
        public static List<T> GoldGetComponents<T>(Camera camera, Vector3 ScreenPos) where T : MonoBehaviour
        {
            Ray ray = camera.ScreenPointToRay(ScreenPos);
            RaycastHit[] hitAll = Physics.RaycastAll(ray, 1000);

            List<RaycastHit> hit_List = new List<RaycastHit>(hitAll);

            List<T> returnInfo_List = new List<T>();
            foreach (RaycastHit hit in hit_List)
            {
                T component = hit.transform.GetComponentInChildren<T>();
                if (component != null)
                {
                    returnInfo_List.Add(component);
                }
            }

            return returnInfo_List;
        }
    }

    public class GoldMoveFinishSignal : Signal<int>
    {

    }

    public class GoldAddSignal : Signal<int>
    {

    }

    public class GameStarMoveView : MonoBehaviour
    {
        public Transform targetTrans;

        private void Update()
        {
            // Copies only the target's local x and y and fixes z at 0, so it follows the target
            // only when both share the same parent space.
            if (targetTrans != null)
            {
                transform.localPosition = new Vector3(targetTrans.localPosition.x, targetTrans.localPosition.y, 0);
            }
        }
    }
}
