/*
 * Public so it can be hooked to a UI event. Calling it loads SampleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleScreenButton : MonoBehaviour
{
    public void TitleScreen()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
