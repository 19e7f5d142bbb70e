/*
 * Turns a single touch into one drawn line per level. Starting a touch spends power and creates a
 * Line from the LinePre child. Moving adds points until the line reaches lineMaxLength or meets a
 * CantDrawOver collider, and lifting the finger hands the line to physics and notifies the current
 * mode's level script. After one finished line, input is ignored; a HitDraw sprite marks a blocked
 * stretch.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class LinesDrawer : MonoBehaviour
{
    [HideInInspector]
    public bool isStartDraw;

    public float linePointsMinDistance;
    public float linePointsMinAngle;
    public float lineWidth;
    public Color lineColor;
    public float lineMaxLength;
    

    Transform linePre;
    [HideInInspector]
    public Line currentLine;
    LayerMask cantDrawOverLayer;
    /// <summary>
    /// True while the HitDraw marker is shown, so the marker is hidden once the path is clear
    /// again.
    /// </summary>
    bool isLastHit; 
    Transform hitDraw;
    /// <summary>
    /// 绘制是否完成
    /// </summary>
    bool _isDrawCmp;
    public bool isDrawCmp
    {
        get { return _isDrawCmp; }
    }
    private void Start()
    {
        cantDrawOverLayer = LayerMask.GetMask("CantDrawOver");
        linePre = transform.Find("LinePre");
        hitDraw = transform.Find("HitDraw");
    }
    private void Update()
    {
        if (_isDrawCmp) return;
        if (Input.touchCount == 1)
        {
            if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    BeginDraw();
                }
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Draw();
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    EndDraw();
                    return;
                }
            }
            else //在UI上抬起手指
            {
                // A finger lifted over UI still ends the line, so dragging onto a button does not
                // leave a line half drawn.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    EndDraw();
                }
            }
        }
    }
    private void BeginDraw()
    {
        CheckPower();
        if (!isStartDraw) return;

        currentLine = GameObject.Instantiate(linePre, this.transform).GetComponent<Line>();
        currentLine.gameObject.name = "Line";
        currentLine.InitData();

        currentLine.UsePhysics(false);
        currentLine.SetPointsMinDistance(linePointsMinDistance);
        currentLine.SetPiontsMinAngle(linePointsMinAngle);
        currentLine.SetLineWidth(lineWidth);
        currentLine.SetColor(lineColor);

        // Positions come from Input.mousePosition, which follows the touch through Unity's default
        // touch-to-mouse simulation.
        Vector3 curPoints = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        currentLine.AddPoint(curPoints);

        MonoSingleton<SoundMgr>.Ins.PlayEffect(E_EffectClip.Draw, true);
    }   
    private void Draw()
    {
        if (!isStartDraw) return;
        if (currentLine == null) return;
        // Reaching the length limit finishes the line as if the finger had been lifted.
        if(currentLine.curLength >= lineMaxLength)
        {
            EndDraw();
            return;
        }
        Vector3 unitWorldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Vector2 lastPos = currentLine.GetLastPoint();
        Vector2 dtPos = (Vector2)unitWorldPos - lastPos;
        // Sweeps a circle of radius lineWidth from the last point to the finger; any CantDrawOver
        // hit rejects the new point, so a line cannot cross such obstacles.
        if (Physics2D.CircleCast(lastPos,lineWidth,dtPos.normalized,dtPos.magnitude, cantDrawOverLayer))
        {  
            isLastHit = true;
            hitDraw.gameObject.SetActive(true);
            HitDraw(lastPos,unitWorldPos);
        }
        else
        {
            if (isLastHit)
            {
                isLastHit = false;
                hitDraw.gameObject.SetActive(false);
            }
            currentLine.AddPoint(unitWorldPos);

            // Sends the share of the length used so far, e.g. 3 of 10 units gives 0.3.
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_LINE_CHANGE,currentLine.curLength / lineMaxLength);
        }
    }
    private void EndDraw()
    {
        if (!isStartDraw) return;
        MonoSingleton<SoundMgr>.Ins.StopEffect(E_EffectClip.Draw);
        if (currentLine == null) return;

        // A tap yields a single point; that line is destroyed and _isDrawCmp stays false, so the
        // next touch starts a new line.
        if (currentLine.pointCount < 2)
        {
            hitDraw.gameObject.SetActive(false);
            Destroy(currentLine.gameObject);
            return;
        }
        // From here on Update returns at once, so no second line can be drawn.
        _isDrawCmp = true;
        hitDraw.gameObject.SetActive(false);
        if (currentLine)
        {
            currentLine.UsePhysics(true);
            currentLine.AddColliders();

        }

        OnDrawEndEvent();
    }
    void HitDraw(Vector2 origin, Vector2 pos)
    {
        Vector2 dtPos = pos - origin;
        // Midpoint between origin and finger, since the normalized vector times half the magnitude
        // equals half of dtPos.
        hitDraw.transform.position = dtPos.normalized * dtPos.magnitude / 2 + origin;
        if (dtPos.y >= 0)
        {
            // Vector2.Angle is unsigned, from 0 to 180, so downward directions are mirrored below:
            // dtPos (1,-1) gives 45, which becomes 315 degrees.
            hitDraw.transform.eulerAngles = new Vector3(0, 0, Vector2.Angle(Vector2.right, dtPos));
        }
        else
        {
            hitDraw.transform.eulerAngles = new Vector3(0, 0, 360 - Vector2.Angle(Vector2.right, dtPos));
        }
        // Stretches the sprite along the blocked segment, one lineWidth thick.
        hitDraw.GetComponent<SpriteRenderer>().size = new Vector2(dtPos.magnitude, lineWidth);
    }
    void OnDrawEndEvent()
    {
        if(MonoSingleton<GameMgr>.Ins.m_GameType == E_GameType.Mode_1)
        {
            GetComponentInParent<Mode_1.LvBase>().OnDrawEndEvent();
        }
        else if(MonoSingleton<GameMgr>.Ins.m_GameType == E_GameType.Mode_2)
        {
            GetComponentInParent<Mode_2.LvBase>().OnDrawEndEvent();
        }
    }
    void CheckPower()
    {
        // Each line costs 2 power, e.g. 5 becomes 3; with less power, a running unlimited period
        // lets drawing start for free.
        if (Singleton<DataMgr>.Ins.power >= 2)
        {
            Singleton<DataMgr>.Ins.power -= 2;
            Singleton<EventMgr>.Ins.ExecuteEvent(E_EventType.ON_POWER_CHANGE);
            isStartDraw = true;
        }
        else
        {
            if (MonoSingleton<PowerCtr>.Ins.isInfiniteCount)
            {
                isStartDraw = true;
            }
            else
            {
                // Otherwise no line starts and a power screen is pushed, chosen by the ads platform.
                isStartDraw = false;
                if(MonoSingleton<AdsMgr>.Ins.m_AdsPlatform == AdsPlatform.IOS)
                {
                    Singleton<UIMgr>.Ins.PushStack(E_UIName.PowerView);

                }
                else
                {
                    Singleton<UIMgr>.Ins.PushStack(E_UIName.PowerInfiniteView);
                }
            }
        }
    }
}
