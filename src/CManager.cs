/*
 * Drives the lamp scene by keeping the screen awake, hiding the instructions after five seconds,
 * cycling the tint of the current lamp and switching which lamp in _candle0 is shown. CCandleObj
 * on the visible lamp supplies _candleObj, so both button handlers act on whichever lamp is
 * showing, and _colorImg repeats the tint on a UI image. CCandleObj opens the end-confirmation
 * panel, and BtnEndOk and BtnEndNo here act on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CManager : MonoBehaviour
{
    // キャンドルがランプに変わる
    public GameObject[] _candle0;
    Color _myColor;
    /// <summary>
    /// Position in the five-step colour cycle, where 0 means untinted white; BtnCandle sets it back
    /// to 0 whenever it sets the tint to white.
    /// </summary>
    int _colorInt = 0;
    /// <summary>
    /// Index of the lamp shown in _candle0, from 0 to 5, so _candle0 needs at least six entries.
    /// </summary>
    int _candleInt = 0;

    // 説明表示
    public GameObject _textHide;

    // ランプのオブジェクト
    public GameObject _candleObj;

    // カラー変更用UIイメージ
    public Image _colorImg;

    // 終了確認メッセージ
    public GameObject _endImg;

    private void Awake()
    {
        // 画面をスリープにしない設定に変更する
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void Start()
    {
        // TextHide is called by name after 5 seconds, so renaming that method stops the call
        // without any compile error.
        Invoke("TextHide", 5);
    }

    // 開始したら説明を非表示
    void TextHide()
    {
        _textHide.SetActive(false);
    }

    // 色変更ボタン
    public void BtnColor()
    {
        // A lamp tagged Candle4 is never tinted, and its cycle position is left unchanged.
        if (_candleObj.tag == "Candle4")
            return;
        else
        _colorInt += 1;

        // Each press moves one step: 1 yellow, 2 cyan, 3 magenta, 4 green. The fifth press sets
        // white and wraps to 0, so the sixth press gives yellow again.
        switch (_colorInt)
        {
            case 1:
                _candleObj.GetComponent<SpriteRenderer>().color = new Color(1, 0.92f, 0.016f, 1.0f);
                _colorImg.color = new Color(1, 0.92f, 0.016f, 1.0f);
                break;
            case 2:
                _candleObj.GetComponent<SpriteRenderer>().color = Color.cyan;
                _colorImg.color = Color.cyan;
                break;
            case 3:
                _candleObj.GetComponent<SpriteRenderer>().color = Color.magenta;
                _colorImg.color = Color.magenta;
                break;
            case 4:
                _candleObj.GetComponent<SpriteRenderer>().color = Color.green;
                _colorImg.color = Color.green;
                break;
            case 5:
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
        }
    }

    // ランプ変更ボタン
    public void BtnCandle()
    {
        _candleInt += 1;

        // Each press hides the current lamp and shows the next one, and the sixth press wraps from
        // index 5 back to 0.
        switch (_candleInt)
        {
            case 1:
                _candle0[0].SetActive(false);
                _candle0[1].SetActive(true);
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
            case 2:
                _candle0[1].SetActive(false);
                _candle0[2].SetActive(true);
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
            case 3:
                _candle0[2].SetActive(false);
                _candle0[3].SetActive(true);
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
            // This step swaps the objects only, so the tint and _colorInt carry over.
            case 4:
                _candle0[3].SetActive(false);
                _candle0[4].SetActive(true);
                break;
            case 5:
                _candle0[4].SetActive(false);
                _candle0[5].SetActive(true);
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
            case 6:
                _candleInt = 0;
                _candle0[5].SetActive(false);
                _candle0[0].SetActive(true);
                _candleObj.GetComponent<SpriteRenderer>().color = Color.white;
                _colorImg.color = Color.white;
                _colorInt = 0;
                break;
        }
    }

    // 終了するボタン
    public void BtnEndOk()
    {
        Application.Quit();
    }

    // キャンセルボタン
    public void BtnEndNo()
    {
        _endImg.SetActive(false);
    }
}
