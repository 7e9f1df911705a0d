/*
 * Clicking the start button loads the Candle2D scene in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CLogo : MonoBehaviour
{
    // クリックでゲームスタート
    public void KeyStart()
    {
        // ランプを表示
        SceneManager.LoadScene("Candle2D");
    }
}
