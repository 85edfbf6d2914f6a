/*
 * Reloads the title screen while the 1 key is held, checked every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnClick : MonoBehaviour
{
    void Update()
    {

        if(Input.GetKey(KeyCode.Alpha1) == true)
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }

}
