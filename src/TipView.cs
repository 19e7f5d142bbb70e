/*
 * Popup that shows a hint image for the current game mode and level, both read live from GameMgr
 * each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : BaseUIPopup
{
    private Button btnClose;
    private Image imgTip;

    private E_GameType type
    {
        get
        {
            return MonoSingleton<GameMgr>.Ins.m_GameType;
        }
    }

    private int level
    {
        get
        {
            return MonoSingleton<GameMgr>.Ins.m_Level;
        }
    }

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        imgTip = content.Find("TipImg").GetComponent<Image>();
        btnClose = content.Find("BtnClose").GetButton();
        btnClose.AddListener(OnClickBtnClose);

        OnRefreshValue();
    }

    private void OnRefreshValue()
    {
        // Only Mode_1 sets a sprite; for other modes the image keeps whatever it had.
        switch (type)
        {
            case E_GameType.Mode_1:
                // Level 17 uses a fixed entry of the tips array; other levels index by level minus
                // one, so level 1 uses entry 0. SetNativeSize then sizes the image to the sprite.
                if (level == 17)
                {
                    imgTip.overrideSprite = MonoSingleton<Config>.Ins.spriteConf.mode_1_Tips[59];
                }
                else
                {
                    imgTip.overrideSprite = MonoSingleton<Config>.Ins.spriteConf.mode_1_Tips[level - 1];
                }
                imgTip.SetNativeSize();
                break;
        }
    }

    private void OnClickBtnClose()
    {
        CloseView();
    }
}
