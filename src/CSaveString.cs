/*
 * Keeps five editable text slots that persist between runs through PlayerPrefs, each stored under
 * a key equal to its field name. Start loads the slots, and they are written when the settings
 * panel closes, when the save button is pressed and when the app quits. Picking a slot closes the
 * panel and copies its text into the main input field, which is not stored itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CSaveString : MonoBehaviour
{
    // 設定ボタンのパネル
   public GameObject _panelPref;

    // インプットフィールドのリスト
    public InputField _inputFieldMain;
    public InputField _inputField1;
    public InputField _inputField2;
    public InputField _inputField3;
    public InputField _inputField4;
    public InputField _inputField5;
    public GameObject _ADPanel;

    public void BtnStringOn()
    {
        // Showing the settings panel also shows the ad panel.
        _panelPref.SetActive(true);
        BtnADPanelOpen();
    }

    public void BtnStringOff()
    {
        SaveString();
        _panelPref.SetActive(false);
    }

    public void BtnSave()
    {
        SaveString();
    }

    public void BtnStringMain1()
    {
        // Saves and closes the panel first, then copies the chosen slot into the main field.
        BtnStringOff();
        _inputFieldMain.text = _inputField1.text;
    }
    public void BtnStringMain2()
    {
        BtnStringOff();
        _inputFieldMain.text = _inputField2.text;
    }
    public void BtnStringMain3()
    {
        BtnStringOff();
        _inputFieldMain.text = _inputField3.text;
    }
    public void BtnStringMain4()
    {
        BtnStringOff();
        _inputFieldMain.text = _inputField4.text;
    }
    public void BtnStringMain5()
    {
        BtnStringOff();
        _inputFieldMain.text = _inputField5.text;
    }

    private void Start()
    {
        // A key that has never been saved reads back as an empty string.
        _inputField1.text = PlayerPrefs.GetString("_inputField1");
        _inputField2.text = PlayerPrefs.GetString("_inputField2");
        _inputField3.text = PlayerPrefs.GetString("_inputField3");
        _inputField4.text = PlayerPrefs.GetString("_inputField4");
        _inputField5.text = PlayerPrefs.GetString("_inputField5");
    }

    public void SaveString ()
    {
        PlayerPrefs.SetString("_inputField1", _inputField1.text);
        PlayerPrefs.SetString("_inputField2", _inputField2.text);
        PlayerPrefs.SetString("_inputField3", _inputField3.text);
        PlayerPrefs.SetString("_inputField4", _inputField4.text);
        PlayerPrefs.SetString("_inputField5", _inputField5.text);
        // Writes the values to disk now instead of waiting for a normal exit.
        PlayerPrefs.Save();
    }

    public void OnApplicationQuit()
    {
        SaveString();
    }

    public void BtnADPanelOpen()
    {
        _ADPanel.SetActive(true);
    }

    public void BtnADPanelClose()
    {
        _ADPanel.SetActive(false);
    }
}
