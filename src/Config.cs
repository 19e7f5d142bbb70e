/*
 * Sets the target frame rate at startup and shows only the one of the two Canvas texts that
 * matches attentionType. It also holds the audio and sprite assets that other managers read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Config : MonoSingleton<Config>
{
    public bool isDemo = true;
    public AttentionType attentionType;
    public AudioConf audioConf;
    public SpriteConf spriteConf;
    private Text textJALVARA;
    private Text textLormero;
    private void Start()
    {
        Application.targetFrameRate = 120;
        textJALVARA = GameObject.Find("Canvas").transform.Find("TextJALVARA").GetText();
        textLormero = GameObject.Find("Canvas").transform.Find("TextLormero").GetText();
        textJALVARA.gameObject.SetActive(attentionType == AttentionType.JALVARA);
        textLormero.gameObject.SetActive(attentionType == AttentionType.LormeRo);
    }
}
