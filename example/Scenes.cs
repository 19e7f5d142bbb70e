/*
 * The four scenes that Unity would load from scene files, built here in code: InitScene,
 * MainScene, GameScene and LoadScene. Objects are written in the prefab text of stubs/Unity/Prefab.cs.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    const string Camera = "MainCamera[tag=MainCamera pos=0,0,-10] Camera{orthographicSize=5}\nEventSystem EventSystem\n";

    const string Init = @"
Canvas
  TextJALVARA[off] Text
  TextLormero[off] Text
Config Config{isDemo=false attentionType=ATTENTION}
AdsMgr AdsMgr{m_AdsPlatform=PLATFORM m_IOSAdsController=&IOSAds m_AndroidAdsController=&AndroidAds m_StarkAdsController=&StarkAds}
  IOSAds AdsIOS{pangleAppId=5000001 serverOAID=1001 serverOAVersion=1.0}
  AndroidAds AdsAndroid
  StarkAds StarkAdMgr
InitScene InitScene
";

    const string Main = @"
Canvas
  AdsChanelView AdsChanelView{OPPOMini=&AdsChanelView/OPPOMini OPPOQuit=&AdsChanelView/OPPOQuit VIVOCustom=&AdsChanelView/VIVOCustom privacyagreementHaiNan=&AdsChanelView/PrivacyHaiNan privacyagreementTCHD=&AdsChanelView/PrivacyTCHD privacyagreementHaiNan2=&AdsChanelView/PrivacyHaiNan2 ageAppropriateTips=&AdsChanelView/AgeTips}
    OPPOMini[off] Image{sprite=oppo_more} Button
    OPPOQuit[off] Image{sprite=oppo_quit} Button
    VIVOCustom[off] Image{sprite=vivo_custom}
    PrivacyHaiNan[off] Text{text=privacy}
    PrivacyTCHD[off] Text{text=privacy}
    PrivacyHaiNan2[off] Text{text=privacy}
    AgeTips[off] Text{text=12+}
  Authentication Authentication{inputName=&Authentication/InputName inputIdCardNumber=&Authentication/InputIdCard sendAuthentication=&Authentication/BtnSend cancel=&Authentication/BtnCancel}
    InputName InputField
    InputIdCard InputField
    BtnSend Button
    BtnCancel Button
";

    const string Game = "Canvas\n";

    const string Load = @"
Canvas LoadScene{progTran=&Prog progText=&ProgText}
  Prog Image{sprite=load_prog}
  ProgText Text
";

    public static AdsPlatform platform = AdsPlatform.None;
    public static AttentionType attention = AttentionType.NONE;

    /// <summary>Registers the builders with the stand-in's SceneManager.</summary>
    public static void Register()
    {
        SceneManager.Register("InitScene", () =>
        {
            Build(Init.Replace("PLATFORM", platform.ToString()).Replace("ATTENTION", attention.ToString()));
            foreach (GameObject go in Engine.AllLive())
            {
                if (go.GetComponent<Config>() is Config c) Configure(c);
                if (go.GetComponent<AdsIOS>() is AdsIOS ios) SetField(ios, "adsConfigItems", new[]
                {
                    new AdsConfigItem { _adsType = AdsType_IOS.Splash, _adID = "887000001", _openID = 0 },
                    new AdsConfigItem { _adsType = AdsType_IOS.Banner, _adID = "945000002", _openID = 2001 },
                    new AdsConfigItem { _adsType = AdsType_IOS.Interstitial, _adID = "945000003", _openID = 2002 },
                    new AdsConfigItem { _adsType = AdsType_IOS.FullScreenVideo, _adID = "945000004", _openID = 2003 },
                    new AdsConfigItem { _adsType = AdsType_IOS.RewardVideo, _adID = "945000005", _openID = 2004 },
                });
            }
        });
        SceneManager.Register("MainScene", () => Build(Main + Camera));
        SceneManager.Register("GameScene", () => Build(Game + Camera));
        SceneManager.Register("LoadScene", () => Build(Load + Camera));
    }

    /// <summary>Parses each top-level object of a scene text.</summary>
    static void Build(string text)
    {
        string block = "";
        foreach (string line in text.Split('\n').Where(l => l.Trim().Length > 0))
        {
            if (!line.StartsWith(" ") && block.Length > 0) { Prefab.Parse(block, false); block = ""; }
            block += line + "\n";
        }
        Prefab.Parse(block, false);
    }

    /// <summary>The AudioConf and SpriteConf assets, blank art sized as the code indexes them.</summary>
    static void Configure(Config config)
    {
        config.audioConf = ScriptableObject.CreateInstance<AudioConf>();
        config.audioConf.m_BGMClips = new[] { Clip("BGM") };
        config.audioConf.m_EffectClips = System.Enum.GetNames(typeof(E_EffectClip)).Select(Clip).ToArray();
        config.spriteConf = ScriptableObject.CreateInstance<SpriteConf>();
        config.spriteConf.levelNumber = Sprites("level_num_", 10, 0);
        config.spriteConf.gameNumber = Sprites("game_num_", 10, 0);
        config.spriteConf.timeCountNumber = Sprites("time_num_", 5, 0);
        config.spriteConf.mode_1_Tips = Sprites("tip_", 60, 1);
    }

    static AudioClip Clip(string name) { return (AudioClip)Prefab.Placeholder(typeof(AudioClip), name); }
    static Sprite[] Sprites(string prefix, int count, int first)
    {
        return Enumerable.Range(first, count).Select(i => (Sprite)Prefab.Placeholder(typeof(Sprite), prefix + i)).ToArray();
    }

    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
