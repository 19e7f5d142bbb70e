/*
 * Runs one button in the level grid, numbered by m_Index starting at 1. Awake draws the number
 * digits. RefreshView compares m_Index with the owning LevelView's m_LevelIndex to choose the
 * mark, lock and background. A click loads the game scene for that level unless it is locked.
 * m_Index and m_LevelView must be set before the item wakes or refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour {
    public int m_Index;
    public LevelView m_LevelView;

    Transform index;
    Transform mark; //勾号
    Transform m_lock; //锁


    private void Awake() {
        InitView();
    }

    private void Start() {
        transform.GetButton().AddListener(OnClickItem);
    }

    #region InitView
    private void InitView() {
        index = transform.Find("Index");
        // Uses the same digit split as GameView but with the levelNumber sprite set. Item 12 shows
        // 1 then 2, and item 7 shows only child 0.
        int singleUnit = m_Index % 10;
        int dozen = m_Index / 10;
        if(dozen == 0) {
            index.GetChild(0).GetComponent<Image>().overrideSprite = GetNumberSprite(singleUnit);
            index.GetChild(0).gameObject.SetActive(true);
            index.GetChild(1).gameObject.SetActive(false);
        } else {
            index.GetChild(0).GetComponent<Image>().overrideSprite = GetNumberSprite(dozen);
            index.GetChild(1).GetComponent<Image>().overrideSprite = GetNumberSprite(singleUnit);
            index.GetChild(0).gameObject.SetActive(true);
            index.GetChild(1).gameObject.SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// 刷新视图
    /// </summary>
    public void RefreshView() {
        int index = m_LevelView.m_LevelIndex;
        // RefreshView can run before Awake, because LevelView calls it before SetActive(true) on a
        // new item, so the children are found lazily here.
        if (!mark) {
            mark = transform.Find("Mark");
        }
        if (!m_lock) {
            m_lock = transform.Find("Lock");
        }
        // With m_LevelIndex 5, items 1 to 4 get the mark and bkSprites[0], and item 5 gets neither
        // and bkSprites[1]. Items 6 and up get the lock and bkSprites[2].
        mark.gameObject.SetActive(index > m_Index);
        m_lock.gameObject.SetActive(index < m_Index);

        Sprite temp = null;
        if (index > m_Index) {
            temp = m_LevelView.bkSprites[0];
        } else if (index < m_Index) {
            temp = m_LevelView.bkSprites[2];
        } else {
            temp = m_LevelView.bkSprites[1];
        }
        GetComponent<Image>().overrideSprite = temp;
    }

    #region OnClick
    private void OnClickItem() {
        int index = m_LevelView.m_LevelIndex;
        // Only items above m_LevelIndex are refused, which matches the lock shown by RefreshView.
        if (m_Index > index) {
            Singleton<UIMgr>.Ins.ShowToast("通关上一个关卡解锁", 400f, 0.75f, false);
            return;
        }
        // m_Level is set before the async load. The load-end report and the GameView push run in
        // the completion callback.
        MonoSingleton<GameMgr>.Ins.m_Level = m_Index;
        MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventLoadStart();
        Singleton<SceneMgr>.Ins.LoadSceneAsync(SceneName.GameScene, () => {
            MonoSingleton<AdsMgr>.Ins.m_AdsStarkAd.ReportEventLoadEnd();
            Singleton<UIMgr>.Ins.PushStack(E_UIName.GameView);
        });
    }
    #endregion

    /// <summary>
    /// 获取关卡序号图片资源
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    Sprite GetNumberSprite(int number) {
        if (number > 9 || number < 0) {
            return null;
        }
        return MonoSingleton<Config>.Ins.spriteConf.levelNumber[number];
    }
}
