/*
 * Shared base for Mode_2 levels: it widens the camera to a minimum width and hides the Mask
 * children. Once the player's line is finished, it counts down checkTime seconds and reports the
 * remaining whole seconds every frame. When time runs out the level wins if isProtect is set and
 * fails otherwise. Hazards and subclasses can end it sooner by setting isGameEnd and calling
 * OnFailEvent.
 */
using System.Collections;
using DragonBones;
using UnityEngine;

namespace Mode_2
{
    public abstract class LvBase : MonoBehaviour
    {
        public bool isProtect;//守护
        /// <summary>
        /// End checks return early once this is set, so each level reports at most one outcome from
        /// them.
        /// </summary>
        public bool isGameEnd;
        public float checkTime = 3.5f;//游戏时间
        private float curTime;

        private LinesDrawer _linesDrawer;
        public LinesDrawer linesDrawer
        {
            get
            {
                if (!_linesDrawer)
                {
                    _linesDrawer = GetComponentInChildren<LinesDrawer>();
                }
                return _linesDrawer;
            }
        }

        private StickMan _stickMan;
        public StickMan stickMan
        {
            get
            {
                if (!_stickMan)
                {
                    _stickMan = GetComponentInChildren<StickMan>();
                }
                return _stickMan;
            }
        }

        private void Awake()
        {
            var orthographicSize = Camera.main.orthographicSize;
            var ratio = Screen.width * 1.0f / Screen.height;
            // Keeps visible width at least 7.2 world units: width is 2 × size × aspect, so size 5
            // on a 1080×2160 screen (aspect 0.5) gives width 5 and the size becomes 7.2.
            if (orthographicSize * 2 * ratio < 7.2)
            {
                orthographicSize = 7.2f / (2 * ratio);
                Camera.main.orthographicSize = orthographicSize;
            }

            if (transform.Find("Mask"))
            {
                UnityEngine.Transform tran = transform.Find("Mask");
                for (int i = 0; i < tran.childCount; i++)
                {
                    // Makes each Mask child fully transparent and removes its collider, so it
                    // neither shows nor blocks physics; every child needs a SpriteRenderer here.
                    tran.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    var coll = tran.GetChild(i).GetComponent<Collider2D>();
                    if (coll)
                    {
                        Destroy(coll);
                    }
                }
            }
        }

        protected virtual void Update()
        {
            // The countdown does not start until drawing is complete.
            if (!linesDrawer.isDrawCmp)
                return;
            if (isGameEnd)
                return;

            if (!isGameEnd)
            {
                // Remaining time is taken before this frame is added and truncated: with checkTime
                // 3.5, curTime 0 gives 3 and curTime 1.2 gives 2.
                var time = (int)(checkTime - curTime);
                curTime += Time.deltaTime;
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_TIME_CHANGE, time);
                if (curTime >= checkTime)
                {
                    isGameEnd = true;
                    if (isProtect)
                    {
                        OnVicEvent();
                    }
                    else
                    {
                        OnFailEvent();
                    }
                }
            }
        }

        public virtual void OnDrawEndEvent()
        {
            // The rig stays off after drawing; hazards switch it back on when they hit the stick
            // man.
            stickMan.OnActiveRig(false);
        }

        public virtual void OnVicEvent()
        {
            StartCoroutine("Delay", true);
            var obj = Instantiate(Resources.Load<GameObject>("Prefabs/Game/Mode_2/VicSpark"), transform, true);
            obj.transform.position = Vector3.zero;
            obj.GetComponent<UnityArmatureComponent>().animation.Play("newAnimation", 1);
        }

        public virtual void OnFailEvent()
        {
            StartCoroutine("Delay", false);
        }

        private IEnumerator Delay(bool value)
        {
            // The one-second wait lets the end state show before the win or fail event goes out.
            yield return new WaitForSeconds(1f);
            if (value)
            {
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_VIC);
            }
            else
            {
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_FAIL);
            }
        }
    }
}
