/*
 * Runs the level selection screen for the mode stored in GameMgr. Each enable re-reads the mode,
 * its pass value and its level total, refreshes the existing LevelItem children and hides any
 * surplus ones. A coroutine then creates the missing items a few per frame. Items read
 * m_LevelIndex and bkSprites from this view, so RefreshView sets m_LevelIndex before it refreshes
 * them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelView : BaseUIModule {
    [SerializeField]
    private E_GameType gameType;
    /// <summary>
    /// Highest unlocked level for the current mode, as returned by GetLevelPass.
    /// </summary>
    [SerializeField]
    public int m_LevelIndex;
    [SerializeField]
    private GameObject itemPre;
    [SerializeField]
    private int levelCount;
    /// <summary>
    /// LevelItem uses index 0 for cleared levels, 1 for the current level and 2 for locked levels.
    /// </summary>
    [SerializeField]
    public Sprite[] bkSprites;
    /// <summary>
    /// Indexed by game type minus one.
    /// </summary>
    [SerializeField]
    public Sprite[] modeSprites;

    private Image modeImg;
    private Button btnClose;
    private Transform layout;

    private void Awake() {
        Init();
    }

    /// <summary>
    /// Awake has already run Init, so the lookups used here are set.
    /// </summary>
    private void OnEnable() {
        RefreshView();
        StartCoroutine(InitLayout());
    }

    private void Init() {
        btnClose = transform.Find("BtnClose").GetButton();
        layout = transform.Find("ScrollView/Viewport/Content");
        modeImg = transform.Find("Title/value").GetComponent<Image>();
        btnClose.AddListener(OnClickClose);
    }

    private void RefreshView() {
        gameType = MonoSingleton<GameMgr>.Ins.m_GameType;
        modeImg.overrideSprite = modeSprites[(int)gameType - 1];
        m_LevelIndex = Singleton<DataMgr>.Ins.GetLevelPass(gameType);
        levelCount = Singleton<GlobalParams>.Ins.maxLevelCount[(int)gameType - 1];
        // Children beyond levelCount, for example ones left from a mode with more levels, are
        // hidden rather than destroyed.
        for (int i = 0; i < layout.childCount; i++) {
            if (i < levelCount) {
                layout.GetChild(i).gameObject.SetActive(true);
                layout.GetChild(i).GetComponent<LevelItem>().RefreshView();
            } else {
                layout.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    IEnumerator InitLayout() {
        // With 10 levels and no children, the loop creates 4, 4 and 2 items over three frames. The
        // coroutine stops when the object is disabled, and the next enable resumes from the
        // current child count.
        int maxFrameCount = 4; //一帧实例化数量
        int curCount = layout.childCount;
        int tempCount = 0;
        while (curCount < levelCount) {
            tempCount = Mathf.Min(maxFrameCount, levelCount - curCount);
            for (int i = 0; i < tempCount; i++) {
                GameObject go = Instantiate(itemPre, layout, false);
                var item = go.AddMissingComponent<LevelItem>();
                // Indices start at 1. Both fields are set before SetActive(true) because
                // LevelItem's Awake reads m_Index and RefreshView reads m_LevelView.
                item.m_Index = curCount + 1;
                item.m_LevelView = this;
                item.RefreshView();
                go.SetActive(true);
                curCount++;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    #region OnClick
    private void OnClickClose() {
        Singleton<UIMgr>.Ins.PopStack();
        Singleton<UIMgr>.Ins.PushStack(E_UIName.MainView);
    }
    #endregion
}
