using UnityEngine;

public class CCandleObj : MonoBehaviour
{
    public CManager _manager;
    public CSaveString _saveSting;

    // Registers as soon as the lamp is shown, so BtnCandle resets the lamp it has just shown.
    void OnEnable()
    {
        _manager._candleObj = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        // Re-registered every frame so BtnColor and BtnCandle in CManager always tint whichever
        // lamp object is currently active.
        _manager._candleObj = this.gameObject;

        // Android戻るボタン
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Back closes the message panel first; only when it is already hidden does back
                // show the quit confirmation.
                if (_saveSting._panelPref.activeSelf == true)
                {
                    _saveSting._panelPref.SetActive(false);
                }
                else
                {
                    _manager._endImg.SetActive(true);
                }
            }
        }
    }
}
