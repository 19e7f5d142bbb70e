/*
 * Base for every Mode_1 level. Awake widens the camera if needed, and the lines drawer is found
 * lazily among the children. After drawing completes, Update counts down checkTime, raises
 * ON_TIME_CHANGE each frame, and ends with ON_VIC or ON_FAIL depending on isProtect. Subclasses
 * and collision scripts share isGameEnd and isProtect: they set isGameEnd before they report a
 * result so that only one outcome is raised, and they keep isProtect current for the timer to
 * read.
 */
using UnityEngine;

namespace Mode_1
{
    public abstract class LvBase : MonoBehaviour
    {
        private LinesDrawer _linesDrawer;
        public LinesDrawer linesDrawer
        {
            get
            {
                // The Unity null check also fails for a destroyed component, so the child search
                // runs again in that case.
                if (!_linesDrawer)
                {
                    _linesDrawer = GetComponentInChildren<LinesDrawer>();
                }

                return _linesDrawer;
            }
        }
        
        public bool isProtect ;
        public bool isGameEnd;
        /// <summary>
        /// The countdown length in seconds, measured from the moment isDrawCmp becomes true.
        /// </summary>
        public float checkTime = 3.5f;
        private float curTime;

        private void Awake()
        {
            float orthographicSize = Camera.main.orthographicSize;
            float ratio = (float)Screen.width / Screen.height;
            // This keeps at least 7.2 world units of width in view. For example, at 1080x1920 the
            // ratio is 0.5625; with a size of 5 the width is 5.625, so the size becomes 7.2 /
            // 1.125 = 6.4.
            if (orthographicSize * 2 * ratio < 7.2)
            {
                orthographicSize = 7.2f / (2 * ratio);
                Camera.main.orthographicSize = orthographicSize;
            }
        }

        protected virtual void Update()
        {
            if (!linesDrawer.isDrawCmp) return;
            if (isGameEnd)return;

            if (!isGameEnd)
            {
                // The time is worked out before curTime grows, and the cast truncates. With
                // checkTime 3.5 the values shown are 3, 2, 1 and then 0 during the last half
                // second.
                int time = (int)(checkTime - curTime);
                curTime += Time.deltaTime;
                
                Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_TIME_CHANGE,time);
            
                if (curTime >= checkTime)
                {
                    // Set before either event is raised, so later frames and collision scripts
                    // stop at their isGameEnd checks.
                    isGameEnd= true;
                    if (isProtect)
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

        public virtual void OnDrawEndEvent()
        {
           
        }

        public virtual void OnVicEvent()
        {
            
        }

        public virtual void OnFailEvent()
        {
            
        }

        public virtual void OnPlayerDie()
        {
            Transform tr = transform.Find("Player");
            tr.gameObject.SetActive(false);
            
            Vector3 pos = tr.position;
            // The prefab is loaded from Resources and made a child of the level; its world
            // position is then set to where the hidden player stood.
            GameObject ob = Instantiate(Resources.Load<GameObject>("Prefabs/Game/Mode_1/PlayerDie"), transform, false);
            ob.transform.localScale = Vector2.one * 2;
            ob.transform.position = pos;
            // Plays the huoren animation of the DragonBones armature once.
            ob.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play("huoren", 1);
        }
    }
}
