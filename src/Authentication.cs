using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class Authentication : MonoBehaviour
{
    //认证面板
    private Transform basePanel;
    // 输入框显示的名字 身份证号码
    [SerializeField]
    private InputField inputName;
    [SerializeField]
    private InputField inputIdCardNumber;
    // 实名认证按钮 取消按钮
    [SerializeField]
    private Button sendAuthentication;
    [SerializeField]
    private Button cancel;
    // 发送给服务器的 身份证号码
    private string idCardNumber = "";
    // 发送给服务器的 姓名
    private string realName = "";
    //网址
    private string url = "https://auth.example/AntiAddictionCertSimple";

    public bool isAuthen
    {
        get { return PlayerPrefs.GetInt("AuthenCmp", 0) == 1; }
        set { PlayerPrefs.SetInt("AuthenCmp", value ? 1 : 0); }
    }

    private void Start()
    {
        basePanel = transform;
        basePanel.gameObject.SetActive(!isAuthen);
        inputName.onEndEdit.AddListener(OnWriteEndName);
        inputIdCardNumber.onEndEdit.AddListener(OnWriteEndIdCardNumber);
        sendAuthentication.AddListener(StartAuthentication);
        cancel.AddListener(Application.Quit);
    }

    void StartAuthentication()
    {
        sendAuthentication.interactable = false;

        if (string.IsNullOrEmpty(realName) || string.IsNullOrEmpty(idCardNumber))
        {
            sendAuthentication.interactable = true;
            Singleton<UIMgr>.Ins.ShowToast("认证失败,信息有误");
            return;
        }

        WWWForm wf = new WWWForm();
        wf.AddField("name", realName);
        wf.AddField("idcard", idCardNumber);

        StartCoroutine(MonoSingleton<HttpsMgr>.Ins.PostRequest(url, wf, OnAuthentication));
    }

    void OnAuthentication(string result)
    {
        print(result);

        sendAuthentication.interactable = true;

        JsonData jd = JsonMapper.ToObject(result);
        AuthenticationCallBack callBack = new AuthenticationCallBack();
        callBack.code = jd["code"].ToString();
        callBack.msg = jd["msg"].ToString();
        if (callBack.code == "200")
        {
                AuthenticationCallBackData callBackData = new AuthenticationCallBackData();
                JsonData jsonData = jd["data"];
                callBackData.is_cert = bool.Parse(jsonData["is_cert"].ToString());
                callBackData.is_adult = bool.Parse(jsonData["is_adult"].ToString());
                callBack.data = callBackData;
            if (callBack.data.is_cert && callBack.data.is_adult)
            {
                Singleton<UIMgr>.Ins.ShowToast("实名认证成功 继续游戏");
                isAuthen = true;
                basePanel.gameObject.SetActive(false);
            }
            else if(callBack.data.is_cert && !callBack.data.is_adult)
            {
                Singleton<UIMgr>.Ins.ShowToast("实名认证失败,未成年");
            }
            else
            {
                Singleton<UIMgr>.Ins.ShowToast("认证失败,信息有误");
            }
        }
        else
        {
            Singleton<UIMgr>.Ins.ShowToast("认证失败");
        }
    }
    //输入姓名
    void OnWriteEndName(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        Match match = Regex.Match(value,@"^[\u4E00-\u9FA5]{0,}$");
        if (match.Success)
        {
            realName = value;
            print(value);
        }
        else
        {
            Singleton<UIMgr>.Ins.ShowToast("请输入正确的姓名");
            inputName.text = "";
        }
    }
    //输入身份证号码
    void OnWriteEndIdCardNumber(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        idCardNumber = value;
    }
}

public class AuthenticationCallBack
{
    public string code;

    public string msg;

    public AuthenticationCallBackData data;
}

public class AuthenticationCallBackData
{
    public bool is_cert;

    public bool is_adult;
}
